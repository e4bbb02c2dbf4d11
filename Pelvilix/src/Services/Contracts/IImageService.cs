using System;
using System.IO;
using System.Threading.Tasks;

namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Image files: their size, downsampled copies, and the names of the image cache.
    /// </summary>
    public interface IImageService
    {
        string DiskCachePath { get; }

        string MD5(string path);

        Task LoadFile(string newFilePath, Action<(int originalWidth, int originalHeight)> onSuccess = null);

        Task<Stream> LoadFileAndDownsampleAsJPEG(string newFilePath, int downsampleWidth, int downSampleHeight);

        byte[] ConvertStreamToByteArray(Stream stream);
    }
}
