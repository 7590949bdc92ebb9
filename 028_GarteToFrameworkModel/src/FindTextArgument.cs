/*
 * Holds the settings of one text search: the text, the direction and the options. By default the
 * text is empty, the search runs downward and the options are new.
 */
namespace GarteTo.Framework.Model
{
  [ExcludeDocumentationAttribute]
  public class FindTextArgument
  {
    FindTextOptions options = new FindTextOptions();
    public FindTextOptions Options
    {
      set { options = value; }
      get { return options; }
    }

    FindDirection findDirection = FindDirection.Down;
    public FindDirection FindDirection
    {
      get { return findDirection; }
      set { findDirection = value; }
    }

    string findText = string.Empty;
    public string FindText
    {
      get { return findText; }
      set { findText = value; }
    }
  }
}
