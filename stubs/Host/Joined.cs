// The host's lines that stand on the real App and on the Xamarin.Essentials stand-in (the device).
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Host
{
    public partial class Screen
    {
        static partial void CreateRealApp(ref Application app)
        {
            app = new VelvaVan.UI.App();
        }

        static partial void SwitchNetwork(bool online, ref bool switched)
        {
            Connectivity.NetworkAccess = online ? NetworkAccess.Internet : NetworkAccess.None;
            switched = true;
        }

        static partial void SwitchNextFile(string path, ref bool switched)
        {
            Xamarin.Essentials.Platform.NextFile = path;
            switched = true;
        }
    }
}
