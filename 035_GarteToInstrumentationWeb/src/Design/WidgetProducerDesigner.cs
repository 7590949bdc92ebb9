/*
 * Gives the web control a design-time editor. The designer verb and the default action both open a
 * maximized ribbon designer form on the control's instrument. That instrument is rebuilt from the
 * control's serialized XML, or created fresh with the name "Instrument" when that text is empty.
 * When the dialog closes with OK, the edited instrument is serialized back into InstrumentData and
 * the change is reported to the design host.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.Design;

namespace GarteTo.Instrumentation.Web.Design
{
    public class WidgetProducerDesigner : ControlDesigner
    {
        #region ControlDesigner implementation
		/// <summary>
		/// A new collection is built on each read; its single verb's handler leads to the same
		/// editing routine as the default action.
		/// </summary>
		public override DesignerVerbCollection Verbs
        {
            get
            {
                return new DesignerVerbCollection(new DesignerVerb[] 
				{
					new DesignerVerb("Run Designer", new EventHandler(RunDesigner))
				});
            }
        }
        public override void DoDefaultAction()
        {
            ExecuteDesigner();
        }

        private void RunDesigner(object sender, EventArgs e)
        {
            ExecuteDesigner();
        }
        private void ExecuteDesigner()
        {
            using (GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.RibbonDesignerForm designerForm 
                = GarteTo.Instrumentation.Model.Instrument.CreateInstrumentRibbonDesignerForm())
            {
                designerForm.WindowState = FormWindowState.Maximized;
                WidgetProducer widgetProducer = Component as WidgetProducer;
                GarteTo.Instrumentation.Model.Instrument instrument = null;
                // This is raw XML from the control, not the encoded InstrumentData form, and it is
                // also the old value reported when the edit is committed.
                string data = widgetProducer.SerializeInstrument();

                try
                {
                    // An empty string means there is nothing to restore, so a fresh instrument is
                    // made; the "as" cast yields null if the text holds some other type.
                    if (data.Length > 0)
                        instrument =
                            GarteTo.Framework.Serialization.XSerializationManager.Read(new System.IO.StringReader(data))
                            as
                            GarteTo.Instrumentation.Model.Instrument;
                    else
                    {
                        instrument = new GarteTo.Instrumentation.Model.Instrument();
                        instrument.Name = "Instrument";
                    }
                }
                catch (Exception ex)
                {    
                    // On a read failure the message and stack trace are shown and instrument stays
                    // null, so the form opens with no instrument.
                    System.Windows.Forms.MessageBox.Show(ex.Message+"!!!"+ex.StackTrace);
                }

                designerForm.Instrument = instrument;

                if (designerForm.ShowDialog() == DialogResult.OK)
                {
                    System.IO.StringWriter sw = new System.IO.StringWriter();
                    GarteTo.Framework.Serialization.XSerializationManager.Write(designerForm.Instrument, sw);
                    // Raw XML is assigned here; the InstrumentData setter reads text that does not
                    // start with '{' directly, without decoding.
                    widgetProducer.InstrumentData = sw.GetStringBuilder().ToString();
                    PropertyDescriptorCollection props = TypeDescriptor.GetProperties(widgetProducer);
                    PropertyDescriptor prop = props.Find("InstrumentData", false);
                    // Notifies the component change service so the host treats the property as
                    // modified and persists the new value.
                    RaiseComponentChanged(prop, data, widgetProducer.InstrumentData);                    
                }
            }
        }
        #endregion
    }
}
