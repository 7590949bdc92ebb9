/*
 * A property-grid drop-down editor for picking an aggregate function factory. EditValue gets the
 * editor service and fills a ListBox with an instance of each creatable AggregateFunctionFactory
 * subclass found in the loaded assemblies. It then adds the standard factories the list does not
 * already contain, sizes the list and shows it. DropDownControl returns only once the list closes,
 * so the Click and KeyDown handlers have already stored any choice in oldValue by the time
 * EditValue returns it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace GarteTo.Reporting.Data.Olap.Design
{
	/// <summary>
	/// Класс для редактирования типа агрегатных функций
	/// </summary>
	internal class AggregateFunctionFactoryEditor : System.Drawing.Design.UITypeEditor
	{
		#region Field
		/// <summary>
		/// Служба IWindowsFormsEditorService позволяет управлять
		/// окном редактирования
		/// </summary>
		private IWindowsFormsEditorService	edSvc;

		/// <summary>
		/// Сохраняет текущее значение
		/// </summary>
		private object						oldValue;

		/// <summary>
		/// Спиок агрегатных функций
		/// </summary>
		private	ListBox	listBox;
		#endregion

		#region Public Methods
        /// <inheritdoc/>
        public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// oldValue starts as the incoming value, so the value is unchanged if there is no
			// context, no service or no selection.
			oldValue = value;
			if( context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if( edSvc != null )
				{
					listBox = new ListBox();

					try
					{
						FillAggreagateTableFactory(listBox) ;
					}
					catch( Exception ex )
					{
						Framework.Logging.Logger.WriteDebug("Error filling aggregate table factory " + ex.ToString()) ;
					}
					AddStandartAggreagateFactory(listBox);
					
					// The height follows the item count. Under 5 items gives 100 pixels, 12 items
					// give 13 rows, and anything over 30 is capped at 31 rows.
					if( listBox.Items.Count < 5 )
						listBox.Height = 100 ;
					else if( listBox.Items.Count > 30 )
						listBox.Height = 31 * listBox.ItemHeight ;
					else
						listBox.Height = (listBox.Items.Count+1) * listBox.ItemHeight ;

					listBox.Width = 150 ;
					// A single click, not a double click, commits the selection and closes the
					// list.
					listBox.Click += new EventHandler(DoubleClick); 
					listBox.KeyDown += new KeyEventHandler(KeyDown);

					edSvc.DropDownControl(listBox);
				}
			}
			return oldValue;
		}

		private void AddStandartAggreagateFactory( ListBox lb )
		{
			AddAggreagateFactory( new AggregateFunctionFactory.Sum(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Count(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Avg(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Min(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Max(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.EstimateOfStandardDeviation(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.EstimateOfVariance(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Kurtosis(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Median(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Skewness(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.StandardDeviation(), lb ) ;
			AddAggreagateFactory( new AggregateFunctionFactory.Variance(), lb ) ;
		}

		private void AddAggreagateFactory( AggregateFunctionFactory factory, ListBox lb )
		{
			// Items.Contains compares with Equals, so whether a scanned instance counts as already
			// listed depends on how the factory type defines equality.
			if( !lb.Items.Contains(factory) )
				lb.Items.Add( factory ) ;
		}
		/// <summary>
		/// Способ взаимодействия с окном редактирования
		/// </summary>
		/// <param name="context">Контекст, который может 
		/// определять такие параметры, как Elements, Instance, PropertyDescriptor.
		/// </param>
		/// <returns>
		/// Возвращает DropDown для того, чтобы окно над окном свойств появилось 
		/// список и текст
		/// </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// DropDown is chosen only when there is an instance to edit; otherwise the base class
			// style applies.
			if( context != null && context.Instance != null )
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle(context);
		}
		#endregion

		#region Private Methods
		private void Close()
		{
			// With nothing selected, Close shuts the list and keeps the earlier value.
			if( listBox.SelectedIndex >= 0 )
				oldValue = listBox.Items[ listBox.SelectedIndex ];
			edSvc.CloseDropDown();
		}
		private void DoubleClick(object sender, EventArgs e) 
		{
			if( edSvc != null )
				Close();
		}
		private void KeyDown(object sender, KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Return )
			{
				Close();
				e.Handled = true;
			}
			else if( e.KeyCode == Keys.Escape )
				edSvc.CloseDropDown();
		}

		private void AddAggreagateFactoryFromAssembly( Assembly asm, ListBox lb )
		{
			Type baseType = typeof(AggregateFunctionFactory) ;
			Type[] types = asm.GetTypes() ;

			foreach( Type type in types )
			{
				// IsSubclassOf excludes AggregateFunctionFactory itself, and abstract types are
				// skipped because Activator cannot create them.
				if( type.IsSubclassOf(baseType) && !type.IsAbstract )
				{
					try
					{
						// A type without a usable parameterless constructor throws here; the error
						// is logged and the scan moves to the next type.
						AggregateFunctionFactory factory = Activator.CreateInstance(type) as AggregateFunctionFactory ;
						if( factory != null )
							lb.Items.Add( factory ) ;
					}
					catch( Exception ex )
					{
						Framework.Logging.Logger.WriteDebug("Cannot create aggregate function factory " + ex.ToString()) ;
					}
				}
			}
		}

		private void FillAggreagateTableFactory( ListBox lb )
		{
			try
			{
				// A failure here is only logged; the assembly scan below still runs.
				new AggregateFunctionFactory.Sum() ;
			}
			catch( Exception ex )
			{
				Framework.Logging.Logger.WriteDebug("Error creating sum aggregate function " + ex.ToString()) ;
			}
			Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies() ;
			foreach( Assembly asm in asms )
			{
				try
				{
					// Each assembly is guarded separately, so one whose GetTypes throws is logged
					// and skipped without stopping the rest.
					AddAggreagateFactoryFromAssembly( asm, lb ) ;
				}
				catch(Exception ex)
				{
					Framework.Logging.Logger.WriteDebug("Cannot add aggregate functions from assembly " + ex.ToString()) ;
				}
			}
		}
		#endregion
	}
}
