/*
 * Resolves the font sources that text elements in a visual tree need, loading fonts that are not
 * built in through an asynchronous query supplied by the caller and caching them by family and
 * weight. SetFontSource walks the tree into a map from FontKey to owner elements. It then calls
 * QueryFontSource for each key, with a SetFontQuery callback that applies the result through
 * FontUtils.SetFontSource. QueryFontSource answers at once for null families, built-in fonts and
 * cached sources. Otherwise it queues a FontQuery and passes the key's string form and OnGetResult
 * to the query method, and OnGetResult wraps the returned bytes, caches them and fires every
 * matching pending query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GarteTo.Reporting.Silverlight.Client.Fonts
{
    public class FontsManager
    {
        /// <summary>
        /// Names of the fonts treated as built in; only the keys are used, and lookups use the
        /// dictionary's default case-sensitive string comparison.
        /// </summary>
        private static readonly Dictionary<string, object> defaultFontNames;
        /// <summary>
        /// Called with a key string and a completion callback that receives that string and the
        /// font bytes; GetInstance replaces it on each call.
        /// </summary>
        private Action<string, Action<string, byte[]>> asyncFontSourceQueryMethod;
        /// <summary>
        /// Shared instance handed out by GetInstance, so the cache and pending queries are shared
        /// by every caller.
        /// </summary>
        private static FontsManager instance;

        static FontsManager()
        {
            defaultFontNames = new Dictionary<string, object>();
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

        private Dictionary<FontKey, FontSource> fontSources = new Dictionary<FontKey, FontSource>();
        private List<FontQuery> fontQueries = new List<FontQuery>();
        /// <summary>
        /// A pending request: remembers the full FontKey and its callback until a result arrives
        /// that carries only the key's string form.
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

            /// <summary>
            /// Matches on the string form, so the callback gets back the original FontKey rather
            /// than one rebuilt from the string; returns true so the caller can drop the query.
            /// </summary>
            public bool OnGetResult(string fontKeyStr, FontSource fontSource)
            {
                if (fontKeyStr == fontKey.ToString())
                {
                    callBack(fontKey, fontSource);
                    
                    return true;
                }
                return false;
            }

            public FontKey FontKey
            {
                get { return fontKey; }
            }
        }
        
        private FontsManager(Action<string, Action<string, byte[]>> asyncFontSourceQueryMethod)
        {
            this.asyncFontSourceQueryMethod = asyncFontSourceQueryMethod;
        }

        /// <summary>
        /// The first call creates the instance; later calls keep its cache and pending queries and
        /// only swap the query method.
        /// </summary>
        internal static FontsManager GetInstance(Action<string, Action<string, byte[]>> asyncFontSourceQueryMethod)
        {
            if (instance == null)
            {
                instance = new FontsManager(asyncFontSourceQueryMethod);
            }
            else
            {
                instance.asyncFontSourceQueryMethod = asyncFontSourceQueryMethod;
            }
            return instance;
        }

        public static bool IsDefaultFont(string fontFamily)
        {
            return defaultFontNames.ContainsKey(fontFamily);
        }

        /// <summary>
        /// A key counts as loaded only if its family is built in or a source was cached; failed
        /// loads never reach the cache, so they stay unloaded and are asked for again.
        /// </summary>
        public bool IsLoadedFont(FontKey fontKey)
        {

            // Если шрифт дефолтный для SLв то считаем его как загруженый  
            if (fontKey.Family != null && defaultFontNames.ContainsKey(fontKey.Family))
                return true;

            // ключ шрифта не известен значит мы его даже не загружали
            return fontSources.ContainsKey(fontKey);
        }
        
        /// <summary>
        /// The callback may run synchronously, before this returns, or later from OnGetResult; it
        /// receives null when the font is built in or cannot be loaded.
        /// </summary>
        public void QueryFontSource(FontKey fontKey, Action<FontKey, FontSource> callBack)
        {
            if (fontKey.Family == null
                || defaultFontNames.ContainsKey(fontKey.Family))
            {
                // Default font in SL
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
                // The query is queued before the method is called so that a method that answers
                // synchronously still finds it in OnGetResult; a repeated request for the same key
                // queues again and calls the method again.
                fontQueries.Add(new FontQuery(fontKey, callBack));
                asyncFontSourceQueryMethod(fontKey.ToString(), OnGetResult);
            }
            else
                // Не можем загрузить шрифт
                callBack(fontKey, null);
        }

        /// <summary>
        /// The result carries only the key string, so it is matched to pending queries by that
        /// string.
        /// </summary>
        private void OnGetResult(string fontKeyStr, byte[] fontData)
        {
            FontSource fontSource = null;
            if (fontData != null && fontData.Length > 0)
            {
                // Если fontData == null или пустой массив то шрифт не нашли и fontSource останется null
                var ms = new MemoryStream(fontData);
                fontSource = new FontSourceWrap(ms);
            }
            // The source is cached under the FontKey of the first pending query whose string
            // matches, because the result does not carry the FontKey itself.
            if (fontSource != null)
                foreach (var fq in fontQueries)
                    if (fq.FontKey.ToString() == fontKeyStr)
                    {
                        fontSources[fq.FontKey] = fontSource;
                        break;
                    }

            // Walks backwards so that RemoveAt does not shift queries not yet visited; every
            // matching query fires, even when fontSource is null. The count check keeps the index
            // valid if a callback changed the list.
            for (var i = fontQueries.Count - 1; i >= 0; i--)
            {
                if (fontQueries[i].OnGetResult(fontKeyStr, fontSource))
                    if (i < fontQueries.Count)
                    {
                        fontQueries.RemoveAt(i);
                    }
            }
        }

        /// <summary>
        /// One SetFontQuery serves all keys found under the control, so each result is applied to
        /// every element recorded for its key.
        /// </summary>
        public void SetFontSource(DependencyObject control)
        {
            Dictionary<FontKey, List<DependencyObject>> fontKeys = new Dictionary<FontKey, List<DependencyObject>>(64);
            GetFontKeyForControl(control, fontKeys, control);
            if (fontKeys.Count > 0)
            {
                SetFontQuery spq = new SetFontQuery(control, fontKeys);
                foreach (var fontKey in fontKeys.Keys)
                {
                    QueryFontSource(fontKey, spq.OnGetFontSource);
                }
            }
        }

        /// <summary>
        /// Records control's family and weight under ownerFornts. A TextBlock also scans its
        /// inlines with itself as owner, so inline fonts end up on the TextBlock; other elements
        /// not handled here only recurse into their visual children, each as its own owner.
        /// </summary>
        private void GetFontKeyForControl(DependencyObject control, Dictionary<FontKey, List<DependencyObject>> fontKeys, DependencyObject ownerFornts)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            if (fontKeys == null)
            {
                throw new ArgumentNullException("fontKeys");
            }

            FontKey fontKey = new FontKey();

            if (ownerFornts == null)
            {
                ownerFornts = control;
            }


            FontFamily fontFamily = null;
            if (control is TextBlock)
            {
                TextBlock tb = control as TextBlock;
                fontFamily = tb.FontFamily;
                fontKey.Weight = tb.FontWeight;

                foreach (var iline in tb.Inlines)
                {
                    GetFontKeyForControl(iline, fontKeys, control);
                }
            }
            else if (control is TextBox)
            {
                TextBox tbox = control as TextBox;
                fontFamily = tbox.FontFamily;
                fontKey.Weight = tbox.FontWeight;
            }
            else if (control is Inline)
            {
                Inline il = control as Inline;
                fontFamily = il.FontFamily;
                fontKey.Weight = il.FontWeight;
            }
            else
            {
                int childrenCount = VisualTreeHelper.GetChildrenCount(control);
                for (int i = 0; i < childrenCount; i++)
                {
                    DependencyObject chld = VisualTreeHelper.GetChild(control, i);
                    GetFontKeyForControl(chld, fontKeys, chld);
                }
            }

            // For elements other than TextBlock, TextBox and Inline the family stays null, so they
            // return at the next check after recursing.
            fontKey.Family = fontFamily == null ? null : fontFamily.Source;

            if (string.IsNullOrEmpty(fontKey.Family) 
                || IsDefaultFont(fontKey.Family))
            {
                // Пустое название шрифта - значит скорее всего у родительского контрола прописан стиль или тема
                return;
            }

            if (fontKey.Family.StartsWith("http://"))
            {
                return;
            }

            List<DependencyObject> fonts;
            if (!fontKeys.TryGetValue(fontKey, out fonts))
            {
                fonts = new List<DependencyObject>();
                fontKeys[fontKey] = fonts;
            }

            // One owner can be added more than once under a key, such as a TextBlock and one of
            // its inlines that share family and weight.
            fonts.Add(ownerFornts);
        }


        private class SetFontQuery
        {
            private Dictionary<FontKey, List<DependencyObject>> fontKeys;

            public SetFontQuery(DependencyObject control, Dictionary<FontKey, List<DependencyObject>> fontKeys)
            {
                this.fontKeys = fontKeys;
            }

            /// <summary>
            /// Applies the result, which may be null, to every owner element gathered for this key.
            /// </summary>
            public void OnGetFontSource(FontKey fontKey, FontSource fontSource)
            {
                List<DependencyObject> fonts;
                if (fontKeys.TryGetValue(fontKey, out fonts))
                {
                    foreach (var f in fonts)
                    {
                        FontUtils.SetFontSource(f, fontSource);
                    }
                }
            }

        }

        /// <summary>
        /// A FontSource built from a stream, which it also keeps and exposes as Stream.
        /// </summary>
        private class FontSourceWrap : FontSource
        {
            private Stream stream;

            public Stream Stream
            {
                get { return stream; }
            }

            public FontSourceWrap(Stream stream)
                :base(stream)
            {
                this.stream = stream;
            }
        }
    }
    /// <summary>
    /// Identifies a font by family name and weight; its string form is what the query method
    /// receives and what results are matched against.
    /// </summary>
    public struct FontKey
    {
        public string Family;
        public FontWeight Weight;

        public override string ToString()
        {
            var sb = new StringBuilder(256);
            sb.Append(Family);
            sb.Append("; ");
            sb.Append(Weight.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// A null family adds 0, so the hash then depends on the weight alone.
        /// </summary>
        public override int GetHashCode()
        {
            return (Family == null ? 0 : Family.GetHashCode()) + Weight.GetHashCode();
        }
    }
}
