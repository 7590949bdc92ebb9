/*
 * Abstract hook for format-specific behaviour. A derived class creates a DocumentManagerBase,
 * either new or from an existing instance, and updates it. It also answers whether a report can be
 * rendered and whether a given manager has parameters or credentials. NotifyPropertyChanged lets
 * subclasses raise PropertyChanged, and does nothing when no handler is attached.
 */
using System.ComponentModel;
using GarteTo.WinRT.Viewer.Managing;

namespace GarteTo.WinRT.Viewer
{
	public abstract class SpecificLogicProcessor : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		public abstract DocumentManagerBase CreateDocumentManager();

		public abstract DocumentManagerBase CreateDocumentManager(DocumentManagerBase instance);


		public abstract void UpdateDocumentManager(DocumentManagerBase documentManager);



		public abstract bool CheckCanRenderReport();

		public abstract bool HasParameters(DocumentManagerBase documentManager);

		public abstract bool HasCredentials(DocumentManagerBase documentManager);

		protected void NotifyPropertyChanged(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
