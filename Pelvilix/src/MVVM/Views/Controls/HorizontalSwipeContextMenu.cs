/*
 * Builds a list row whose content can be dragged left to reveal a row of action views taken from
 * RightItems, then snaps it closed, open or fully off-screen when the drag ends. Assigning
 * InternalContent runs Initialize, which moves each item's inner view into a horizontal menu stack
 * placed under the content in a grid, so RightItems has to be filled before the content is set.
 * Pan updates move the content's TranslationX and stretch the menu to the exposed width. When the
 * drag ends, the offset decides whether the row resets, opens to the menu width with a
 * tap-to-close overlay, or runs SwipeToTheLeftCommand. A shared command bus keeps rows in step:
 * each finished drag broadcasts ResetItemDraggingState with its binding context, and subscribed
 * rows with a different context close themselves.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Enums;
using Pelvilix.Models.Contracts;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.MVVM.Views.Animations;
using Pelvilix.MVVM.Views.Effects;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// Child content declared in XAML goes to InternalContent, whose setter builds the whole
    /// layout.
    /// </summary>
    [ContentProperty(nameof(InternalContent))]
    public class HorizontalSwipeContextMenu : ContentView
    {
        private readonly IEssentialsService _essentialsService;
        private readonly ICommandsBus _commandsBus;
        private PanGestureRecognizer? _panGesture;
        private TapGestureRecognizer? _tapGesture;
        private TapGestureRecognizer? _menuTapGesture;
        /// <summary>
        /// Grid stacking the menu, the content above it and, while the row is open, the cancel
        /// overlay on top.
        /// </summary>
        private Grid _gridContainer;
        private StackLayout _menuContainer;
        private ContentView _cancelTapPanel;
        private int _menusCount;
        /// <summary>
        /// Sum of the item views' requested widths, which is the open-menu width; for example items
        /// of 80 and 60 give 140.
        /// </summary>
        private double _originalWidth;
        /// <summary>
        /// Content offset when a pan starts, so a drag on an already open row continues from that
        /// offset.
        /// </summary>
        private double _xInternalContentTranslationStarted;
        private double _xTouchStarted;
        private double totalXE, totalX, totalXPositive2;
        private IBusObject? _busObjectBindingContext;
        private ISelectionable? _selectableBindingContext;
        /// <summary>
        /// True while the overlay is a child of the grid; it also lets rightward drags through so
        /// an open row can be dragged closed.
        /// </summary>
        private bool _isCancelTapPanelShown;
        private View _internalContent;
        /// <summary>
        /// Setting a new collection re-parents it to this control through OnSwipeItemsChanged; the
        /// default value creator gives each instance its own empty collection.
        /// </summary>
        public static readonly BindableProperty RightItemsProperty = BindableProperty.Create(nameof(RightItems), typeof(SwipeItems), typeof(HorizontalSwipeContextMenu), default(SwipeItems), defaultBindingMode: BindingMode.OneWay, propertyChanged: OnSwipeItemsChanged, defaultValueCreator: SwipeItemsDefaultValueCreator);
        /// <summary>
        /// Runs after a full left swipe; a false result or a null command springs the row back.
        /// </summary>
        public static readonly BindableProperty SwipeToTheLeftCommandProperty = BindableProperty.Create(nameof(SwipeToTheLeftCommand), typeof(IAsyncCommand<object?, bool>), typeof(HorizontalSwipeContextMenu));

        public SwipeItems RightItems
        {
            get => (SwipeItems)GetValue(RightItemsProperty);

            set => SetValue(RightItemsProperty, value);
        }

        public View InternalContent
        {
            get => _internalContent;

            set
            {
                _internalContent = value;
                Initialize();
            }
        }

        public IAsyncCommand<object?, bool> SwipeToTheLeftCommand
        {
            get => (IAsyncCommand<object?, bool>)GetValue(SwipeToTheLeftCommandProperty);

            set => SetValue(SwipeToTheLeftCommandProperty, value);
        }

        /// <summary>
        /// Both services are resolved once per instance from the app's own locator and kept for the
        /// control's lifetime.
        /// </summary>
        public HorizontalSwipeContextMenu()
        {
            _gridContainer = new Grid();
            _menuContainer = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };
            _cancelTapPanel = new ContentView
            {
                BackgroundColor = Color.Transparent
            };
            Content = _gridContainer;
            _essentialsService = DependencyService.Instance.Get<IEssentialsService>();
            _commandsBus = DependencyService.Instance.Get<ICommandsBus>();
        }

        private void SubscribeEvents()
        {
            // Android attaches the recognizer directly; on other platforms it is created but not
            // attached, so pan input reaches the control only through OnPanUpdated.
            _panGesture = new PanGestureRecognizer();
            _panGesture.PanUpdated += OnPanUpdatedInternal;
            if (_essentialsService.DeviceRuntimePlatform == enPlatform.Android)
            {
                GestureRecognizers.Add(_panGesture);
            }
        }

        private void SubscribeTBindingContextInstanceEvents()
        {
            // Removing before adding keeps repeated binding context changes from stacking
            // duplicate handlers on the shared bus.
            _commandsBus.CommandExecutedOriginal -= CommandsBus_CommandExecutedOriginal;
            _commandsBus.CommandExecutedOriginal += CommandsBus_CommandExecutedOriginal;
            // Context events are hooked only while no selectable context has been captured, so
            // once one is stored later contexts are not subscribed.
            if (_selectableBindingContext is null)
            {
                if (BindingContext is ISelectionable selectable)
                {
                    _selectableBindingContext = selectable;
                    selectable.SelectedEvent += Selectable_SelectedEvent;
                }
                if (BindingContext is IBusObject busObject)
                {
                    _busObjectBindingContext = busObject;
                    _busObjectBindingContext.UnSubscribeEvent += BusObjectBindingContext_UnSubscribeEvent;
                }
            }
        }

        private void CommandsBus_CommandExecutedOriginal(enCommand command, object? param = null)
        {
            // Another row finished a drag, so this row closes; the row that raised the command
            // skips it by comparing the parameter with its own context.
            if (command == enCommand.ResetItemDraggingState && param != BindingContext)
            {
                ResetTranslationXToDefault();
            }
            // Only the row bound to the given context flashes.
            if (command == enCommand.ChangeBackgroundColor && param == BindingContext)
            {
                AnimateBackgroundColor().SafeFireAndForget();
            }
        }

        private Task AnimateBackgroundColor()
        {
            // Drops to near-transparent and fades back to full opacity over 1.8 seconds as a
            // highlight.
            Opacity = 0.1;
            return this.FadeTo(1, 1800);
        }

        private void BusObjectBindingContext_UnSubscribeEvent(object sender, EventArgs e) => UnSubscribeEvents();

        private void UnSubscribeEvents()
        {
        }


        internal void OnPanUpdated(PanUpdatedEventArgs panUpdatedEventArgs) => OnPanUpdatedInternal(null, panUpdatedEventArgs);

        private void Selectable_SelectedEvent(object sender, EventArgs e) => ResetTranslationXToDefault();

        private void OnPanUpdatedInternal(object? sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    _xInternalContentTranslationStarted = InternalContent.TranslationX;
                    _xTouchStarted = e.TotalX;
                    break;
                case GestureStatus.Running:
                    // A rightward drag on a closed row is ignored; once the overlay is shown a
                    // rightward drag can move an open row back.
                    if (e.TotalX > 0 && !_isCancelTapPanelShown)
                    {
                        break;
                    }
                    totalXE = e.TotalX;
                    // The offset is relative to the start position: an open row at -140 dragged by
                    // +60 ends at -80.
                    totalX = totalXE + _xInternalContentTranslationStarted;
                    InternalContent.TranslationX = totalX;
                    totalXPositive2 = Math.Abs(totalX);

                    // Past the menu width the menu turns opaque and widens to fill the exposed
                    // area; with two items, an offset of -200 gives a 200-wide stack and 100 per
                    // item. Below it the menu stays half-transparent.
                    if (totalXPositive2 > _originalWidth)
                    {
                        _menuContainer.Opacity = 1;
                        if (InternalContent.TranslationX < 0)
                        {
                            _menuContainer.WidthRequest = totalXPositive2;
                            ApplyWidthRequestForEveryMenu();
                        }
                    }
                    else
                    {
                        _menuContainer.Opacity = 0.5;
                    }
                    break;
                case GestureStatus.Completed:
                    // Broadcast before settling so other open rows close.
                    _commandsBus.RaiseCommand(enCommand.ResetItemDraggingState, BindingContext);
                    ApplyCompletedGesturesStateAndRaiseCommandIfNeeded(e.TotalX);
                    break;
                case GestureStatus.Canceled:
                    _commandsBus.RaiseCommand(enCommand.ResetItemDraggingState, BindingContext);
                    ResetTranslationXToDefault();
                    break;
            }
        }

        /// <summary>
        /// Past half the display width the row is pushed fully off-screen and SwipeToTheLeftCommand
        /// decides the outcome; with a 400-wide display an offset of -250 qualifies, while -150
        /// falls through to ApplyCompletedGesturesState.
        /// </summary>
        private void ApplyCompletedGesturesStateAndRaiseCommandIfNeeded(double touchedX)
        {
            _menuContainer.Opacity = 1;
            if (InternalContent.TranslationX <= 0)
            {
                var tXPositive = Math.Abs(InternalContent.TranslationX);
                if (tXPositive > _essentialsService.DisplayWidth / 2)
                {
                    InternalContent.TranslationX = -_essentialsService.DisplayWidth;
                    _menuContainer.WidthRequest = _essentialsService.DisplayWidth;
                    ApplyWidthRequestForEveryMenu();
                    // The command runs on the main thread; the row is reset unless the command
                    // returns true, which leaves it off-screen.
                    _essentialsService.ExecuteInMainThread(async () =>
                      {

                          if (SwipeToTheLeftCommand is null || !await SwipeToTheLeftCommand.ExecuteWithResultAsync())
                          {
                              ResetTranslationXToDefault();
                          }
                      })
                    .SafeFireAndForget();
                    return;
                }
            }

            ApplyCompletedGesturesState(touchedX);
        }

        private void ResetTranslationXToDefault()
        {
            ResetTranslationXOfInternalContentToDefault();
            ResetTranslationXMenusToDefault();
        }

        /// <summary>
        /// Shared by drag completion and binding context changes; NaN stands for a call without a
        /// touch position.
        /// </summary>
        private void ApplyCompletedGesturesState(double touchedX = double.NaN)
        {
            _menuContainer.Opacity = 1;
            // A positive offset never leaves the row open; it snaps back to zero.
            if (InternalContent.TranslationX > 0)
            {
                ResetTranslationXOfInternalContentToDefault();
            }
            else
            {
                // The combined test comes down to an offset above the menu width and below the
                // display width: with a 140 menu, -150 snaps open to -140 and shows the overlay,
                // while -100 closes. The open offset is positive only when RightItems is null.
                var tXPositiveValue = Math.Abs(InternalContent.TranslationX);
                if (tXPositiveValue < _essentialsService.DisplayWidth
                    && ((tXPositiveValue > _originalWidth
                        && tXPositiveValue < _essentialsService.DisplayWidth / 2)
                        || tXPositiveValue > _originalWidth))
                {
                    InternalContent.TranslationX = RightItems is not null ? -_originalWidth : _originalWidth;
                    ExecuteSwipeMenuCommandIfNeeded(touchedX);
                    AddCancellablePanel();
                }
                else
                {
                    ExecuteSwipeMenuCommandIfNeeded(touchedX);
                    ResetTranslationXOfInternalContentToDefault();
                }
            }
            // Menu item widths return to their stored originals in every branch, even when the row
            // stays open.
            ResetTranslationXMenusToDefault();
        }

        /// <summary>
        /// Treats a finished pan as a tap on the menu on iOS: with the row open and the finger
        /// moved less than 40 units, a touch right of the menu's left edge (after dividing by
        /// Density) runs the first right item's command with a null parameter. A start of 300 and
        /// end of 310 moves 10, so it counts.
        /// </summary>
        private void ExecuteSwipeMenuCommandIfNeeded(double touchedX)
        {
            double touchXDifference = Math.Abs(_xTouchStarted - touchedX);
            LogService.Log(string.Format("touchXDifference:{0}", touchXDifference), string.Empty);
            if (_essentialsService.DeviceRuntimePlatform == enPlatform.iOS && _isCancelTapPanelShown && touchedX != double.NaN)
            {
                if (touchedX == _xTouchStarted || touchXDifference < 40)
                {
                    if ((touchedX / _essentialsService.Density) > _menuContainer.Bounds.Left
                    && RightItems is not null
                    && RightItems.Any())
                    {
                        var command = RightItems.First().Command;
                        command?.Execute(null);
                    }
                }
            }
        }

        /// <summary>
        /// Guarded so the overlay is never added twice.
        /// </summary>
        private void AddCancellablePanel()
        {
            if (_isCancelTapPanelShown)
            {
                return;
            }
            _gridContainer.Children.Add(_cancelTapPanel);
            _isCancelTapPanelShown = true;
        }

        private void RemoveCancellablePanel()
        {
            if (_gridContainer is null && !_isCancelTapPanelShown)
            {
                return;
            }
            _ = _gridContainer.Children.Remove(_cancelTapPanel);
            _isCancelTapPanelShown = false;
        }

        /// <summary>
        /// Binding width, alignment and TranslationX to the content makes the overlay sit exactly
        /// over the shifted content, so a tap on the open row hits the overlay and closes it.
        /// </summary>
        private ContentView CreateCancellablePanel()
        {
            _tapGesture = new TapGestureRecognizer();
            _tapGesture.Tapped += CancellablePanel_TapGesture;
            _cancelTapPanel.SetBinding(WidthRequestProperty, new Binding { Source = InternalContent, Path = WidthRequestProperty.PropertyName });
            _cancelTapPanel.SetBinding(HorizontalOptionsProperty, new Binding { Source = InternalContent, Path = HorizontalOptionsProperty.PropertyName });
            _cancelTapPanel.SetBinding(TranslationXProperty, new Binding { Source = InternalContent, Path = TranslationXProperty.PropertyName });
            _cancelTapPanel.GestureRecognizers.Add(_tapGesture);
            return _cancelTapPanel;
        }

        private void ResetTranslationXOfInternalContentToDefault()
        {
            InternalContent.TranslationX = 0;
            RemoveCancellablePanel();
        }

        /// <summary>
        /// Restores widths from StyleId, where Initialize stored each view's original WidthRequest
        /// as text; the container goes back to the summed width.
        /// </summary>
        private void ResetTranslationXMenusToDefault()
        {
            if (_menuContainer is null)
            {
                return;
            }
            _menuContainer.WidthRequest = _originalWidth;
            double originalMenuwidthRequest = 0;
            foreach (var item in _menuContainer.Children)
            {
                originalMenuwidthRequest = Convert.ToDouble(item.StyleId);
                item.WidthRequest = originalMenuwidthRequest;
            }
        }

        /// <summary>
        /// Splits the container width evenly using the count captured in Initialize.
        /// </summary>
        private void ApplyWidthRequestForEveryMenu()
        {
            foreach (var item in _menuContainer.Children)
            {
                item.WidthRequest = _menuContainer.WidthRequest / _menusCount;
            }
        }

        private static object SwipeItemsDefaultValueCreator(BindableObject bindable) => new SwipeItems();

        private static void OnSwipeItemsChanged(BindableObject bindable, object oldValue, object newValue) => ((HorizontalSwipeContextMenu)bindable).UpdateSwipeItemsParent((SwipeItems)newValue);

        /// <summary>
        /// Makes the collection and each parentless item children of this control so they join the
        /// element tree; a parent already set is kept.
        /// </summary>
        private void UpdateSwipeItemsParent(SwipeItems swipeItems)
        {
            if (swipeItems.Parent is null)
            {
                swipeItems.Parent = this;
            }

            foreach (var item in swipeItems)
            {
                if ((item is Element element) && (element.Parent is null))
                {
                    element.Parent = swipeItems;
                }
            }
        }

        /// <summary>
        /// Only ContentView items contribute: their inner Content is moved into the menu stack, and
        /// its width is both summed and kept in StyleId for later resets.
        /// </summary>
        private void Initialize()
        {
            _originalWidth = 0;
            foreach (var item in RightItems)
            {
                if (item is ContentView contentView)
                {
                    _originalWidth += contentView.Content.WidthRequest;
                    contentView.Content.StyleId = contentView.Content.WidthRequest.ToString();
                    // Android menu views get a tap recognizer bound to the item's Command; on iOS
                    // taps are detected in ExecuteSwipeMenuCommandIfNeeded instead.
                    if (_essentialsService.DeviceRuntimePlatform == enPlatform.Android)
                    {
                        _menuTapGesture = new TapGestureRecognizer();
                        _menuTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding { Source = item, Path = MenuItem.CommandProperty.PropertyName });
                        contentView.Content.GestureRecognizers.Add(_menuTapGesture);
                    }
                    _menuContainer.Children.Add(contentView.Content);

                }
            }
            _menuContainer.HorizontalOptions = RightItems is not null ? LayoutOptions.EndAndExpand : LayoutOptions.StartAndExpand;
            _menusCount = _menuContainer.Children.Count();
            // The menu goes in first so the content, added next, is drawn over it and hides it at
            // zero offset.
            _gridContainer.Children.Add(_menuContainer);
            _gridContainer.Children.Add(InternalContent);
            // Only wires the overlay; it joins the grid when a row snaps open.
            CreateCancellablePanel();
            SubscribeEvents();
        }

        private void CancellablePanel_TapGesture(object sender, EventArgs e)
        {
            ResetTranslationXToDefault();
            RemoveCancellablePanel();
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (RightItems is not null)
            {
                UpdateSwipeItemsParent(RightItems);
            }
        }

        /// <summary>
        /// Passes the new context down to RightItems so item bindings such as Command resolve
        /// against it, and re-settles a row that is left open or displaced under the new context.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var bindingContext = BindingContext;
            SubscribeTBindingContextInstanceEvents();
            if (RightItems is not null)
            {
                SetInheritedBindingContext(RightItems, bindingContext);
            }
            if (InternalContent.TranslationX > 0 || InternalContent.TranslationX < 0)
            {
                ApplyCompletedGesturesState();
            }
        }
    }
}
