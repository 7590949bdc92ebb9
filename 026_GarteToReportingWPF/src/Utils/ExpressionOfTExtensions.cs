using System;
using System.Linq.Expressions;
using System.Reflection;

// The Silverlight viewer (018) compiles these too, for the pages range control.
#if SILVERLIGHT
namespace GarteTo.Reporting.Silverlight.Client.Utils
#else
namespace GarteTo.Reporting.WPF.Utils
#endif
{
    internal static class ExpressionOfTExtensions
    {
        /// <summary>
        /// Returns the name of the field the lambda reads, e.g. () =&gt; count gives "count".
        /// Property access throws ArgumentException; a body that is not member access fails on null
        /// before that check.
        /// </summary>
        public static string GetPropertyName<T>(this Expression<Func<T>> field)
        {
            var lambda = field.Body as MemberExpression;
            var fieldInfo = lambda.Member as FieldInfo;
            if (fieldInfo == null)
            {
                throw new ArgumentException("The lambda expression 'field' should point to a valid fields");
            }
            return fieldInfo.Name;
        }
    }
}
