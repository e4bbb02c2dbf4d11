/*
 * Builds a page whose content sits in one root Grid, layered beneath optional overlays: a loading
 * skeleton, a bottom sheet over a tappable dimmed layer, a bottom menu, snack bars and a centered
 * popup. Overlays are stacked by the order they are added to the Grid. When ContentViewInner is
 * assigned, the content goes first, then any skeleton, bottom sheet and bottom menu already set on
 * the page. Snack bars and popups are created on demand by commands arriving through
 * CommandExecutedProtected. Bottom sheet and bottom menu visibility are two-way bound to the view
 * model, and they slide the views between 0 and the display height. Two semaphores keep snack bar
 * work and bottom menu animations from overlapping.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Models;
using Pelvilix.Services;

namespace Pelvilix.MVVM.Views.Pages
{
    /// <summary>
    /// XAML content goes to ContentViewInner instead of replacing Content, so the root Grid built
    /// in the constructor stays the page's real content.
    /// </summary>
    [ContentProperty(nameof(ContentViewInner))]
    public class BaseApplicationContentPage<T, TCustomCommand> : BaseContentPage<T, TCustomCommand> where T : IBaseViewModel
    {
        #region Private variables
        /// <summary>
        /// Every layer goes into this Grid, and later children draw above earlier ones.
        /// </summary>
        protected readonly Grid _rootPageLayout = new Grid();

        private View _contentViewInner;
        private View _snackBarView;
        private ContentView _bottomContentView;
        private ContentView _popupBackgroundContentView;
        private ContentView _popupContentView;
        private StackLayout _stackLayoutSnackBarDefault;
        /// <summary>
        /// Each overlay saves its own copy of the Shell tab bar state when it hides the bar, so it
        /// can restore the bar when it closes without touching the others' records.
        /// </summary>
        private bool _originalShellTabBarIsVisible = false;
        private bool _originalShellTabBarForPopUpsIsVisible = false;
        private bool _originalShellTabBarForBottomMenuIsVisible = false;

        /// <summary>
        /// Lets only one snack bar show, close or reset at a time, because they all share
        /// _snackBarView.
        /// </summary>
        private readonly SemaphoreSlim _snackBarSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Lets only one bottom menu slide run at a time.
        /// </summary>
        private readonly SemaphoreSlim _bottomMenuSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Fixed for the page's lifetime and passed to CancelExistedTasksBySequenceID on every
        /// bottom menu visibility change.
        /// </summary>
        private readonly Guid _bottomMenuTaskCancellationTokenID = Guid.NewGuid();
		#endregion

		#region Internal properties

		/// <summary>
		/// The setter does the layout work only the first time a view is assigned. Skeleton, bottom
		/// sheet and bottom menu are attached only if they are already set at that moment, so they
		/// must be assigned before the content.
		/// </summary>
		public View ContentViewInner
        {
            get => _contentViewInner;
            set
            {
                _contentViewInner = value;
                if (!_rootPageLayout.Children.Contains(_contentViewInner))
                {
                    // Index 0 puts the content under every overlay that is already in the Grid or
                    // added later.
                    _rootPageLayout.Children.Insert(0, _contentViewInner);
                    AddSkeletonIfExists();
                    AddBottomPopUpIfExists();
                    AddBottomMenuIfExists();
                }
            }
        }
        #endregion

        #region Attached Properties Skeleton

        /// <summary>
        /// An optional loading layer shown over the content while the view model reports loading.
        /// </summary>
        public static readonly BindableProperty SkeletonLayoutProperty = BindableProperty.Create(nameof(SkeletonLayout), typeof(Grid), typeof(BaseApplicationContentPage<T, TCustomCommand>));

        public Grid SkeletonLayout
        {
            get => (Grid)GetValue(SkeletonLayoutProperty);
            set => SetValue(SkeletonLayoutProperty, value);
        }

        #endregion

        #region Attached Properties SnackBar

        /// <summary>
        /// Bound to the margin of the default snack bar only, not to custom snack bar elements.
        /// </summary>
        public static readonly BindableProperty SnackBarMarginProperty = BindableProperty.Create(nameof(SnackBarMargin), typeof(Thickness), typeof(BaseApplicationContentPage<T, TCustomCommand>));

        public Thickness SnackBarMargin
        {
            get => (Thickness)GetValue(SnackBarMarginProperty);
            set => SetValue(SnackBarMarginProperty, value);
        }

        /// <summary>
        /// The label of the default snack bar shows this text, and ShowSnackBar overwrites it on
        /// each call.
        /// </summary>
        public static readonly BindableProperty SnackBarTextProperty = BindableProperty.Create(nameof(SnackBarText), typeof(string), typeof(BaseApplicationContentPage<T, TCustomCommand>));

        public string SnackBarText
        {
            get => (string)GetValue(SnackBarTextProperty);
            set => SetValue(SnackBarTextProperty, value);
        }

        #endregion

        #region Attached Properties Bottom Sheet

        /// <summary>
        /// The sheet starts off-screen at the display height and slides to a translation of 0 when
        /// shown.
        /// </summary>
        public static readonly BindableProperty BottomSheetProperty = BindableProperty.Create(nameof(BottomSheet), typeof(View), typeof(BaseApplicationContentPage<T, TCustomCommand>));

        public View BottomSheet
        {
            get => (View)GetValue(BottomSheetProperty);
            set => SetValue(BottomSheetProperty, value);
        }

        public static readonly BindableProperty IsBottomSheetVisibleProperty = BindableProperty.Create(nameof(IsBottomSheetVisible), typeof(bool), typeof(BaseApplicationContentPage<T, TCustomCommand>), propertyChanged: OnIsBottomSheetVisibleProperty);

        /// <summary>
        /// Showing makes the dim layer visible, slides the sheet to 0 in 250 ms and hides the Shell
        /// tab bar if it was visible. Hiding restores the tab bar, removes the dim layer at once
        /// and slides the sheet back down to the display height. This assumes the sheet was set up
        /// by AddBottomPopUpIfExists, because _bottomContentView is only created there.
        /// </summary>
        private static void OnIsBottomSheetVisibleProperty(BindableObject bindable, object oldValue, object newValue)
        {
            var page = bindable as BaseApplicationContentPage<T, TCustomCommand>;
            if (page != null)
            {
                var isBottomSheetVisibleProperty = Convert.ToBoolean(newValue);
                if (isBottomSheetVisibleProperty)
                {
                    page._bottomContentView.IsVisible = true;
                    page.BottomSheet.TranslateTo(page._bottomContentView.TranslationX, 0, 250).SafeFireAndForget();

                    // The tab bar state is read again on every show, so the value saved from the
                    // last show decides whether hiding turns the tab bar back on.
                    page._originalShellTabBarIsVisible = Shell.GetTabBarIsVisible(bindable);
                    if (page._originalShellTabBarIsVisible)
                        Shell.SetTabBarIsVisible(bindable, false);
                }
                else
                {
                    if (page._originalShellTabBarIsVisible)
                        Shell.SetTabBarIsVisible(bindable, true);

                    page._bottomContentView.IsVisible = false;
                    page.BottomSheet.TranslateTo(page._bottomContentView.TranslationX, page._essentialsService.DisplayHeight, 250).SafeFireAndForget();
                }
            }
        }

        public bool IsBottomSheetVisible
        {
            get => (bool)GetValue(IsBottomSheetVisibleProperty);
            set => SetValue(IsBottomSheetVisibleProperty, value);
        }

        /// <summary>
        /// Color of the dim layer behind the sheet, bound in AddBottomPopUpIfExists.
        /// </summary>
        public static readonly BindableProperty BottomSheetOutsideBackgroundProperty = BindableProperty.Create(nameof(BottomSheetOutsideBackground), typeof(Color), typeof(BaseApplicationContentPage<T, TCustomCommand>), defaultValue: Color.LightGray);

        public Color BottomSheetOutsideBackground
        {
            get => (Color)GetValue(BottomSheetOutsideBackgroundProperty);
            set => SetValue(BottomSheetOutsideBackgroundProperty, value);
        }

        /// <summary>
        /// Opacity of the whole dim layer, 0.8 by default.
        /// </summary>
        public static readonly BindableProperty BottomSheetOutsideOpacityProperty = BindableProperty.Create(nameof(BottomSheetOutsideOpacity), typeof(double), typeof(BaseApplicationContentPage<T, TCustomCommand>), defaultValue: 0.8);

        public double BottomSheetOutsideOpacity
        {
            get => (double)GetValue(BottomSheetOutsideOpacityProperty);
            set => SetValue(BottomSheetOutsideOpacityProperty, value);
        }

        #endregion

        #region Attached Properties Bottom Menu

        public static readonly BindableProperty BottomMenuProperty = BindableProperty.Create(nameof(BottomMenu), typeof(View), typeof(BaseApplicationContentPage<T, TCustomCommand>));

        public View BottomMenu
        {
            get => (View)GetValue(BottomMenuProperty);
            set => SetValue(BottomMenuProperty, value);
        }

        public static readonly BindableProperty IsBottomMenuVisibleProperty = BindableProperty.Create(nameof(IsBottomMenuVisible), typeof(bool), typeof(BaseApplicationContentPage<T, TCustomCommand>), propertyChanged: OnIsBottomMenuVisibleProperty);

        /// <summary>
        /// Yielding first lets the property change finish before any animation starts. The token
        /// from CancelExistedTasksBySequenceID is then passed on for this change.
        /// </summary>
        private static async void OnIsBottomMenuVisibleProperty(BindableObject bindable, object oldValue, object newValue)
        {
            await Task.Yield();
            var page = bindable as BaseApplicationContentPage<T, TCustomCommand>;
            if (page != null)
            {
                var cancellationToken = page._bottomMenuTaskCancellationTokenID.CancelExistedTasksBySequenceID();
                await page.UpdateBottomMenuVisibilityAsync(Convert.ToBoolean(newValue), page, cancellationToken);
            }
        }

        /// <summary>
        /// The token is checked before and after the semaphore wait and after the show animation,
        /// so an update whose token has been cancelled stops at any of those points. Showing slides
        /// the menu to 44 on iOS and 0 elsewhere in 250 ms, and only then hides the tab bar. Hiding
        /// restores the tab bar first and then slides the menu to the display height in 400 ms.
        /// </summary>
        private async Task UpdateBottomMenuVisibilityAsync(bool isVisible, BaseApplicationContentPage<T, TCustomCommand> page,
            CancellationToken cancellationToken)
        {
            try
            {
                if (cancellationToken.IsCancellationRequested)
                    return;

                await page._bottomMenuSemaphore.WaitAsync();

                if (cancellationToken.IsCancellationRequested)
                    return;

                if (isVisible)
                {
                    // Saved before the animation, so a later hide knows whether this page's tab
                    // bar was visible before the menu appeared.
                    page._originalShellTabBarForBottomMenuIsVisible = Shell.GetTabBarIsVisible(page);
                    await page.BottomMenu.TranslateTo(page.BottomMenu.TranslationX,
                        page._essentialsService.DeviceRuntimePlatform == enPlatform.iOS ? 44 : 0, 250);
                    
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    if (page._originalShellTabBarForBottomMenuIsVisible)
                        Shell.SetTabBarIsVisible(page, false);
                }
                else
                {
                    if (page._originalShellTabBarForBottomMenuIsVisible)
                        Shell.SetTabBarIsVisible(page, true);

                    await page.BottomMenu.TranslateTo(page.BottomMenu.TranslationX,
                        page._essentialsService.DisplayHeight, 400);
                }
            }
            catch (Exception e)
            {
                // Errors are logged instead of thrown, because the caller is an async void
                // handler.
                LogService.Log(e);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the next visibility
                // change is never left waiting.
                page._bottomMenuSemaphore.ReleaseSemaphore();
            }
        }

        public bool IsBottomMenuVisible
        {
            get => (bool)GetValue(IsBottomMenuVisibleProperty);
            set => SetValue(IsBottomMenuVisibleProperty, value);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The parameters are handed on to the base page unchanged.
        /// </summary>
        public BaseApplicationContentPage(
            bool hasNavigationBar = true,
            bool useBottomSafeArea = true,
            bool useTopSafeArea = true,
            bool isNavigateToRootPageDuringLogout = false,
            double bottomPadding = Double.MinValue
            ) 
            : base(hasNavigationBar, useBottomSafeArea, useTopSafeArea, isNavigateToRootPageDuringLogout, bottomPadding)
        {
            // Writes straight to base.Content because ContentProperty sends XAML content to
            // ContentViewInner.
            base.Content = _rootPageLayout;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Builds a full-page dim layer that stays hidden until the sheet is shown. A single tap on
        /// it sets IsBottomSheetVisible to false, and the two-way binding carries that value to the
        /// view model. The dim layer is added before the sheet so the sheet draws above it.
        /// </summary>
        private void AddBottomPopUpIfExists()
        {
            if (BottomSheet != null && !_rootPageLayout.Children.Contains(BottomSheet))
            {
                _bottomContentView = new ContentView() { IsVisible = false };

                _bottomContentView.SetBinding(VisualElement.BackgroundColorProperty, new Binding
                {
                    Source = this,
                    Path = BottomSheetOutsideBackgroundProperty.PropertyName
                });

                _bottomContentView.SetBinding(VisualElement.OpacityProperty, new Binding
                {
                    Source = this,
                    Path = BottomSheetOutsideOpacityProperty.PropertyName
                });

                var tapGestureRecognizer = new TapGestureRecognizer { NumberOfTapsRequired = 1 };

                tapGestureRecognizer.Tapped += (sender, args) =>
                {
                    IsBottomSheetVisible = false;
                };

                _bottomContentView.GestureRecognizers.Add(tapGestureRecognizer);

                BottomSheet.TranslationY = _essentialsService.DisplayHeight;

                // The binding's Source is whatever BindingContext is at this call. A view model
                // assigned later is not picked up by this binding.
                this.SetBinding(IsBottomSheetVisibleProperty, new Binding
                {
                    Source = BindingContext,
                    Path = BaseViewModel.IsBottomSheetVisibleProperty,
                    Mode = BindingMode.TwoWay
                });

                _rootPageLayout.Children.Add(_bottomContentView);
                _rootPageLayout.Children.Add(BottomSheet);
            }
        }

        /// <summary>
        /// Same pattern as the bottom sheet, but with no dim layer: the menu starts at the display
        /// height and is two-way bound to the view model's visibility property.
        /// </summary>
        private void AddBottomMenuIfExists()
        {
            if (BottomMenu != null && !_rootPageLayout.Children.Contains(BottomMenu))
            {
                BottomMenu.TranslationY = _essentialsService.DisplayHeight;

                this.SetBinding(IsBottomMenuVisibleProperty, new Binding
                {
                    Source = BindingContext,
                    Path = BaseViewModel.IsBottomMenuVisibleProperty,
                    Mode = BindingMode.TwoWay
                });

                _rootPageLayout.Children.Add(BottomMenu);
            }
        }

        /// <summary>
        /// A custom element supplies a fresh View through GetNewInstance, which starts 200 units
        /// below the display height. If there is no element, or its instance is not a View, a new
        /// default snack bar is built instead. Either way the result is added to the root Grid, and
        /// ResetSnackBarTranslationAndOpacity removes it later.
        /// </summary>
        private View AddSnackBarIfExistsOrDefault(ISnackBarElement snackBarElement = null)
        {
            if (snackBarElement != null)
            {
                var resultView = snackBarElement.GetNewInstance() as View;

                if (resultView != null)
                {
                    resultView.TranslationY = _essentialsService.DisplayHeight + 200;

                    _rootPageLayout.Children.Add(resultView);

                    snackBarElement.UnsubscribeEvents();
                    snackBarElement = null;

                    return resultView;
                }
            }

            var resultViewDefault = CreateDefaultSnackBar();
            _rootPageLayout.Children.Add(resultViewDefault);
            return resultViewDefault;
        }

        /// <summary>
        /// Built once and then reused. The layer covers the page with 50% black and centers the
        /// popup with a 40 margin. It is added to the root Grid's end at creation, so children
        /// added afterwards, such as snack bars, draw above it.
        /// </summary>
        private void CreatePopupViewIfNotExists()
        {
            if (_popupBackgroundContentView != null)
                return;

            var gridPopup = new Grid();

            _popupBackgroundContentView = new ContentView()
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            StackLayout backgroundGrid = new StackLayout()
            {
                BackgroundColor = Color.Black,
                Opacity = 0.5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            _popupBackgroundContentView.Content = gridPopup;

            _popupContentView = new ContentView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = 40
            };

            gridPopup.Children.Add(backgroundGrid);
            gridPopup.Children.Add(_popupContentView);
            _rootPageLayout.Children.Add(_popupBackgroundContentView);
        }

        /// <summary>
        /// Builds a black strip anchored to the bottom of the page with a centered white label. The
        /// label's text follows SnackBarText and the strip's margin follows SnackBarMargin. The
        /// strip starts 200 units below the display height so the first slide comes in from
        /// off-screen.
        /// </summary>
        private StackLayout CreateDefaultSnackBar()
        {
            var textView = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                FontSize = 17
            };

            textView.SetBinding(Label.TextProperty, new Binding
            {
                Source = this,
                Path = SnackBarTextProperty.PropertyName
            });

            _stackLayoutSnackBarDefault = new StackLayout()
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Fill,
                Padding = 14
            };
            _stackLayoutSnackBarDefault.BackgroundColor = Color.Black;
            _stackLayoutSnackBarDefault.TranslationY = _essentialsService.DisplayHeight + 200;

            _stackLayoutSnackBarDefault.Children.Add(textView);

            _stackLayoutSnackBarDefault.SetBinding(View.MarginProperty, new Binding
                (nameof(SnackBarMargin),
                source: this));

            return _stackLayoutSnackBarDefault;
        }

        /// <summary>
        /// Holds the snack bar semaphore for the whole display, so a second request waits until the
        /// first has slid in, stayed and been reset.
        /// </summary>
        private async Task ShowSnackBar(string message = "", ISnackBarElement snackBarElement = null)
        {
            try
            {
                await _snackBarSemaphore.WaitAsync();
                _snackBarView = null;
                SnackBarText = message;

                _snackBarView = AddSnackBarIfExistsOrDefault(snackBarElement);

                // The resting position is the element's own SnackbarTranslationY when
                // IsUseTranslationY is set. Otherwise it is -44 on iOS, which lifts the bar 44
                // units, and 0 elsewhere.
                var customPositionTranslationY = snackBarElement != null && snackBarElement.IsUseTranslationY
                    ? snackBarElement.SnackbarTranslationY
                    : _essentialsService.DeviceRuntimePlatform == enPlatform.iOS ? -44 : 0;

                await _snackBarView.TranslateTo(0, customPositionTranslationY, 400,
                    Easing.CubicIn);

                if (snackBarElement != null)
                {
                    // A custom element that does not close itself stays on screen after this
                    // returns. Only CloseSnackBar or the reset done by a later snack bar removes
                    // it.
                    if (!snackBarElement.IsAutoClosed())
                        return;

                    // After 5 seconds the element is completed, unless its token was cancelled.
                    // Cancelling during the delay throws TaskCanceledException, which the catch
                    // below turns into a reset.
                    await Task.Delay(TimeSpan.FromSeconds(5), snackBarElement.CancellationToken);

                    if (!snackBarElement.CancellationToken.IsCancellationRequested)
                        await snackBarElement.Complete();
                }
                else
                {
                    // The default bar stays fully visible for 2 seconds, then fades out over 3
                    // seconds. That is about 5.4 seconds with the 400 ms slide-in.
                    await Task.Delay(TimeSpan.FromSeconds(2));
                    await _snackBarView?.FadeTo(0, 3000);
                }

                ResetSnackBarTranslationAndOpacity(_snackBarView);
            }
            catch (TaskCanceledException)
            {
                if (_snackBarView != null)
                    ResetSnackBarTranslationAndOpacity(_snackBarView);
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
            finally
            {
                _snackBarSemaphore.Release();
            }
        }

        /// <summary>
        /// Removes every child that implements ISnackBarElement and unsubscribes it. It then moves
        /// the given view back off-screen, restores its opacity to 1 and removes it from the Grid,
        /// so the next show always adds a fresh view.
        /// </summary>
        private void ResetSnackBarTranslationAndOpacity(View? snackBarView)
        {
            foreach (var item in _rootPageLayout.Children.OfType<ISnackBarElement>().ToList())
            {
                item.UnsubscribeEvents();
                _rootPageLayout.Children.Remove(item as View);
            }

            if (snackBarView == null)
                return;

            snackBarView.TranslationY =
                _essentialsService.DisplayHeight + 200;
            snackBarView.Opacity = 1;

            if (_rootPageLayout.Children.Contains(snackBarView))
                _rootPageLayout.Children.Remove(snackBarView);
        }

        /// <summary>
        /// Popups are ignored before the page has appeared, except on iOS. The overlay layer is
        /// created lazily. The tab bar state is saved and the bar hidden, and the element's visual
        /// becomes the popup content. Errors are logged, not thrown.
        /// </summary>
        private void ShowPopup(IPopupView popupElement)
        {
            if (popupElement == null || (!isAppeared && _essentialsService.DeviceRuntimePlatform != enPlatform.iOS))
                return;

            try
            {
                // Set before anything else, so the shared flag reads as visible even if a later
                // step fails and is logged.
                BaseContentPage._isPopupVisible = true;

                CreatePopupViewIfNotExists();

                _originalShellTabBarForPopUpsIsVisible = Shell.GetTabBarIsVisible(this);
                if (_originalShellTabBarForPopUpsIsVisible)
                    Shell.SetTabBarIsVisible(this, false);

                _popupContentView.Content = popupElement.GetVisualElement() as View;
                _popupBackgroundContentView.IsVisible = true;
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        /// <summary>
        /// The short delay and the semaphore wait let a snack bar that is still being set up or
        /// shown finish its step before the reset.
        /// </summary>
        private async Task CloseSnackBar()
        {
            await Task.Delay(TimeSpan.FromMilliseconds(5));

            await _snackBarSemaphore.WaitAsync();

            ResetSnackBarTranslationAndOpacity(_snackBarView);

            _snackBarSemaphore.ReleaseSemaphore();
        }

        /// <summary>
        /// Brings the shared flag back to false whenever this page's overlay was never built or is
        /// hidden. Only while the overlay is visible does the flag decide the answer.
        /// </summary>
        private bool IsPopupVisible()
        {
            if (_popupBackgroundContentView == null || !_popupBackgroundContentView.IsVisible)
            {
                BaseContentPage._isPopupVisible = false;

                return BaseContentPage._isPopupVisible;
            }

            return BaseContentPage._isPopupVisible;
        }

        #endregion

        #region Protected functions
        /// <summary>
        /// Shows the skeleton whenever the view model's loading property is true. If the skeleton
        /// has Grid.Row above 0 and the content is a Grid, it goes into that Grid so the row
        /// applies; for example, row 1 covers only the content's second row. Otherwise it is
        /// inserted into the root Grid right above the content, covering the whole page area.
        /// </summary>
        protected virtual void AddSkeletonIfExists()
        {
            if (SkeletonLayout != null && !_rootPageLayout.Children.Contains(SkeletonLayout))
            {
                SkeletonLayout.SetBinding(IsVisibleProperty, new Binding
                {
                    Source = BindingContext,
                    Path = IsLoadingProperty.PropertyName
                });

                var skeletonRow = Grid.GetRow(SkeletonLayout);
                if (skeletonRow > 0 && _contentViewInner is Grid grid)
                    grid.Children.Add(SkeletonLayout);
                else
                    _rootPageLayout.Children.Insert(_rootPageLayout.Children.IndexOf(_contentViewInner) + 1, SkeletonLayout);

                // Tells a BaseViewModel that a skeleton is attached.
                if (BindingContext is BaseViewModel vm)
                    vm.IsSkeletonPresented = true;
            }
        }

        /// <summary>
        /// Picks the snack bar form from the parameter type: a CommandInfo's Message, a plain
        /// string, or a custom element. Any other parameter shows nothing.
        /// </summary>
        protected virtual Task ShowSnackBarCommandHandler(object parameters)
        {
            if (parameters is CommandInfo commandInfoParameter)
                return ShowSnackBar(commandInfoParameter.Message);

            if (parameters is string stringParameter)
                return ShowSnackBar(stringParameter);

            if (parameters is ISnackBarElement snackBarElement)
                return ShowSnackBar(snackBarElement: snackBarElement);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Lets the base page handle the command first, then adds snack bar and popup handling.
        /// </summary>
        protected override void CommandExecutedProtected(enCommand command, TCustomCommand customCommand, object parameters = null)
        {
            base.CommandExecutedProtected(command, customCommand, parameters);

            switch (command)
            {
                // The callers' other words for a message shown at the bottom of the page: toasts,
                // error and alert messages (a string) and the error page's CommandInfo.
                case enCommand.ShowSnackBarCommand:
                case enCommand.ShowToast:
                case enCommand.Toast:
                case enCommand.DisplayToast:
                case enCommand.DisplayMessage:
                case enCommand.CreateEJFormMessage:
                case enCommand.NavigateToErrorPage:
                case enCommand.ShowErrorPopup:
                case enCommand.ShowErrorPopupWithReload:
                case enCommand.ShowErrorMessage:
                case enCommand.ShowErrorMessageStringCommand:
                case enCommand.ShowErrorCommand:
                case enCommand.ShowServerError:
                case enCommand.ShowExceptionAlert:
                case enCommand.ShowMessageAlertByMessage:
                case enCommand.DisplayErrorAlert:
                case enCommand.DisplayExceptionAlert:
                case enCommand.RaiseError:
                case enCommand.CatchError:
                case enCommand.OnError:
                    // Not awaited, so the command returns while the snack bar waits its turn on
                    // the semaphore.
                    ShowSnackBarCommandHandler(parameters).SafeFireAndForget();
                    break;
                case enCommand.CloseSnackBarCommand:
                    CloseSnackBar().SafeFireAndForget();
                    break;
                // The callers' other words for showing a popup view.
                case enCommand.ShowPopupCommand:
                case enCommand.ShowDialogWithCommands:
                case enCommand.ShowUserDialog:
                case enCommand.ShowDialogContentPopup:
                case enCommand.ShowMessageContentPopUpCommand:
                case enCommand.ShowMessageContentDialog:
                case enCommand.ShowCustomControl:
                case enCommand.OpenPopupView:
                case enCommand.OpenCancelConfirmPopup:
                case enCommand.OnDisplayPopup:
                case enCommand.RequestModalPopupOpen:
                    // A new popup is dropped while one is already showing, or when the parameter
                    // is not an IPopupView.
                    if (parameters is not IPopupView popup || IsPopupVisible())
                        return;

                    ShowPopup(popup);
                    break;
                case enCommand.ClosePopupCommand:
                    // Disposes the popup content if it is disposable and hides the overlay. It
                    // turns the tab bar back on only if it was visible when the popup opened.
                    BaseContentPage._isPopupVisible = false;
                    (_popupContentView?.Content as IDisposable)?.Dispose();

                    if (_popupBackgroundContentView != null)
                        _popupBackgroundContentView.IsVisible = false;

                    if (_originalShellTabBarForPopUpsIsVisible)
                        Shell.SetTabBarIsVisible(this, _originalShellTabBarForPopUpsIsVisible);
                    break;
            }
        }

        #endregion
    }
}
