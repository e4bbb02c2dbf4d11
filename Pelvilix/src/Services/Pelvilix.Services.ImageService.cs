/*
 * Wraps the FFImageLoading singleton to hash paths, preload or downsample image files, convert
 * streams to bytes and expose the disk cache path. It also returns a Forms resource image source
 * typed as object.
 */
using FFImageLoading;
using FFImageLoading.Work;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Contract: https://github.com/luberda-molinet/FFImageLoading/blob/2.2.x/release-notes.md
    /// </summary>
    public class ImageService : IImageService
    {
        public string MD5(string path)
        {
            return FFImageLoading.ImageService.Instance.Config.MD5Helper.MD5(path);
        }

        /// <summary>
        /// PreloadAsync loads the image without a target view. When onSuccess is given, it receives
        /// the original width and height reported by the loader.
        /// </summary>
        public Task LoadFile(string newFilePath, System.Action<(int originalWidth, int originalHeight)> onSuccess = null)
        {
            return FFImageLoading.ImageService.Instance.LoadFile(newFilePath)
                                      .Success((imageInfo, result) =>
                                      {
                                          onSuccess?.Invoke((imageInfo.OriginalWidth, imageInfo.OriginalHeight));
                                      }).PreloadAsync();
        }

        /// <summary>
        /// Downsampling is in device-independent units, so the resulting pixel size depends on
        /// screen density. The result comes back re-encoded as a JPEG stream.
        /// </summary>
        public Task<System.IO.Stream> LoadFileAndDownsampleAsJPEG(string newFilePath, int downsampleWidth, int downSampleHeight)
        {
            return FFImageLoading.ImageService.Instance.LoadFile(newFilePath)
                                      .DownSampleInDip(downsampleWidth, downSampleHeight).AsJPGStreamAsync();
        }

        public byte[] ConvertStreamToByteArray(System.IO.Stream stream)
        {
            return FFImageLoading.StreamExtensions.ToByteArray(stream);
        }

        public object GetImageSourceFromResource(string path)
        {
            return ImageSource.FromResource(path);
        }

        public string DiskCachePath => FFImageLoading.ImageService.Instance.Config.DiskCachePath;
    }
}
