/*
 * Holds search options; only case matching, which is off by default.
 */
namespace GarteTo.Framework.Model
{
  [ExcludeDocumentationAttribute]
  public class FindTextOptions
  {
    bool matchCase;
    public bool MatchCase
    {
      set { matchCase = value; }
      get { return matchCase; }
    }
  }
}
