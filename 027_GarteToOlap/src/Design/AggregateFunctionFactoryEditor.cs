/*
 * Property-grid drop-down editor listing an instance of each concrete AggregateFunctionFactory
 * subclass found in the assemblies loaded in the current AppDomain. EditValue builds the list box,
 * wires click and key handlers, and blocks in DropDownControl until a handler calls CloseDropDown;
 * Close copies the selected item into oldValue, which EditValue then returns. Escape, or closing
 * with nothing selected, returns the value passed in. The service, list box and pending value live
 * in fields so the handlers can reach them.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GarteTo.Olap.Design
{
    internal class AggregateFunctionFactoryEditor: UITypeEditor
    {
        IWindowsFormsEditorService  edSvc;
        object oldValue;
        ListBox listBox;

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            oldValue = value;
            if ((context != null) && 
                (context.Instance != null) &&
                (provider != null))
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(
                    typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    listBox = new ListBox();
                    FillAggreagateTableFactory(listBox);
                    // Fewer than 5 items get a fixed 100 pixels, more than 30 are capped at 31
                    // rows, and otherwise one spare row is added: 10 items at ItemHeight 13 give
                    // 143.
                    if (listBox.Items.Count < 5)
                    {
                        listBox.Height = 100;
                    }
                    else if (listBox.Items.Count > 30)
                    {
                        listBox.Height = 31 * listBox.ItemHeight;
                    }
                    else
                    {
                        listBox.Height = (listBox.Items.Count + 1) * listBox.ItemHeight;
                    }
                    listBox.Width = 150;
                    // A single click commits the selection, whatever the handler is called.
                    listBox.Click += new EventHandler(DoubleClick);
                    listBox.KeyDown += new KeyEventHandler(KeyDown);
                    edSvc.DropDownControl(listBox);
                }
            }

            return oldValue;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.DropDown; 
            }
            return base.GetEditStyle(context);
        }

        private void Close()
        {
            // With nothing selected the value passed to EditValue is kept.
            if (listBox.SelectedIndex >= 0)
                oldValue = listBox.Items[listBox.SelectedIndex];
            edSvc.CloseDropDown();
        }

        private void DoubleClick(object sender, EventArgs e)
        {
            if (edSvc != null)
            {
                Close();
            }
        } 

        private void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Close();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape closes without touching oldValue, so the original value is returned.
                edSvc.CloseDropDown();
            }
        }

        private void AddAggreagateFactoryFromAssembly(Assembly asm, ListBox lb)
        {
            Type aggregateFactoryType = typeof(AggregateFunctionFactory);
            try 
            {
                // GetTypes throws ReflectionTypeLoadException when some types can't load; the
                // catch then skips every type of that assembly.
                Type[] assemblyTypes = asm.GetTypes();
                foreach( Type t in assemblyTypes ) 
                {
                    if( t.IsSubclassOf( aggregateFactoryType ) && 
                        !t.IsAbstract ) 
                    {
                        // Activator.CreateInstance needs a public parameterless constructor; each
                        // list entry is a fresh instance.
                        AggregateFunctionFactory aggregateFunctionFactory = Activator.CreateInstance(t) as AggregateFunctionFactory;
                        if ( aggregateFunctionFactory != null ) 
                        {
             				lb.Items.Add(aggregateFunctionFactory);
						}
                    }
                }
            }
            catch( ReflectionTypeLoadException )
            {
                // At least one assembly references a version of the framework
                // that is not the one currently loaded, so ignore it.
            }
        }
        private void FillAggreagateTableFactory(ListBox lb)
        {
            // Only assemblies already loaded are scanned.
            Assembly[] assembli = AppDomain.CurrentDomain.GetAssemblies();
            foreach ( Assembly asm in assembli ) 
            {
                AddAggreagateFactoryFromAssembly(asm, lb);
            }
        }
    }
}
