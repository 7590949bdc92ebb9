/*
 * Lists selectable language kinds, with Custom last; values number from 0 in order, so Assembler
 * is the default.
 */
namespace GarteTo.Reporting.VelneNo.Syntax.Schemes
{
    public enum Languages
    {
        Assembler,
        Batch,
        C,
        Cs,
        CBuilder,
        Delphi,
        Dfm,
        Html,
        HtmlScripts,
        Il,
        Ini,
        Js,
        JScript,
        Perl,
        PHP,
        Python,
        Sql,
        TclTk,
        UnixShell,
        VbNet,
        VbScript,
        VbScripts,
        Xml,
        XmlScripts,
        Custom
    }
}
