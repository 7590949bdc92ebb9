/*
 * Lets a designer pick a list-capable component from a drop-down as a property value. EditValue
 * keeps the incoming value, builds a list box whose rows run parallel to an array of components
 * gathered from the reference service, and drops it down. Clicking a row or pressing Enter copies
 * the matching component into the kept value and closes the list, while Escape closes it without a
 * change. The kept value is returned after the drop-down closes, so the previous value stands when
 * nothing is chosen.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace GarteTo.Olap.Design
{
	/// <summary>
	/// Editor for DataSource property.
	/// </summary>
	internal class DataSourceEditor : UITypeEditor 
	{
		private IWindowsFormsEditorService edSvc;
		private object oldValue;
		private IReferenceService referenceService;
		private ListBox listBox;
		private ArrayList sourceList;

		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// Kept in a field because the event handlers replace it when a choice is made;
			// EditValue returns whatever it holds once the drop-down closes.
			this.oldValue = value;
			if (context != null && context.Instance != null && provider != null)
			{
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				this.referenceService = (IReferenceService)provider.GetService(typeof(IReferenceService));
				// Without both services no list is shown and the value comes back unchanged.
				if (edSvc != null && referenceService != null)
				{
					// Initialize
					this.listBox = new ListBox();
					// Holds the component for each list row at the same index, so a selected index
					// maps straight to its object.
					this.sourceList = new ArrayList();
					// Fill the list box
					this.BuildList(this.referenceService);
					// Set it's size
					// (If we have less than 5 items, the list takes up 100 pixels)
					// (If we have between 5 and 30 items, we show all of them)
					// (If we have more than 30 items, we show only 30 items)
					if (this.listBox.Items.Count < 5)
					{
						this.listBox.Height = 100;
					}
					else if (this.listBox.Items.Count > 30)
					{
						this.listBox.Height = 31 * this.listBox.ItemHeight;			
					}
					else
					{
						// The extra row adds room: with 10 items the height is 11 item heights.
						this.listBox.Height = (this.listBox.Items.Count + 1) * this.listBox.ItemHeight;			
					}
					this.listBox.Width = 150;
					// Handle events
					this.listBox.Click += new System.EventHandler(this.DoubleClick);
					this.listBox.KeyDown += new KeyEventHandler(this.KeyDown);
					// Drop it down on the form
					this.edSvc.DropDownControl(this.listBox);
				}
			}
			return this.oldValue;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}

		private void Close()
		{
			if (this.listBox.SelectedIndex >= 0)
			{
				// Row 0 pairs with null, so choosing "(none)" clears the property.
				this.oldValue = this.sourceList[this.listBox.SelectedIndex];
			}
			this.edSvc.CloseDropDown();
		}

		private void DoubleClick(object sender, System.EventArgs e)
		{
			if (this.edSvc != null)
			{
				this.Close();
			}
		}

		private void KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				this.Close();
				e.Handled = true;
				return;
			}

			if (e.KeyCode == Keys.Escape)
			{
				this.edSvc.CloseDropDown();
			}
		}

		private void BuildList(IReferenceService refService)
		{
			// Get data from the componentes kept in IReferenceService
			object[] srcArray = refService.GetReferences();
			this.listBox.Items.Add("(none)");
			this.sourceList.Add(null);
			for (int i = 0; i < srcArray.Length; i++)
			{
				string name = refService.GetName(srcArray[i]);
				// Names containing a dot are skipped, so only top-level components are offered.
				if (name.IndexOf(".") < 0)
				{
					if (this.IsValidType(srcArray[i].GetType()))
					{
						this.listBox.Items.Add(name);
						this.sourceList.Add(srcArray[i]);
					}
				} 
			}
		}

		public bool IsValidType(Type type)
		{
			// A type qualifies if it implements IList or IListSource, looked up by full interface
			// name.
			return type.GetInterface(typeof(IList).FullName) != null || type.GetInterface(typeof(IListSource).FullName) != null;
		}
	}
}
