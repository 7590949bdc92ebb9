/*
 * Exposes a property of some owner object as a read-only descriptor under a new name, for
 * JointValueCollection to build per joint value. Reads pass through to the wrapped descriptor but
 * always use the owner object given at construction. Writes, resets and serialization are turned
 * off.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework;

namespace GarteTo.Olap.Data
{
	/// <summary>
	/// Summary description for DataCubeDataSourcePropetyDescriptor.
	/// </summary>
	[ExcludeDocumentation]
	public class DataCubeDataSourcePropetyDescriptor : PropertyDescriptor
	{
		private object ownerObject;
		private PropertyDescriptor innerDescriptor;	

		public DataCubeDataSourcePropetyDescriptor( object ownerObject, PropertyDescriptor innerDescriptor, 
			string name ) : base( name, new Attribute[]{}  )
		{
			this.innerDescriptor = innerDescriptor;
			this.ownerObject = ownerObject;
		}

		public override Type ComponentType
		{
			get { return innerDescriptor.ComponentType; }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override Type PropertyType
		{
			get { return null; }
		}

		public override object GetValue( object component )
		{
			// The component argument is ignored: whichever object the binder passes, the wrapped
			// descriptor reads from ownerObject.
			return innerDescriptor.GetValue( ownerObject );
		}

		public override bool CanResetValue( object component )
		{
			return false;
		}

		public override void ResetValue( object component )
		{
		}

		public override void SetValue( object component, object value )
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue( object component )
		{
			return false;
		}
	}
}
