/*
 * Adds members to the report designer that read and write properties across the current selection.
 * Property access uses TypeDescriptor: GetPropertyDescriptor accepts only a browsable, writable
 * property of exactly the requested type. The merge, set and reset methods walk
 * Selection.Selection with that helper. Reads are folded into a MergablePropertyValue. Writes and
 * resets are recorded as ChangePropertyCommand entries inside a CompositeCommand so they can be
 * undone as a group. The same class also edits data-binding expressions of a single selected
 * control, makes unique names in template documents, supplies script snippets through a static
 * event, and handles localization and the ruler toggle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using GarteTo.Reporting.DOM;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Designer.Listeners;
using GarteTo.Reporting.Components;
using GarteTo.Framework.Licensing;
using GarteTo.Reporting.Licensing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Drawing.Design;
using System.Reflection;

namespace GarteTo.Reporting.Designer
{
    /// <summary>
    ///  Компонент для дизайна отчетов
    /// </summary>
    public partial class ReportDesigner : UserControl, IReportDesignerService, IServiceProvider, IMeasureUnitService, ILocalize, IUniqueNameService
    {
        /// <summary>
        /// Static, so one license value is shared by every designer instance.
        /// </summary>
        private static GarteToLicense license = null;
        static object syncLicense = new object();

        #region RequestCodeSnippets event

        /// <summary>
        /// Служба для поиска исходного кода.
        /// </summary>
        public static event EventHandler<RequestCodeSnippetsEventArgs> RequestCodeSnippets
        {
            // Static event backed by a shared handler field, so a single subscriber serves every
            // designer instance.
            add { requestCodeSnippetsHandler += value; }
            remove { requestCodeSnippetsHandler -= value; }
        }
        /// <summary>
        /// Событие для поиска сервиса для работы с исходным кодом репорта.
        /// </summary>
        /// <param name="language">Язык для поиска.</param>
        /// <returns>Поток, содержащий исходный код.</returns>
        internal static Stream OnRequestCodeSnippets(ScriptLanguage language)
        {
            RequestCodeSnippetsEventArgs e = new RequestCodeSnippetsEventArgs(language);

            // If there is a subscriber, it is called with a null sender and chooses the stream by
            // setting e.Stream. Only when nobody subscribes is the built-in Visual Basic resource
            // used, and every other language then gets null.
            if (requestCodeSnippetsHandler != null)
                requestCodeSnippetsHandler(null, e);
            else if (language == ScriptLanguage.VisualBasicNET)
            {
                // Each element of the resource is cast to a byte and written to a new memory
                // stream. The position is reset to 0 so readers start at the beginning instead of
                // at the end of the written data.
                int len = Properties.Resources.VB.Length;
                byte[] Buffer = new byte[len];
                for (int i = 0; i < len; i++)
                    Buffer[i] = (byte)Properties.Resources.VB[i];
                Stream s = new MemoryStream();
				s.Write(Buffer, 0, Buffer.Length);
                s.Position = 0;
                e.Stream = s;
            }
            else
                e.Stream = null;

            return e.Stream;
        }

        #endregion

        #region MergablePropertyValue struct

        /// <summary>
        /// структура, которая хранит объединеннные значения свойств
        /// </summary>
        public struct MergablePropertyValue
        {
            /// <summary>
            /// IsEmpty is true when no selected object supplied a value, and IsSingle when exactly
            /// one value was collected. Value holds the shared value, or the caller's default when
            /// the values differ or none exist.
            /// </summary>
            private bool isEmpty;
            private bool isSingle;
            private object value;

            /// <summary>
            /// свойство отсутствует в объединяемом списке
            /// </summary>
            public bool IsEmpty
            {
                get { return isEmpty; }
            }

            /// <summary>
            /// свойство для объекта был только одно
            /// </summary>
            public bool IsSingle
            {
                get { return isSingle; }
            }

            /// <summary>
            /// значение, если IsEmpty == false и IsSingle == false, то вернется значение первого встречающегося свойства
            /// </summary>
            public object Value
            {
                get { return value; }
            }

            internal MergablePropertyValue(bool isEmpty, bool isSingle, object value)
            {
                this.isEmpty = isEmpty;
                this.isSingle = isSingle;
                this.value = value;
            }
        }

        #endregion

        #region SelectionGroup methods

        /// <summary>
        /// A property qualifies only if it is browsable, its type equals propertyType exactly, and
        /// it is not read-only. Otherwise the method returns null and the calling loops skip that
        /// object. As a result, read-only properties are ignored even when only reading.
        /// </summary>
        private PropertyDescriptor GetPropertyDescriptor(object component, string propName, Type propertyType)
        {
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(component, new Attribute[]
                                                                                                           {
                                                                                                               BrowsableAttribute.Yes
                                                                                                           });
            PropertyDescriptor propertyDescriptor = propertyDescriptors[propName];
            if (propertyDescriptor == null || propertyDescriptor.PropertyType != propertyType ||
                !propertyDescriptor.IsBrowsable || propertyDescriptor.IsReadOnly)
                return null;
            return propertyDescriptor;
        }

        private bool EqualsObjects(object v1, object v2)
        {
            // Null matches only null. Otherwise the first value's Equals decides, so a null first
            // value against a non-null second one counts as different.
            return ((v1 == null && v2 == null) || (v1 != null && v1.Equals(v2)));
        }

        /// <summary>
        /// Возвращает свойство для объекта
        /// </summary>
        /// <param name="defaultValue">Значение по умолчанию свойства</param>
        /// <param name="propertyName">Название свойства для 1 объекта</param>
        /// <param name="propertyType">Тип свойство для 1 объекта</param>
        /// <param name="subPropertyName">Название вложенного свойства для 1 объекта</param>
        /// <param name="subPropertyType">Тип свойства для вложенного объекта </param>
        /// <returns>Объединяемое свойство</returns>
        public MergablePropertyValue GetSelectionMergablePropertyValue(object defaultValue, string propertyName, Type propertyType, string subPropertyName, Type subPropertyType)
        {
            List<object> values = new List<object>();

            // An object adds nothing if it lacks a matching property or its getter throws. The
            // exception is only logged, so one failing control does not stop the merge.
            foreach (object component in Selection.Selection)
            {
                PropertyDescriptor propertyDescriptor = GetPropertyDescriptor(component, propertyName,
                                                                              propertyType);
                if (propertyDescriptor == null) continue;
                try
                {
                    values.Add(propertyDescriptor.GetValue(component));
                }
                catch (Exception ex)
                {
                    GarteTo.Framework.Logging.Logger.WriteDebug("Cannot get value " + ex);
                }
            }

            // With a sub-property, each collected value is replaced by that value's own
            // sub-property, found by the same descriptor rules. Values without it are dropped, so
            // the merge below compares only the nested values.
            if ((!string.IsNullOrEmpty(subPropertyName)) && (subPropertyType != null) && (values.Count > 0))
            {
                List<object> childrenValues = new List<object>();

                foreach (object o in values)
                {
                    PropertyDescriptor propertyDescriptor = GetPropertyDescriptor(o, subPropertyName,
                                                                                  subPropertyType);
                    if (propertyDescriptor == null) continue;
                    try
                    {
                        childrenValues.Add(propertyDescriptor.GetValue(o));
                    }
                    catch (Exception ex)
                    {
                        GarteTo.Framework.Logging.Logger.WriteDebug("Cannot get value " + ex);
                    }
                }
                values = childrenValues;
            }

            // Worked example: widths 10 and 10 give (false, false, 10). One control with 10 gives
            // (false, true, 10). Widths 10 and 12 give (false, false, defaultValue), not the first
            // width. No values at all give (true, false, defaultValue).
            if (values.Count > 0)
            {
                for (int i = 1; i < values.Count; i++)
                    if (!EqualsObjects(values[0], values[i]))
                        return new MergablePropertyValue(false, false, defaultValue);
                return new MergablePropertyValue(false, values.Count == 1, values[0]);
            }
            return new MergablePropertyValue(true, false, defaultValue);
        }

        /// <summary>
        /// Возвращает свойство для объекта
        /// </summary>
        /// <param name="defaultValue">Значение по умолчанию свойства</param>
        /// <param name="propertyName">Название свойство для 1 объекта</param>
        /// <param name="propertyType">Тип свойство для 1 объекта</param>
        /// <returns>Объединяемое свойство</returns>
        public MergablePropertyValue GetSelectionMergablePropertyValue(object defaultValue, string propertyName, Type propertyType)
        {
            return GetSelectionMergablePropertyValue(defaultValue, propertyName, propertyType, null, null);
        }

        /// <summary>
        /// Делегат, возващает значение из текущего и нового значений
        /// </summary>
        /// <param name="oldValue">Старое значение</param>
        /// <param name="newValue">Новое значение</param>
        /// <returns>Новое значение</returns>
        public delegate object GetNewValueMethod(object oldValue, object newValue);

        /// <summary>
        /// Делегат, рассчитывающий новое значение
        /// </summary>
        /// <param name="oldValue">старое значение</param>
        /// <returns>новое расчетное значение</returns>
        public delegate object GetOldValueMethod(object oldValue);

        private delegate void RunPreviewFormDelegate(IReportSource reportSource);

        /// <summary>
        /// Метод устанавливает свойства объекта
        /// </summary>
        /// <param name="propertyName">Название свойства</param>
        /// <param name="propertyType">Тип свойства</param>
        /// <param name="getNewValueMethod">делегат для вычисления нового значения</param>
        /// <param name="newValue">Новое значение</param>
        public void SetSelectionPropertyValue(string propertyName, Type propertyType, GetNewValueMethod getNewValueMethod, object newValue)
        {
            // For each object: read the old value, pass it to the delegate, and skip the object if
            // the result equals the old value. Otherwise set it, then read it back so the command
            // records what the setter actually stored. All changes share one composite command, so
            // a single undo reverts the whole selection.
            CompositeCommand cmd = new CompositeCommand();
            try
            {
                foreach (object component in Selection.Selection)
                {
                    PropertyDescriptor propertyDescriptor = GetPropertyDescriptor(component, propertyName,
                                                                                  propertyType);
                    if (propertyDescriptor == null) continue;
                    object oldValue = propertyDescriptor.GetValue(component);
                    object componentValue = getNewValueMethod(propertyDescriptor.GetValue(component), newValue);
                    if (EqualsObjects(componentValue, oldValue)) continue;
                    propertyDescriptor.SetValue(component, componentValue);
                    componentValue = propertyDescriptor.GetValue(component);
                    cmd.Commands.Add(new ChangePropertyCommand(component, propertyName, componentValue, oldValue));
                }
                listener.UpdateElements();
            }
            catch (Exception ex)
            {
                // If any get, delegate call or set throws, the error is logged and changes already
                // applied to earlier objects are undone. The method then returns without recording
                // history or refreshing the view.
                GarteTo.Framework.Logging.Logger.WriteDebug("Cannot set property value " + ex);
                cmd.Undo();
                return;
            }

            // History and the view are touched only when at least one object really changed.
            if (cmd.Commands.Count > 0)
            {
                ((IReportDesignerService)this).AddCommand(cmd);
                UpdateView();
            }
        }

        /// <summary>
        /// Метод сбрасывает значение указанного свойства в DefaultValue.
        /// </summary>
        public Command ResetSelectionProperty(string propertyName, Type propertyType)
        {
            // Resets each object whose descriptor allows it and records the old and new values,
            // even if the reset left the value unchanged. The command is returned to the caller
            // and is not added to history or applied to the view here.
            CompositeCommand cmd = new CompositeCommand();

            foreach (object component in Selection.Selection)
            {
                PropertyDescriptor propertyDescriptor = GetPropertyDescriptor(component, propertyName,
                                                                              propertyType);

                if ((propertyDescriptor != null) && propertyDescriptor.CanResetValue(component))
                {
                    object oldValue = propertyDescriptor.GetValue(component);
                    propertyDescriptor.ResetValue(component);

                    object newValue = propertyDescriptor.GetValue(component);
                    cmd.Commands.Add(new ChangePropertyCommand(component, propertyName, newValue, oldValue));

                }

            }

            return cmd;
        }

        /// <summary>
        /// Проверить свойство на возможность сброса.
        /// </summary>
        public bool CanResetSelectionProperty(string propertyName, Type propertyType)
        {
            bool result = false;

            // Returns true as soon as any selected object can reset the property, and stops
            // looking at the first such object.
            foreach (object component in Selection.Selection)
            {
                PropertyDescriptor propertyDescriptor = GetPropertyDescriptor(component, propertyName,
                                                                                 propertyType);

                if (propertyDescriptor != null)
                {
                    result = result || propertyDescriptor.CanResetValue(component);
                }

                if (result) break;

            }
            return result;
        }

        /// <summary>
        /// Метод устанавливает значения свойства объекта
        /// </summary>
        /// <param name="propertyName">Название свойства</param>
        /// <param name="propertyType">Тип свойства</param>
        /// <param name="newValue">Новое значение</param>
        public void SetSelectionPropertyValue(string propertyName, Type propertyType, object newValue)
        {
            // Passes the requested value through unchanged, so every object receives newValue
            // whatever its current value.
            SetSelectionPropertyValue(propertyName, propertyType, delegate(object oldValue, object newV) { return newV; }
                , newValue);
        }

        /// <summary>
        /// метод устанавливает свойство объекта биндинга
        /// </summary>
        /// <param name="bindingName">название привязки</param>
        /// <param name="script">адрес объекта</param>
        public void SetSelectionPropertyBinding(string bindingName, string script)
        {
            // A null script is ignored. Other scripts are trimmed first, so a whitespace-only
            // script counts as empty and removes the binding.
            if (script == null) return;
            script = script.Trim();

            // Works only when the single selected object is a ReportControl. Multiple selections
            // and plain objects are left untouched.
            if (Selection.IsSingle)
            {
                ReportControl control = Selection.SelectedObject as ReportControl;
                if (control != null)
                {
                    ReportDataBinding dataBinding = control.DataBindings.FindBinding(bindingName);
                    bool backgroundJob = false;
                    string oldValue = "";

                    // Worked example: an existing expression "Fields.Name" with script "
                    // Fields.Name " trims to the same text, so nothing happens. An empty script
                    // removes the binding without adding one, and different text replaces it.
                    // oldValue stays "" when no binding existed.
                    if (dataBinding != null)
                    {
                        oldValue = dataBinding.Expression;
                        if (oldValue == script)
                            return;
                        control.DataBindings.Remove(dataBinding);
                        backgroundJob = true;
                    }
                    if (script.Length != 0)
                    {
                        control.DataBindings.Add(new ReportDataBinding(bindingName, script));
                        backgroundJob = true;
                    }
                    // Runs only when something was removed or added. It first reports the old and
                    // new expressions through ObjectBindingChanged, then refreshes the view with
                    // the document marked as changed, then updates the tools.
                    if (backgroundJob)
                    {
                        ((IReportDesignerService)this).ObjectBindingChanged(control, bindingName, oldValue, script);
                        DesignerToolArgs e = new DesignerToolArgs();
                        e.DocumentChanged = true;
                        e.UpdateView = true;
                        UpdateView(e);

                        UpdateTools();
                    }
                }
            }
        }

        /// <summary>
        /// метод возвращает значение свойства объекта
        /// </summary>
        /// <param name="bindigName">название значения</param>
        /// <returns>значение свойства, строка</returns>
        public string GetSelectionMergablePropertyBinding(string bindigName)
        {
            // Returns an empty string when the selection is not a single control or the control
            // has no binding of that name.
            string result = "";
            if (Selection.IsSingle)
            {
                ReportControl control = Selection.SelectedObject as ReportControl;

                if (control != null)
                {
                    ReportDataBinding dataBinding = control.DataBindings.FindBinding(bindigName);
                    if (dataBinding != null)
                        result = dataBinding.Expression;
                }
            }
            return result;
        }

        /// <summary>
        /// метод возвращает массив биндингов объекта
        /// </summary>
        /// <returns>массив переменных объекта</returns>
        public string[] GetSelectionPropertyBindingNames()
        {
            // Returns null rather than an empty array when the selection is not single or no
            // property carries ReportBindableAttribute.Yes. The names follow the order of the
            // descriptor collection.
            string[] result = null;
            if (Selection.IsSingle)
            {
                PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(Selection.SelectedObject, new Attribute[] { ReportBindableAttribute.Yes });

                if (propertyDescriptors.Count > 0)
                {
                    result = new string[propertyDescriptors.Count];
                    for (int i = 0; i < propertyDescriptors.Count; i++)
                        result[i] = propertyDescriptors[i].Name;
                }
            }
            return result;
        }
        #endregion

        #region ILocalize Members

        /// <summary>
        /// Вызывает локализацию дизайнера.
        /// </summary>
        public void Localize()
        {
            // lp is localized before LocalizeDesigner runs.
            lp.Localize();
            LocalizeDesigner();
        }
        #endregion

        #region Rulers events
        private void OnShowHideRulerClick(object sender, EventArgs e)
        {
            // Focus goes back to paintBox after the toggle, so keyboard input returns to the
            // drawing surface instead of staying on the clicked item.
            ShowRulers = !ShowRulers;
            paintBox.Focus();
        }

        #endregion

        #region IUniqueNameService Members

        /// <summary>
        /// Проверить, если имя объекта уникально для данного документа
        /// </summary>
        /// <param name="name">Имя объекта</param>
        /// <returns>true, если имя среди имен объектов документа еще не существует</returns>
        public bool IsUnique(string name)
        {
            // With no document, or a document that is not a template, every name counts as unique.
            // Only templates consult CheckExistName.
            if (Document == null) return true;
            if (!Document.IsTemplate) return true;
            return CheckExistName(name);
        }

        /// <summary>
        /// Возвращает уникальное имя для данного документа
        /// </summary>
        /// <param name="name">Имя объекта</param>
        /// <returns>Имя. Это имя будет уникальным для текущего документа</returns>
        /// <remarks>Этот метод возвращает входное имя, если текущий документ не является шаблоном</remarks>
        public string GetUniqueName(string name)
        {
            // Only template documents get a generated name from GetNewName. Otherwise the input
            // comes back unchanged.
            if (Document == null) return name;
            if (!Document.IsTemplate) return name;

            return GetNewName(name);
        }

        /// <summary>
        /// Возвращает уникальное имя для данного документа
        /// </summary>
        /// <param name="name">Имя объекта</param>
        /// <param name="usedNames">Имена, которые должны быть заняты</param>
        /// <returns>Имя. Это имя будет уникальным для текущего документа</returns>
        /// <remarks>Этот метод возвращает входное имя, если текущий документ не является шаблоном</remarks>
        public string GetUniqueName(string name, IList<string> usedNames)
        {
            if (Document != null && Document.IsTemplate)
            {
                // Takes the names from NameList plus the caller's usedNames as taken. It returns
                // the first free name among name, name1, name2 and so on. For example, if "Label"
                // and "Label1" are taken, the result is "Label2".
                Hashtable hash = NameList;
                if (usedNames != null)
                    foreach (string s in usedNames)
                        hash[s] = null;
                if (!hash.ContainsKey(name)) return name;

                for (int i = 1; i < int.MaxValue; i++)
                    if (!hash.ContainsKey(name + i.ToString()))
                        return name + i.ToString();
            }
            return name;
        }
        #endregion

        #region helper classes

        [ToolboxItem(false)]
        private class IgnoreClickToolStripMenuItem : ToolStripMenuItem
        {
            bool allowSelect;

            /// <summary>
            /// CanSelect reports the allowSelect field instead of the base menu item's answer.
            /// </summary>
            public override bool CanSelect { get { return allowSelect; } }
        }

        #endregion

        #region UnlicensedReportDesigner class

        internal class UnlicensedReportDesigner : ReportDesigner
        {
            /// <summary>
            /// Passes its own type to the base constructor.
            /// </summary>
            public UnlicensedReportDesigner()
                : base(typeof(UnlicensedReportDesigner)){ }

            internal void DoValidateLicense()
            {
                // Lets internal callers trigger the inherited ValidateLicense.
                ValidateLicense();
            }
        }
        #endregion

        internal bool ShowDeveloperHelp
        {
            get { return _showDeveloperHelp; }
            set { _showDeveloperHelp = value; }
        }
    }
}
