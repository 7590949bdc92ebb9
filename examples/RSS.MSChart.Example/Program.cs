using System;
using System.Windows.Forms;
using GarteTo.Examples.RSS.Core;
using GarteTo.Examples.RSS.Core.TreeStructure;
using GarteTo.Examples.RSS.MSChart;
using GarteTo.Reporting.Components;

namespace RSS.MSChart.Example
{
	/// <summary>
	/// A small samples center for the chart samples: the catalogue the samples library gives on the
	/// left; choosing a sample shows its control, fills its data and renders its report.
	/// </summary>
	internal class SamplesForm : Form
	{
		private TreeView tree = new TreeView();
		private Panel samplePanel = new Panel();
		private StatusStrip status = new StatusStrip();
		private ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

		public SamplesForm(Folder folder)
		{
			Text = "Chart samples";
			ClientSize = new System.Drawing.Size(1000, 640);
			tree.Dock = DockStyle.Left;
			tree.Width = 220;
			tree.AfterSelect += new TreeViewEventHandler(tree_AfterSelect);
			samplePanel.Dock = DockStyle.Fill;
			status.Items.Add(statusLabel);
			Controls.Add(samplePanel);
			Controls.Add(tree);
			Controls.Add(status);
			// Only the folder's direct children become tree nodes.
			foreach (GarteTo.Examples.RSS.Core.TreeStructure.TreeNode node in folder.Children)
			{
				System.Windows.Forms.TreeNode treeNode = tree.Nodes.Add(node.Title);
				// The Tag keeps the catalogue node so the selection can find its sample.
				treeNode.Tag = node;
			}
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			Item item = e.Node.Tag as Item;
			// Nodes that are not samples are ignored.
			if (item == null)
				return;
			ShowSample(item);
		}

		internal void ShowSample(Item item)
		{
			samplePanel.Controls.Clear();
			statusLabel.Text = item.Description;
			try
			{
				// ControlType must have a public parameterless constructor and be a Control
				// implementing IReportControl. Otherwise the throw lands in the catch below.
				Control control = (Control)Activator.CreateInstance(item.ControlType);
				control.Dock = DockStyle.Fill;
				samplePanel.Controls.Add(control);
				IReportControl sample = (IReportControl)control;
				sample.PrepareData();
				ReportSlot slot = sample.GetReportSlot();
				// Attached before Prepare so errors raised while rendering are reported too.
				slot.RenderingError += delegate(object s, RenderingErrorEventArgs args)
				{
					ShowError(args.Exception);
				};
				slot.Prepare();
			}
			catch (Exception exception)
			{
				ShowError(exception);
			}
		}

		private void ShowError(Exception exception)
		{
			Console.WriteLine(exception);
			// The error may arrive off the UI thread. BeginInvoke posts the label update to the UI
			// thread without waiting.
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(delegate { statusLabel.Text = exception.Message; }));
			else
				statusLabel.Text = exception.Message;
		}
	}

	internal static class Program
	{
		/// <summary>
		/// Prints the catalogue and shows it; a sample's number (from 1) opens that sample at once.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Folder folder = new SamplesCenterAdditionManager().GetTreeStructure();
			// Numbering starts at 1 to match the command-line argument.
			int index = 1;
			foreach (GarteTo.Examples.RSS.Core.TreeStructure.TreeNode node in folder.Children)
			{
				Item item = node as Item;
				Console.WriteLine("{0}. {1} ({2}): {3}", index++, node.Title, item.ControlType.Name, item.Description);
			}
			Application.EnableVisualStyles();
			SamplesForm form = new SamplesForm(folder);
			if (args.Length > 0)
				form.Shown += delegate { form.ShowSample((Item)folder.Children[int.Parse(args[0]) - 1]); };
			Application.Run(form);
		}
	}
}
