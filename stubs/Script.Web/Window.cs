// Stand-in for the browser window of Script#'s System.Html (Script.Web) and its event loop. Timers,
// event handlers and the replies of requests run one at a time on the thread of the host, which
// drives the loop with RunUntilIdle, as a browser runs its page's script on one thread.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace System.Html
{
	public delegate void ElementEventListener(ElementEvent e);

	/// <summary>
	/// An event of the window or of an element.
	/// </summary>
	public class ElementEvent
	{
	}

	/// <summary>
	/// A message that another window posted to this one.
	/// </summary>
	public class MessageEvent : ElementEvent
	{
		public string Data;
	}

	/// <summary>
	/// The browser window.
	/// </summary>
	public static class Window
	{
		/// <summary>
		/// The width of the window in pixels.
		/// </summary>
		internal const int InnerWidth = 1024;

		private static readonly object Sync = new object();
		private static readonly Stopwatch Clock = Stopwatch.StartNew();
		private static readonly List<KeyValuePair<long, Action>> Tasks = new List<KeyValuePair<long, Action>>();
		private static readonly Dictionary<string, List<ElementEventListener>> Listeners = new Dictionary<string, List<ElementEventListener>>();
		private static int operations;
		private static int lastTimer;

		/// <summary>
		/// The locations that Open opened windows at, in order.
		/// </summary>
		public static readonly List<string> OpenedLocations = new List<string>();

		/// <summary>
		/// Runs the callback from the event loop once the milliseconds have passed; returns the
		/// timer's number.
		/// </summary>
		public static int SetTimeout(Action callback, int milliseconds)
		{
			return Post(callback, milliseconds);
		}

		public static void AddEventListener(string eventName, ElementEventListener listener)
		{
			List<ElementEventListener> listeners;
			if (!Listeners.TryGetValue(eventName, out listeners))
				Listeners[eventName] = listeners = new List<ElementEventListener>();
			listeners.Add(listener);
		}

		/// <summary>
		/// Opens a window at the location: the stand-in shows nothing and keeps the location.
		/// </summary>
		public static void Open(string url, string targetName, string features)
		{
			OpenedLocations.Add(url);
		}

		/// <summary>
		/// Runs the event loop on the caller's thread until no timer is set and no request is
		/// under way; false when the milliseconds pass first.
		/// </summary>
		public static bool RunUntilIdle(int timeoutMilliseconds)
		{
			long deadline = Clock.ElapsedMilliseconds + timeoutMilliseconds;
			while (true)
			{
				Action next = null;
				lock (Sync)
				{
					while (next == null)
					{
						if (Tasks.Count == 0 && operations == 0)
							return true;
						long now = Clock.ElapsedMilliseconds;
						if (now >= deadline)
							return false;
						int first = 0;
						for (int i = 1; i < Tasks.Count; i++)
						{
							if (Tasks[i].Key < Tasks[first].Key)
								first = i;
						}
						if (Tasks.Count > 0 && Tasks[first].Key <= now)
						{
							next = Tasks[first].Value;
							Tasks.RemoveAt(first);
						}
						else
						{
							Monitor.Wait(Sync, (int)(Math.Min(deadline, Tasks.Count > 0 ? Tasks[first].Key : deadline) - now));
						}
					}
				}
				next();
			}
		}

		/// <summary>
		/// Queues the callback to run from the event loop after the delay; callbacks due at the same
		/// time run in the order they were queued.
		/// </summary>
		internal static int Post(Action callback, int delay)
		{
			lock (Sync)
			{
				Tasks.Add(new KeyValuePair<long, Action>(Clock.ElapsedMilliseconds + Math.Max(0, delay), callback));
				Monitor.PulseAll(Sync);
				return ++lastTimer;
			}
		}

		/// <summary>
		/// Counts a piece of work under way on another thread, whose end the loop waits for.
		/// </summary>
		internal static void BeginOperation()
		{
			lock (Sync)
				operations++;
		}

		/// <summary>
		/// Ends a piece of work begun with BeginOperation; its completion runs from the event loop.
		/// </summary>
		internal static void EndOperation(Action completion)
		{
			lock (Sync)
			{
				operations--;
				Post(completion, 0);
			}
		}
	}
}
