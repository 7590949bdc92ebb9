/*
 * Lays out a card-style table report: each field in wizardData.DataLayoutInfo.FieldsLayout gets
 * its own Detail section, and each field with an aggregate function also gets its own Footer
 * section, so the fields stack vertically rather than sitting side by side. Each section holds a
 * title textbox and a value textbox, placed by passing one location vector by ref to both
 * CreateTextbox calls. CheckElementAdding consults the callback before each section and each
 * textbox is added, and a rejected section drops its textboxes and total too. Each accepted
 * section goes at GetSectionInsertLocation plus _topIndent, and the band's height grows to match;
 * the header step adds nothing.
 */
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.Designer.Wizard
{
    /// <summary>
    /// Реализует построитель отчёта по типу CardTable.
    /// </summary>
    public class CardTableBuilder: BaseTableBuilder
	{
        /// <summary>
        /// Добавить нижний колонтитул.
        /// </summary>
        /// <param name="dataBand">Область данных.</param>
        /// <param name="wizardData">Данные для построения отчёта.</param>
        /// <param name="callBack">Обработчик события добавления элементов.</param>
        protected override void AddFooterSection(DataBand dataBand, TableWizardData wizardData, ElementAddingCallBack callBack)
        {
            foreach (FieldLayoutInfo info in wizardData.DataLayoutInfo.FieldsLayout)
            {
                // Location is relative to the section and is reset for each field, so every footer
                // starts its textboxes at the same left indent.
                Vector location = new Vector(wizardData.LeftIndent, 0);

                // Fields without an aggregate function produce no footer and no total.
                if (info.AggregateFunction != null)
                {
                    Footer footer = new Footer();
                    footer.Name = CreateElementName(footer.GetType(), wizardData.DataSource, info.DataMember);
                    footer.Size = new Vector(0, _lineHeight);
                    footer.CanGrow = true;
                    footer.CanShrink = true;

                    // If the callback rejects the footer, no DataBandTotal is registered for this
                    // field either.
                    if (CheckElementAdding(footer, callBack))
                    {
                        // создаём итоги
                        DataBandTotal total = new DataBandTotal();
                        // The name links the total to the value textbox's GetTotal binding; for
                        // example, DataMember "Price" gives "PriceTotal" and the binding
                        // GetTotal("PriceTotal").
                        total.Name = string.Format("{0}Total", info.DataMember);
                        total.AggregateFunction = info.AggregateFunction;
                        if (total.AggregateFunction is AggregateFunctionFactory.Count)
                        {
                            // For Count, each row contributes the constant 1 instead of the
                            // field's value.
                            total.Expression = "1";
                        }
                        else
                        {
                            // For example, DataSource "Orders" and DataMember "Price" give
                            // GetData("Orders.Price").
                            total.Expression = string.Format("GetData(\"{0}.{1}\")", wizardData.DataSource, info.DataMember);
                        }

                        dataBand.Totals.Add(total);

                        ReportDataBinding textboxDataBinding = new ReportDataBinding("Value",
                            string.Format("GetTotal(\"{0}\")", total.Name));

                        // Поле с заголовком
                        TextBox textbox = this.CreateTextbox(wizardData, ref location, info, wizardData.DataLayoutInfo.FieldTitleWidth, total.Name);
                        // A rejected title textbox does not stop the value textbox from being
                        // checked and added.
                        if (CheckElementAdding(textbox, callBack))
                        {
                            footer.Controls.Add(textbox);
                        }

                        // Поле с данными
                        textbox = this.CreateTextbox(wizardData, ref location, info, textboxDataBinding);
                        if (CheckElementAdding(textbox, callBack))
                        {
                            footer.Controls.Add(textbox);
                        }

                        // Вычисление точки вставки и вставка элемента
                        footer.Location = GetSectionInsertLocation(dataBand, typeof(Footer)) + new Vector(0, _topIndent);

                        dataBand.Controls.Add(footer);
                        // The band keeps its width and grows by the footer plus the indent; for
                        // example, a height of 50 with a 20-high footer and _topIndent 5 becomes
                        // 75.
                        dataBand.Size = new Vector(dataBand.Size.Width, dataBand.Size.Height + footer.Size.Height + _topIndent);
                    }
                }
            }
        }


        /// <summary>
        /// Добавить секцию деталей.
        /// </summary>
        /// <param name="dataBand">Область данных отчёта.</param>
        /// <param name="wizardData">Данные построителя.</param>
        /// <param name="callBack">Обработчик события добавления элементов.</param>
        protected override void AddDetailSection(DataBand dataBand, TableWizardData wizardData, ElementAddingCallBack callBack)
        {
            // N fields yield N separate detail sections, each one _lineHeight tall.
            foreach (FieldLayoutInfo info in wizardData.DataLayoutInfo.FieldsLayout)
            {
                Detail detail = new Detail();
                detail.Name = CreateElementName(detail.GetType(), wizardData.DataSource, info.DataMember);
                detail.Size = new Vector(0, _lineHeight);
                detail.CanGrow = true;
                detail.CanShrink = true;

                if (CheckElementAdding(detail, callBack))
                {
                    // Location starts at the left indent for every detail section, so titles and
                    // values line up in columns across sections.
                    Vector location = new Vector(wizardData.LeftIndent, 0);

                    // This binding shows the current row's value for this field, for example
                    // GetData("Orders.Price").
                    ReportDataBinding textboxDataBinding = new ReportDataBinding("Value",
                            string.Format("GetData(\"{0}.{1}\")", wizardData.DataSource, info.DataMember));

                    // Поле с заголовком
                    TextBox textbox = CreateTextbox(wizardData, ref location, info, wizardData.DataLayoutInfo.FieldTitleWidth, info.Title);

                    // Each textbox is checked on its own, so either one can be left out while the
                    // section itself is still added.
                    if (CheckElementAdding(textbox, callBack))
                    {
                        detail.Controls.Add(textbox);
                    }

                    // Поле с данными
                    textbox = CreateTextbox(wizardData, ref location, info, textboxDataBinding);
                    if (CheckElementAdding(textbox, callBack))
                    {
                        detail.Controls.Add(textbox);
                    }

                    // Вычисление точки вставки и вставка элемента
                    detail.Location = GetSectionInsertLocation(dataBand, typeof(Detail)) + new Vector(0, _topIndent);
                    dataBand.Controls.Add(detail);
                    // Growing the band after each insert lets the next GetSectionInsertLocation
                    // call place the following section below this one.
                    dataBand.Size = new Vector(dataBand.Size.Width, dataBand.Size.Height + detail.Size.Height + _topIndent);
                }
            }
        }


        /// <summary>
        /// Добавить верхний колонтитул.
        /// </summary>
        /// <param name="dataBand">Область данных.</param>
        /// <param name="wizardData">Данные для построения отчёта.</param>
        /// <param name="callBack">Обработчик события добавления элементов.</param>
        protected override void AddHeaderSection(DataBand dataBand, TableWizardData wizardData, ElementAddingCallBack callBack)
        {
        }
    }
}
