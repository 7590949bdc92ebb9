/*
 * Finds text elements whose font family is not a built-in name and gives each distinct family and
 * weight pair a FontSource. QueryFontSource answers from a cache, or registers a pending FontQuery
 * and asks the injected async method for bytes keyed by FontKey.ToString(). OnGetResult turns
 * those bytes into a cached FontSource and answers every pending query with that key string.
 * SetFontSource ties these together: it groups elements by FontKey, queries each key once, and
 * applies each answer to the elements grouped under it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GarteTo.ReportingServices.Viewer.Client.Fonts
{
    public class FontsManager
    {
        /// <summary>
        /// Cache of downloaded fonts, written only in OnGetResult and only when bytes arrived, so a
        /// failed download is requested again on the next query.
        /// </summary>
        private readonly Dictionary<FontKey, FontSource> fontSources = new Dictionary<FontKey, FontSource>();
        /// <summary>
        /// Callers waiting for a download; guarded by _fontQueriesLock, since OnGetResult is
        /// invoked by the injected async method.
        /// </summary>
        private readonly List<FontQuery> fontQueries = new List<FontQuery>();
        private object _fontQueriesLock = new object();

        /// <summary>
        /// Used as a set of family names the platform renders itself; every value is null.
        /// </summary>
        private static readonly Dictionary<string, object> defaultFontNames =
            new Dictionary<string, object>();

        /// <summary>
        /// Takes the key string and a callback for the key string and font bytes; when null, fonts
        /// are never downloaded.
        /// </summary>
        private readonly Action<string,Action<string, byte[]>> asyncFontSourceQueryMethod;

        static FontsManager()
        {
            defaultFontNames.Add("Arial", null);
            defaultFontNames.Add("Comic Sans MS", null);
            defaultFontNames.Add("Courier New", null);
            defaultFontNames.Add("Georgia", null);
            defaultFontNames.Add("Lucida Sans Unicode", null);
            defaultFontNames.Add("Portable User Interface", null);
            defaultFontNames.Add("Times New Roman", null);
            defaultFontNames.Add("Trebuchet MS", null);
            defaultFontNames.Add("Verdana", null);
            defaultFontNames.Add("Webdings", null);
        }

        private FontsManager(Action<string, Action<string, byte[]>> asyncFontSourceQueryMethod)
        {
            this.asyncFontSourceQueryMethod = asyncFontSourceQueryMethod;
        }

        /// <summary>
        /// Each call builds a separate manager with its own cache and pending list.
        /// </summary>
        internal static FontsManager GetInstance(Action<string, Action<string, byte[]>> asyncFontSourceQueryMethod)
        {
            return new FontsManager(asyncFontSourceQueryMethod);
        }

        /// <summary>
        /// A null name throws ArgumentNullException, as Dictionary.ContainsKey does; IsLoadedFont
        /// checks for null first.
        /// </summary>
        public static bool IsDefaultFont(string fontFamily)
        {
            return defaultFontNames.ContainsKey(fontFamily);
        }

        public bool IsLoadedFont(FontKey fontKey)
        {
            if (fontKey.Family != null && defaultFontNames.ContainsKey(fontKey.Family))
                return true;
            return fontSources.ContainsKey(fontKey);
        }

        /// <summary>
        /// Answers with null when the family is null or built-in, with the cached FontSource when
        /// present, otherwise later from OnGetResult, or with null if there is no download method.
        /// </summary>
        public void QueryFontSource(FontKey fontKey, Action<FontKey, FontSource> callBack)
        {
            if (fontKey.Family == null || defaultFontNames.ContainsKey(fontKey.Family))
            {
                callBack(fontKey, null);
                return;
            }

            FontSource fontSource = null;
            fontSources.TryGetValue(fontKey, out fontSource);

            if (fontSource != null)
            {
                callBack(fontKey, fontSource);
                return;
            }

            if (asyncFontSourceQueryMethod != null)
            {
                // The query is registered before the request, so a result delivered synchronously
                // inside asyncFontSourceQueryMethod still finds it.
                lock (_fontQueriesLock)
                {
                    fontQueries.Add(new FontQuery(fontKey, callBack));
                }
                asyncFontSourceQueryMethod(fontKey.ToString(), OnGetResult);
                return;
            }

            callBack(fontKey, null);
        }

        /// <summary>
        /// Walks the element's tree, then issues one query per distinct FontKey; each answer is
        /// applied to every element grouped under that key.
        /// </summary>
        public void SetFontSource(DependencyObject control)
        {
            var fonts = new Dictionary<FontKey, List<DependencyObject>>(64);
            GetFontKeyForControl(control, fonts, control);
            if (fonts.Count > 0)
            {
                var query = new SetFontQuery(control, fonts);
                foreach (var fontKey in fonts.Keys)
                {
                    QueryFontSource(fontKey, query.OnGetFontSource);
                }
            }
        }

        /// <summary>
        /// Records ownerFornts under the FontKey of control; inlines of a TextBlock are recorded
        /// under the TextBlock itself, while each visual child of another element is its own owner.
        /// TextBox content is not walked.
        /// </summary>
        private void GetFontKeyForControl(DependencyObject control,
            Dictionary<FontKey, List<DependencyObject>> fontKeys, DependencyObject ownerFornts)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            if (fontKeys == null)
                throw new ArgumentNullException("fontKeys");
            FontKey fontKey = new FontKey();
            if (ownerFornts == null)
                ownerFornts = control;
            FontFamily fontFamily = null;
            if (control is TextBlock)
            {
                TextBlock textBlock = control as TextBlock;
                fontFamily = textBlock.FontFamily;
                fontKey.Weight = textBlock.FontWeight;
                foreach (var inline in textBlock.Inlines)
                {
                    GetFontKeyForControl(inline, fontKeys, control);
                }
            }
            else if (control is TextBox)
            {
                TextBox textBox = control as TextBox;
                fontFamily = textBox.FontFamily;
                fontKey.Weight = textBox.FontWeight;
            }
            else if (control is Inline)
            {
                Inline inline = control as Inline;
                fontFamily = inline.FontFamily;
                fontKey.Weight = inline.FontWeight;
            }
            else
            {
                // Elements that are not text elements leave fontFamily null, so they only recurse
                // and record nothing.
                int count = VisualTreeHelper.GetChildrenCount(control);
                for (int index = 0; index < count; index++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(control, index);
                    GetFontKeyForControl(child, fontKeys, child);
                }
            }
            fontKey.Family = fontFamily == null ? null : fontFamily.Source;
            if (String.IsNullOrEmpty(fontKey.Family) || IsDefaultFont(fontKey.Family))
                return;
            if (fontKey.Family.StartsWith("http://"))
                return;
            List<DependencyObject> dependencyObjects;
            // Elements with the same family and weight share one list, so the font is requested
            // once; two bold runs of one family in a TextBlock add that TextBlock twice under one
            // key.
            if (!fontKeys.TryGetValue(fontKey, out dependencyObjects))
            {
                dependencyObjects = new List<DependencyObject>();
                fontKeys[fontKey] = dependencyObjects;
            }
            dependencyObjects.Add(ownerFornts);
        }

        /// <summary>
        /// Null or empty data gives a null FontSource, which is still passed to waiting callers but
        /// not cached.
        /// </summary>
        private void OnGetResult(string fontKeyStr, byte[] fontData)
        {
            FontSource fontSource = null;
            if (fontData != null && fontData.Length > 0)
            {
                MemoryStream memStream = new MemoryStream(fontData);
                fontSource = new FontSourceWrap(memStream);
            }
            if (fontSource != null)
            {
                lock (_fontQueriesLock)
                {
                    // Key strings are compared because only the string went to the download
                    // method; the first matching query supplies the FontKey to cache under.
                    foreach (var fontQuery in fontQueries)
                    {
                        FontKey key = fontQuery.FontKey;
                        if (key.ToString() == fontKeyStr)
                        {
                            if (fontSources.ContainsKey(fontQuery.FontKey))
                                fontSources[fontQuery.FontKey] = fontSource;
                            else
                                fontSources.Add(fontQuery.FontKey, fontSource);
                            break;
                        }
                    }
                }
            }
            // Answers and removes every pending query with this key string, so two callers waiting
            // for one font both get this result; callbacks run while the lock is held. Walking
            // backwards keeps RemoveAt from shifting entries not yet visited.
            lock (_fontQueriesLock)
            {
                for (int index = fontQueries.Count - 1; index >= 0; index--)
                {
                    if (fontQueries[index].OnGetResult(fontKeyStr, fontSource))
                    {
						if( index < fontQueries.Count )
							fontQueries.RemoveAt(index);
					}
                }
            }
        }

        /// <summary>
        /// Pairs a waiting callback with its key; OnGetResult reports whether the key string
        /// matched and the callback ran.
        /// </summary>
        private class FontQuery
        {
            private readonly FontKey fontKey;
            private readonly Action<FontKey, FontSource> callBack;

            public FontQuery(FontKey fontKey, Action<FontKey, FontSource> callBack)
            {
                this.fontKey = fontKey;
                this.callBack = callBack;
            }

            public bool OnGetResult(string fontKeyStr, FontSource fontSource)
            {
                if (fontKeyStr == fontKey.ToString())
                {
                    callBack(fontKey, fontSource);
                    return true;
                }
                else
                    return false;
            }

            public FontKey FontKey
            {
                get { return fontKey; }
            }
        }

        /// <summary>
        /// Holds the element groups of one SetFontSource call, so answers to its queries reach only
        /// elements from that walk.
        /// </summary>
        private class SetFontQuery
        {
            private Dictionary<FontKey, List<DependencyObject>> fontKeys;

            public SetFontQuery(DependencyObject control,
                Dictionary<FontKey, List<DependencyObject>> fontKeys)
            {
                this.fontKeys = fontKeys;
            }

            public void OnGetFontSource(FontKey fontKey, FontSource fontSource)
            {
                List<DependencyObject> dependencyObjects;
                if (fontKeys.TryGetValue(fontKey, out dependencyObjects))
                {
                    foreach (var dependencyObject in dependencyObjects)
                    {
                        // A null fontSource is passed on too, as happens when the download gave no
                        // bytes.
                        FontUtils.SetFontSource(dependencyObject, fontSource);
                    }
                }
            }
        }

        /// <summary>
        /// FontSource built from downloaded bytes that also keeps the MemoryStream it reads from.
        /// </summary>
        private class FontSourceWrap : FontSource
        {
            private Stream stream;

            public FontSourceWrap(Stream stream)
                : base(stream)
            {
                this.stream = stream;
            }

            public Stream Stream
            {
                get { return stream; }
            }
        }
    }
}
