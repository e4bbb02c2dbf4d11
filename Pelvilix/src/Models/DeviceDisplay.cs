/*
 * Wraps the main display's information in a read-only holder set at construction.
 */
namespace Pelvilix.Models
{
    public class DeviceDisplay
    {
        public DeviceDisplay(MainDisplayInfo mainDisplayInfo)
        {
            MainDisplayInfo = mainDisplayInfo;
        }

        public MainDisplayInfo MainDisplayInfo { get; }
    }
}
