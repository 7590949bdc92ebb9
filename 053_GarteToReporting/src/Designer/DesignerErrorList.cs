namespace GarteTo.Reporting.Designer { public class DesignerErrorList : DesignerToolControl { } }
