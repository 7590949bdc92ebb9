using GarteTo.ReportingServices.XamlRendering.ModelWriting;

namespace GarteTo.ReportingServices.XamlRendering.XamlAdapters
{
	/// <summary>
	/// The adapter of an item the extension does not render: it writes nothing and takes no room.
	/// </summary>
	public class NullXamlAdapter : ReportItemAdapter
	{
		public override bool IsVisible
		{
			get { return false; }
		}

		public override void Write(XamlWriter writer, ModelWriter modelWriter, Context context)
		{
		}
	}
}
