/*
 * Builds a resource dictionary in code: a checkbox style for list rows, five row DataTemplates and
 * a SearchResultsDataTemplateSelector that points at those templates. Resources are added in
 * order, and later lookups through FindResource read the earlier entries from this dictionary
 * before they fall back to the application's. The list rows without a swipe menu are made by
 * loading the swipe row and detaching its inner content. A checkbox handler swaps the two colours
 * and the opacity each time the checked state changes.
 */
using System;

using VelvaVan.Core.Constants;
using VelvaVan.UI.DataTemplateSelectors;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SolutionsTemplates : ResourceDictionary
	{
        public SolutionsTemplates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The templates must be added before the selector reads them, or FindResource returns null
        /// and the selector gets null templates. The style's BasedOn is also null when
        /// "CommonSvgCheckBox" is in neither dictionary.
        /// </summary>
        private void InitializeComponent()
        {
            var listViewCheckBox = new Style(typeof(SvgCheckBox))
            {
                BasedOn = (Style)FindResource("CommonSvgCheckBox")
            };
            listViewCheckBox.Setters.Add(new Setter { Property = SvgCheckBox.CheckboxHeightProperty, Value = FindResource("key20_28") });
            listViewCheckBox.Setters.Add(new Setter { Property = SvgCheckBox.CheckboxWidthProperty, Value = FindResource("key20_28") });
            listViewCheckBox.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 30d });
            listViewCheckBox.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 30d });
            listViewCheckBox.Setters.Add(new Setter { Property = SvgCheckBox.CheckedImageProperty, Value = Icons.csCHECKED_CHECKBOX_RED_ICON });
            Add("listViewCheckBox", listViewCheckBox);

            Add("keyListViewE3Template", new DataTemplate(LoadListViewE3Template));
            Add("keyListViewJALLALIATemplate", new DataTemplate(LoadListViewJALLALIATemplate));
            Add("keyGridViewTemplate", new DataTemplate(LoadGridViewTemplate));
            Add("keyListViewE3SwipeTemplate", new DataTemplate(LoadListViewE3SwipeTemplate));
            Add("keyListViewJALLALIASwipeTemplate", new DataTemplate(LoadListViewJALLALIASwipeTemplate));

            var dataTemplateSelector = new SearchResultsDataTemplateSelector();
            dataTemplateSelector.GridViewItemTemplate = (DataTemplate)FindResource("keyGridViewTemplate");
            dataTemplateSelector.ListViewE3ItemTemplate = (DataTemplate)FindResource("keyListViewE3Template");
            dataTemplateSelector.ListViewE3SwipeItemTemplate = (DataTemplate)FindResource("keyListViewE3SwipeTemplate");
            dataTemplateSelector.ListViewJALLALIAItemTemplate = (DataTemplate)FindResource("keyListViewJALLALIATemplate");
            dataTemplateSelector.ListViewJALLALIASwipeItemTemplate = (DataTemplate)FindResource("keyListViewJALLALIASwipeTemplate");
            Add("keyDataTemplateSelector", dataTemplateSelector);
        }

        /// <summary>
        /// A key in this dictionary hides an application resource with the same key.
        /// </summary>
        private object FindResource(string key)
        {
            if (TryGetValue(key, out object value))
            {
                return value;
            }

            // Falls back to app-wide resources and the dictionaries merged there (which the
            // indexer does not search); returns null when no application exists or the key is
            // absent there.
            return Application.Current != null && Application.Current.Resources.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// A font is kept per platform (OnPlatform): the compiled rows take this platform's value.
        /// </summary>
        private static object ForThisPlatform(object value) => value is OnPlatform<string> onPlatform ? (string)onPlatform : value;

        #region Template loaders

        /// <summary>
        /// The rows are made by the compiled loaders of the SolutionsTemplates.*Template files,
        /// which look their resources up in this dictionary first, then in the application's.
        /// </summary>
        private object LoadGridViewTemplate() => new GridViewTemplate { parentValues = new object[] { this } }.LoadDataTemplate();

        private object LoadListViewE3SwipeTemplate() => new ListViewE3SwipeTemplate { parentValues = new object[] { this } }.LoadDataTemplate();

        private object LoadListViewJALLALIASwipeTemplate() => new ListViewJALLALIASwipeTemplate { parentValues = new object[] { this }, root = this }.LoadDataTemplate();

        /// <summary>
        /// No file holds the loaders of the list rows without swipe menus: such a row is the swipe
        /// row's own content, taken out of its menu.
        /// </summary>
        private object LoadListViewE3Template() => WithoutSwipeMenu(LoadListViewE3SwipeTemplate());

        private object LoadListViewJALLALIATemplate() => WithoutSwipeMenu(LoadListViewJALLALIASwipeTemplate());

        /// <summary>
        /// The casts throw InvalidCastException if the loaded row is not a
        /// HorizontalSwipeContextMenu, or if its content's parent is not a Layout&lt;View&gt;. The
        /// content is taken out of that layout so it can be placed in a new cell on its own.
        /// </summary>
        private static View WithoutSwipeMenu(object swipeRow)
        {
            var row = ((HorizontalSwipeContextMenu)swipeRow).InternalContent;
            ((Layout<View>)row.Parent).Children.Remove(row);
            return row;
        }

        #endregion

        /// <summary>
        /// When checked, opacity drops to 0.6 and the two colour resources swap places; unchecking
        /// restores them and sets opacity back to 1. Senders that are not a CheckBoxEffect are
        /// ignored. A missing key makes the Resources indexer throw.
        /// </summary>
        private void OnCheckBoxEffectCheckedChanged(object sender, EventArgs e)
        {
            if (sender is CheckBoxEffect checkBoxEffect)
            {
                if (checkBoxEffect.IsChecked)
                {
                    checkBoxEffect.Opacity = 0.6f;
                    checkBoxEffect.BackDefaultColor = (Color)Application.Current.Resources["key2_4"];
                    checkBoxEffect.CheckedColor = (Color)Application.Current.Resources["key2_4_20_28"];
                }
                else
                {
                    checkBoxEffect.Opacity = 1.0f;
                    checkBoxEffect.BackDefaultColor = (Color)Application.Current.Resources["key2_4_20_28"];
                    checkBoxEffect.CheckedColor = (Color)Application.Current.Resources["key2_4"];
                }
            }
        }
    }
}
