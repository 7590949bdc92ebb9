// Stand-in for the Krypton Docking (ComponentFactory.Krypton.Docking), which no registry serves:
// docking as split and tab panels. A managed control gets dockspaces at its edges, each a
// KryptonNavigator of pages beside a splitter; showing a page puts it back into its dockspace and
// selects it, hiding it takes it out (a dockspace with no page left is hidden). Pages are not
// dragged, floated or auto-hidden, and no layout is saved.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;

namespace ComponentFactory.Krypton.Docking
{
	/// <summary>
	/// An edge of a managed control.
	/// </summary>
	public enum DockingEdge
	{
		Top,
		Bottom,
		Left,
		Right
	}

	/// <summary>
	/// A part of the docking layout, found by its name.
	/// </summary>
	public abstract class KryptonDockingElement
	{
		private string name;

		protected KryptonDockingElement(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}

	/// <summary>
	/// The workspace that fills what the dockspaces leave of a managed control.
	/// </summary>
	public class KryptonDockableWorkspace : KryptonWorkspace
	{
		private bool autoHiddenHost = true;

		/// <summary>
		/// Gets or sets whether the workspace hosts the auto-hidden pages; kept as a setting.
		/// </summary>
		public bool AutoHiddenHost
		{
			get { return autoHiddenHost; }
			set { autoHiddenHost = value; }
		}
	}

	public class KryptonDockingWorkspace : KryptonDockingElement
	{
		private KryptonDockableWorkspace workspace;

		internal KryptonDockingWorkspace(string name, KryptonDockableWorkspace workspace)
			: base(name)
		{
			this.workspace = workspace;
		}

		public KryptonDockableWorkspace DockableWorkspaceControl
		{
			get { return workspace; }
		}
	}

	/// <summary>
	/// Pages that slide out of an edge when their tab is pointed at; the stand-in docks such
	/// pages in a dockspace instead.
	/// </summary>
	public class KryptonDockingAutoHiddenGroup : KryptonDockingElement
	{
		internal KryptonDockingAutoHiddenGroup(string name)
			: base(name)
		{
		}
	}

	/// <summary>
	/// A control whose edges take dockspaces.
	/// </summary>
	public class KryptonDockingControl : KryptonDockingElement
	{
		private Control control;

		internal KryptonDockingControl(string name, Control control)
			: base(name)
		{
			this.control = control;
		}

		public Control Control
		{
			get { return control; }
		}
	}

	/// <summary>
	/// A place that shows pages in a navigator.
	/// </summary>
	public abstract class KryptonDockingPageHolder : KryptonDockingElement
	{
		private KryptonNavigator navigator = new KryptonNavigator();

		protected KryptonDockingPageHolder(string name)
			: base(name)
		{
		}

		public KryptonNavigator Navigator
		{
			get { return navigator; }
		}

		/// <summary>
		/// Shows the place while it holds a page.
		/// </summary>
		internal abstract void UpdateVisible();
	}

	/// <summary>
	/// The pages at an edge of a managed control.
	/// </summary>
	public class KryptonDockingDockspace : KryptonDockingPageHolder
	{
		private Splitter splitter = new Splitter();

		internal KryptonDockingDockspace(string name, Control control, DockingEdge edge)
			: base(name)
		{
			DockStyle dock = edge == DockingEdge.Top ? DockStyle.Top : edge == DockingEdge.Bottom ? DockStyle.Bottom :
				edge == DockingEdge.Left ? DockStyle.Left : DockStyle.Right;
			Navigator.Dock = dock;
			splitter.Dock = dock;
			if (edge == DockingEdge.Left || edge == DockingEdge.Right)
				Navigator.Width = Math.Max(200, control.Width / 4);
			else
				Navigator.Height = Math.Max(120, control.Height / 4);
			// Docked controls take their edge in reverse order of addition: the splitter goes
			// between the navigator and the fill.
			control.Controls.Add(splitter);
			control.Controls.Add(Navigator);
			foreach (Control child in control.Controls)
				if (child.Dock == DockStyle.Fill)
					child.BringToFront();
		}

		internal override void UpdateVisible()
		{
			bool visible = Navigator.Pages.Count > 0;
			Navigator.Visible = visible;
			splitter.Visible = visible;
		}
	}

	/// <summary>
	/// Pages in a tool window of their own over the managed form; closing the window hides its
	/// pages.
	/// </summary>
	public class KryptonDockingFloatingWindow : KryptonDockingPageHolder
	{
		private Form window = new Form();
		private Form owner;

		internal KryptonDockingFloatingWindow(string name, Form owner)
			: base(name)
		{
			this.owner = owner;
			window.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			window.ShowInTaskbar = false;
			window.StartPosition = FormStartPosition.CenterParent;
			window.ClientSize = new System.Drawing.Size(360, 260);
			Navigator.Dock = DockStyle.Fill;
			window.Controls.Add(Navigator);
			window.FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				if (e.CloseReason != CloseReason.UserClosing)
					return;
				e.Cancel = true;
				// Hidden first: Mono's TabControl throws painting a shown window whose pages are gone.
				window.Hide();
				Navigator.Pages.Clear();
				UpdateVisible();
			};
			owner.FormClosed += delegate { window.Dispose(); };
		}

		internal override void UpdateVisible()
		{
			if (Navigator.Pages.Count == 0)
			{
				window.Hide();
				return;
			}
			window.Text = Navigator.SelectedPage != null ? Navigator.SelectedPage.Text : Navigator.Pages[0].Text;
			if (!window.Visible)
				window.Show(owner);
		}
	}

	/// <summary>
	/// Manages the pages docked at the edges of controls.
	/// </summary>
	public class KryptonDockingManager : Component
	{
		private Dictionary<string, KryptonDockingElement> elements = new Dictionary<string, KryptonDockingElement>();
		private Dictionary<KryptonPage, KryptonDockingPageHolder> pages = new Dictionary<KryptonPage, KryptonDockingPageHolder>();
		private int dockspaces;

		public KryptonDockingWorkspace ManageWorkspace(string name, KryptonDockableWorkspace workspace)
		{
			KryptonDockingWorkspace element = new KryptonDockingWorkspace(name, workspace);
			elements[name] = element;
			return element;
		}

		/// <summary>
		/// Lets dockspaces be added at the edges of a control, around its workspace.
		/// </summary>
		public KryptonDockingControl ManageControl(string name, Control control, KryptonDockingWorkspace workspace)
		{
			KryptonDockingControl element = new KryptonDockingControl(name, control);
			elements[name] = element;
			return element;
		}

		/// <summary>
		/// Adds a dockspace with the pages at an edge of the control named by the path.
		/// </summary>
		public KryptonDockingDockspace AddDockspace(string path, DockingEdge edge, KryptonPage[] dockPages)
		{
			KryptonDockingElement element;
			if (!elements.TryGetValue(path, out element) || !(element is KryptonDockingControl))
				throw new ArgumentException("No managed control is named '" + path + "'.", "path");
			KryptonDockingDockspace dockspace = new KryptonDockingDockspace(path + ".Dockspace" + (++dockspaces),
				((KryptonDockingControl)element).Control, edge);
			foreach (KryptonPage page in dockPages)
			{
				pages[page] = dockspace;
				dockspace.Navigator.Pages.Add(page);
			}
			dockspace.UpdateVisible();
			return dockspace;
		}

		/// <summary>
		/// Lets floating windows be added over a form.
		/// </summary>
		public void ManageFloating(string name, Form owner)
		{
			elements[name] = new KryptonDockingFloatingWindow(name, owner);
		}

		/// <summary>
		/// Puts the pages into the floating window named by the path.
		/// </summary>
		public KryptonDockingFloatingWindow AddFloatingWindow(string path, KryptonPage[] floatingPages)
		{
			KryptonDockingElement element;
			if (!elements.TryGetValue(path, out element) || !(element is KryptonDockingFloatingWindow))
				throw new ArgumentException("No floating windows are managed as '" + path + "'.", "path");
			KryptonDockingFloatingWindow window = (KryptonDockingFloatingWindow)element;
			foreach (KryptonPage page in floatingPages)
			{
				pages[page] = window;
				window.Navigator.Pages.Add(page);
			}
			window.UpdateVisible();
			return window;
		}

		/// <summary>
		/// Gets every page the manager holds, shown or hidden.
		/// </summary>
		public KryptonPage[] Pages
		{
			get { return new List<KryptonPage>(pages.Keys).ToArray(); }
		}

		public bool ContainsPage(KryptonPage page)
		{
			return page != null && pages.ContainsKey(page);
		}

		public bool IsPageShowing(KryptonPage page)
		{
			KryptonDockingPageHolder dockspace;
			return page != null && pages.TryGetValue(page, out dockspace) && dockspace.Navigator.Pages.Contains(page);
		}

		/// <summary>
		/// Shows a page in its dockspace and selects it.
		/// </summary>
		public void ShowPage(KryptonPage page)
		{
			KryptonDockingPageHolder dockspace;
			if (page == null || !pages.TryGetValue(page, out dockspace))
				return;
			if (!dockspace.Navigator.Pages.Contains(page))
				dockspace.Navigator.Pages.Add(page);
			dockspace.UpdateVisible();
			dockspace.Navigator.SelectedPage = page;
		}

		/// <summary>
		/// Takes a page out of its dockspace; the manager keeps it for <see cref="ShowPage"/>.
		/// </summary>
		public void HidePage(KryptonPage page)
		{
			KryptonDockingPageHolder dockspace;
			if (page == null || !pages.TryGetValue(page, out dockspace))
				return;
			dockspace.Navigator.Pages.Remove(page);
			dockspace.UpdateVisible();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Hidden pages belong to no control, so they are disposed here.
				foreach (KeyValuePair<KryptonPage, KryptonDockingPageHolder> pair in pages)
					if (!pair.Value.Navigator.Pages.Contains(pair.Key))
						pair.Key.Dispose();
				pages.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
