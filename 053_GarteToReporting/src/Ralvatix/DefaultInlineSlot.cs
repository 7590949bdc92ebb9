/*
 * Builds a report slot with a fresh ReportManager and registers five Ralvatix table data sources
 * in it, one per fixed table id, before handing the slot back; each call yields a new manager.
 */
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Ralvatix.Data;

namespace GarteTo.Reporting.Ralvatix
{
    /// <summary>
    /// Declares the default container of <see cref="ReportManager"/>.
    /// </summary>
    public static class DefaultInlineSlot
    {
        /// <summary>
        /// Provides the default container of <see cref="ReportManager"/>.
        /// </summary>
        /// <returns>A created <see cref="InlineReportSlot"/>.</returns>
        public static InlineReportSlot GetSlot()
        {
            var slot = new InlineReportSlot
            {
                manager = new ReportManager(),
            };

            // Each name is used three times, as the key in DataSources and as the source's Name
            // and TableName, so a rename here changes all three together.
            string inputAnalogTable = "Входная аналоговая";
            string outputAnalogTable = "Аналоговая выходная";
            string inputDiscreteTable = "Входная дискретная";
            string outputDiscreteTable = "Дискретная выходная";
            string manualInputTable = "Ручной ввод";

            // Every source is a plain RalvatixTableDataSource that differs only in name and
            // TableId; TableId is the id used with RalvatixDataBase, as RalvatixRecordDataSource
            // does with the TableId it inherits.
            slot.Manager.DataSources.Add(
                inputAnalogTable,
                new RalvatixTableDataSource {
                                            Name = inputAnalogTable,
                                            TableId = 131073,
                                            TableName = inputAnalogTable,
                }
            );

            slot.Manager.DataSources.Add(
                outputAnalogTable,
                new RalvatixTableDataSource {
                                            Name = outputAnalogTable,
                                            TableId = 131074,
                                            TableName = outputAnalogTable,
                }
            );
            slot.Manager.DataSources.Add(
                inputDiscreteTable,
                new RalvatixTableDataSource {
                                            Name = inputDiscreteTable,
                                            TableId = 131075,
                                            TableName = inputDiscreteTable,
                }
            );
            slot.Manager.DataSources.Add(
                outputDiscreteTable,
                new RalvatixTableDataSource() {
                                              Name = outputDiscreteTable,
                                              TableId = 131076,
                                              TableName = outputDiscreteTable,
                }
            );
            slot.Manager.DataSources.Add(
                manualInputTable,
                new RalvatixTableDataSource() {
                                              Name = manualInputTable,
                                              TableId = 131081,
                                              TableName = manualInputTable,
                }
            );

            return slot;
        }
    }
}
