/*
 * Holds an assembly name and four type names as plain read-write string properties; nothing here
 * validates them or loads anything.
 */
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Data
{
	internal class DynamicExternalDataSourceSerttings
	{
		#region properties

		public string AssemblyName
		{
			get;
            set;
		}
		public string AdapterTypeName
		{
			get;
			set;
		}

        public string CommandTypeName
		{
			get;
			set;
		}

        public string ConnectionTypeName
		{
			get;
			set;
		}

        public string ParametersTypeName
		{
			get;
			set;
		}

		#endregion properties
	}
}
