/*
 * Builds, in code, a vertical form for picking a penetrant type and its sub-type and entering size
 * values, with each control bound by property path to whatever binding context it inherits.
 * LoadDataTemplate adds a title label, a required penetrant-type drop-down, four sections that
 * each wrap one required drop-down and are shown or hidden by a converter given
 * SelectedPenetrantType and a one-letter code, and then three entries. Styles, margins and the
 * converter are looked up by key through FindResource, which searches from the owning view up its
 * parent chain and then the application resources. Two entry titles come from a translate
 * extension binding instead of a view-model path.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Extensions;

namespace VelvaVan.UI.Views
{
    public partial class ApplicationTypeDetailsView : ScrollView
    {
        /// <summary>
        /// The owner reference exists only so FindResource has a starting element; lookups run when
        /// LoadDataTemplate is called, so before the view has a parent only its own and application
        /// resources can be found.
        /// </summary>
        private sealed class ApplicationTypeDetailsTemplate
        {
            private readonly ApplicationTypeDetailsView owner;

            public ApplicationTypeDetailsTemplate(ApplicationTypeDetailsView owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Each call builds a fresh tree that shares no controls with earlier calls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var root = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 0
                };

                var penetrantNumberLabel = new Label();
                // FindResource returns null for a missing key, and unboxing null to the Thickness
                // struct throws, so every margin key used here must exist; the Style casts instead
                // just yield a null style.
                penetrantNumberLabel.Margin = (Thickness)FindResource("keyLeftAndTopThickness");
                penetrantNumberLabel.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleNumberLabel");
                penetrantNumberLabel.Style = (Style)FindResource("EJBoldLabel");
                penetrantNumberLabel.SetBinding(Label.TextProperty, "PenetrantNumberLabel");
                root.Children.Add(penetrantNumberLabel);

                // This drop-down's selection feeds SelectedPenetrantType, which the four
                // conditional sections below read to decide their visibility.
                root.Children.Add(CreateDropDown("PenetrantTypeLabel", "PenetrantTypes", "SelectedPenetrantType", "PenetrantTypeErrorLabel", "WasVisitedPenetrantType"));

                // The letter passed here is only the converter parameter; whether the section
                // shows is decided entirely by the converter resource.
                root.Children.Add(CreateConditionalSection("M",
                    CreateDropDown("MetallicPipeLabel", "MetallicTypes", "SelectedMetallicType", "MetallicPipeErrorLabel", "WasVisitedMetallicType")));
                root.Children.Add(CreateConditionalSection("N",
                    CreateDropDown("NonMetallicLabel", "NonMetallicTypes", "SelectedNonMetallicType", "NonMetallicErrorLabel", "WasVisitedNonmetallicType")));
                root.Children.Add(CreateConditionalSection("D",
                    CreateDropDown("DuctLabel", "DuctTypes", "SelectedDuctType", "DuctErrorLabel", "WasVisitedDuctType")));
                root.Children.Add(CreateConditionalSection("S",
                    CreateDropDown("StructuralLabel", "StructuralTypes", "SelectedStructuralType", "StructuralErrorLabel", "WasVisitedStructuralType")));

                // Only the maximum-size entry is marked required and binds validity, message and
                // visited state; the minimum-size and cable-fill entries bind text and visibility
                // only.
                var maximumSizeEntry = new PSEntry();
                maximumSizeEntry.SetBinding(PSControlBase.TitleProperty, "MaximumSizePenetrationLabel");
                maximumSizeEntry.Margin = (Thickness)FindResource("keySmallEntryMargin1");
                maximumSizeEntry.SetValue(PSControlBase.IsRequiredProperty, true);
                // Two-way so the control can push its own validity result back into
                // IsValidMaximumSizePenetration.
                maximumSizeEntry.SetBinding(PSControlBase.IsValidProperty, new Binding("IsValidMaximumSizePenetration", BindingMode.TwoWay));
                maximumSizeEntry.SetBinding(VisualElement.IsVisibleProperty, "IsShowMaximumSizePenetration");
                maximumSizeEntry.SetValue(PSTextControlBase.KeyboardProperty, Keyboard.Plain);
                maximumSizeEntry.SetValue(PSEntry.ReturnTypeProperty, ReturnType.Next);
                maximumSizeEntry.Style = (Style)FindResource("keySmallPSEntry");
                maximumSizeEntry.SetBinding(PSTextControlBase.TextProperty, new Binding("MaximumSizePenetration", BindingMode.TwoWay));
                maximumSizeEntry.SetBinding(PSControlBase.ValidationMessageProperty, "MaximumSizePenetrationErrorLabel");
                maximumSizeEntry.SetBinding(PSControlBase.WasVisitedProperty, new Binding("WasVisitedMaximumSizePenetration", BindingMode.TwoWay));
                root.Children.Add(maximumSizeEntry);

                var minimumSizeEntry = new PSEntry();
                // Translate returns a BindingBase, so this SetBinding receives a ready binding
                // from the extension rather than a property path.
                minimumSizeEntry.SetBinding(PSControlBase.TitleProperty, Translate("ej.create.min_penetrant_size"));
                minimumSizeEntry.Margin = (Thickness)FindResource("keyLeftAndRightThickness");
                minimumSizeEntry.SetBinding(VisualElement.IsVisibleProperty, "IsShowMinimumSizePenetration");
                minimumSizeEntry.SetValue(PSTextControlBase.KeyboardProperty, Keyboard.Plain);
                minimumSizeEntry.SetValue(PSEntry.ReturnTypeProperty, ReturnType.Next);
                minimumSizeEntry.Style = (Style)FindResource("keySmallPSEntry");
                minimumSizeEntry.SetBinding(PSTextControlBase.TextProperty, new Binding("MinimumSizePenetration", BindingMode.TwoWay));
                root.Children.Add(minimumSizeEntry);

                var percentCableFillEntry = new PSEntry();
                percentCableFillEntry.SetBinding(PSControlBase.TitleProperty, Translate("ej.create.percent_cable_fill"));
                percentCableFillEntry.Margin = (Thickness)FindResource("keyLeftAndRightThickness");
                percentCableFillEntry.SetBinding(VisualElement.IsVisibleProperty, "IsShowPercentCableFill");
                // Unlike the two size entries, no keyboard is set here, so this entry keeps the
                // control's default keyboard.
                percentCableFillEntry.SetValue(PSEntry.ReturnTypeProperty, ReturnType.Next);
                percentCableFillEntry.Style = (Style)FindResource("keySmallPSEntry");
                percentCableFillEntry.SetBinding(PSTextControlBase.TextProperty, new Binding("PercentCableFill", BindingMode.TwoWay));
                root.Children.Add(percentCableFillEntry);

                return root;
            }

            private PSDropDown CreateDropDown(string titlePath, string itemsPath, string selectedPath, string validationPath, string wasVisitedPath)
            {
                var dropDown = new PSDropDown();
                dropDown.SetBinding(PSControlBase.TitleProperty, titlePath);
                // A locally set value outranks a style setter, so this zero margin stays even if
                // the CommonDropDown style applied below sets a margin.
                dropDown.SetValue(View.MarginProperty, new Thickness(0d));
                dropDown.SetValue(PSControlBase.IsRequiredProperty, true);
                dropDown.SetBinding(PSDropDown.ItemsSourceProperty, itemsPath);
                dropDown.SetBinding(PSDropDown.SelectedItemProperty, new Binding(selectedPath, BindingMode.TwoWay));
                dropDown.Style = (Style)FindResource("CommonDropDown");
                dropDown.SetBinding(PSControlBase.ValidationMessageProperty, validationPath);
                dropDown.SetBinding(PSControlBase.WasVisitedProperty, new Binding(wasVisitedPath, BindingMode.TwoWay));
                return dropDown;
            }

            /// <summary>
            /// Wrapping the drop-down in its own zero-spacing layout lets one visibility binding
            /// hide it together with the space it takes.
            /// </summary>
            private StackLayout CreateConditionalSection(string penetrantType, View content)
            {
                var section = new StackLayout { Spacing = 0 };
                // The binding reads SelectedPenetrantType from the inherited context, the same
                // property the penetrant-type drop-down writes two-way.
                section.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedPenetrantType")
                {
                    Converter = (IValueConverter)FindResource("keyPenetrantTypeToVisibilityConverter"),
                    ConverterParameter = penetrantType
                });
                section.Children.Add(content);
                return section;
            }

            /// <summary>
            /// Builds the localized title in code by running the Pelvilix translate markup
            /// extension with no service provider, so the result is a binding rather than a fixed
            /// string.
            /// </summary>
            private static BindingBase Translate(string key)
            {
                var extension = new TranslateExtension();
                extension.Key = key;
                return ((IMarkupExtension<BindingBase>)extension).ProvideValue(null);
            }

            private object FindResource(string key)
            {
                // The nearest element defining the key wins, so a key on the view shadows the same
                // key on any ancestor; elements that are not VisualElement are skipped but the
                // walk continues upward.
                for (Element current = owner; current != null; current = current.Parent)
                {
                    if (current is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                        return value;
                }

                // Application resources are consulted only after the whole parent chain misses,
                // and null comes back when neither has the key.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;

                return null;
            }
        }
    }
}
