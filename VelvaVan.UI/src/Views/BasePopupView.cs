/*
 * Builds a popup dialog in code: a frame holding a title row, a content area and a stack of OK and
 * Cancel buttons, with most parts bound by property name to a popup view model. The constructor
 * first builds the visual tree through InitializeView, which calls CreateRootStackLayout, which in
 * turn calls CreateTitleBlock and CreateBottomButtons. Only then is a new TViewModel instance
 * fetched from the dependency service and set as BindingContext, so path-only bindings resolve
 * against it once it is assigned. Views supplied by subclasses or markup go into the shared
 * content stack through ContenInnerUserDialog. After binding, a view model that implements
 * INavigable receives the model through OnNavigatedTo.
 */
using System;
using VelvaVan.Core;
using VelvaVan.Core.Constants;
using Xamarin.Forms;
using Pelvilix;
using Pelvilix.Enums;
using SvgImageButton = Pelvilix.MVVM.Views.Controls.SvgImageButton;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Application = Xamarin.Forms.Application;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.Models;
using DependencyService = Pelvilix.Services.DependencyService;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// Markup child content is assigned to ContenInnerUserDialog, so it lands inside the content
    /// area instead of replacing the frame set as Content.
    /// </summary>
    [ContentProperty(nameof(ContenInnerUserDialog))]
    public abstract class BasePopupView<TViewModel, TModel> : ContentView, IPopupView where TViewModel : IBasePopupViewModel
    {
        private View _view;
        public View ContenInnerUserDialog
        {
            get => _view;
            // Each assignment adds the view to the content stack unless it is already a child;
            // earlier views are not removed, so two different assignments leave both in the
            // horizontal content row, while assigning the same view twice does not duplicate it.
            set
            {
                _view = value;
                if (!_contentStackLayout.Children.Contains(_view))
                {
                    _contentStackLayout.Children.Add(_view);
                }
            }
        }

        /// <summary>
        /// Bound in CreateTitleBlock as the AutomationId of the close icon button.
        /// </summary>
        public static readonly BindableProperty AutomationIdCloseButtonProperty = BindableProperty.Create("AutomationIdCloseButton", typeof(string), typeof(BaseModalPage<>));

        public string AutomationIdCloseButton
        {
            get => (string)GetValue(AutomationIdCloseButtonProperty);
            set => SetValue(AutomationIdCloseButtonProperty, value);
        }

        /// <summary>
        /// Bound in CreateBottomButtons as the AutomationId of the OK button.
        /// </summary>
        public static readonly BindableProperty AutomationIdCloseBottomButtonProperty = BindableProperty.Create("AutomationIdCloseBottomButton", typeof(string), typeof(BaseModalPage<>));

        public string AutomationIdCloseBottomButton
        {
            get => (string)GetValue(AutomationIdCloseBottomButtonProperty);
            set => SetValue(AutomationIdCloseBottomButtonProperty, value);
        }

        public static readonly BindableProperty CloseImageIconProperty = BindableProperty.Create("CloseImageIcon", typeof(string), typeof(BaseModalPage<>));

        public string CloseImageIcon
        {
            get => (string)GetValue(CloseImageIconProperty);
            set => SetValue(CloseImageIconProperty, value);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this layout already exists when
        /// InitializeView configures it and when markup assigns ContenInnerUserDialog.
        /// </summary>
        private readonly StackLayout _contentStackLayout = new StackLayout();
        private readonly Frame _frame = new Frame();

        protected BasePopupView(TModel model)
        {
            // Asks Shell to present this view modally with animation.
            Shell.SetPresentationMode(this, PresentationMode.ModalAnimated);

            InitializeView();

            // The type is registered before Get, and NewInstance gives every popup its own view
            // model rather than a shared one.
            DependencyService.Instance.Register(typeof(TViewModel));

            // If the fetched object does not implement IBasePopupViewModel, the cast yields null,
            // BindingContext becomes null and OnNavigatedTo is not called.
            var viewModel = DependencyService.Instance.Get(typeof(TViewModel), enDependencyFetchTarget.NewInstance) as IBasePopupViewModel;
            BindingContext = viewModel;
            if (viewModel is INavigable navigable)
            {
                // Passes the constructor's model and this view, after BindingContext is set, so
                // the view model can fill properties that the bindings already observe.
                navigable.OnNavigatedTo(model, this);
            }
        }

        /// <summary>
        /// Exposes the view itself as the visual element for IPopupView callers.
        /// </summary>
        public object GetVisualElement()
        {
            return this;
        }

        private void InitializeView()
        {
            _contentStackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            _contentStackLayout.VerticalOptions = LayoutOptions.Fill;
            _contentStackLayout.Orientation = StackOrientation.Horizontal;
            _contentStackLayout.Spacing = 0;
            _contentStackLayout.Margin = new Thickness(0, 0, 0, 16);
            _contentStackLayout.BackgroundColor = Color.White;
            
            // Any exception while looking up resources or building the tree is logged and
            // swallowed. Because Content is assigned only after CreateRootStackLayout returns, a
            // failure there leaves the popup without content.
            try
            {
                // A missing key leaves resource null, so the cast below sets a null style rather
                // than throwing.
                Application.Current.Resources.TryGetValue("UserDialogFrame", out var resource);

                _frame.Margin = new Thickness(1);
                _frame.Style = (Style)resource;
                // A path-only binding resolves against whatever BindingContext the frame inherits,
                // which is the view model assigned later in the constructor.
                _frame.SetBinding(IsVisibleProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.IsFrameVisiblePropertyName);

                // On tablets the frame is fixed at 400 wide and centered. Other idioms keep the
                // frame's default horizontal layout.
                if (Device.Idiom == TargetIdiom.Tablet)
                {
                    _frame.WidthRequest = 400;
                    _frame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                }

                // Title row at the top with a white background and a label that fills the row.
                // With null for imageClose, no close button is created, so insert index 1 is not
                // used. The label margin is zero. The defaults give no separator, 48-high buttons
                // and a vertical button stack.
                var stackRootLayout = CreateRootStackLayout(LayoutOptions.StartAndExpand, Color.White, LayoutOptions.FillAndExpand, null, LayoutOptions.End, 1, new Thickness(0));

                Content = _frame;
                _frame.Content = stackRootLayout;
                _frame.SetBinding(PaddingProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.FramePaddingPropertyName);
            }
            catch (Exception e)
            {
                LogService.Log(e);
            }
        }

        /// <summary>
        /// Stacks the title block, an optional separator, the shared content stack and the bottom
        /// buttons from top to bottom, in that order.
        /// </summary>
        private StackLayout CreateRootStackLayout(LayoutOptions titleStackVerticalLayoutOptions, Color titleStackBackgroundColor,
            LayoutOptions titleLabelHorizontalLayoutOptions, string imageClose, LayoutOptions titleCloseImageHorizontalLayoutOptions, int closeImageInsertIndex,
            Thickness titleLabelMargin, bool isAddTitleBlockSeparator = false, int bottomButtonsHeight = 48,
            StackOrientation bottomButtonsOrientation = StackOrientation.Vertical)
        {
            var stackInner = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };

            var titleBlock = CreateTitleBlock(titleStackVerticalLayoutOptions, titleStackBackgroundColor, titleLabelHorizontalLayoutOptions, imageClose, titleCloseImageHorizontalLayoutOptions, closeImageInsertIndex, titleLabelMargin);
            stackInner.Children.Add(titleBlock);

            if (isAddTitleBlockSeparator)
            {
                Application.Current.Resources.TryGetValue("Separator", out var resource);
                stackInner.Children.Add(new BoxView
                {
                    Style = (Style)resource
                });
            }

            // The content area sits between the title and the buttons, so views added through
            // ContenInnerUserDialog appear in the middle of the dialog.
            stackInner.Children.Add(_contentStackLayout);

            var bottomButtons = CreateBottomButtons(bottomButtonsHeight, bottomButtonsOrientation);
            stackInner.Children.Add(bottomButtons);

            return stackInner;
        }

        private StackLayout CreateTitleBlock(LayoutOptions titleStackVerticalLayoutOptions, Color titleStackBackgroundColor,
            LayoutOptions titleLabelHorizontalLayoutOptions, string imageClose, LayoutOptions titleCloseImageHorizontalLayoutOptions,
            int closeImageInsertIndex, Thickness titleLabelMargin)
        {
            // A close icon button is built only when an image name is given; null or empty skips
            // every close-button step below.
            var isCreateImageCloseButton = !string.IsNullOrEmpty(imageClose);

            var stackTitle = new StackLayout();
            if (isCreateImageCloseButton)
            {
                // With a close button the row is fixed at 50 on phones and 56 elsewhere. Without
                // one, only a minimum of 28 or 36 is set, so the row can grow with the title text.
                stackTitle.HeightRequest = Device.Idiom == TargetIdiom.Phone ? 50 : 56;
                stackTitle.MinimumHeightRequest = Device.Idiom == TargetIdiom.Phone ? 50 : 56;
            }
            else
            {
                stackTitle.MinimumHeightRequest = Device.Idiom == TargetIdiom.Phone ? 28 : 36;
            }

            stackTitle.HorizontalOptions = LayoutOptions.FillAndExpand;
            stackTitle.VerticalOptions = titleStackVerticalLayoutOptions;
            stackTitle.Orientation = StackOrientation.Horizontal;
            stackTitle.Spacing = 0;
            stackTitle.BackgroundColor = titleStackBackgroundColor;

            Application.Current.Resources.TryGetValue("keyBoldEltezaRoman", out var resource);
            // Takes Platforms[0] on Android and Platforms[1] elsewhere, so this relies on the
            // resource listing its entries in that order. A missing or non-OnPlatform resource
            // makes the cast null and throws NullReferenceException, which InitializeView catches.
            var font = Device.RuntimePlatform == Device.Android ? (resource as OnPlatform<string>).Platforms[0].Value : (resource as OnPlatform<string>).Platforms[1].Value;
            
            var labelTitle = new Label()
            {
                Margin = titleLabelMargin,
                AutomationId = Core.Constants.AutomationIDs.csPopupTitle,
                FontSize = Device.Idiom == TargetIdiom.Phone ? 18 : 22,
                FontFamily = font.ToString(),
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = titleLabelHorizontalLayoutOptions,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Title text follows the view model's title property by name.
            labelTitle.SetBinding(Label.TextProperty, BasePopupViewModel.TitlePropertyName);

            SvgImageButton imageCloseButton = null;
            if (isCreateImageCloseButton)
            {
                // On phones the button is 44 by 40 with a 32 icon, and elsewhere it is 48 by 40
                // with a 36 icon. Ten-unit side margins keep it off the frame edge.
                imageCloseButton = new SvgImageButton()
                {
                    HeightRequest = 40,
                    WidthRequest = Device.Idiom == TargetIdiom.Phone ? 44 : 48,
                    ImageHeight = Device.Idiom == TargetIdiom.Phone ? 32 : 36,
                    ImageWidth = Device.Idiom == TargetIdiom.Phone ? 32 : 36,
                    Image = Icons.GetFullResourceIconName(imageClose),
                    TintColor = new Color(0.32, 0.31, 0.33),
                    Margin = new Thickness(10, 0, 10, 0),
                    HorizontalOptions = titleCloseImageHorizontalLayoutOptions,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                imageCloseButton.SetBinding(SvgImageButton.CommandProperty, new Binding()
                {
                    Source = this.BindingContext,
                    Path = BasePopupViewModel.CloseCommandPropertyName
                });

                // Source is this view, so the AutomationId follows the AutomationIdCloseButton
                // property rather than the view model.
                imageCloseButton.SetBinding(AutomationIdProperty, new Binding()
                {
                    Source = this,
                    Path = AutomationIdCloseButtonProperty.PropertyName
                });
            }

            // The label is added first, so insert index 0 places the close button before the title
            // and index 1 places it after.
            stackTitle.Children.Add(labelTitle);

            if (isCreateImageCloseButton)
            {
                stackTitle.Children.Insert(closeImageInsertIndex, imageCloseButton);
            }
            
            // Hides or shows the whole title row, including any close button, from the view model.
            stackTitle.SetBinding(IsVisibleProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.IsTitleVisiblePropertyName);

            return stackTitle;
        }

        /// <summary>
        /// Builds the Cancel and OK buttons. Their text, commands, visibility and enabled state are
        /// all driven by view-model properties.
        /// </summary>
        private StackLayout CreateBottomButtons(int bottomButtonsHeight, StackOrientation stackOrientation)
        {
            var stack = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Orientation = stackOrientation,
                Spacing = 0
            };

            // The whole button stack can be hidden at once, independently of each button's own
            // IsVisible binding.
            stack.SetBinding(IsVisibleProperty, new Binding()
            {
                Source = this.BindingContext,
                Path = BasePopupViewModel.IsVisibleBottomButtonsPropertyName
            });

            Application.Current.Resources.TryGetValue("GreyButton", out var resourceCancel);
            // Height example: with the default 48, phones get 48 and other idioms get 56.
            var cancelButton = new Button
            {
                Style = (Style)resourceCancel,
                AutomationId = AutomationIDs.csCancel,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = Device.Idiom == TargetIdiom.Phone ? bottomButtonsHeight : bottomButtonsHeight + 8
            };

            cancelButton.SetBinding(Button.TextProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.CancelButtonTextPropertyName);

            cancelButton.SetBinding(Button.CommandProperty, BasePopupViewModel.CancelCommandPropertyName);
            cancelButton.SetBinding(IsVisibleProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.IsVisibleCancelButtonPropertyName);
            cancelButton.SetBinding(IsEnabledProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.IsEnableCancelButtonPropertyName);

            Application.Current.Resources.TryGetValue("RedButton", out var resource);
            var okButton = new Button
            {
                Style = (Style)resource,
                AutomationId = AutomationIDs.csOk,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = Device.Idiom == TargetIdiom.Phone ? bottomButtonsHeight : bottomButtonsHeight + 8
            };

            okButton.SetBinding(Button.TextProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.OkButtonTextPropertyName);
            okButton.SetBinding(Button.CommandProperty, BasePopupViewModel.OkCommandPropertyName);
            okButton.SetBinding(IsEnabledProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.IsEnableOkButtonPropertyName);
            okButton.SetBinding(IsVisibleProperty, BasePopupViewModel<Pelvilix.Data.Models.PopupInfo, Pelvilix.Enums.enCommand>.IsVisibleOkButtonPropertyName);
            // Source is this view, so the OK button's AutomationId follows the
            // AutomationIdCloseBottomButton property.
            okButton.SetBinding(AutomationIdProperty, new Binding()
            {
                Source = this,
                Path = AutomationIdCloseBottomButtonProperty.PropertyName
            });

            // Horizontal stacks put Cancel left of OK with no gap. Vertical stacks put OK above
            // Cancel with 8 units between them; InitializeView uses the vertical layout.
            if (stackOrientation == StackOrientation.Horizontal)
            {
                stack.Children.Add(cancelButton);
                stack.Children.Add(okButton);
            }
            else
            {
                stack.Children.Add(okButton);
                stack.Children.Add(cancelButton);
                stack.Spacing = 8;
            }

            return stack;
        }
    }
}
