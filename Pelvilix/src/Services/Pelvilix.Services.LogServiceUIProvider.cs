using System;
using Xamarin.Forms;
using Pelvilix.Enums;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    public class LogServiceUIProvider : ILogServiceUIProvider
    {
        #region Fields

        private readonly IEssentialsService _essentialsService;
        private bool _IsShowMessageBoxWhenExceptionLogged;

        #endregion

        #region Constructors

        /// <summary>
        /// The essentialsService argument is ignored; the instance is always fetched from
        /// DependencyService, so it must be registered before construction.
        /// </summary>
        public LogServiceUIProvider(bool isShowMessageBoxWhenExceptionLogged, IEssentialsService essentialsService)
        {
            _IsShowMessageBoxWhenExceptionLogged = isShowMessageBoxWhenExceptionLogged;

            _essentialsService = DependencyService.Instance.Get<IEssentialsService>(enDependencyFetchTarget.GlobalInstance);
        }

        #endregion

        #region Methods

        public void Log(Exception ex, string info)
        {
            // Shows nothing unless enabled and an app main page exists, so errors logged during
            // startup produce no alert.
            if (_IsShowMessageBoxWhenExceptionLogged && Application.Current != null && Application.Current.MainPage != null)
            {
                // A PlatformNotSupportedException two levels deep is deliberately swallowed
                // because showing an alert in that case hits the Android issue described below.
                if (ex.InnerException != null && ex.InnerException.InnerException is PlatformNotSupportedException)
                {
                    // Prevent DisplayAlert bug in Android, before it was forms CommunicationException
                    // very critial so maybe dead locked ocurres somewhere really in back
                    //
                    // System.PlatformNotSupportedException: Thread operations are not supported.
                    // --- End of inner exception stack trace ---
                    //
                    // at(wrapper managed - to - native) Android.Runtime.JNINativeWrapper.CreateDelegate(System.Object)
                    // at Android.Runtime.JNINativePInvokeCallback..ctor(System.IntPtr jnie, System.IntPtr jthis, System.IntPtr jthr, System.IntPtr jmethod, System.Object parms)
                    // at Android.Runtime.JNINativeJTrampolines.n_Run_uarg_1_uarg_0(System.IntPtr jnie, System.IntPtr jthis, System.IntPtr jthr, System.IntPtr jmethod, System.IntPtr parms)
                    // at Java.Lang.Thread.Run(Java.Lang.Object)
                    // at Android.Runtime.JNINativeInvoker.n_invoker_get_Run_Ljava_lang_Object_Ljava_lang_Runnable_3_Ljava_lang_Object_(System.IntPtr jobject a0, System.IntPtr jarray a1, IntPtr method)
                    //
                    // maybe ? : Application DisplayAlert does not work when the debugger is attached #7037
                    // https://github.com/dotnet/maui/issues/7037
                    return;
                }

                // DisplayAlert's returned task is discarded, so Log returns without waiting for
                // the user to dismiss the alert.
                _essentialsService.ExecuteInMainThread(() => Application.Current.MainPage.DisplayAlert(info, ex.ToString(), "OK"));
            }
        }

        #endregion
    }
}
