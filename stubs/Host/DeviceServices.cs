// Stand-in for the phone's keyboard and screen edges behind Pelvilix's IKeyboardService and
// IDeviceInfoService (the framework's platform part, which a phone build holds): hiding the keyboard
// takes the focus from the input that has it; the keyboard of this screen takes no room, so its height
// never changes, and the screen has no cut-outs, so there is no safe area to keep clear. ScreenInfo is
// the screen's size as Forms.Init tells Xamarin.Forms (adaptive triggers read it): the display of
// the Xamarin.Essentials stand-in, upright.
using System;
using System.Linq;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;
using Xamarin.Forms;

namespace Host
{
    public class KeyboardService : IKeyboardService
    {
        #region Properties

        /// <summary>
        /// How the app asked the screen to make room for the keyboard.
        /// </summary>
        public enKeyboardInputType InputType { get; private set; }

        /// <summary>
        /// What the app asked to hear when the keyboard's height changes.
        /// </summary>
        public Action<int> KeyboardHeightChangedAction { get; private set; }

        #endregion

        #region Methods

        public void HideKeyboard()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                var mainPage = Application.Current?.MainPage;
                if (mainPage == null)
                {
                    return;
                }

                foreach (var input in new[] { mainPage }.Concat(mainPage.Navigation.ModalStack)
                    .SelectMany(x => x.Descendants())
                    .OfType<VisualElement>()
                    .Where(x => x.IsFocused))
                {
                    input.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                }
            });
        }

        public void SetKeyboardHeightChangedAction(Action<int> action)
        {
            KeyboardHeightChangedAction = action;
        }

        public void SetKeyboardInputType(enKeyboardInputType inputType)
        {
            InputType = inputType;
        }

        #endregion
    }

    public class ScreenInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        private static Xamarin.Essentials.DisplayInfo Display => Xamarin.Essentials.DeviceDisplay.MainDisplayInfo;

        public override Size PixelScreenSize => new Size(Display.Width, Display.Height);

        public override Size ScaledScreenSize => new Size(Display.Width / Display.Density, Display.Height / Display.Density);

        public override double ScalingFactor => Display.Density;
    }

    public class DeviceInfoService : IDeviceInfoService
    {
        public Tuple<bool, Thickness> IsSafeAreaExists()
        {
            return Tuple.Create(false, new Thickness(0));
        }
    }
}
