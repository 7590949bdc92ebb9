/*
 * Holds one document's page sizes, as System.Drawing sizes, together with its title and a tree
 * string.
 */
using System.Windows.Controls;
using System.Windows;

namespace GarteTo.Reporting.WPF.Model
{
	internal class DocumentInfo
	{
		internal System.Drawing.SizeF[] PagesSizes { get; set; }
		public string Title { get; set; }
		public string Tree { get; set; }
	}
}
