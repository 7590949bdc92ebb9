/*
 * Document map request that uses only the inherited DocumentId; it adds no fields.
 */
namespace GarteTo.Reporting.WebViewer.Model
{
    public class LoadDocumentMapInfoRequest : DocumentIdModel
    {
    }
}
