/*
 * Event arguments carrying four ThreadProc delegates, for the action and its start, end and stop,
 * as public fields that handlers can replace.
 */
using System;

namespace GarteTo.Reporting.VelneNo.Editor.TextSource
{
    public class ThreadProcsEventArgs:EventArgs
    {

        public ThreadProc Action;
        public ThreadProc Start;
        public ThreadProc End;
        public ThreadProc Stop;
        /// <summary>
        /// Not set by the constructor, so it starts false.
        /// </summary>
        public bool Aborted;

        public ThreadProcsEventArgs(ThreadProc action, ThreadProc start, ThreadProc end, ThreadProc stop)
        {
            this.Action = action;
            this.End = end;
            this.Start = start;
            this.Stop = stop;
        }

    }
}
