using System;
using System.Linq.Expressions;
using System.Reflection;

namespace RENTELIO.Selderex.Client.Infrastructure.Base
{
    public static class PropertySupport
    {
        /// <summary>
        /// The name of the property the expression ends in: () => a.B.C gives "C". Anything other
        /// than a property access throws ArgumentException.
        /// </summary>
        public static string ExtractPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
                throw new ArgumentNullException("propertyExpression");

            var body = propertyExpression.Body;
            // A value-type property read as object or a cast is wrapped in a conversion.
            var unary = body as UnaryExpression;
            if (unary != null && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
                body = unary.Operand;

            var member = body as MemberExpression;
            if (member == null || !(member.Member is PropertyInfo))
                throw new ArgumentException("The expression is not a property access.", "propertyExpression");

            return member.Member.Name;
        }
    }
}
