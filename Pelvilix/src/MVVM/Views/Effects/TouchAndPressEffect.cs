using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Effects
{
    /// <summary>
    /// The touch and press decorator of the controls that implement ITouchAndPressEffect. The
    /// platform effect registered under this name hands each gesture stage to the control's
    /// ConsumeEvent; where none is registered the effect does nothing.
    /// </summary>
    public class TouchAndPressEffect : RoutingEffect
    {
        #region Constants
        private const string csEffectId = "Pelvilix.TouchAndPressEffect";
        #endregion

        #region Constructors
        public TouchAndPressEffect() : base(csEffectId)
        {
        }
        #endregion
    }
}
