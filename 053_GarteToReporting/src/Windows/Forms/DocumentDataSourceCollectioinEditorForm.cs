using System;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms.Design;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Data.Design;

namespace GarteTo.Reporting.Windows.Forms
{
	/// <summary>
	/// Edits the data sources kept with a template in the framework's collection editor: sources
	/// of the kinds the loaded assemblies hold are added, removed and set up in its property
	/// grid. The dialog works on copies, so Cancel leaves the document's sources as they were.
	/// </summary>
	internal class DocumentDataSourceCollectioinEditorForm : StandardCollectionEditorForm, IDocumentDataSourceCollectioinEditorForm
	{
		public DocumentDataSourceCollectioinEditorForm()
		{
			Text = Language.CurrentLanguage.GetString("Reporting.Designer", "DataSources", "Data sources");
			foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (System.Reflection.ReflectionTypeLoadException ex)
				{
					types = ex.Types;
				}
				foreach (Type type in types)
					if (type != null && type.IsPublic && !type.IsAbstract && type.IsSubclassOf(typeof(DocumentDataSource)) &&
						type.GetConstructor(Type.EmptyTypes) != null)
						TypeList.Add(type);
			}
		}

		/// <summary>
		/// Gets or sets the data sources; the dialog shows copies of those set and gives a new
		/// collection.
		/// </summary>
		public DocumentDataSourceCollection DataSourceCollection
		{
			get
			{
				DocumentDataSourceCollection collection = new DocumentDataSourceCollection();
				foreach (DocumentDataSource source in GetList())
					collection.Add(source);
				return collection;
			}
			set
			{
				System.Collections.ArrayList copies = new System.Collections.ArrayList();
				if (value != null)
					foreach (DocumentDataSource source in value)
						copies.Add(source.Clone());
				SetList(copies);
			}
		}
	}
}
