using System;
using System.ComponentModel;

namespace GarteTo.Framework.Windows.Forms
{
	/// <summary>
	/// A design-mode site that takes its services from a service provider, so editors opened from
	/// a property grid outside Visual Studio find them.
	/// </summary>
	[ExcludeDocumentation]
	public class DesignerSite : ISite
	{
		private IContainer container;
		private IComponent component;
		private string name;
		private IServiceProvider provider;

		/// <summary>
		/// Initializes a new instance of the <see cref="DesignerSite"/> class.
		/// </summary>
		public DesignerSite(IContainer container, IComponent component, string name, IServiceProvider provider)
		{
			this.container = container;
			this.component = component;
			this.name = name;
			this.provider = provider;
		}

		public IComponent Component
		{
			get { return component; }
		}

		public IContainer Container
		{
			get { return container; }
		}

		public bool DesignMode
		{
			get { return true; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public object GetService(Type serviceType)
		{
			if (provider == null)
				return null;
			return provider.GetService(serviceType);
		}
	}
}
