/*
 * Presents a report control's data binding for one property, the descriptor's Name, as an editable
 * string. Reading gives the binding's expression or an empty string. Writing blank text removes
 * the binding, while other text creates the binding if needed and stores the expression. After a
 * write, the report designer service from the context, if present, is told the old and new values.
 */
using System.ComponentModel;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Designer;
using GarteTo.Framework.Windows.Forms.Design;

namespace GarteTo.Reporting.DOM.Design
{
    internal class BindingsPropertyDescriptor : LocalizablePropertyDescriptor
	{
		public BindingsPropertyDescriptor(PropertyDescriptor underlaingProperty, ITypeDescriptorContext context) : base(underlaingProperty, context){ }

        public override System.Type ComponentType { get { return typeof(ReportControl); } }
		public override System.Type PropertyType { get { return typeof(string); } }
		public override bool IsReadOnly { get { return false; } }

		public override bool CanResetValue(object component) { return false; }

		/// <summary>
		/// Linear scan returning the first binding whose PropertyName equals this descriptor's
		/// Name, or null.
		/// </summary>
		private ReportDataBinding FindBinding(object component) 
		{
			ReportDataBindingCollection bindings = ((ReportControl)component).DataBindings;
			foreach (ReportDataBinding binding in bindings) 
			{
				if (binding.PropertyName == Name) 
				{
					return binding;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the existing binding, or adds a new one tagged with Name.
		/// </summary>
		private ReportDataBinding GetBinding(object component) 
		{
			ReportDataBinding result = FindBinding(component);
			if (result != null) 
			{
				return result;	
			}

			ReportDataBindingCollection bindings = ((ReportControl)component).DataBindings;
			result = bindings.Add(new ReportDataBinding());
			result.PropertyName = Name;
			return result;
		}

		private void ClearDataBinding(object component) 
		{
			ReportDataBinding binding = FindBinding(component);
			if (binding != null) 
			{
				ReportDataBindingCollection bindings = ((ReportControl)component).DataBindings;
				bindings.Remove(binding);
			}
		}

		public override void ResetValue(object component) 
		{
			ClearDataBinding(component);
		}

		/// <summary>
		/// A missing binding reads as an empty string.
		/// </summary>
		public override object GetValue(object component) 
		{
			ReportDataBinding result = FindBinding(component);
			return result != null ? result.Expression : string.Empty;
		}

		public override void SetValue(object component, object value) 
		{
			// GetBinding adds an empty binding if none exists, so a blank value first creates one
			// and then removes it.
			string oldValue = GetBinding(component).Expression;
			string newValue = (string)value;
			// Whitespace-only input such as "  " counts as clearing.
			if (newValue.Trim() == string.Empty) 
			{
				ClearDataBinding(component);	
			}
			else 
			{
				GetBinding(component).Expression = newValue;		
			}

			// Notification happens only when a context supplies IReportDesignerService.
			if (Context != null)
			{
				IReportDesignerService rdService = (IReportDesignerService)Context.GetService(typeof(IReportDesignerService));
				if (rdService != null)
				{
					rdService.ObjectBindingChanged(component, Name, oldValue, newValue);
				}
			}
		}

		public override bool ShouldSerializeValue(object component) { return true; }
		
		public override object GetEditor(System.Type editorBaseType) { return new ScriptEditor(); }
		public override TypeConverter Converter { get { return TypeDescriptor.GetConverter(typeof(string)); } }
		
	}	
}
