/*
 * A sliding sheet control that sits at the bottom or right edge of its parent and moves its inner
 * frame between a mostly hidden closed offset and an open offset. The first Height change lays out
 * the frame grid and stores both offsets, computed from the parent's bounds and the percent
 * properties. A pan gesture drags the frame and, when it ends, sets IsClosed from where it was
 * released. Each non-null IsClosed change runs CloseCommand, which animates to the stored offset
 * under a semaphore and then resets IsClosed to null, so setting the same value again counts as a
 * new change.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;

namespace Pelvilix.MVVM.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SheetView : Xamarin.Forms.Grid
    {
        /// <summary>
        /// Filled by GetParent on its first call after Parent is a View, and never refreshed after
        /// that.
        /// </summary>
        View _parent;

        /// <summary>
        /// Both stored once during setup. The frame offsets hold the closed translation, and the
        /// other pair holds how much of the sheet shows when open, in device units.
        /// </summary>
        double originalTranslationY,
               originalTranslationX,
               originalFrameTranslationY,
               originalFrameTranslationX;

        /// <summary>
        /// The parent is cached once it is a View; until then, or if it never is, this control is used instead.
        /// </summary>
        View GetParent() => _parent ?? (_parent = Parent as View) ?? this;

        /// <summary>
        /// Height changes many times during layout, so this flag keeps grid rows, columns and
        /// offsets from being added or recomputed more than once.
        /// </summary>
        bool _initialPositionWasSet;
        /// <summary>
        /// Allows one animation at a time. A second IsClosed change waits here until the running
        /// animation finishes and IsClosed has been reset.
        /// </summary>
        SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1,1);

        public SheetView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Height starts the one-time setup. A non-null IsClosed of false on a right-edge sheet
        /// stretches the frame to the full parent height.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(this.Height):
                    SetInitialPositionPages();
                    break;
                case nameof(this.IsClosed):

                    // Null is the reset value written after each animation, so there is nothing to
                    // adjust.
                    if (!IsClosed.HasValue)
                        break;

                    if (IsClosed.Value == false && Position == enPosition.Right)
                        frame.HeightRequest = GetParent().Bounds.Height;
                    break;
            }

        }

        /// <summary>
        /// Does nothing on later calls. It reads the parent's bounds, so the parent should already
        /// be laid out when Height first changes.
        /// </summary>
        void SetInitialPositionPages()
        {
            if (_initialPositionWasSet)
                return;

            _initialPositionWasSet = true;

            contentview.HeightRequest = GetParent().Bounds.Height;

            switch (Position)
            {
                case enPosition.Right:

                    // The anchor gets an auto-width column on the left and the sheet content takes
                    // the remaining width.
                    frame.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(1, GridUnitType.Auto)
                    });

                    frame.ColumnDefinitions.Add(new ColumnDefinition()
                    {
                        Width = new GridLength(1, GridUnitType.Star)
                    });


                    Grid.SetColumn(ctrAnchorView, 0);
                    Grid.SetColumn(ctrInnerFrame, 1);

                    // With a parent width of 400 and the default 0.15, TranslationX becomes 340,
                    // which leaves a 60-unit strip visible to grab.
                    frame.TranslationX = GetParent().Bounds.Width * (1 - (PercentSheetVisibleForInitSwipe));

                    originalFrameTranslationX = frame.TranslationX;
                    // With a width of 400 and a value of 0.6, this stores 240, the width that
                    // shows when the sheet is open.
                    originalTranslationX = GetParent().Bounds.Width * PercentSheetOfVisibleArea;

                    ctrInnerFrame.HasShadow = false;

                    ctrAnchorView.VerticalOptions = LayoutOptions.Center;
                    frame.VerticalOptions = LayoutOptions.Center;

                    // While closed, the right-edge frame covers only this share of the parent
                    // height, centred vertically.
                    frame.HeightRequest = GetParent().Bounds.Height * PercentAnchorSheetSwipableArea;

                    break;

                case enPosition.Bottom:

                    frame.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Auto)
                    });

                    frame.RowDefinitions.Add(new RowDefinition()
                    {
                        Height = new GridLength(1, GridUnitType.Star)
                    });

                    Grid.SetRow(ctrAnchorView, 0);
                    Grid.SetRow(ctrInnerFrame, 1);



                    // Same rule vertically: a parent height of 800 with 0.15 gives TranslationY
                    // 680, leaving 120 visible.
                    frame.TranslationY = GetParent().Bounds.Height * (1 - (PercentSheetVisibleForInitSwipe));
                    originalFrameTranslationY = frame.TranslationY;
                    originalTranslationY = GetParent().Bounds.Height * PercentSheetOfVisibleArea;


                    ctrInnerFrame.HasShadow = true;

                    ctrAnchorView.HorizontalOptions = LayoutOptions.Center;

                    break;
            }
        }

        bool isPanStarted;
        double startedY, startedX;



        #region Swipe Gesture
        private void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            if (!IsSwipeable)
                return;

            switch (e.StatusType)
            {
                case GestureStatus.Running:

                    // TotalX and TotalY are cumulative from the start of the gesture, so the
                    // starting translation is captured on the first Running event and the totals
                    // are added to it.
                    if (!isPanStarted)
                    {
                        isPanStarted = true;

                        startedY = frame.TranslationY;
                        startedX = frame.TranslationX;

                        //We must give the sheet a high value to the 
                        //start drag in vertical
                        if(Position == enPosition.Right)
                            frame.HeightRequest = GetParent().Bounds.Height;

                    }

                    switch (Position)
                    {
                        case enPosition.Right:
                            frame.TranslationX = startedX + e.TotalX;

                            break;
                        case enPosition.Bottom:

                            frame.TranslationY = startedY + e.TotalY;

                            break;
                    }

                    break;

                case GestureStatus.Completed:

                    // Cleared so the next gesture captures a fresh starting translation.
                    isPanStarted = false;

                    switch (Position)
                    {
                        case enPosition.Right:

                            // The later checks in the first condition only hold when the first
                            // ratio check already holds. With a Width of 400 and 0.15, a release
                            // past 220 closes the sheet and one below 220 opens it. A release at
                            // exactly 220 leaves IsClosed unchanged.
                            if (frame.TranslationX / Width > (0.7 - PercentSheetVisibleForInitSwipe) || frame.TranslationX > Width || frame.TranslationX / Width > 1 - PercentSheetVisibleForInitSwipe)
                                IsClosed = true;
                            else if (frame.TranslationX / Width < (0.7 - PercentSheetVisibleForInitSwipe) || frame.TranslationX < 0 || frame.TranslationX / Width > PercentSheetOfVisibleArea)
                                IsClosed = false;

                            break;

                        case enPosition.Bottom:

                            // With a Height of 800, 0.15 and a visible area of 0.6, a release at
                            // 700 (ratio 0.875) closes the sheet. One at 400 (ratio 0.5) matches
                            // neither branch, so IsClosed is not set and the frame stays where it
                            // was released.
                            if (frame.TranslationY > Height || frame.TranslationY / Height > 1 - (PercentSheetVisibleForInitSwipe))
                                IsClosed = true;
                            else if (frame.TranslationY < 0 || frame.TranslationY / Height > PercentSheetOfVisibleArea)
                                IsClosed = false;

                            break;
                    }

                    break;
            }
        }
        #endregion

        #region Properties

        public View ContentSheetView
        {
            get => (View)GetValue(ContentSheetViewProperty);
            set => SetValue(ContentSheetViewProperty, value);
        }
        /// <summary>
        /// The view placed inside the sliding sheet.
        /// </summary>
        public static readonly BindableProperty ContentSheetViewProperty = BindableProperty.Create(nameof(ContentSheetView), typeof(View), typeof(SheetView));




        public View ContentMainPage
        {
            get => (View)GetValue(ContentMainPageProperty);
            set => SetValue(ContentMainPageProperty, value);
        }
        public static readonly BindableProperty ContentMainPageProperty = BindableProperty.Create(nameof(ContentMainPage), typeof(View), typeof(SheetView));

        /// <summary>
        /// Whenever the anchor has not been specified, a gray bar is shown as the anchor instead
        /// </summary>
        public static readonly BindableProperty ContentSheetAnchorProperty = BindableProperty.Create(nameof(ContentSheetAnchor), typeof(View), typeof(SheetView), propertyChanging: OnContentSheetAnchorProperty);

        /// <summary>
        /// Registered as propertyChanging, so it runs before the new value is stored. It therefore
        /// works only from newValue.
        /// </summary>
        private static void OnContentSheetAnchorProperty(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is SheetView ctrSheetView)
                ctrSheetView.ContentAnchorChanged(newValue);

        }

        void ContentAnchorChanged(object newValue)
        {
            // With no custom anchor, the built-in bar is shown, and the custom anchor view is
            // hidden.
            ctrAnchorBoxView.IsVisible = newValue == null;
            ctrAnchorView.IsVisible = !ctrAnchorBoxView.IsVisible;
        }


        public View ContentSheetAnchor
        {
            get => (View)GetValue(ContentSheetAnchorProperty);
            set => SetValue(ContentSheetAnchorProperty, value);
        }





        /// <summary>
        /// Angabe zwischen 0 und 1,...
        /// </summary>
        public static readonly BindableProperty PercentSheetOfVisibleAreaProperty = BindableProperty.Create(nameof(PercentSheetOfVisibleArea), typeof(double), typeof(SheetView), 1.0);

        /// <summary>
        /// Read by setup, by pan completion and by the open animation. Changing it after setup does
        /// not recompute the stored open offsets.
        /// </summary>
        public double PercentSheetOfVisibleArea
        {
            get => (double)GetValue(PercentSheetOfVisibleAreaProperty);
            set => SetValue(PercentSheetOfVisibleAreaProperty, value);
        }





        /// <summary>
        /// Angabe zwischen 0 und 1,...
        /// </summary>
        public static readonly BindableProperty PercentSheetVisibleForInitSwipeProperty = BindableProperty.Create(nameof(PercentSheetVisibleForInitSwipe), typeof(double), typeof(SheetView), 0.15);


        /// <summary>
        /// Defaults to 0.15. It sets the closed strip that stays visible and the release thresholds
        /// used in OnPanUpdated.
        /// </summary>
        public double PercentSheetVisibleForInitSwipe
        {
            get => (double)GetValue(PercentSheetVisibleForInitSwipeProperty);
            set => SetValue(PercentSheetVisibleForInitSwipeProperty, value);
        }





        public static readonly BindableProperty PercentAnchorSheetSwipableAreaProperty = BindableProperty.Create(nameof(PercentAnchorSheetSwipableArea), typeof(double), typeof(SheetView), 1.0);

        /// <summary>
        /// Only used for a right-edge sheet, to size the frame height while closed.
        /// </summary>
        public double PercentAnchorSheetSwipableArea
        {
            get => (double)GetValue(PercentAnchorSheetSwipableAreaProperty);
            set => SetValue(PercentAnchorSheetSwipableAreaProperty, value);
        }



        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(SheetView), 15d);

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }




        /// <summary>
        /// Setup reads this only once, but the pan and animation branches read it on every call.
        /// Neither branch does anything for any other value.
        /// </summary>
        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(enPosition), typeof(SheetView), enPosition.Bottom);

        public enPosition Position
        {
            get => (enPosition)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        /// <summary>
        /// A null value is the reset written by OnCloseCommand and does not animate. Any other
        /// value is converted to a bool and passed on as the close flag.
        /// </summary>
        static async void OnClosedProperty(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue == null)
                return;

            if (bindable is SheetView ctrSheetView)
                await ctrSheetView.CloseCommand.ExecuteAsync(Convert.ToBoolean(newValue));
        }

        /// <summary>
        /// TwoWay by default, so a bound source sees true or false after a swipe and null once the
        /// animation finishes.
        /// </summary>
        public static readonly BindableProperty IsClosedProperty = BindableProperty.Create(nameof(IsClosed), typeof(bool?), typeof(SheetView), propertyChanged: OnClosedProperty, defaultBindingMode: BindingMode.TwoWay);

        public bool? IsClosed
        {
            get => (bool?)GetValue(IsClosedProperty);
            set => SetValue(IsClosedProperty, value);
        }

        /// <summary>
        /// Soll man die Sheet anwischen können?
        /// </summary>
        public static readonly BindableProperty IsSwipeableProperty = BindableProperty.Create(nameof(IsSwipeable), typeof(bool), typeof(SheetView));
        /// <summary>
        /// Defaults to false, so pan gestures are ignored until this is set.
        /// </summary>
        public bool IsSwipeable
        {
            get => (bool)GetValue(IsSwipeableProperty);
            set => SetValue(IsSwipeableProperty, value);
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each read builds a new AsyncCommand around OnCloseCommand.
        /// </summary>
        public IAsyncCommand<bool> CloseCommand => new AsyncCommand<bool>(nameof(CloseCommand), OnCloseCommand, null, null, false);

        /// <summary>
        /// True slides the frame to the stored closed offset and false slides it open. Each
        /// animation lasts 500 ms.
        /// </summary>
        async Task OnCloseCommand(bool obj)
        {
            await _semaphoreSlim.WaitAsync();

            switch (Position)
            {
                case enPosition.Right:

                    if (obj)
                    {
                        await frame.TranslateTo(originalFrameTranslationX, 0, 500, Easing.SpringIn);
                        // When the sheet fills the whole area, the anchor is hidden while open and
                        // shown again only after the closing animation.
                        if (PercentSheetOfVisibleArea >= 1)
                            ctrAnchorView.IsVisible = true;

                        // Shrinks the frame back to the anchor's share of the height only after it
                        // has moved off-screen.
                        frame.HeightRequest = GetParent().Bounds.Height * PercentAnchorSheetSwipableArea;
                    }
                    else
                    {
                        if (PercentSheetOfVisibleArea >= 1)
                            ctrAnchorView.IsVisible = false;

                        // With a Width of 400 and a stored open width of 240, the frame moves to
                        // 157, so the left 157 units of the parent stay uncovered.
                        await frame.TranslateTo(Width - originalTranslationX - 3, 0, 500, Easing.BounceOut);
                    }

                    break;
                case enPosition.Bottom:

                    if (obj)
                        await frame.TranslateTo(0, originalFrameTranslationY, 500, Easing.SpringIn);
                    else
                        await frame.TranslateTo(0, (this.Height - originalTranslationY), 500, Easing.BounceOut);

                    break;
            }

            // Clearing IsClosed lets the same true or false be set again later and still raise a
            // change. The null passes through both change handlers without effect.
            IsClosed = null;

            _semaphoreSlim.Release();
        }
        #endregion
    }


}
