/*
 * Gives code inside the assembly read access to an Instrument.
 */
using GarteTo.Instrumentation.Model;

namespace GarteTo.Instrumentation.Windows.Forms
{
    interface IInstrumentSource
    {
        Instrument Instrument { get; }
    }
}
