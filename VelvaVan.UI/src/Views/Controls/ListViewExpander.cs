/*
 * A Grid-based expander control that shows a small header, a header and a list, each filled from
 * bindable data templates, and reports changes to its closed state. Setting ItemSource wires all
 * three parts: their binding contexts point to the control itself, and the templates and items are
 * copied onto the inner views. This wiring runs only in the ItemSource change callback and only
 * when all three templates are non-null, so the templates must be set before ItemSource or they
 * are not applied. Changing IsClosed calls DoDataBinding and then raises IsClosedChanged with the
 * new value.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

namespace VelvaVan.UI.Views.Controls
{
    public partial class ListViewExpander : Grid
    {
        /// <summary>
        /// Raised after each IsClosed change, with the control as sender and the new closed value
        /// as the argument.
        /// </summary>
        public event EventHandler<bool> IsClosedChanged;

        public static readonly BindableProperty SmallHeaderDataTemplateProperty =
            BindableProperty.Create(nameof(SmallHeaderDataTemplate), typeof(DataTemplate), typeof(ListViewExpander), default(DataTemplate));

        public static readonly BindableProperty HeaderDataTemplateProperty =
            BindableProperty.Create(nameof(HeaderDataTemplate), typeof(DataTemplate), typeof(ListViewExpander), default(DataTemplate));

        public static readonly BindableProperty BodyDataTemplateProperty =
            BindableProperty.Create(nameof(BodyDataTemplate), typeof(DataTemplate), typeof(ListViewExpander), default(DataTemplate));

        public static readonly BindableProperty ItemSourceProperty =
            BindableProperty.Create(nameof(ItemSource), typeof(object), typeof(ListViewExpander), default(object), propertyChanged: OnItemSourcePropertyChanged);

        /// <summary>
        /// Defaults to false, and the change callback fires only when the value actually changes,
        /// so no event is raised until IsClosed first becomes true.
        /// </summary>
        public static readonly BindableProperty IsClosedProperty =
            BindableProperty.Create(nameof(IsClosed), typeof(bool), typeof(ListViewExpander), default(bool), propertyChanged: OnIsClosedPropertyChanged);


        public ListViewExpander()
        {
            InitializeComponent();
        }

        public DataTemplate SmallHeaderDataTemplate
        {
            get => (DataTemplate)GetValue(SmallHeaderDataTemplateProperty);
            set => SetValue(SmallHeaderDataTemplateProperty, value);
        }

        public DataTemplate HeaderDataTemplate
        {
            get => (DataTemplate)GetValue(HeaderDataTemplateProperty);
            set => SetValue(HeaderDataTemplateProperty, value);
        }

        public DataTemplate BodyDataTemplate
        {
            get => (DataTemplate)GetValue(BodyDataTemplateProperty);
            set => SetValue(BodyDataTemplateProperty, value);
        }

        public object ItemSource
        {
            get => GetValue(ItemSourceProperty);
            set => SetValue(ItemSourceProperty, value);
        }

        public bool IsClosed
        {
            get => (bool)GetValue(IsClosedProperty);
            set => SetValue(IsClosedProperty, value);
        }


        private static void OnItemSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listViewExpander = bindable as ListViewExpander;
            // If any template is null the call does nothing, and because the callback runs only on
            // a changed value, assigning the same ItemSource again will not retry.
            if (listViewExpander != null && listViewExpander.SmallHeaderDataTemplate != null && listViewExpander.HeaderDataTemplate != null
                && listViewExpander.BodyDataTemplate != null)
            {
                // Each content area takes the control itself as binding context, so bindings
                // inside the templates resolve against the control's properties.
                listViewExpander.contentSmallHeader.BindingContext = listViewExpander;
                listViewExpander.SmallHeader.ContentTemplate = listViewExpander.SmallHeaderDataTemplate;

                listViewExpander.contentHeader.BindingContext = listViewExpander;
                listViewExpander.Header.ContentTemplate = listViewExpander.HeaderDataTemplate;

                listViewExpander.contentList.BindingContext = listViewExpander;
                listViewExpander.List.ItemSource = listViewExpander.ItemSource;
                // The separator style comes from this control's own resources by key; the as cast
                // leaves null if that entry is not a Style.
                listViewExpander.List.SeparatorStyle = listViewExpander.Resources["SeparatorStyle1"] as Style;
                listViewExpander.List.ItemTemplate = listViewExpander.BodyDataTemplate;
            }
        }

        private static void OnIsClosedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listViewExpander = bindable as ListViewExpander;
            if (listViewExpander != null)
            {
                // DoDataBinding runs before the event is raised, and newValue is unboxed to the
                // bool passed to handlers.
                listViewExpander.DoDataBinding();
                listViewExpander.IsClosedChanged?.Invoke(listViewExpander, (bool)newValue);
            }
        }
    }
}
