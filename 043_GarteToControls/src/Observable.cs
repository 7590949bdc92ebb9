/*
 * Provides an abstract base that raises INotifyPropertyChanged notifications: RaisePropertyChanged
 * builds the event arguments, the overridable OnPropertyChanged invokes the subscribed handlers,
 * and the event accessors update the shared handler field without locks.
 */
namespace GarteTo.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Windows.UI.Core;
	using Windows.UI.Text;
	using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Media;
    using Windows.UI.Xaml.Media.Imaging;
    using System.Runtime.CompilerServices;
    using Windows.Graphics.Display;
    using Windows.ApplicationModel.DataTransfer;
    using Windows.UI.Xaml.Input;
    using Windows.UI;
    using Windows.Foundation;
    using Windows.Networking.Sockets;
    using Windows.Storage;
    using Windows.Networking;

    public abstract class Observable : INotifyPropertyChanged
	{
        /// <summary>
        /// Called from a property setter with no argument, the compiler passes that property's
        /// name.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string name = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(name));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			// Reading the field once into a local means a concurrent remove cannot null it between
			// the check and the call.
			var handler = _PropertyChanged;
			if (handler != null)
			{
				handler(this, args);
			}
		}

		private PropertyChangedEventHandler _PropertyChanged;
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler orig;
				PropertyChangedEventHandler cmp;
				do
				{
					orig = _PropertyChanged;
					var update = (PropertyChangedEventHandler)Delegate.Combine(orig, value);
					// CompareExchange returns the prior value, so the loop retries whenever
					// another thread changed the field after it was read.
					cmp = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, update, orig);
				}
				while (cmp != orig);
			}

			remove
			{
				PropertyChangedEventHandler orig;
				PropertyChangedEventHandler cmp;
				do
				{
					orig = _PropertyChanged;
					// Removing the last handler yields null, which OnPropertyChanged then skips.
					var update = (PropertyChangedEventHandler)Delegate.Remove(orig, value);
					cmp = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, update, orig);
				}
				while (cmp != orig);
			}
		}
	}
}
