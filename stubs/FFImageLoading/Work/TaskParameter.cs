// Stand-in for FFImageLoading's TaskParameter (what ImageService.LoadFile returns), ImageInformation
// and LoadingResult: the file is decoded with SkiaSharp; a downsample is made in pixels from the
// device-independent size and the device's density.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace FFImageLoading.Work
{
    public enum LoadingResult
    {
        Disk
    }

    public class ImageInformation
    {
        public ImageInformation(int originalWidth, int originalHeight)
        {
            OriginalWidth = originalWidth;
            OriginalHeight = originalHeight;
        }

        public int OriginalWidth { get; }

        public int OriginalHeight { get; }
    }

    public class TaskParameter
    {
        #region Constructors

        internal TaskParameter(string path)
        {
            _path = path;
        }

        #endregion

        #region Fields

        private readonly string _path;
        private Action<ImageInformation, LoadingResult> _onSuccess;
        private int _downSampleWidth;
        private int _downSampleHeight;

        #endregion

        #region Methods

        public TaskParameter Success(Action<ImageInformation, LoadingResult> action)
        {
            _onSuccess = action;
            return this;
        }

        /// <summary>
        /// The largest size, in device-independent units, that the image is reduced to, keeping
        /// its aspect ratio; 0 leaves that side free. An image is never enlarged.
        /// </summary>
        public TaskParameter DownSampleInDip(int width = 0, int height = 0)
        {
            _downSampleWidth = width;
            _downSampleHeight = height;
            return this;
        }

        /// <summary>
        /// Reads the image's size without keeping the image, then calls the Success action.
        /// </summary>
        public Task PreloadAsync()
        {
            return Task.Run(() =>
            {
                using (var codec = SKCodec.Create(_path) ?? throw new InvalidDataException($"Not an image: {_path}"))
                {
                    _onSuccess?.Invoke(new ImageInformation(codec.Info.Width, codec.Info.Height), LoadingResult.Disk);
                }
            });
        }

        public Task<Stream> AsJPGStreamAsync(int quality = 90)
        {
            return Task.Run<Stream>(() =>
            {
                using (var bitmap = SKBitmap.Decode(_path) ?? throw new InvalidDataException($"Not an image: {_path}"))
                {
                    _onSuccess?.Invoke(new ImageInformation(bitmap.Width, bitmap.Height), LoadingResult.Disk);

                    var density = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
                    var widthScale = _downSampleWidth > 0 ? _downSampleWidth * density / bitmap.Width : double.MaxValue;
                    var heightScale = _downSampleHeight > 0 ? _downSampleHeight * density / bitmap.Height : double.MaxValue;
                    var scale = Math.Min(1, Math.Min(widthScale, heightScale));

                    var info = new SKImageInfo(Math.Max(1, (int)Math.Round(bitmap.Width * scale)), Math.Max(1, (int)Math.Round(bitmap.Height * scale)));

                    using (var resized = scale < 1 ? bitmap.Resize(info, SKFilterQuality.High) : bitmap.Copy())
                    using (var image = SKImage.FromBitmap(resized))
                    using (var data = image.Encode(SKEncodedImageFormat.Jpeg, quality))
                    {
                        return new MemoryStream(data.ToArray());
                    }
                }
            });
        }

        #endregion
    }
}
