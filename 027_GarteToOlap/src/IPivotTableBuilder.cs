namespace GarteTo.Olap
{
	/// <summary>
	/// Используется классом <see cref="Painter"/> для построения изображения соответствующего внутреннему состоянию объектов класса Pivot.
	/// </summary>
	[GarteTo.Framework.ExcludeDocumentation]
	public interface IPivotTableBuilder
	{
		/// <summary>
		/// Builds the cell of field item.
		/// </summary>
        void BuildFieldItem(PivotTableBuilderParameter param, FieldItem fieldItem, Shift shift);

		/// <summary>
		/// Builds the cell of the field caption.
		/// </summary>
        void BuildFieldCaption(PivotTableBuilderParameter param);

		/// <summary>
		/// Builds the cell of the fact.
		/// </summary>
		/// <param name="value">The value of the fact.</param>
        void BuildFact(PivotTableBuilderParameter param, double value);

		/// <summary>
		/// Builds the cell of the empty fact.
		/// </summary>
        void BuildEmptyFact(PivotTableBuilderParameter param);

		/// <summary>
		/// Builds the cell of the text.
		/// </summary>
		/// <param name="caption">The text of the cell.</param>
		void BuildCell(PivotTableBuilderParameter param, string caption);

        /// <summary>
        /// Unlike the Build methods, this one takes headline settings from the export namespace for
        /// drawing a head cell.
        /// </summary>
        void DrawCellHead(Export.HeadlineSettings head, PivotTableBuilderParameter param);
	}
}
