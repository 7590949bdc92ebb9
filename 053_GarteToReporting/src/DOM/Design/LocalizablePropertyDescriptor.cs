using System;
using System.ComponentModel;
using GarteTo.Reporting.Designer;

namespace GarteTo.Reporting.DOM.Design
{
	/// <summary>
	/// A property of a report component as the designer's property grid shows it: its
	/// description as the localizable properties tab gives it, and every value set through the
	/// grid reported to the designer (<see cref="IReportDesignerService.ObjectPropertyChanged"/>),
	/// which records it for undo.
	/// </summary>
	internal class LocalizablePropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor underlaingProperty;
		private ITypeDescriptorContext context;

		public LocalizablePropertyDescriptor(PropertyDescriptor underlaingProperty, ITypeDescriptorContext context)
			: base(underlaingProperty)
		{
			this.underlaingProperty = underlaingProperty;
			this.context = context;
		}

		/// <summary>
		/// Gets the context the property is shown in, through which the designer is found.
		/// </summary>
		public ITypeDescriptorContext Context
		{
			get { return context; }
		}

		/// <summary>
		/// Gets the description of the shown property.
		/// </summary>
		public override string Description
		{
			get { return underlaingProperty.Description; }
		}

		public override Type ComponentType
		{
			get { return underlaingProperty.ComponentType; }
		}

		public override bool IsReadOnly
		{
			get { return underlaingProperty.IsReadOnly; }
		}

		public override Type PropertyType
		{
			get { return underlaingProperty.PropertyType; }
		}

		public override TypeConverter Converter
		{
			get { return underlaingProperty.Converter; }
		}

		public override object GetEditor(Type editorBaseType)
		{
			return underlaingProperty.GetEditor(editorBaseType);
		}

		public override bool CanResetValue(object component)
		{
			return underlaingProperty.CanResetValue(component);
		}

		public override object GetValue(object component)
		{
			return underlaingProperty.GetValue(component);
		}

		public override void ResetValue(object component)
		{
			object oldValue = underlaingProperty.GetValue(component);
			underlaingProperty.ResetValue(component);
			OnChanged(component, oldValue);
		}

		public override void SetValue(object component, object value)
		{
			object oldValue = underlaingProperty.GetValue(component);
			underlaingProperty.SetValue(component, value);
			OnChanged(component, oldValue);
		}

		/// <summary>
		/// Tells the designer of the change; it records it for undo and checks names.
		/// </summary>
		private void OnChanged(object component, object oldValue)
		{
			if (context == null)
				return;
			IReportDesignerService service = (IReportDesignerService)context.GetService(typeof(IReportDesignerService));
			if (service != null)
				service.ObjectPropertyChanged(component, Name, oldValue, underlaingProperty.GetValue(component));
		}

		public override bool ShouldSerializeValue(object component)
		{
			return underlaingProperty.ShouldSerializeValue(component);
		}
	}
}
