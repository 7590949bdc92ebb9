/*
 * Supplies the context and services that type editors ask for when one property of one instance is
 * edited. It exposes the descriptor, container and instance, answers requests for
 * IWindowsFormsEditorService with itself and passes every other service request to the designer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs
{
    /// <summary>
    /// Провайдер сервисов, нужный для обработки многих события дизайнера.
    /// </summary>
    internal class EditorContextServiceProvider : ITypeDescriptorContext, IServiceProvider, IWindowsFormsEditorService
    {
        PropertyDescriptor _propertyDescriptor;
        IContainer _container;
        object _instance;
        IReportDesignerService _designer;

        public EditorContextServiceProvider(PropertyDescriptor propertyDescriptor, 
            IContainer container, IReportDesignerService designer, object instance)
        {
            _propertyDescriptor = propertyDescriptor;
            _container = container;
            _instance = instance;
            _designer = designer;
        }

        #region IServiceProvider Members

        public object GetService(Type serviceType)
        {
            // Returning this lets an editor open dialogs through ShowDialog below, while other
            // types go to the designer, which must also implement IServiceProvider or the cast
            // throws.
            if (typeof(IWindowsFormsEditorService) == serviceType)
                return this;
            return ((IServiceProvider)_designer).GetService(serviceType);
        }

        public IContainer Container
        {
            get { return _container; }
        }

        public object Instance
        {
            get { return _instance; }
        }

        public void OnComponentChanged()
        {
        }

        /// <summary>
        /// Always returns true, so editors are never refused a change, and OnComponentChanged above
        /// sends no notification.
        /// </summary>
        public bool OnComponentChanging()
        {
            return true;
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return _propertyDescriptor; }
        }

        #endregion

        #region IWindowsFormsEditorService Members

        public void CloseDropDown()
        {
        }

        /// <summary>
        /// Drop-down editors get no host here: DropDownControl shows nothing and returns at once.
        /// </summary>
        public void DropDownControl(System.Windows.Forms.Control control)
        {
        }

        public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form dialog)
        {
            return dialog.ShowDialog();
        }

        #endregion
    }
}
