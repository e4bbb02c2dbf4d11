namespace Pelvilix.MVVM.Behaviors
{
    using System;

    /// <summary>
    /// Defines the flags that specify the text decoration mode.
    /// </summary>
    [Flags]
    public enum TextDecorationFlags
    {
        /// <summary>
        /// Indicates the text isn't modified by the decoration (default value).
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicates the leading whitespaces in the text removed.
        /// </summary>
        TrimStart = 1 << 0,

        /// <summary>
        /// Indicates the trailing whitespaces in the text removed.
        /// </summary>
        TrimEnd = 1 << 1,

        /// <summary>
        /// Indicates the leading and trailing whitespaces in the text removed.
        /// </summary>
        Trim = TrimStart | TrimEnd,

        /// <summary>
        /// Indicates the <c>null</c> value replaced with empty string.
        /// </summary>
        NullToEmpty = 1 << 2,

        /// <summary>
        /// Indicates the white spaces in the text reduced to single spaces.
        /// <para />
        /// <b>Examples:</b>
        /// <c>" abc"</c> => <c>" abc"</c>,
        /// <c>"a b c"</c> => <c>"a b c"</c>,
        /// <c>"a   c"</c> => <c>"a c"</c>,
        /// <c>"    "</c> => <c>" "</c>,
        /// <c>"a b         c d"</c> => <c>"a b c d"</c>.
        /// </summary>
        ReduceWhiteSpaces = 1 << 3
    }
}
