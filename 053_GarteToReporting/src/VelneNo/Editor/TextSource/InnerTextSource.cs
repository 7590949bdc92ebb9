using System.ComponentModel;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
    ///<summary>
    ///Специальный источник текста VelneNo.Editor.VelneNoEditor. Используется для построения внутренних редакторов системы (в котором код является внутренней частью проектируемой сущности). Представляет из себя узкоспециализированный источник текста.
    ///</summary>
    /// <seealso cref="VelneNoEditor"/>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class InnerTextSource : TextSource, IInnerTextSource
    {
    }
}
