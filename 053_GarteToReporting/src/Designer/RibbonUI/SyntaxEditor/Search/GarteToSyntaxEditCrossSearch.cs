/*
 * Editor that sends its search and replace dialogs through an assigned CrossSearch object and asks
 * for each replace confirmation with a localized Yes/No message box. CrossSearch should be set
 * before a dialog opens, since both dialog methods pass it straight to SearchDialog.Execute; the
 * dialog is closed when the editor is disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.UndoRedo;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Framework.Controls;

namespace GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search
{
  class GarteToSyntaxEditCrossSearch : GarteToSyntaxEdit
  {
    /// <summary>
    /// Localization section; each lookup falls back to the English text given with it.
    /// </summary>
    private const string sectionConst = "GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search.ModernSearchControl";
    private CrossSearch _crossSearch;

    public GarteToSyntaxEditCrossSearch(IContainer container)
      : base(container)
    {
      container.Add(this);
    }

    public GarteToSyntaxEditCrossSearch()
      : base()
    {}

    internal CrossSearch CrossSearch
    {
      get
      {
        return _crossSearch;
      }
      set
      {
        _crossSearch = value;
      }
    }
    protected override DialogResult DoPromptOnReplace(string text, ref bool yesToAll)
    {
      DialogResult result = DialogResult.Yes;
      PromptReplaceEventArgs e = new PromptReplaceEventArgs(text, false, result, yesToAll);

      e.Text = text;
      e.Handled = false;
      e.DialogResult = DialogResult.Yes;
      e.YesToAll = false;

      // Handled was just set to false, so this branch always runs and the message box's answer
      // becomes the result; yesToAll is left as passed in.
      if (!e.Handled)
      {
        string caption = Language.CurrentLanguage.GetString(sectionConst, "Confirm", "Confirm");
        string message = Language.CurrentLanguage.GetString(sectionConst, "ConfirmReplaceText", "Replace this occurrence of \"{0}\"");

        result = FrameworkFormFactory.Factory.ShowMessage(this, string.Format(message, new object[] { text }), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
      }

      return result;
    }

    public override DialogResult DisplaySearchDialog()
    {
      return DisplaySearchDialog(null);
    }

    /// <summary>
    /// Returns DialogResult.None without a dialog; the third Execute argument is false here and
    /// true for replace.
    /// </summary>
    public override DialogResult DisplaySearchDialog(IWin32Window owner)
    {
      if (SearchDialog == null) return DialogResult.None;
      return SearchDialog.Execute(this.CrossSearch, false, false, owner);
    }

    public override DialogResult DisplayReplaceDialog(IWin32Window owner)
    {
      if (SearchDialog == null) return DialogResult.None;
      return SearchDialog.Execute(this.CrossSearch, false, true, owner);
    }

    protected override void Dispose(bool disposing)
    {
      // Closes the dialog before the base editor is disposed.
      if (SearchDialog != null) SearchDialog.Close();
      base.Dispose(disposing);
    }
  }
}
