/*
 * Restricts a new-element tool to left-button presses and, after the base tool paints, redraws the
 * instrument shown in the current view through its designer. The instrument is looked up again on
 * each access, so painting follows whichever view the manager currently holds.
 */
using System.Windows.Forms;

using GarteTo.Framework;
using GarteTo.Framework.Model;
using GarteTo.Framework.Model.Design;
using GarteTo.Framework.Model.Viewing;

namespace GarteTo.Instrumentation.Model.Design
{
    [ExcludeDocumentation]
    public class InstrumentationNewTool : NewElementTool
    {
        public InstrumentationNewTool(ViewManager manager, System.Type elementType)
            : base(manager, elementType)
        {
        }

        /// <summary>
        /// Null when the manager's view is not an ElementView, or when its element is not an
        /// Instrument.
        /// </summary>
        protected Instrument Instrument
        {
            get
            {
                if (Manager.View is ElementView)
                {
                    IElement element = (Manager.View as ElementView).Element;
                    return element as Instrument;
                }
                else
                    return null;
            }
        }

        public override void MouseDown(MouseArguments args)
        {
            // Presses of any other button never reach the base tool's handling.
            if (args.Button == MouseButtons.Left)
                base.MouseDown(args);
        }

        public override void Paint(PaintArguments args)
        {
            base.Paint(args);
            IElementDesignerHost host = (IElementDesignerHost)Manager.GetService(typeof(IElementDesignerHost));
            // Both a registered designer host and an instrument view are required; otherwise only
            // the base drawing appears.
            if (host != null && Instrument != null)
            {
                InstrumentationElementDesigner designer = host.GetDesigner(Instrument) as InstrumentationElementDesigner;
                designer.Paint(args, Manager.View, false);
            }
        }
    }
}
