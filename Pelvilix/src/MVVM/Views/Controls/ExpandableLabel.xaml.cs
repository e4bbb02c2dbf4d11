/*
 * Shows text as a short, clipped label that the user can expand into a full word-wrapped label and
 * collapse again, using two label parts named in the XAML markup (ctrLabel and ctrLabelFull) and
 * two caller-supplied views that act as expand and collapse triggers. Both labels take their text,
 * font and colour from this control's bindable properties. Each trigger view is put into grid row
 * 2 and wired to a command that swaps which label and which trigger is visible, and it records the
 * state in the bound view model's IsExpanded. Each change to Text runs a width estimate that
 * decides whether the expand trigger is needed at all.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.MVVM.Views.Effects;
using Pelvilix.Services;

namespace Pelvilix.MVVM.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpandableLabel : Xamarin.Forms.Grid
    {
        /// <summary>
        /// One-shot flag: when true, the next ApplyChanges call clears it and returns without
        /// measuring.
        /// </summary>
        private bool _isIgnoreApplyChanges;

        /// <summary>
        /// Wires both inner labels to this control's properties through bindings, so callers set
        /// values only on the ExpandableLabel.
        /// </summary>
        public ExpandableLabel()
        {
            InitializeComponent();
            // The short label also takes MaxLines, LineBreakMode and WidthRequest, which are what
            // make it clip the text.
            ctrLabel.SetBinding(Label.TextProperty, new Binding { Source = this, Path = TextProperty.PropertyName });
            ctrLabel.SetBinding(Label.FontSizeProperty, new Binding { Source = this, Path = FontSizeProperty.PropertyName });
            ctrLabel.SetBinding(Label.FontFamilyProperty, new Binding { Source = this, Path = FontFamilyProperty.PropertyName });
            ctrLabel.SetBinding(Label.TextColorProperty, new Binding { Source = this, Path = TextColorProperty.PropertyName });
            ctrLabel.SetBinding(Label.MaxLinesProperty, new Binding { Source = this, Path = MaxLinesProperty.PropertyName });
            ctrLabel.SetBinding(Label.LineBreakModeProperty, new Binding { Source = this, Path = LineBreakModeProperty.PropertyName });
            ctrLabel.SetBinding(Label.WidthRequestProperty, new Binding { Source = this, Path = WidthRequestProperty.PropertyName });

            // The full label binds only text, font and colour, so MaxLines and WidthRequest set on
            // this control do not limit it.
            ctrLabelFull.SetBinding(Label.TextProperty, new Binding { Source = this, Path = TextProperty.PropertyName });
            ctrLabelFull.SetBinding(Label.FontSizeProperty, new Binding { Source = this, Path = FontSizeProperty.PropertyName });
            ctrLabelFull.SetBinding(Label.FontFamilyProperty, new Binding { Source = this, Path = FontFamilyProperty.PropertyName });
            ctrLabelFull.SetBinding(Label.TextColorProperty, new Binding { Source = this, Path = TextColorProperty.PropertyName });
            // Word wrap is fixed here rather than bound, so the expanded label always shows the
            // whole text across as many lines as it needs.
            ctrLabelFull.LineBreakMode = LineBreakMode.WordWrap;
        }

        /// <summary>
        /// Expression-bodied, so each read creates a new DelegateCommand that calls
        /// OnExpandCommand.
        /// </summary>
        private ICommand _expandCommand => new DelegateCommand<object>(nameof(_expandCommand), OnExpandCommand);

        private ICommand _collapseCommand => new DelegateCommand<object>(nameof(_expandCommand), OnCollapseCommand);

        /// <summary>
        /// Swaps the triggers, hides the short label, shows the full label, and stores the expanded
        /// state on the BaseViewModel in BindingContext; any exception is logged.
        /// </summary>
        private void OnExpandCommand(object obj)
        {
            try
            {
                ExpandView.IsVisible = false;
                CollapseView.IsVisible = true;

                ctrLabel.IsVisible = false;

                // Set before the full label is shown, so the next Text change skips one
                // ApplyChanges pass.
                _isIgnoreApplyChanges = true;

                ctrLabelFull.IsVisible = true;

                (BindingContext as BaseViewModel).IsExpanded = true;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, nameof(ExpandableLabel), nameof(OnExpandCommand));
            }
        }

        /// <summary>
        /// Reverses OnExpandCommand by showing the expand trigger and short label and hiding the
        /// collapse trigger and full label. It does not touch _isIgnoreApplyChanges.
        /// </summary>
        private void OnCollapseCommand(object obj)
        {
            try
            {
                ExpandView.IsVisible = true;
                CollapseView.IsVisible = false;

                ctrLabel.IsVisible = true;

                ctrLabelFull.IsVisible = false;

                (BindingContext as BaseViewModel).IsExpanded = false;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, nameof(ExpandableLabel), nameof(OnCollapseCommand));
            }
        }


        /// <summary>
        /// Runs on each Text change and decides whether the expand trigger should show, by roughly
        /// estimating the text's width.
        /// </summary>
        private void ApplyChanges()
        {
            try
            {
                // Consumes the flag set by OnExpandCommand, so the expanded layout survives one
                // Text change.
                if (_isIgnoreApplyChanges)
                {
                    _isIgnoreApplyChanges = false;
                    return;
                }

                // Measures only when an expand trigger exists, the view model is not marked
                // expanded, and the full label is currently visible.
                if (ExpandView == null || (BindingContext as BaseViewModel)?.IsExpanded == true || !ctrLabelFull.IsVisible)
                    return;

                // Hides the full label, so afterwards only the short label and, possibly, the
                // expand trigger remain.
                ctrLabelFull.IsVisible = false;

                // Estimates the text width as characters times font size. For example, 100
                // characters at size 14 give 1400.
                double strSize = Text.Length * ctrLabel.FontSize;
                var conSize = this.WidthRequest;

                // Halves the estimate and compares it with WidthRequest. With 1400 and a width of
                // 300, 700 > 300, so the trigger shows. With the default WidthRequest of -1, any
                // non-empty text shows it.
                var isVisible = ((strSize*0.5) > conSize);

                ExpandView.IsVisible = isVisible;
            }
            catch (Exception ex)
            {
                LogService.Log(ex, nameof(ExpandableLabel), nameof(ApplyChanges));
            }
        }

        /// <summary>
        /// Adds a trigger view once, hidden by default, and attaches the expand command
        /// (isExpandable true) or the collapse command.
        /// </summary>
        protected internal void AddViewIfNotExists(View value, bool isExpandable, bool isVisible = false)
        {
            try
            {
                if (value == null)
                    return;

                // A view already in Children is left as it is, so setting the same view again adds
                // no second handler.
                if (Children.Contains(value))
                    return;

                value.IsVisible = isVisible;

                // Views that implement ITouchAndPressEffect receive the command directly. Any
                // other view gets a new TapGestureRecognizer carrying it.
                var command = isExpandable ? _expandCommand : _collapseCommand;
                if (value is ITouchAndPressEffect controlEffect)
                    controlEffect.Command = command;
                else
                {
                    var tapGestureRecognizer = new TapGestureRecognizer();
                    tapGestureRecognizer.Command = command;
                    value.GestureRecognizers.Add(tapGestureRecognizer);
                }

                // Every trigger view goes into grid row 2, so the expand and collapse views share
                // that cell and visibility decides which one shows.
                Grid.SetRow(value, 2);
                Children.Add(value);
                LogService.Debug(Children.Count().ToString(), nameof(AddViewIfNotExists));

            }
            catch (Exception ex)
            {
                LogService.Log(ex, nameof(ExpandableLabel), nameof(AddViewIfNotExists));
            }
        }


        #region Property ExpandView
        /// <summary>
        /// Setting this property routes the view through AddViewIfNotExists with the expand
        /// command.
        /// </summary>
        public static readonly BindableProperty ExpandViewProperty = BindableProperty.Create(
            nameof(ExpandView),
            typeof(View),
            typeof(ExpandableLabel), default(View),
            BindingMode.OneWay,
            propertyChanged: OnExpandViewProperty);

        /// <summary>
        /// Ignores null values and bindables of other types. Replacing the view adds the new one
        /// but leaves the old one in Children.
        /// </summary>
        static void OnExpandViewProperty(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ExpandableLabel;
            if (view != null)
            {
                var value = newValue as View;

                if (value != null)
                {
                    view.AddViewIfNotExists(value, true, false);
                }
            }
        }
        public View ExpandView
        {
            get { return (View)GetValue(ExpandViewProperty); }
            set { SetValue(ExpandViewProperty, value); }
        }
        #endregion

        #region Property CollapseView
        /// <summary>
        /// Setting this property routes the view through AddViewIfNotExists with the collapse
        /// command.
        /// </summary>
        public static readonly BindableProperty CollapseViewProperty = BindableProperty.Create(
            nameof(CollapseView),
            typeof(View),
            typeof(ExpandableLabel), default(View),
            BindingMode.OneWay,
            propertyChanged: OnCollapseViewProperty);

        /// <summary>
        /// Same handling as OnExpandViewProperty, but the view is wired to collapse.
        /// </summary>
        static void OnCollapseViewProperty(BindableObject bindable, object oldValue, object newValue)
        {
            var view = bindable as ExpandableLabel;
            if (view != null)
            {
                var value = newValue as View;

                if (value != null)
                {
                    view.AddViewIfNotExists(value, false, false);
                }
            }
        }
        public View CollapseView
        {
            get { return (View)GetValue(CollapseViewProperty); }
            set { SetValue(CollapseViewProperty, value); }
        }
        #endregion

        
        #region Property Text
        /// <summary>
        /// Source text for both inner labels, and the length that ApplyChanges measures.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(ExpandableLabel), default(string),
            BindingMode.OneWay);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        #endregion

        #region Property FontSize
        /// <summary>
        /// The FontSizeConverter on the property lets XAML accept named sizes as well as numbers.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            nameof(FontSize),
            typeof(double),
            typeof(ExpandableLabel), null,
            BindingMode.OneWay);
        [TypeConverter(typeof(FontSizeConverter))]
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
        #endregion

        #region Property FontFamily
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
            nameof(FontFamily),
            typeof(string),
            typeof(ExpandableLabel), default(string),
            BindingMode.OneWay);
        public string FontFamily
        {
            get { return (string)GetValue(FontFamilyProperty); }
            set { SetValue(FontFamilyProperty, value); }
        }
        #endregion

        #region Property TextColor
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(ExpandableLabel), null,
            BindingMode.OneWay);
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }
        #endregion

        #region Property MaxLines
        public static readonly BindableProperty MaxLinesProperty = BindableProperty.Create(
            nameof(MaxLines),
            typeof(int),
            typeof(ExpandableLabel), null,
            BindingMode.OneWay);
        public int MaxLines
        {
            get { return (int)GetValue(MaxLinesProperty); }
            set { SetValue(MaxLinesProperty, value); }
        }
        #endregion

        #region Property LineBreakMode
        public static readonly BindableProperty LineBreakModeProperty = BindableProperty.Create(
            nameof(LineBreakMode),
            typeof(LineBreakMode),
            typeof(ExpandableLabel), null,
            BindingMode.OneWay);
        public LineBreakMode LineBreakMode
        {
            get { return (LineBreakMode)GetValue(LineBreakModeProperty); }
            set { SetValue(LineBreakModeProperty, value); }
        }
        #endregion

        #region Property Command
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
                 nameof(Command),
                 typeof(ICommand),
                 typeof(ExpandableLabel), default(ICommand),
                 BindingMode.OneWay);
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        #endregion

        #region Property CommandParameter
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
                    nameof(CommandParameter),
                    typeof(object),
                    typeof(ExpandableLabel), default(object),
                    BindingMode.OneWay);
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }
        #endregion

        /// <summary>
        /// Hooks property changes so that only a change to Text triggers ApplyChanges.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == TextProperty.PropertyName)
                ApplyChanges();
        }
    }
}
