/*
 * Represents a report component that has a serializable Name, described for design-time property
 * grids, and gathers its scripts in two steps: the parameterless GetScripts creates an empty
 * collection and passes it to the overridable overload to fill.
 */
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	public class ReportComponent
	{
		private string name = string.Empty;

		[
		XSerializable,
		DefaultValue(""),
		LocalizableDescription("Reporting.Descriptions", "ReportComponent.Name", "Indicates the name of the component."),
		Category("Design")
		]
		public string Name 
		{
			get{return name;}
			set{name = value;}
		}

		/// <summary>
		/// This does nothing, so a component that does not override it returns an empty collection.
		/// </summary>
		public virtual void GetScripts(ScriptInfoCollection scripts)
		{
		}

		/// <summary>
		/// Gets the scripts of the component
		/// </summary>
		public ScriptInfoCollection GetScripts()
		{
			ScriptInfoCollection scripts = new ScriptInfoCollection();
			GetScripts(scripts);
			return scripts;
		}
    }
}
