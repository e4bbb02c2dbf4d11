namespace Pelvilix.MVVM.Behaviors
{
    using System;

    /// <summary>
    /// Defines the flags that specify the moments at which 
    /// the validation of a value occurs.
    /// </summary>
    [Flags]
    public enum ValidationFlags
    {
        /// <summary>
        /// Indicates no validations initiated automatically, and any validation must be initialized manually.
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicates the validation of the value occurs 
        /// when the validatable object is attached to an element.
        /// </summary>
        ValidateOnAttaching = 1 << 0,

        /// <summary>
        /// Indicates the validation of the value occurs 
        /// when the <see cref="Xamarin.Forms.VisualElement"/> is focused.
        /// </summary>
        ValidateOnFocusing = 1 << 1,

        /// <summary>
        /// Indicates the validation of the value occurs 
        /// when the <see cref="Xamarin.Forms.VisualElement"/> is unfocused.
        /// </summary>
        ValidateOnUnfocusing = 1 << 2,

        /// <summary>
        /// Indicates the validation of the value occurs 
        /// when the content of the <see cref="Xamarin.Forms.VisualElement"/> 
        /// is changed.
        /// </summary>
        ValidateOnValueChanging = 1 << 3,

        /// <summary>
        /// Indicates the <see cref="Xamarin.Forms.VisualElement" /> is made valid when it is empty.
        /// </summary>
        MakeValidWhenEmpty = 1 << 4,

        /// <summary>
        /// Indicates the <see cref="Xamarin.Forms.VisualElement" /> is made valid while it is focused.
        /// </summary>
        ForceMakeValidWhenFocused = 1 << 5,
    }
}
