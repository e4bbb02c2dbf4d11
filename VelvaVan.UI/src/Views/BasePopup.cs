/*
 * Builds a modal popup page whose layout is chosen by PopUpType. When that bindable property
 * changes to Page or MessageBox, its callback runs one of two initializers. Both call
 * CreateRootStackLayout, which stacks a title block, an optional separator, the shared content
 * container and a row of Cancel/OK buttons. Content given in XAML goes through
 * ContenInnerUserDialog into that same container, so it appears whichever layout is built. Most
 * bindings are relative to the inherited BindingContext, while a few use Source = BindingContext
 * and so keep the object that was current when the layout was built.
 */
#region Using Directives

using Constants = VelvaVan.Core.Constants;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.MVVM.ViewModels;
using SvgImageButton = Pelvilix.MVVM.Views.Controls.SvgImageButton;

#endregion

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// XAML child content of a derived popup is assigned to ContenInnerUserDialog rather than to
    /// the page's own content.
    /// </summary>
    [ContentProperty(nameof(ContenInnerUserDialog))]
    public abstract class BasePopup<T> : BaseApplicationPage<T> where T : IBasePopupViewModel
    {

        #region View for popup

        private View _view;
        /// <summary>
        /// The setter only adds. The Contains check keeps the same view from being added twice, and
        /// a view added earlier is left in the container.
        /// </summary>
        public View ContenInnerUserDialog
        {
            get => _view;
            set
            {
                _view = value;
                if (!_contentStackLayout.Children.Contains(_view))
                    _contentStackLayout.Children.Add(_view);
            }
        }
        #endregion

        #region Binding Properties

        /// <summary>
        /// Bound onto the AutomationId of the header close image button, through a binding whose
        /// source is this page.
        /// </summary>
        public static readonly BindableProperty AutomationIdCloseButtonProperty =
          BindableProperty.Create(nameof(AutomationIdCloseButton), typeof(string), typeof(BasePopup<>));

        public string AutomationIdCloseButton
        {
            get { return (string)GetValue(AutomationIdCloseButtonProperty); }
            set { SetValue(AutomationIdCloseButtonProperty, value); }
        }

        /// <summary>
        /// Applied to the OK button in the bottom row through a binding whose source is this page.
        /// </summary>
        public static readonly BindableProperty AutomationIdCloseBottomButtonProperty =
         BindableProperty.Create(nameof(AutomationIdCloseBottomButton), typeof(string), typeof(BasePopup<>));

        public string AutomationIdCloseBottomButton
        {
            get { return (string)GetValue(AutomationIdCloseBottomButtonProperty); }
            set { SetValue(AutomationIdCloseBottomButtonProperty, value); }
        }

        public static readonly BindableProperty PopUpTypeProperty =
            BindableProperty.Create(nameof(PopUpType), typeof(enPopUpType), typeof(BasePopup<>), enPopUpType.None,
                propertyChanged: OnPopUpTypeProperty);

        /// <summary>
        /// Runs only when PopUpType actually changes, and the default is None, so the chrome is
        /// built on the first assignment of Page or MessageBox. The owner is registered as the open
        /// generic, and the pattern match on BasePopup&lt;T&gt; recovers the typed instance.
        /// </summary>
        private static void OnPopUpTypeProperty(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is BasePopup<T> popup)
            {
                // The new value is turned into text and parsed back into the enum. A null value
                // fails to parse, and None or any other value falls through without building
                // anything.
                if (Enum.TryParse(newValue?.ToString(),out enPopUpType ttype))
                {
                    switch(ttype)
                    {
                        case enPopUpType.Page:
                            popup.InitializePagePopUpType();
                            break;

                        case enPopUpType.MessageBox:
                            popup.InitializeMessageBoxPopUpType();
                            break;
                        default:
                            break;
                    }
                }
               
            }
        }
        public enPopUpType PopUpType
        {
            get { return (enPopUpType)GetValue(PopUpTypeProperty); }
            set { SetValue(PopUpTypeProperty, value); }
        }

        /// <summary>
        /// Read only by InitializePagePopUpType, so it must be set before PopUpType becomes Page to
        /// take effect. When it is null, the back icon constant is used instead.
        /// </summary>
        public static readonly BindableProperty CloseImageIconProperty =
        BindableProperty.Create(nameof(CloseImageIcon), typeof(string), typeof(BasePopup<>));

        public string CloseImageIcon
        {
            get { return (string)GetValue(CloseImageIconProperty); }
            set { SetValue(CloseImageIconProperty, value); }
        }

        #endregion
        #region Private Fields

        /// <summary>
        /// A single instance serves as the user content container. Each root layout built by
        /// CreateRootStackLayout adds this same object between the title and the buttons.
        /// </summary>
        private readonly StackLayout _contentStackLayout = new StackLayout();
        private readonly Frame _frame = new Frame();
        #endregion
        #region Constructor

        public BasePopup() : base(true, false,true,false)
        {
            // Asks Shell to show this page modally with animation.
            Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

            _contentStackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            _contentStackLayout.VerticalOptions = LayoutOptions.Fill;
            // The content row is laid out horizontally, and its bottom margin of 16 keeps it away
            // from the button row.
            _contentStackLayout.Orientation = StackOrientation.Horizontal;
            _contentStackLayout.Spacing = 0;
            _contentStackLayout.Margin = new Thickness(0, 0, 0, 16);
            _contentStackLayout.BackgroundColor = Color.White;
        }

        #endregion
        #region Private Methods
        void InitializePagePopUpType()
        {
            // Page style: the close icon is inserted at index 0, so it sits left of the title, and
            // the title is pulled 60 units left. A separator follows the header, and the buttons
            // are 56 high and side by side.
            ContentViewInner = CreateRootStackLayout(LayoutOptions.Start, Color.White, LayoutOptions.CenterAndExpand,
                 CloseImageIcon ?? Constants.Icons.csBACK_IMAGE, LayoutOptions.Start, 0, new Thickness(-60, 0, 0, 0),true,56,StackOrientation.Horizontal);
        }

        void InitializeMessageBoxPopUpType()
        {
            // MessageBox style: a grey backdrop behind a framed dialog. If the "UserDialogFrame"
            // resource is missing, result is null and the frame gets no style.
            BackgroundColor = Color.FromHex("#949391");
            Application.Current.Resources.TryGetValue("UserDialogFrame", out var result);

            _frame.Margin = new Thickness(40);
            _frame.Style = (Style)result;
            // The frame's visibility follows the view model's IsFrameVisible value. Its padding is
            // bound the same way after the content is set.
            _frame.SetBinding(Frame.IsVisibleProperty, BasePopupViewModel<PopupInfo, enCommand>.IsFrameVisiblePropertyName);

            if (Device.Idiom == TargetIdiom.Tablet)
            {
                // On tablets the dialog is capped at 400 wide and centred. On phones it fills the
                // width inside the 40 margin.
                _frame.WidthRequest = 400;
                _frame.HorizontalOptions = LayoutOptions.CenterAndExpand;
            }

            ContentViewInner = _frame;

            // Passing null for the close image leaves the header without a close button, so the
            // insert index of 1 is not used. There is no separator, and the buttons are stacked
            // vertically at height 48.
            _frame.Content = CreateRootStackLayout(LayoutOptions.StartAndExpand, Color.White,
                       LayoutOptions.FillAndExpand, null, LayoutOptions.End, 1, new Thickness(0), false,48,StackOrientation.Vertical);

            _frame.SetBinding(ContentView.PaddingProperty, BasePopupViewModel<PopupInfo, enCommand>.FramePaddingPropertyName);
        }

        /// <summary>
        /// Assembles the popup body in a fixed order: title block, optional separator,
        /// _contentStackLayout, then the bottom buttons. The parameters only forward styling and
        /// placement choices to the two builders.
        /// </summary>
        StackLayout CreateRootStackLayout(LayoutOptions titleStackVerticalLayoutOptions, Color titleStackBackgroundColor,
            LayoutOptions titleLabelHorizontalLayoutOptions, string imageClose, LayoutOptions titleCloseImageHorizontalLayoutOptions,
            int closeImageInsertIndex, Thickness titleLabelMargin, bool isAddTitleBlockSeparator, int bottomButtonsHeight,StackOrientation bottomButtonsOrientation)
        {
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };

            layout.Children.Add(CreateTitleBlock(titleStackVerticalLayoutOptions, titleStackBackgroundColor,
                titleLabelHorizontalLayoutOptions, imageClose, titleCloseImageHorizontalLayoutOptions, closeImageInsertIndex, titleLabelMargin));
            

            if (isAddTitleBlockSeparator)
            {
                // Uses the app-level "Separator" style for a thin divider below the header.
                Application.Current.Resources.TryGetValue("Separator", out var separatorObject);

                layout.Children.Add(new BoxView { Style = (Style)separatorObject });
            }

            layout.Children.Add(_contentStackLayout);

            layout.Children.Add(CreateBottomButtons(bottomButtonsHeight,bottomButtonsOrientation));

            return layout;
        }

        StackLayout CreateTitleBlock(LayoutOptions titleStackVerticalLayoutOptions, Color titleStackBackgroundColor,
            LayoutOptions titleLabelHorizontalLayoutOptions, string imageClose, LayoutOptions titleCloseImageHorizontalLayoutOptions,
            int closeImageInsertIndex, Thickness titleLabelMargin)
        {
            // A close button appears only for a non-empty image name. With one, the header height
            // is fixed at 50 on phones and 56 elsewhere. Without one, only a minimum height of 28
            // or 36 applies.
            bool isAddHeaderCloseImage = !string.IsNullOrEmpty(imageClose);

            var titleStack = new StackLayout();

            if (isAddHeaderCloseImage)
                titleStack.HeightRequest = titleStack.MinimumHeightRequest = Device.Idiom == TargetIdiom.Phone ? 50 : 56;
            else
                titleStack.MinimumHeightRequest = Device.Idiom == TargetIdiom.Phone ? 28 : 36;

            titleStack.HorizontalOptions = LayoutOptions.FillAndExpand;
            titleStack.VerticalOptions = titleStackVerticalLayoutOptions;
            titleStack.Orientation = StackOrientation.Horizontal;
            titleStack.Spacing = 0;
            titleStack.BackgroundColor = titleStackBackgroundColor;

            // The "keyBoldEltezaRoman" resource must exist and be an OnPlatform<string>, because
            // its entries are read directly below.
            Application.Current.Resources.TryGetValue("keyBoldEltezaRoman", out var defaultFontFamilyResource);

            // Platforms[0] is taken as the Android value and Platforms[1] as every other
            // platform's. The "keyBoldEltezaRoman" OnPlatform resource must list its platforms
            // in that order.
            object defaultFontFamily = Device.RuntimePlatform == Device.Android ?
                (defaultFontFamilyResource as OnPlatform<string>).Platforms[0].Value :
                (defaultFontFamilyResource as OnPlatform<string>).Platforms[1].Value;

            var titleLabel = new Label
            {
                Margin = titleLabelMargin,
                FontSize = Device.Idiom == TargetIdiom.Phone ? 18 : 22,
                FontFamily = defaultFontFamily.ToString(),
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = titleLabelHorizontalLayoutOptions,
                VerticalTextAlignment = TextAlignment.Center
            };

            // The title text follows the view model's Title property through the inherited
            // BindingContext.
            titleLabel.SetBinding(Label.TextProperty, BasePopupViewModel.TitlePropertyName);

            SvgImageButton svgImage = null;

            if (isAddHeaderCloseImage)
            {
                svgImage = new SvgImageButton()
                {
                    HeightRequest = 40,
                    WidthRequest = Device.Idiom == TargetIdiom.Phone ? 44 : 48,
                    ImageHeight = Device.Idiom == TargetIdiom.Phone ? 32 : 36,
                    ImageWidth = Device.Idiom == TargetIdiom.Phone ? 32 : 36,
                    Image = Constants.Icons.GetFullResourceIconName(imageClose),
                    TintColor = new Color(0.32, 0.31, 0.33),
                    Margin = new Thickness(10, 0, 10, 0),
                    HorizontalOptions = titleCloseImageHorizontalLayoutOptions,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                // Source = BindingContext fixes the command binding to the context object present
                // when the header is built. A later BindingContext change does not retarget it.
                svgImage.SetBinding(SvgImageButton.CommandProperty, new Binding { Source = BindingContext, Path = BasePopupViewModel.CloseCommandPropertyName });
                svgImage.SetBinding(AutomationIdProperty, new Binding { Source = this, Path = AutomationIdCloseButtonProperty.PropertyName });
            }

            titleStack.Children.Add(titleLabel);
            // The label is added first, so the insert index decides the side: 0 puts the close
            // button before the title and 1 puts it after.
            if (isAddHeaderCloseImage)
                titleStack.Children.Insert(closeImageInsertIndex, svgImage);

            // The whole header, including the close button, can be hidden by the view model.
            titleStack.SetBinding(IsVisibleProperty, BasePopupViewModel<PopupInfo, enCommand>.IsTitleVisiblePropertyName);

            return titleStack;
        }
        StackLayout CreateBottomButtons(int bottomButtonsHeight,StackOrientation stackOrientation)
        {
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Orientation = stackOrientation,
                Spacing = 0
            };

            // Like the close command, the row's visibility is bound to the BindingContext captured
            // at build time.
            layout.SetBinding(IsVisibleProperty, new Binding { Source = BindingContext, Path = BasePopupViewModel.IsVisibleBottomButtonsPropertyName });

            Application.Current.Resources.TryGetValue("GreyButton", out var greyButtonStyleObject);

            var cancelButton = new Button
            {
                Style = (Style)greyButtonStyleObject,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = Device.Idiom == TargetIdiom.Phone ? bottomButtonsHeight : bottomButtonsHeight +8
            };
            cancelButton.SetBinding(Button.TextProperty, BasePopupViewModel<PopupInfo, enCommand>.CancelButtonTextPropertyName);
            cancelButton.SetBinding(Button.CommandProperty, BasePopupViewModel.CancelCommandPropertyName);
            // Cancel visibility and enabled state are each bound separately, so the view model can
            // show a single-button dialog.
            cancelButton.SetBinding(IsVisibleProperty, BasePopupViewModel<PopupInfo, enCommand>.IsVisibleCancelButtonPropertyName);
            cancelButton.SetBinding(IsEnabledProperty, BasePopupViewModel<PopupInfo, enCommand>.IsEnableCancelButtonPropertyName);

            Application.Current.Resources.TryGetValue("RedButton", out var redButtonStyleObject);

            var okButton = new Button
            {
                Style = (Style)redButtonStyleObject,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = Device.Idiom == TargetIdiom.Phone ? bottomButtonsHeight : bottomButtonsHeight + 8
            };
            okButton.SetBinding(Button.TextProperty, BasePopupViewModel<PopupInfo, enCommand>.OkButtonTextPropertyName);
            okButton.SetBinding(Button.CommandProperty, BasePopupViewModel.OkCommandPropertyName);
            okButton.SetBinding(IsEnabledProperty, BasePopupViewModel<PopupInfo, enCommand>.IsEnableOkButtonPropertyName);
            okButton.SetBinding(IsVisibleProperty, BasePopupViewModel<PopupInfo, enCommand>.IsVisibleOkButtonPropertyName);
            okButton.SetBinding(AutomationIdProperty, new Binding { Source = this, Path = AutomationIdCloseBottomButtonProperty.PropertyName });
            // In a horizontal row, Cancel is on the left and OK on the right. In a vertical stack,
            // OK is on top with 8 spacing, as used by MessageBox.
            if (stackOrientation == StackOrientation.Horizontal)
            {
                layout.Children.Add(cancelButton);
                layout.Children.Add(okButton);
            }
            else
            {
                layout.Children.Add(okButton);
                layout.Children.Add(cancelButton);
                layout.Spacing = 8;
            }
            // PopUpType already holds its new value when its callback builds this row, so the
            // check sees Page. Each button is then set to half the main page width, for example
            // 200 for a 400-wide page.
            if (PopUpType == enPopUpType.Page)
                cancelButton.WidthRequest = okButton.WidthRequest = Application.Current.MainPage.Width / 2;

            return layout;
        }

        #endregion
    }
}
