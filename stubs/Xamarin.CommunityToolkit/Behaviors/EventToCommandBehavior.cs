// Stand-in for Xamarin.CommunityToolkit's EventToCommandBehavior: runs Command when the view it is
// attached to raises the event named EventName. It takes the view's binding context, so Command can
// be bound to the view model.
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Behaviors
{
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        #region Bindable Properties

        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), propertyChanged: OnEventNamePropertyChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        #endregion

        #region Fields

        private static readonly MethodInfo _onEventMethod =
            typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);

        private VisualElement _view;
        private EventInfo _eventInfo;
        private Delegate _eventHandler;

        #endregion

        #region Properties

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        #endregion

        #region Methods

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);

            _view = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            Subscribe();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            Unsubscribe();
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            BindingContext = null;
            _view = null;

            base.OnDetachingFrom(bindable);
        }

        #endregion

        #region Helpers

        private static void OnEventNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            behavior.Unsubscribe();
            behavior.Subscribe();
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _view?.BindingContext;
        }

        private void Subscribe()
        {
            if (_view == null || string.IsNullOrEmpty(EventName))
            {
                return;
            }

            _eventInfo = _view.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: no event '{EventName}' on {_view.GetType().Name}.");
            _eventHandler = _onEventMethod.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(_view, _eventHandler);
        }

        private void Unsubscribe()
        {
            if (_eventInfo != null && _view != null)
            {
                _eventInfo.RemoveEventHandler(_view, _eventHandler);
            }

            _eventInfo = null;
            _eventHandler = null;
        }

        /// <summary>
        /// The event's arguments go to the command as its parameter.
        /// </summary>
        private void OnEvent(object sender, EventArgs eventArgs)
        {
            var command = Command;

            // This stub has no CommandParameter or EventArgsConverter, so the raw event arguments
            // always go to the command, whereas the toolkit's class passes CommandParameter, or
            // else the converted arguments, when either is set.
            if (command?.CanExecute(eventArgs) == true)
            {
                command.Execute(eventArgs);
            }
        }

        #endregion
    }
}
