/*
 * Resource dictionary filled from its paired XAML when constructed, and also offered as one static
 * shared instance.
 */
using Xamarin.Forms;



namespace VelvaVan.UI.Views.Styles

{

    public partial class TabletGeneralStyles : ResourceDictionary
    {
        /// <summary>
        /// Built once for the type; calling the constructor still creates separate dictionaries.
        /// </summary>
        public static TabletGeneralStyles SharedInstance { get; } = new TabletGeneralStyles();

        public TabletGeneralStyles()
        {
            InitializeComponent();
        }
    }

}
