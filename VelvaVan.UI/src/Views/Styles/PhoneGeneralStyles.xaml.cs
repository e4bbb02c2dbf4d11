/*
 * Provides one shared resource dictionary whose styles come from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views.Styles
{
    public partial class PhoneGeneralStyles : ResourceDictionary
    {
        public static PhoneGeneralStyles SharedInstance { get; } = new PhoneGeneralStyles ();

        public PhoneGeneralStyles ()
        {
            // Loads the XAML-defined resources into this dictionary; without this call it stays
            // empty.
            InitializeComponent ();
        }
    }
}
