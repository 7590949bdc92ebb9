using System;
using System.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// A data source whose query takes parameters: the values of <see cref="Parameters"/> are handed
	/// to the query each time the data is read, after the <see cref="Prepare"/> handlers have had
	/// their say.
	/// </summary>
	public abstract class ParametrizedDataSource : DocumentDataSource
	{
		private DatasourceParametersCollection parameters = new DatasourceParametersCollection();

		/// <summary>
		/// Gets the parameters of the query, by name without the start character of the SQL text.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		[LocalizableDescription("Reporting.Descriptions", "ParametrizedDataSource.Parameters", "The parameters of the query.")]
		public DatasourceParametersCollection Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// Occurs before the query runs; handlers may read and change the parameters.
		/// </summary>
		public event EventHandler<ParametrizedDatasourcePrepareEventArgs> Prepare;

		/// <summary>
		/// Raises <see cref="Prepare"/> and gives the parameters to hand to the query.
		/// </summary>
		protected DatasourceParametersCollection PrepareParameters()
		{
			EventHandler<ParametrizedDatasourcePrepareEventArgs> handler = Prepare;
			if (handler != null)
				handler(this, new ParametrizedDatasourcePrepareEventArgs(parameters));
			return parameters;
		}
	}
}
