/*
 * Implements a render site that shows nothing itself and passes render outcomes to the
 * IReportSource given at construction. It also turns progress and error calls into events for any
 * subscribers. The engine calls the IRenderSite members. DocumentCompleted stores the result on
 * the source and reports completion, cancellation and rendering errors go to the source's own
 * handlers, and progress, error and exception calls raise this class's events. ExceptionMode is
 * state shared with HandleException subscribers, who may change it for later exceptions.
 * ReportSlot.RenderDocument creates one with the slot's mode copied in.
 */
namespace GarteTo.Reporting.Components
{
    using GarteTo.Framework;
    using GarteTo.Reporting.DOM;
    using GarteTo.Reporting.Rendering;
    using System;

    [ExcludeDocumentation]
    public class EmptyRenderSite : IRenderSite
    {
        /// <summary>
        /// Set once in the constructor and never replaced, with no null check.
        /// </summary>
        private IReportSource source;
        private GarteTo.Reporting.Rendering.ExceptionMode exceptionMode;
        /// <summary>
        /// These back the public events below. Each stays null until something subscribes, so every
        /// raiser checks for null first.
        /// </summary>
        private event EventHandler ProgressStartEvent;
        private event EventHandler ProgressEndEvent;
        private event ErrorEventHandler ShowErrorEvent;
        private event ErrorEventHandler HandleExceptionEvent;
        private event EventHandler CancelRenderEvent;
        private event ShowProgressDelegate ShowProgressEvent;

        public EmptyRenderSite(IReportSource source)
        {
            this.source = source;
        }

        /// <summary>
        /// A null document and one with no pages are both stored as null, so the source never keeps
        /// an empty document. OnRenderCompleted runs in both cases, after the store, so completion
        /// handlers see the final value.
        /// </summary>
        void IRenderSite.DocumentCompleted(GarteTo.Reporting.DOM.Document document)
        {
            if ((document != null) && (document.Pages.Count > 0))
            {
                this.source.Document = document;
            }
            else
            {
                this.source.Document = null;
            }
            this.source.OnRenderCompleted();
        }

        void IRenderSite.HandleException(Exception e)
        {
            // In Ignore mode the exception is dropped at once: no event fires and nothing is
            // thrown.
            if (this.ExceptionMode != GarteTo.Reporting.Rendering.ExceptionMode.Ignore)
            {
                ErrorEventArgs args = new ErrorEventArgs(e) {
                    ExceptionMode = this.ExceptionMode
                };
                if (this.HandleExceptionEvent != null)
                {
                    this.HandleExceptionEvent(this, args);
                }
                // A subscriber's change to the mode is kept for later calls on this site. For
                // example, switching to Ignore silences every further exception.
                this.ExceptionMode = args.ExceptionMode;
                if (!args.Handled)
                {
                    // Rethrown to the caller when no subscriber marked the args handled.
                    throw e;
                }
            }
        }

        bool IRenderSite.HandleRenderingException(Exception e)
        {
            // The args start unhandled, so with no source the result is false.
            RenderingErrorEventArgs args = new RenderingErrorEventArgs(e) {
                Handled = false
            };
            if (this.Source != null)
            {
                this.Source.OnRenderingError(args);
            }
            return args.Handled;
        }

        void IRenderSite.NotifyCancelRendering()
        {
            if (this.Source != null)
            {
                this.Source.OnRenderCanceled(EventArgs.Empty);
            }
        }

        void IRenderSite.ProgressEnd()
        {
            if (this.ProgressEndEvent != null)
            {
                this.ProgressEndEvent(this, new EventArgs());
            }
        }

        void IRenderSite.ProgressStart()
        {
            if (this.ProgressStartEvent != null)
            {
                this.ProgressStartEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Unlike HandleException, this ignores ExceptionMode, so an error that no subscriber
        /// handles is always rethrown.
        /// </summary>
        void IRenderSite.ShowError(Exception e)
        {
            ErrorEventArgs args = new ErrorEventArgs(e);
            if (this.ShowErrorEvent != null)
            {
                this.ShowErrorEvent(this, args);
            }
            if (!args.Handled)
            {
                throw e;
            }
        }

        void IRenderSite.ShowProgress(string state, string subState)
        {
            if (this.ShowProgressEvent != null)
            {
                // Subscribers get only the two strings, with no sender.
                this.ShowProgressEvent(state, subState);
            }
        }

        /// <summary>
        /// Raises CancelRender for this site's subscribers. NotifyCancelRendering is separate and
        /// reports to the source instead.
        /// </summary>
        public void OnCancelPreparing()
        {
            if (this.CancelRenderEvent != null)
            {
                this.CancelRenderEvent(this, new EventArgs());
            }
        }

        public event EventHandler CancelRender
        {
            add
            {
                this.CancelRenderEvent += value;
            }
            remove
            {
                this.CancelRenderEvent -= value;
            }
        }

        public event ErrorEventHandler HandleException
        {
            add
            {
                this.HandleExceptionEvent += value;
            }
            remove
            {
                this.HandleExceptionEvent -= value;
            }
        }

        public event EventHandler ProgressEnd
        {
            add
            {
                this.ProgressEndEvent += value;
            }
            remove
            {
                this.ProgressEndEvent -= value;
            }
        }

        public event EventHandler ProgressStart
        {
            add
            {
                this.ProgressStartEvent += value;
            }
            remove
            {
                this.ProgressStartEvent -= value;
            }
        }

        public event ErrorEventHandler ShowError
        {
            add
            {
                this.ShowErrorEvent += value;
            }
            remove
            {
                this.ShowErrorEvent -= value;
            }
        }

        public event ShowProgressDelegate ShowProgress
        {
            add
            {
                this.ShowProgressEvent += value;
            }
            remove
            {
                this.ShowProgressEvent -= value;
            }
        }

        public IReportSource Source
        {
            get
            {
                return this.source;
            }
        }

        /// <summary>
        /// HandleException reads this on each call, so a change takes effect for the next
        /// exception.
        /// </summary>
        public GarteTo.Reporting.Rendering.ExceptionMode ExceptionMode
        {
            get
            {
                return this.exceptionMode;
            }
            set
            {
                this.exceptionMode = value;
            }
        }
    }
}
