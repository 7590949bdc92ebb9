/*
 * Base class for view models: it holds the command and document managers for subclasses and raises
 * PropertyChanged. The parameterless constructor leaves both managers null; SetCommandManager can
 * supply only the command manager. Subscribe and Unsubscribe are empty hooks that subclasses
 * override to attach and detach event handlers.
 */
using System.ComponentModel;
using GarteTo.WinRT.Viewer.Managing;

namespace GarteTo.WinRT.Viewer.ViewModel
{
	public class ViewModelBase : INotifyPropertyChanged
	{
		protected CommandManager _commandManager;
		protected DocumentManagerBase _documentManager;

		public event PropertyChangedEventHandler PropertyChanged;

		public ViewModelBase()
		{
			
		}

		public void SetCommandManager(CommandManager commandManager)
		{
			_commandManager = commandManager;
		}


		public ViewModelBase(DocumentManagerBase documentManager, CommandManager commandManager)
		{
			_commandManager = commandManager;
			_documentManager = documentManager;
		}

		public virtual void Subscribe()
		{
			
		}

		public virtual void Unsubscribe()
		{
			
		}


		protected virtual void RaisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
