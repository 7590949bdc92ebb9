/*
 * Groups rendering settings, holding a single HistoryOptions value named History.
 */
namespace GarteTo.WinRT.Viewer
{
  class RenderOptions
  {
    public HistoryOptions History { get; set; }
  }
}
