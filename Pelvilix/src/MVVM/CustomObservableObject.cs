using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Pelvilix.MVVM
{
    /// <summary>
    /// Base of the bindable objects: sets backing fields and raises PropertyChanged for them.
    /// </summary>
    public class CustomObservableObject : INotifyPropertyChanged
    {
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Stores the value and raises PropertyChanged, then runs onChanged, only when the value
        /// differs from the stored one; comparer, when given, decides whether the two are equal.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = "", Action onChanged = null, Func<T, T, bool> comparer = null)
        {
            if (comparer?.Invoke(backingStore, value) ?? EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            OnPropertyChanged(propertyName);
            onChanged?.Invoke();
            return true;
        }

        protected bool SetProperty<T>(ref T backingStore, T value, Action afterChange, [CallerMemberName] string propertyName = "")
        {
            return SetProperty(ref backingStore, value, propertyName, afterChange, null);
        }

        /// <summary>
        /// SetProperty that returns the object, so more change notifications can be chained.
        /// </summary>
        protected CustomObservableObject SetPropertyWith<T>(ref T backingStore, T value, Action onChanged = null, [CallerMemberName] string propertyName = "")
        {
            SetProperty(ref backingStore, value, propertyName, onChanged, null);
            return this;
        }

        public CustomObservableObject RaisePropertyChanged([CallerMemberName] string propertyName = "")
        {
            OnPropertyChanged(propertyName);
            return this;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Detaches every PropertyChanged handler, so bindings no longer hold the object.
        /// </summary>
        protected void UnSubscribeEvents()
        {
            PropertyChanged = null;
        }

        #endregion
    }
}
