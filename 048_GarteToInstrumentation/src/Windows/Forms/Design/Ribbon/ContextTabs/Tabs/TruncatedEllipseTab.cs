/*
 * Builds the ribbon context tab for a truncated ellipse; the ElementType attribute ties the tab to
 * that model type. The constructor creates subgroups for fill and stroke, for start and sweep
 * angles, and for a binding combo box. The first two go into the appearance group, and the combo
 * box items go into the bindings group.
 */
using System;
using GarteTo.Instrumentation.Model;
using GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.SubGroups;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.ContextTabs.Tabs
{
    [ElementType(typeof(TruncatedEllipse))]
    internal class TruncatedEllipseTab : BaseTab
    {
        private FillAndStrokeSubGroup _fillStrokeGroup;
        private StartAndSweepAngleSubGroup _startSweepAngleGroup;
        private BindingComboBoxSubGroup _bindingComboGroup;

        /// <summary>
        /// Инициализирует контекстную вкладку для эллипса
        /// </summary>
        /// <param name="elementType">Типовое описание редактоируемого эллипса</param>
        /// <param name="contextManager">Контекстный менеджер, предоставляющий данные по контексту</param>
        public TruncatedEllipseTab(Type elementType, ContextTabManager contextManager)
            : base(elementType, contextManager)
        {
            _fillStrokeGroup = new FillAndStrokeSubGroup(ContextManager);
            _startSweepAngleGroup = new StartAndSweepAngleSubGroup(ContextManager);
            // The context manager lays both subgroups out inside AppearenceGroup, with this tab
            // passed as their owner.
            contextManager.BuildUpGroup(AppearenceGroup, new object[]{ _fillStrokeGroup, _startSweepAngleGroup }, this);

            _bindingComboGroup = new BindingComboBoxSubGroup(ContextManager);
            // The items are copied as an array snapshot, so items added to the subgroup later will
            // not appear in BindingsGroup.
            BindingsGroup.Items.AddRange(_bindingComboGroup.Items.ToArray());
        }
    }
}
