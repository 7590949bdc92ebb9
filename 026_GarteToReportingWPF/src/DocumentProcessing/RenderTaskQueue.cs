/*
 * Runs work items keyed by page number on a single thread-pool worker and favours the most
 * recently requested page. Callers on any thread add page numbers to a shared list under
 * pageRenderTaskLock. The first add starts ProcessQueue, which takes pages from GetNextPageNumber
 * and passes each to the subclass's ProcessTask until the list stays empty or processing is
 * cancelled. A semaphore capped at one, together with the _noTasksAdded flag, lets the worker
 * notice adds that race with its exit. Exception reports are posted to the dispatcher of the
 * thread that built the queue.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
namespace GarteTo.Reporting.WPF.DocumentProcessing
{
    internal abstract class RenderTaskQueue
    {
        private volatile bool stopProcessing;

        private object pageRenderTaskLock = new object();
        /// <summary>
        /// The list is used as a stack: the worker takes from the end, so the page added last
        /// renders first. Each page number appears at most once.
        /// </summary>
        private List<int> pageRenderTasks = new List<int>();
        /// <summary>
        /// Starts at count 0 with a maximum of 1, so it works as a "tasks were added" signal rather
        /// than a counter.
        /// </summary>
        private SemaphoreSlim queueSemaphore = new SemaphoreSlim(0, 1);

        /// <summary>
        /// Set before a worker is queued and cleared when the worker exits. Because the set happens
        /// under the lock, at most one worker runs, and an add that comes after the clear starts a
        /// new worker.
        /// </summary>
        private volatile bool _renderingThreadIsRunning;

        private Dispatcher _dispatcher;
        protected Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        /// <summary>
        /// no tasks queued while <see cref="SemaphoreSlim.Wait()"/> [semaphore is released] is executing, should repeat
        /// </summary>
        volatile bool _noTasksAdded = true;

        internal RenderTaskQueue()
        {
            // Captures the constructing thread's dispatcher, creating one if that thread has none.
            // A queue must therefore be built on the thread that should receive its events.
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        public void AddRenderTask(int pageNumber)
        {
            lock (pageRenderTaskLock)
            {
                // Clearing the flag under the lock tells a worker that is deciding whether to exit
                // that work has arrived.
                _noTasksAdded = false;
                EnsureProcessIsRunning();
                // Removing first moves a page that is already queued to the top instead of queuing
                // it twice. For example, tasks [1,2,3] plus 2 become [1,3,2], so 2 is taken next.
                pageRenderTasks.Remove(pageNumber);
                pageRenderTasks.Add(pageNumber);
                // Wait(0) followed by Release brings the count to exactly one. Releasing a
                // semaphore that is already at its maximum of one would throw
                // SemaphoreFullException.
                queueSemaphore.Wait(0);
                queueSemaphore.Release();
            }
        }

        /// <summary>
        /// Called only from the two add methods while they hold pageRenderTaskLock, so the check
        /// and the set cannot race with another add.
        /// </summary>
        private void EnsureProcessIsRunning()
        {
            if (!_renderingThreadIsRunning)
            {
                _renderingThreadIsRunning = true;

                ThreadPool.QueueUserWorkItem(args => ProcessQueue());
            }
        }

        /// <summary>
        /// Use carefully
        /// </summary>
        public void AddUnprioritizedTask(int pageNumber)
        {
            lock (pageRenderTaskLock)
            {
                _noTasksAdded = false;
                EnsureProcessIsRunning();
                pageRenderTasks.Remove(pageNumber);
                // Inserting at the front makes this page the last one taken. For example, [1,2]
                // plus 5 become [5,1,2].
                pageRenderTasks.Insert(0, pageNumber);
                queueSemaphore.Wait(0);
                queueSemaphore.Release();
            }
        }

        /// <summary>
        /// Drops queued pages outside PageFrom..PageTo, inclusive. It walks backwards so RemoveAt
        /// does not shift entries not yet visited: for the range 3..5, [1,4,7] loses 7, then 1, and
        /// keeps [4]. TaskRemoved fires for each dropped page, synchronously and while the lock is
        /// held.
        /// </summary>
        public void FitPagesFrame(PageRange pageRange)
        {
            lock (pageRenderTaskLock)
            {
                for (int i = pageRenderTasks.Count - 1; i >= 0; i--)
                {
                    if ((pageRenderTasks[i] > pageRange.PageTo) ||
                        (pageRenderTasks[i] < pageRange.PageFrom))
                    {
                        int page = pageRenderTasks[i];
                        pageRenderTasks.RemoveAt(i);
                        OnTaskRemoved(page);
                    }
                }
            }
        }

        /// <exception cref="ObjectDisposedException">
        /// This <see cref="SemaphoreSlim"/> has been disposed.
        /// </exception>
        protected int GetNextPageNumber()
        {
            // Returns the next page to process, or -1 to tell the worker to exit. When the list is
            // empty, the semaphore is drained and the worker then polls it without blocking.
            bool wait = false;
            lock (pageRenderTaskLock)
            {
                if (pageRenderTasks.Count == 0)
                {
                    queueSemaphore.Wait(0);
                    wait = true;
                }
            }

            if (wait && !stopProcessing)
            {
                // The flag is re-armed here and checked under the lock below. If an add lands
                // between a failed poll and the lock, the flag is false and the loop polls again,
                // finding the add's release. If no add came, the worker marks itself stopped under
                // the lock, so the next add starts a new worker.
                _noTasksAdded = true;

                while (!queueSemaphore.Wait(0))
                {
                    lock (pageRenderTaskLock)
                    {
                        if (_noTasksAdded)
                        {
                            _renderingThreadIsRunning = false;
                            return -1;
                        }

                        _noTasksAdded = true;
                    }
                }
            }

            lock (pageRenderTaskLock)
            {
                // Once processing is cancelled, every call returns -1 here. stopProcessing is
                // never reset, so this instance does not process again.
                if (stopProcessing)
                    return -1;

                if (pageRenderTasks.Count == 0)
                {
                    _renderingThreadIsRunning = false;
                    return -1;
                }

                // Takes from the end, which is the most recently prioritized page.
                int pageNumber = pageRenderTasks[pageRenderTasks.Count - 1];
                pageRenderTasks.RemoveAt(pageRenderTasks.Count - 1);
                return pageNumber;
            }
        }

        public event EventHandler<RenderQueueExceptionEventArgs> RenderProcessingException;

        public event EventHandler<TaskRemovedEventArgs> TaskRemoved;
        private void OnTaskRemoved(int pageNumber)
        {
            // Raised synchronously on the thread that calls FitPagesFrame, not through the
            // dispatcher.
            if (TaskRemoved != null)
                TaskRemoved(this, new TaskRemovedEventArgs(pageNumber));
        }

        public void RunQueueProcessor()
        {

        }

        /// <summary>
        /// Idempotent: a second call returns at once. After finalizing, the semaphore is set so the
        /// worker's poll succeeds. The worker then gets -1 from its next GetNextPageNumber, after
        /// finishing the task it is running.
        /// </summary>
        public void CancelProcessing()
        {
            if (stopProcessing)
                return;

            FinalizeProcess();

            queueSemaphore.Wait(0);
            queueSemaphore.Release();

            _renderingThreadIsRunning = false;
        }

        private void FinalizeProcess()
        {
            stopProcessing = true;
            RenderProcessingException = null;
            OnProcessQueryFinalize();
        }

        private void ProcessQueue()
        {
            try
            {
                // The loop ends when GetNextPageNumber returns -1, so page numbers are expected to
                // be non-negative.
                for (int pageNumber = GetNextPageNumber(); pageNumber >= 0; pageNumber = GetNextPageNumber())
                {
                    ProcessTask(pageNumber);
                }
            }
            catch (Exception ex)
            {
                // The report must come before FinalizeProcess. OnProcessQueueException captures
                // the handler first, and FinalizeProcess then clears RenderProcessingException; in
                // the reverse order the exception would reach no one. The queue stays stopped
                // afterwards.
                OnProcessQueueException(ex);
                FinalizeProcess();
            }
        }

        private void OnProcessQueueException(Exception exc)
        {
            var handler = RenderProcessingException;
            if(handler == null)
                return;

            // The captured handler is passed as an argument, so clearing the event afterwards does
            // not cancel the report. The delegate runs on the dispatcher's thread.
            Dispatcher.BeginInvoke(new Action<EventHandler<RenderQueueExceptionEventArgs>, Exception>(
                delegate(EventHandler<RenderQueueExceptionEventArgs> handler_, Exception exception)
                    {
                        if (handler_ != null)
                            handler_(this, new RenderQueueExceptionEventArgs(exception));
                    }), handler, exc);
        }

        /// <summary>
        /// Called when processing stops through cancellation or a failure, on the cancelling thread
        /// or on the worker. Subclasses drop their own event subscribers here.
        /// </summary>
        public abstract void OnProcessQueryFinalize();
        /// <summary>
        /// Called on the worker thread, one page at a time. Any exception it throws ends the queue.
        /// </summary>
        public abstract void ProcessTask(int pageNumber);
    }
}
