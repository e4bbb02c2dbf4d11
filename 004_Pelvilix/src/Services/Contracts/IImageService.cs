using System;
using System.IO;
using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Images loaded, resized and cached on the device.
    /// </summary>
    public interface IImageService
    {
        string DiskCachePath { get; }

        string MD5(string path);

        Task LoadFile(string newFilePath, Action<(int originalWidth, int originalHeight)> onSuccess = null);

        Task<Stream> LoadFileAndDownsampleAsJPEG(string newFilePath, int downsampleWidth, int downSampleHeight);

        byte[] ConvertStreamToByteArray(Stream stream);

        object GetImageSourceFromResource(string path);
    }
}
