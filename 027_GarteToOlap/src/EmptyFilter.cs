/*
 * Null-object filter: one shared instance that reports itself inactive and never filters any
 * value.
 */
using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Expressions;

namespace GarteTo.Olap
{
	public class EmptyFilter: IFilter 
	{
        private static EmptyFilter filter = new EmptyFilter();

        public static EmptyFilter Filter
        {
            get { return filter; }
        }

		/// <summary>
		/// The private constructor keeps Filter the only instance.
		/// </summary>
		private EmptyFilter() { }

        public bool IsActive
        {
            get { return false; }
        }

		public bool IsFiltered(object value, IExpressionSite site) 
		{
			return false;
		}
    }
}
