/*
 * Names the states a report document can be in, including search, disposal and error.
 */
namespace GarteTo.ReportingServices.Viewer.Client
{
	internal enum DocumentState
	{
		Init,
		ParameterDefining,
		Rendering,
		Loading,
		Loaded,
		Search,
		Disposed,
		Error
	}
}
