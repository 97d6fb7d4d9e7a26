using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace RENTELIO.Selderex.Types.Utility
{
    /// <summary>
    /// Base of client types that tell bindings about changed properties, named by an expression
    /// as in RaisePropertyChanged(() => Name).
    /// </summary>
    public abstract class PropertyChangedImplementation : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(getPropertyName(propertyExpression)));
        }

        /// <summary>
        /// The name of the property the expression ends in: () => a.B gives "B". A value-type
        /// property read through a conversion is unwrapped first.
        /// </summary>
        private static string getPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");

            var body = propertyExpression.Body;
            var unary = body as UnaryExpression;
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;

            var member = body as MemberExpression;
            if (member == null)
                throw new ArgumentException("The expression is not a property access.", "propertyExpression");

            return member.Member.Name;
        }
    }
}
