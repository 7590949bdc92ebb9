/*
 * Base for viewer errors; by default the description is just Message.
 */
namespace GarteTo.Reporting.WebViewer.Client
{
    public abstract class ErrorBase
    {
        public string Message;

        public virtual string GetErrorDescription()
        {
            return Message;
        }
    }
}
