/*
 * Resolves data sources by layering a document's own data sources over an optional outer
 * IDataSourceManager. Name lookups check the document first. Name listings merge both sides
 * without duplicates. The full source list puts the outer sources first and the document's sources
 * after them. Either constructor argument may be null, and the code then skips that side.
 */
using System.Collections.Generic;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Rendering
{
    internal class CompositeDataSourceManager : IDataSourceManager
    {
        private IDataSourceManager sourceManager;
        private Document document;

        public CompositeDataSourceManager(IDataSourceManager sourceManager, Document document)
        {
            this.sourceManager = sourceManager;
            this.document = document;
        }

        public IDataSourceManager SourceManager
        {
            get { return sourceManager; }
        }

        #region IDataSourceManager Members

        /// <summary>
        /// A document source with a given name shadows an outer source with the same name. The
        /// method returns null when neither side has the name.
        /// </summary>
        public object GetDataSource(string name)
        {
            if (document != null)
            {
                DocumentDataSource ds = document.DataSources[name];
                if (ds != null)
                {
                    return ds;
                }
            }

            if (sourceManager != null)
            {
                return sourceManager.GetDataSource(name);
            }

            return null;
        }

        /// <summary>
        /// Collects names from the outer manager first, then adds document names not seen yet. The
        /// dictionary works as a set, so a name found on both sides is listed only once.
        /// </summary>
        public string[] GetKnownDataSourceNames()
        {
            Dictionary<string, string> sources = new Dictionary<string, string>();
            if (sourceManager != null)
            {
                string[] names = sourceManager.GetKnownDataSourceNames();
                foreach (string name in names)
                {
                    if (!sources.ContainsKey(name))
                    {
                        sources.Add(name, name);
                    }
                }
            }

            if (document != null)
            {
                foreach (DocumentDataSource ds in document.DataSources)
                {
                    if (!sources.ContainsKey(ds.Name))
                    {
                        sources.Add(ds.Name, ds.Name);
                    }
                }
            }

            {
                // Copies the dictionary values into an array sized to the number of distinct
                // names.
                string[] sourceArr = new string[sources.Count];
                {
                    int i = 0;
                    foreach (KeyValuePair<string, string> kvp in sources)
                    {
                        sourceArr[i++] = kvp.Value;
                    }
                }

                return sourceArr;
            }
        }

        /// <summary>
        /// Unlike the name listing, this does not remove duplicates. A name found on both sides
        /// gives two entries, the outer one first.
        /// </summary>
        public object[] GetDataSources()
        {
            object[] sources = new object[0];
            if (sourceManager != null)
            {
                sources = sourceManager.GetDataSources();
            }

            int srcCount = 0;
            if (document != null)
            {
                srcCount = document.DataSources.Count;
            }

            // The array is sized as the outer count plus the document count. For example, 3 outer
            // and 2 document sources give 5 slots, and the document sources fill indexes 3 and 4.
            object[] dsArr = new object[sources.Length + srcCount];

            for (int i = 0; i < sources.Length; i++)
            {
                dsArr[i] = sources[i];
            }

            if (document != null)
            {
                for (int i = 0; i < document.DataSources.Count; i++)
                {
                    dsArr[i + sources.Length] = document.DataSources[i];
                }
            }

            return dsArr;
        }

        #endregion
    }
}
