/*
 * Reads and writes properties of report designer components through TypeDescriptor, records each
 * real change as an undoable command, and handles renames, data bindings and the clearing of
 * selected controls. All reads and writes go through GetPropertyDescriptor, so a property that is
 * missing, read-only or of another type is skipped without error. Value conversion comes from
 * designer-supplied delegates: GetOldValueMethod maps a stored value for display, and
 * GetNewValueMethod combines the current value with the edited input. Changes are collected in a
 * CompositeCommand; an exception undoes that composite, and a non-empty composite is handed to
 * designer.AddCommand and followed by UpdateView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Logging;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.Designer.Actions;

namespace GarteTo.Reporting.Designer.Services
{
	internal class PropertyAssignerService
	{
		#region private members
		/// <summary>
		/// Returns null unless the property exists, is writable and has exactly the requested type;
		/// a subtype of propertyType does not match.
		/// </summary>
		private PropertyDescriptor GetPropertyDescriptor( object component, string propName, Type propertyType )
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties( component );
			PropertyDescriptor pd = pdc[propName];
			if( pd == null || pd.PropertyType != propertyType ||
				pd.IsReadOnly )
				return null;
			return pd;
		} 

		/// <summary>
		/// Null-safe equality: two nulls are equal, but a null v1 against a non-null v2 is unequal
		/// because v1.Equals is never reached.
		/// </summary>
		private bool EqualsObjects( object v1, object v2 )
		{
			return ( ( v1 == null && v2 == null ) || ( v1 != null && v1.Equals( v2 ) ) );
		}

		/// <summary>
		/// Caption for the error message boxes shown when a rename is rejected.
		/// </summary>
		private const string productName = "SharpShooter Reports";
		#endregion

		#region public members
		public PropertyAssignerService() {}

		/// <summary>
		/// Gives the display form of the property, or null when the property is unusable on the
		/// component.
		/// </summary>
		public object GetPropertyValue( string propertyName, Type propertyType, 
			ReportDesigner.GetOldValueMethod getOldValueMethod, object component )
		{
			PropertyDescriptor propertyDescriptor = GetPropertyDescriptor( component, propertyName, propertyType );
			if( propertyDescriptor != null )
				return getOldValueMethod( propertyDescriptor.GetValue( component ) );
			else
				return null;
		}

		/// <summary>
		/// Precondition: controls holds at least one item and the property is usable on the first,
		/// which supplies the reference value. Each later control is compared with it after
		/// conversion.
		/// </summary>
		public bool IsSameSelectionPropertyValue( string propertyName, Type propertyType, 
			ReportDesigner.GetOldValueMethod getOldValueMethod, ReportControlCollection controls )
		{
			PropertyDescriptor propertyDescriptor = GetPropertyDescriptor( controls[0], propertyName, propertyType );
            

			object value = getOldValueMethod(propertyDescriptor.GetValue( controls[0] ));
			for( int i = 1; i < controls.Count; i ++ )
			{
                // A stored null matches only a null reference value. Example: if the first value
                // converts to null and a later control holds a non-null value, Equals(null) is
                // false and the method returns false.
                if ((propertyDescriptor.GetValue(controls[i]) == null && value != null) ||
                    propertyDescriptor.GetValue(controls[i]) != null &&
					!getOldValueMethod( propertyDescriptor.GetValue(
					controls[i] ) ).Equals( value ) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// Writes only when the combined value differs from the stored one and records the change
		/// in ccm. On any exception the whole ccm is undone, including commands the caller added
		/// before this call.
		/// </summary>
		public void SetPropertyValue( string propertyName, Type propertyType, ReportDesigner.GetNewValueMethod getNewValueMethod, 
			ReportDesigner designer, object newValue, object component, CompositeCommand ccm )
		{
			try
			{
				PropertyDescriptor propertyDescriptor = GetPropertyDescriptor( component, propertyName, propertyType );
				if( propertyDescriptor != null )
				{
					object oldValue = propertyDescriptor.GetValue(component);
					object value = getNewValueMethod( propertyDescriptor.GetValue(component), newValue);
					if( !EqualsObjects( value, oldValue ) )
					{
						propertyDescriptor.SetValue( component, value );
						// Re-read after the write so the command holds the value the component
						// actually kept, which a setter may have altered.
						value = propertyDescriptor.GetValue( component );
						ccm.Commands.Add( new ChangePropertyCommand( component, propertyName, value, oldValue ) );
					}
				}
			}
			catch( Exception ex )
			{
                Logger.WriteDebug("Cannot set property " + ex.ToString());
				ccm.Undo( );
			}
		}

		/// <summary>
		/// Returns the binding expression for the property, or an empty string when no binding
		/// exists.
		/// </summary>
		public string GetBindingValue( ReportControl rc, string propertyName)
		{
			if( rc.DataBindings.FindBinding( propertyName ) != null)
				return rc.DataBindings[propertyName].Expression;
			else return "";
		}

		/// <summary>
		/// Runs after an edit has already been applied to the component. A change is validated and
		/// recorded as an undoable command only when it passes the name checks. Exceptions are only
		/// logged.
		/// </summary>
		internal void ObjectPropertyChanged(object component, string name, object oldValue, object newValue, 
			ReportDesigner designer, CompositeCommand command)
		{
			try
			{
				bool success = true;
				if( component is ReportComponent && name == "Name")
				{
					ReportComponent rc = component as ReportComponent;
					string nameString = (string)newValue;
					// Revert first so the new name is applied only after both checks pass. A
					// failed check leaves the old name in place and records nothing.
					rc.Name = (string)oldValue;
					if( designer.CheckName( nameString ) )
					{
						if( designer.CheckExistName( nameString ) )
							rc.Name = nameString;
						else
						{
							// Localized format text with an English fallback; {0} becomes the
							// rejected name.
							string mes = Language.CurrentLanguage.GetString( "Reporting.Designer.ReportDesigner", 
								"NameAlreadyExists", "Name \"{0}\" already exists." );
							mes = string.Format( mes, nameString );
                            FrameworkFormFactory.Factory.ShowMessage(
                                mes,
                                productName, MessageBoxButtons.OK, MessageBoxIcon.Error );
							success = false;
						}
					}
					else
					{
						string mes = Language.CurrentLanguage.GetString( "Reporting.Designer.ReportDesigner", 
							"NameIsBadName", "Name \"{0}\" is bad name." );
						mes = string.Format( mes, nameString );

						FrameworkFormFactory.Factory.ShowMessage( mes, 
                            productName, MessageBoxButtons.OK, MessageBoxIcon.Error );
						success = false;
					}
				}
				if( success )
				{
					// Only accepted changes get dependency validation and an undo entry.
					designer.ValidateDependencyProperties(component, name, command);
                    command.Commands.Add(new ChangePropertyCommand(component, name, newValue, oldValue));
				}

				// These refresh steps run whether or not success is set, since success is cleared
				// only for a Name change.
				if( component is Document && name == "GridStep" )
				{
					designer.LayoutBands();
				}
				
				if( component is Document && name == "MasterReport")
				{
					designer.ResolveMasterReport();
				}
            }
            catch (Exception ex)
            {
                Logger.WriteDebug("Cannot change property " + ex.Message);
            }
		}

		/// <summary>
		/// Records the reverse of a binding edit that has already happened; component must be a
		/// ReportControl. A binding that exists with an empty old value was just added; one with a
		/// non-empty old value had its expression changed; a missing binding was removed, so one is
		/// rebuilt from the old expression and recorded as deleted at index 0.
		/// </summary>
		internal void BindingPropertyChanged( object component, string bindingName, 
			string oldValue, string newValue, CompositeCommand command )
		{
			ReportControl reportControl = component as ReportControl;
			ReportDataBinding binding = reportControl.DataBindings.FindBinding( bindingName );
			if( binding != null )
			{
				if( oldValue == string.Empty )
				{
					command.Commands.Add( new AddCommand( binding, reportControl.DataBindings, 
						reportControl.DataBindings.IndexOf( binding ) ) );
				}
				else
				{
					command.Commands.Add( new ChangePropertyCommand( 
						binding, "Expression", binding.Expression, oldValue ) );
				}
			}
			else  
			{
				binding = new ReportDataBinding();
				binding.Expression = oldValue;
				binding.PropertyName = bindingName;
				command.Commands.Add( new DeleteCommand( binding, reportControl.DataBindings, 0 ) );
			}
		}

		/// <summary>
		/// Same write logic as the overload above, but nothing is recorded for undo and failures
		/// are only logged.
		/// </summary>
		public void SetPropertyValue( string propertyName, Type propertyType, 
			ReportDesigner.GetNewValueMethod getNewValueMethod, ReportDesigner designer, object newValue, object component )
		{
			try
			{
				PropertyDescriptor propertyDescriptor = GetPropertyDescriptor( component, propertyName, propertyType );
				if( propertyDescriptor != null )
				{
					object oldValue = propertyDescriptor.GetValue(component);
					object value = getNewValueMethod( propertyDescriptor.GetValue(component), newValue);
					if( !EqualsObjects( value, oldValue ) )
					{
						propertyDescriptor.SetValue( component, value );
						value = propertyDescriptor.GetValue( component );
					}
				}
			}
			catch( Exception ex )
			{
                Logger.WriteDebug("Cannot set property value " + ex.ToString());
			}
		}

		/// <summary>
		/// Applies one edit to every selected object that exposes the property. A single composite
		/// command means one undo reverses the whole batch. An exception rolls back what was
		/// already written and records nothing.
		/// </summary>
		public void SetSelectionPropertyValue( string propertyName, Type propertyType, 
			ReportDesigner.GetNewValueMethod getNewValueMethod, ReportDesigner designer, object newValue )
		{
			CompositeCommand ccm = new CompositeCommand();
			try
			{
				foreach( object obj in designer.Selection.Selection )
				{
					PropertyDescriptor propertyDescriptor = GetPropertyDescriptor( obj, propertyName, propertyType );
					if( propertyDescriptor != null )
					{
						object oldValue = propertyDescriptor.GetValue(obj);
						object value = getNewValueMethod( propertyDescriptor.GetValue(obj), newValue);
						if( !EqualsObjects( value, oldValue ) )
						{
							propertyDescriptor.SetValue( obj, value );
							value = propertyDescriptor.GetValue( obj );
							ccm.Commands.Add( new ChangePropertyCommand( obj, propertyName, value, oldValue ) );
						}
					}
				}
			}
			catch( Exception ex )
			{
                Logger.WriteDebug("Cannot set property value " + ex.ToString());
				ccm.Undo( );
				return;
			}
			// An edit that changed nothing adds no undo entry and skips the view refresh.
			if( ccm.Commands.Count > 0 )
			{
				designer.AddCommand( ccm );
				designer.UpdateView( );
			}
		}

        /// <summary>
        /// For each selected control, sets every property listed for its type to that type's clean
        /// value, then removes all data bindings, recording each step in one composite. Every
        /// selected item must be a ReportControl whose exact runtime type is a key in
        /// cleanerInfoByType. Otherwise the exception is caught and the partial clean is undone.
        /// </summary>
        public void CleanSelectionPropertiesValue(Dictionary<Type, CleanAction.CleanerInfo> cleanerInfoByType, ReportDesigner designer)
        {
            CompositeCommand ccm = new CompositeCommand();
            try
            {
				foreach( ReportControl reportControl in designer.Selection.Selection )
				{
                    // Exact-type lookup: a subclass needs its own entry.
                    CleanAction.CleanerInfo cleanerInfo = cleanerInfoByType[reportControl.GetType()];
                    for (int i = 0; i < cleanerInfo.Count; i++)
                    {
                        PropertyDescriptor propertyDescriptor = GetPropertyDescriptor(reportControl, cleanerInfo.PropertyNames[i], cleanerInfo.PropertyTypes[i]);
						if( propertyDescriptor != null )
						{
							object oldValue = propertyDescriptor.GetValue(reportControl);
                            // The clean value is written as-is, without the conversion delegate
                            // used by the other setters.
                            object value = cleanerInfo.PropertyCleanValue[i];
							if( !EqualsObjects( value, oldValue ) )
							{
								propertyDescriptor.SetValue( reportControl, value );
								value = propertyDescriptor.GetValue( reportControl );
                                ccm.Commands.Add(new ChangePropertyCommand(reportControl, cleanerInfo.PropertyNames[i], value, oldValue));
							}
						}
                    }
                    // The index is captured before removal so undo can reinsert at the original
                    // position. i-- keeps the loop at the same slot after the list shifts: with
                    // bindings [A, B], A is removed at 0, i returns to 0, and B is removed there.
                    // Null entries are skipped and i moves past them.
                    for (int i = 0; i < reportControl.DataBindings.Count; i++)
                    {
                        ReportDataBinding reportDataBinding = reportControl.DataBindings[i];
                        if (reportDataBinding != null)
                        {
                            ccm.Commands.Add(new DeleteCommand(reportDataBinding,
                                reportControl.DataBindings, reportControl.DataBindings.IndexOf(reportDataBinding)));
                            reportControl.DataBindings.Remove(reportDataBinding);
                            i--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteDebug("Cannot clean property value " + ex.ToString());
                ccm.Undo();
                return;
            }
            if (ccm.Commands.Count > 0)
            {
                designer.AddCommand(ccm);
                designer.UpdateView();
            }
        }

        /// <summary>
        /// Returns all properties of the component that have <see cref="ReportBindable"/> attribute "Yes".
        /// </summary>
        public string[] GetBindingNames(ReportComponent reportComponent)
        {
            string[] bindingNames = null;
            // Returns null, not an empty array, when the component has no bindable properties.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(reportComponent, new Attribute[] { ReportBindableAttribute.Yes });
            if (properties.Count > 0)
            {
                bindingNames = new string[properties.Count];
                for (int i = 0; i < properties.Count; i++)
                    bindingNames[i] = properties[i].Name;
            }
            return bindingNames;
        }
		#endregion
	}
}
