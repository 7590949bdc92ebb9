using System.ComponentModel ;
using GarteTo.Framework;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.ComponentModel;

namespace GarteTo.Reporting.Data.Olap 
{
	/// <summary>
	/// Represents class to serialize OLAP.
	/// </summary>
	[ExcludeDocumentation]
	public class DataCubeLayout
	{
		#region Fields

		private FieldsCollection xDimensions = new FieldsCollection();
		private FieldsCollection yDimensions = new FieldsCollection();
		private FieldsCollection facts = new FieldsCollection();
		private FieldsCollection inactiveFields = new FieldsCollection();

		#endregion
		
		#region XPropertySerializable

		/// <summary>
		/// The X direction fragmentation.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		public FieldsCollection XDimensions
		{
			get { return xDimensions ; }
			set { xDimensions = value ; }
		}

		/// <summary>
		/// The Y direction fragmentation.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		public FieldsCollection YDimensions
		{
			get { return yDimensions ; }
			set { yDimensions = value ; }
		}

		/// <summary>
		/// Fact table items collection.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		public FieldsCollection Facts
		{
			get { return facts ; }
			set { facts = value ; }
		}

		/// <summary>
		/// List of inactive fields.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		public FieldsCollection InactiveFields
		{
			get { return inactiveFields ; }
			set { inactiveFields = value ; }
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Updates the dataCube instance.
		/// </summary>
		public void UpdateDataCube( DataCube dataCube )
		{
			if (!ReferenceEquals(dataCube.Facts, Facts))
			{
				dataCube.Facts.Clear() ;
				dataCube.Facts.AddRange(Facts) ;
			}
			
			if (!ReferenceEquals(dataCube.XDimensions, XDimensions))
			{
				dataCube.XDimensions.Clear() ;
				dataCube.XDimensions.AddRange(XDimensions) ;
			}

			if (!ReferenceEquals(dataCube.YDimensions, YDimensions))
			{
				dataCube.YDimensions.Clear() ;
				dataCube.YDimensions.AddRange(YDimensions) ;
			}
		}

		/// <summary>
		/// Updates the DataCubeLayout instance.
		/// </summary>
		public void Update( DataCube dataCube )
		{
			XDimensions = dataCube.XDimensions ;
			YDimensions = dataCube.YDimensions ;
			Facts = dataCube.Facts ;
		}

		/// <summary>
		/// Returns string representation of the DataCubeLayout.
		/// </summary>
		public override string ToString()
		{
			return "" ;
		}

		#endregion
	}
}
