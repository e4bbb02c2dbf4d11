// Stand-in for Xamarin.Essentials' FilePicker and MediaPicker: each hands back the file the host was
// told to pick (Platform.NextFile), or null, as when the user cancels.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        public static Task<FileResult> PickAsync()
        {
            return Task.FromResult(Platform.TakeNextFile("pick a file"));
        }
    }

    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync()
        {
            return Task.FromResult(Platform.TakeNextFile("pick a photo"));
        }

        public static Task<FileResult> CapturePhotoAsync()
        {
            return Task.FromResult(Platform.TakeNextFile("take a photo"));
        }
    }
}
