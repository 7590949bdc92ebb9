using System;
using System.Collections;
using System.ComponentModel;

namespace GarteTo.Framework.Localization
{
	/// <summary>
	/// A component that localizes the properties of the controls and components of a form: each
	/// object gets a collection of binds naming a property and the string it takes.
	/// </summary>
	[ProvideProperty("Localization", typeof(object))]
	[ToolboxItem(false)]
	[ExcludeDocumentation]
	public class LocalizationProvider : Component, IExtenderProvider, ILocalize
	{
		/// <summary>
		/// The binds by object, in the order the objects were set.
		/// </summary>
		private Hashtable localizations = new Hashtable();
		private ArrayList targets = new ArrayList();

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizationProvider"/> class.
		/// </summary>
		public LocalizationProvider()
		{
			Language.CurrentLangugeChanged += new EventHandler(LanguageChanged);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizationProvider"/> class in the container.
		/// </summary>
		public LocalizationProvider(IContainer container)
			: this()
		{
			if (container != null)
				container.Add(this);
		}

		/// <exclude/>
		public bool CanExtend(object extendee)
		{
			return extendee != null;
		}

		/// <summary>
		/// Gets the binds of the object.
		/// </summary>
		public LocalizationBindCollection GetLocalization(object target)
		{
			LocalizationBindCollection binds = (LocalizationBindCollection)localizations[target];
			if (binds == null)
			{
				binds = new LocalizationBindCollection(this, new LocalizationBind[0]);
				SetLocalization(target, binds);
			}
			return binds;
		}

		/// <summary>
		/// Sets the binds of the object.
		/// </summary>
		public void SetLocalization(object target, LocalizationBindCollection binds)
		{
			if (target == null)
				throw ExceptionBuilder.ArgumentNull("target");
			if (!localizations.ContainsKey(target))
				targets.Add(target);
			localizations[target] = binds;
		}

		/// <summary>
		/// Sets every bound property to its string in the current language.
		/// </summary>
		public void Localize()
		{
			foreach (object target in targets)
			{
				LocalizationBindCollection binds = (LocalizationBindCollection)localizations[target];
				if (binds == null)
					continue;
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(target);
				foreach (LocalizationBind bind in binds)
				{
					PropertyDescriptor property = properties[bind.ProperyName];
					if (property == null || property.IsReadOnly)
						continue;
					property.SetValue(target, Language.CurrentLanguage.GetString(bind.SectionName, bind.StringName, bind.DefaultValue));
				}
			}
		}

		private void LanguageChanged(object sender, EventArgs e)
		{
			Localize();
		}

		/// <exclude/>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Language.CurrentLangugeChanged -= new EventHandler(LanguageChanged);
			base.Dispose(disposing);
		}
	}
}
