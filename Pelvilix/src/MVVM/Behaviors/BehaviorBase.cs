using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Behaviors
{
    /// <summary>
    /// A behavior that knows its view: View while attached, the view's binding context as its own
    /// (so its bindable properties bind like the view's), and the view's property changes.
    /// </summary>
    public class BehaviorBase<T> : Behavior<T> where T : VisualElement
    {
        #region Properties
        public T View { get; private set; }
        #endregion

        #region Methods
        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);

            View = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            bindable.PropertyChanged += OnViewPropertyChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);

            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            bindable.PropertyChanged -= OnViewPropertyChanged;
            View = null;
        }

        protected virtual void OnViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = View.BindingContext;
        }
        #endregion
    }
}
