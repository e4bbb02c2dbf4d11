// Stand-in for FFImageLoading's ImageService (ImageService.Instance): loads image files of this
// machine through SkiaSharp, and names cache entries by the MD5 of their key.
using System;
using System.IO;
using System.Text;
using FFImageLoading.Work;

namespace FFImageLoading
{
    public class ImageService
    {
        #region Fields

        private static readonly Lazy<ImageService> _instance = new Lazy<ImageService>(() => new ImageService());

        #endregion

        #region Properties

        public static ImageService Instance => _instance.Value;

        public Configuration Config { get; } = new Configuration();

        #endregion

        #region Methods

        public TaskParameter LoadFile(string filepath)
        {
            return new TaskParameter(filepath);
        }

        #endregion
    }

    public class Configuration
    {
        #region Fields

        private string _diskCachePath;

        #endregion

        #region Properties

        public MD5Helper MD5Helper { get; } = new MD5Helper();

        /// <summary>
        /// The folder of the disk cache, in the device's cache folder unless set; created when
        /// asked for.
        /// </summary>
        public string DiskCachePath
        {
            get
            {
                var path = _diskCachePath ?? Path.Combine(Xamarin.Essentials.FileSystem.CacheDirectory, "image_manager_disk_cache");
                Directory.CreateDirectory(path);
                return path;
            }
            set => _diskCachePath = value;
        }

        #endregion
    }

    public class MD5Helper
    {
        /// <summary>
        /// The MD5 of the UTF-8 text as lower-case hex, the name a cache entry gets from its key.
        /// </summary>
        public string MD5(string input)
        {
            return Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }
    }

    public static class StreamExtensions
    {
        public static byte[] ToByteArray(Stream stream)
        {
            if (stream is MemoryStream memoryStream)
            {
                return memoryStream.ToArray();
            }

            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
