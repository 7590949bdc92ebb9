/*
 * Carries the print status and percentage progress raised by PrintHelper's PrintProgressChanged
 * event.
 */
using System;

namespace GarteTo.WinRT.Viewer.Printing
{
  public class PrintStatusEventArgs : EventArgs
  {
    public PrintStatus PrintStatus { get; set; }
    public double Progress { get; set; }
  }
}
