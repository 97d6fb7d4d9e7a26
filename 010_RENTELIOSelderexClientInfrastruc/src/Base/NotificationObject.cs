using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace RENTELIO.Selderex.Client.Infrastructure.Base
{
    /// <summary>
    /// Base of models and view models that tell bindings about changed properties.
    /// </summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Names the property by an expression, as in RaisePropertyChanged(() => Name), so renaming
        /// the property cannot leave a stale string behind.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            RaisePropertyChanged(PropertySupport.ExtractPropertyName(propertyExpression));
        }
    }
}
