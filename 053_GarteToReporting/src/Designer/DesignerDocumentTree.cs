namespace GarteTo.Reporting.Designer { public class DesignerDocumentTree : DesignerToolControl { } }
