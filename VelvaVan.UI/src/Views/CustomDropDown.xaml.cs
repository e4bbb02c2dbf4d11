/*
 * A tappable field that shows a title, the chosen item's display value, a required marker and a
 * colored underline, and opens a modal picker when tapped. Bindable property change callbacks copy
 * each new value into the child elements built by InitializeComponent. A tap packs the current
 * selection, items, title and a callback into a DropDownArgs object and navigates to a modal popup
 * with it. Afterwards it raises a command on the global bus and sets WasVisited. The callback,
 * SetSelectedItem, copies the args' SelectedItem back into the bound property, and that property's
 * change handler refreshes the value label.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomDropDown : StackLayout
	{
		/// <summary>
		/// Holds the args from the most recent tap. SetSelectedItem reads from this object, so the
		/// callback always reflects the last popup opened.
		/// </summary>
		private DropDownArgs _args;

		/// <summary>
		/// Reads the label rather than Title; the two agree once OnTitlePropertyChanged has run.
		/// </summary>
		public string TitleLabelText
		{
			get
			{
				return titleLabel.Text;
			}
		}

		#region bindable properties
		public static readonly BindableProperty TitleProperty =
			BindableProperty.Create("Title", typeof(string), typeof(CustomDropDown), null, BindingMode.TwoWay, null, OnTitlePropertyChanged);

		public string Title
		{
			get => (string)GetValue(TitleProperty);
			set => SetValue(TitleProperty, value);
		}

		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create("BorderColor", typeof(Color), typeof(CustomDropDown), null, BindingMode.TwoWay, null, OnBorderPropertyChanged);

		public Color BorderColor
		{
			get => (Color)GetValue(BorderColorProperty);
			set => SetValue(BorderColorProperty, value);
		}

		public static readonly BindableProperty LabelColorProperty =
			BindableProperty.Create("LabelColor", typeof(Color), typeof(CustomDropDown), null, BindingMode.TwoWay, null, OnLabelColorPropertyChanged);

		public Color LabelColor
		{
			get => (Color)GetValue(LabelColorProperty);
			set => SetValue(LabelColorProperty, value);
		}

		public static readonly BindableProperty ItemsSourceProperty =
			BindableProperty.Create("ItemsSource", typeof(IList<IPickerItemModel>), typeof(CustomDropDown), null, BindingMode.TwoWay);

		public IList<IPickerItemModel> ItemsSource
		{
			get => (IList<IPickerItemModel>)GetValue(ItemsSourceProperty);
			set => SetValue(ItemsSourceProperty, value);
		}

		/// <summary>
		/// OneWayToSource: values set on the control flow out to the bound source, but changes made
		/// on the source are not pushed back into the control.
		/// </summary>
		public static readonly BindableProperty SelectedItemProperty =
			BindableProperty.Create("SelectedItem", typeof(IPickerItemModel), typeof(CustomDropDown), null, BindingMode.OneWayToSource, null, OnSelectedItemPropertyChanged);

		public IPickerItemModel SelectedItem
		{
			get => (IPickerItemModel)GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		public static readonly BindableProperty WasVisitedProperty =
			BindableProperty.Create("WasVisited", typeof(bool), typeof(CustomDropDown), null, BindingMode.TwoWay);

		public bool WasVisited
		{
			get => (bool)GetValue(WasVisitedProperty);
			set => SetValue(WasVisitedProperty, value);
		}

		public static readonly BindableProperty IsVisibleRequiredSuffixProperty =
			BindableProperty.Create("IsVisibleRequiredSuffix", typeof(bool), typeof(CustomDropDown), null, BindingMode.TwoWay, null, OnRequiredSuffixVisibleChanged);

		public bool IsVisibleRequiredSuffix
		{
			get => (bool)GetValue(IsVisibleRequiredSuffixProperty);
			set => SetValue(IsVisibleRequiredSuffixProperty, value);
		}

		public static readonly BindableProperty IsIgnoreDeselectionProperty =
			BindableProperty.Create("IsIgnoreDeselection", typeof(bool), typeof(CustomDropDown), false, BindingMode.TwoWay);

		public bool IsIgnoreDeselection
		{
			get => (bool)GetValue(IsIgnoreDeselectionProperty);
			set => SetValue(IsIgnoreDeselectionProperty, value);
		}
		#endregion

		/// <summary>
		/// A field initializer, so the bus is fetched from the global instance before the
		/// constructor body runs.
		/// </summary>
		protected readonly ICommandsBus<enCustomCommand> _commandBus = DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>(enDependencyFetchTarget.GlobalInstance);

		public CustomDropDown()
		{
			InitializeComponent();

			// The tap recognizer sits on the whole layout, so a tap anywhere on the control runs
			// OnClickCommand.
			GestureRecognizers.Add(
				new TapGestureRecognizer
				{
					Command = new AsyncCommand("SelectCommand", () => OnClickCommand())
				});

			// All three children bind to the control's own AutomationId, so they carry whatever ID
			// is set on the control.
			titleLabel.SetBinding(AutomationIdProperty, new Binding { Source = this, Path = AutomationIdProperty.PropertyName });
			valueLabel.SetBinding(AutomationIdProperty, new Binding { Source = this, Path = AutomationIdProperty.PropertyName });
			arrowImage.SetBinding(AutomationIdProperty, new Binding { Source = this, Path = AutomationIdProperty.PropertyName });
		}

		private async Task OnClickCommand()
		{
			string title = Title;

			_args = new DropDownArgs
			{
				SelectedItem = SelectedItem,
				Items = ItemsSource,
				ChangeSelectedItem = SetSelectedItem,
				Title = title,
				IsIgnoreDeselection = IsIgnoreDeselection
			};

			// The bus command and WasVisited run only after this navigation task completes.
			await DependencyService.Instance.Get<INavigationService>(enDependencyFetchTarget.GlobalInstance).NavigateModal("csDropDownPopupView", _args);

			_commandBus.RaiseCommand(enCustomCommand.OpenColorPallettePopovers, null);

			WasVisited = true;
		}

		/// <summary>
		/// Passed to the popup as ChangeSelectedItem. If no tap has happened yet, _args is null and
		/// SelectedItem becomes null.
		/// </summary>
		private void SetSelectedItem()
		{
			SelectedItem = _args?.SelectedItem;
		}

		private static void OnBorderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as CustomDropDown)?.OnBorderPropertyChanged((Color)newValue);
		}

		private void OnBorderPropertyChanged(Color newValue)
		{
			// Unlike the other handlers, this one tolerates a missing line element and then
			// ignores the color.
			if (line != null)
				line.BackgroundColor = newValue;
		}

		private static void OnLabelColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as CustomDropDown)?.OnLabelColorPropertyChanged((Color)newValue);
		}

		private void OnLabelColorPropertyChanged(Color newValue)
		{
			titleLabel.TextColor = newValue;
		}

		private static void OnTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as CustomDropDown)?.OnTitlePropertyChanged((string)newValue);
		}

		private void OnTitlePropertyChanged(string newValue)
		{
			titleLabel.Text = newValue;
		}

		private static void OnSelectedItemPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as CustomDropDown)?.OnSelectedItemChanged((IPickerItemModel)newValue);
		}

		private void OnSelectedItemChanged(IPickerItemModel newValue)
		{
			// Example: null hides the label and clears its text, while an item shows the label
			// with its DisplayValue.
			valueLabel.IsVisible = newValue != null;

			if (newValue is null)
			{
				valueLabel.Text = string.Empty;
				return;
			}

			valueLabel.Text = newValue.DisplayValue;
		}

		private static void OnRequiredSuffixVisibleChanged(BindableObject bindable, object oldValue, object newValue)
		{
			(bindable as CustomDropDown)?.OnRequiredSuffixVisibleChanged((bool)newValue);
		}

		private void OnRequiredSuffixVisibleChanged(bool newValue)
		{
			// Shows or hides the required marker to match the flag; nothing else reads it.
			requiredIndicatorLabel.IsVisible = newValue;
		}
	}
}
