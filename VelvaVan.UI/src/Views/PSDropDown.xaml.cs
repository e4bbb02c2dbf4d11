/*
 * Wraps an inner dropDown control and keeps its selection, item list, border, title and visited
 * state in step with this control's bindable properties. Selection flows both ways: setting
 * SelectedItem pushes the value into dropDown, and dropDown's PropertyChanged handler copies its
 * selection back. AutomationId and IsIgnoreDeselection flow down through bindings set up in the
 * constructor. Validation runs whenever the selection or the visited state changes.
 */
namespace VelvaVan.UI.Views;

using System.Collections.Generic;
using System.ComponentModel;

using VelvaVan.Standard.Models.Contracts;

using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

/// <summary>
/// DropDown control.
/// </summary>
public partial class PSDropDown : PSControlBase
{
	#region Properties
	public static readonly BindableProperty SelectedItemProperty =
		BindableProperty.Create(nameof(SelectedItem), typeof(IPickerItemModel), typeof(PSDropDown), null, BindingMode.TwoWay, propertyChanged: OnSelectedItemPropertyChanged);

	public IPickerItemModel SelectedItem
	{
		get => (IPickerItemModel)GetValue(SelectedItemProperty);
		set => SetValue(SelectedItemProperty, value);
	}
	public static readonly BindableProperty ItemsSourceProperty =
		BindableProperty.Create(nameof(ItemsSource), typeof(IList<IPickerItemModel>), typeof(PSDropDown), null, BindingMode.TwoWay, propertyChanged: OnItemsSourcePropertyChanged);

	public IList<IPickerItemModel> ItemsSource
	{
		get => (IList<IPickerItemModel>)GetValue(ItemsSourceProperty);
		set => SetValue(ItemsSourceProperty, value);
	}
	public static readonly BindableProperty IsIgnoreDeselectionProperty =
		BindableProperty.Create(nameof(IsIgnoreDeselection), typeof(bool), typeof(PSDropDown), false, BindingMode.TwoWay, propertyChanged: null);
	public bool IsIgnoreDeselection
	{
		get => (bool)GetValue(IsIgnoreDeselectionProperty);
		set => SetValue(IsIgnoreDeselectionProperty, value);
	}
	#endregion Properties

	#region Constructors
	public PSDropDown()
	{
		InitializeComponent();

		// Subscribed before the bindings and the IsValid assignment so that any change raised
		// while they are applied still reaches the handler.
		dropDown.PropertyChanged += DropDown_PropertyChanged;

		dropDown.SetBinding(AutomationIdProperty,
			new Binding()
			{
				Source = this,
				Path = AutomationIdProperty.PropertyName
			});

		dropDown.SetBinding(CustomDropDown.IsIgnoreDeselectionProperty,
			new Binding()
			{
				Source = this,
				Path = IsIgnoreDeselectionProperty.PropertyName
			});

		// Starts valid, so an untouched control reports no error until a selection or visited
		// change re-evaluates it.
		IsValid = true;
	}
	#endregion Constructors

	#region Methods
	private void DropDown_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(dropDown.SelectedItem))
		{
			// Writing SelectedItem re-enters OnSelectedItemPropertyChanged, which pushes the same
			// value back into dropDown; BindableProperty skips change callbacks for an equal
			// value, so the round trip stops there.
			SelectedItem = dropDown?.SelectedItem;
		}
		else if (e.PropertyName == CustomDropDown.WasVisitedProperty.PropertyName && dropDown.WasVisited)
		{
			WasVisited = true;
			Validate();
		}

		InvalidateMeasure();
		InvalidateLayout();
	}
	private static void OnSelectedItemPropertyChanged(BindableObject bindable, object oldValue, object newValue)
	{
		((PSDropDown)bindable).OnSelectedItemPropertyChanged((IPickerItemModel)newValue);
	}
	private void OnSelectedItemPropertyChanged(IPickerItemModel newValue)
	{
		dropDown.SelectedItem = newValue;
		// Example: when the control is required and newValue is null, IsValid is false; when it is
		// not required, IsValid is always true.
		IsValid = IsRequired ? newValue != null : true;
		Validate();
		InvalidateMeasure();
		InvalidateLayout();
	}
	private static void OnItemsSourcePropertyChanged(BindableObject bindable, object oldValue, object newValue)
	{
		((PSDropDown)bindable).OnItemsSourcePropertyChanged((IList<IPickerItemModel>)newValue);
	}
	private void OnItemsSourcePropertyChanged(IList<IPickerItemModel> newValue)
	{
		dropDown.ItemsSource = newValue;
	}
	protected override void OnIsRequiredPropertyChanged()
	{
		dropDown.IsVisibleRequiredSuffix = IsRequired;
	}
	protected override void OnBorderPropertyChanged(Color newValue)
	{
		dropDown.BorderColor = newValue;
	}
	protected override void OnPlaceholderColorPropertyChanged(Color newValue)
	{
	}
	protected override void OnTitlePropertyChanged(string newValue)
	{
		dropDown.Title = newValue;
		// Re-applied with the title so the required suffix still matches IsRequired after the
		// title text changes.
		dropDown.IsVisibleRequiredSuffix = IsRequired;
	}
	protected override void Validate()
	{
		// The error shows only when all three conditions hold, for example required, visited and
		// nothing selected; an unvisited required control stays silent.
		errorLabel.Text = IsRequired && WasVisited && SelectedItem == null ? ValidationMessage : string.Empty;
		errorLabel.IsVisible = !string.IsNullOrEmpty(errorLabel.Text);
	}
	protected override void OnWasVisitedPropertyChanged(bool newValue)
	{
		// dropDown raises WasVisited back through DropDown_PropertyChanged, which sets the same
		// value here again, so the exchange does not repeat.
		dropDown.WasVisited = newValue;
		Validate();
		InvalidateMeasure();
		InvalidateLayout();
	}
	#endregion Methods
}
