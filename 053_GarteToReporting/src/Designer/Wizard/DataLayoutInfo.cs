using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarteTo.Reporting.Wizards;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// Класс, описывающий макет построения данных отчёта по таблице/представлению.
	/// </summary>
	public class DataLayoutInfo
	{
		/// <summary>
		/// Возвращает или устанавливает список информации по полям.
		/// </summary>
		public IList<FieldLayoutInfo> FieldsLayout
		{
			// The setter accepts any list, including null, which would make FindFieldLayoutInfo
			// and the builders fail when they enumerate it.
			get { return _fieldsLayout; }
			set { _fieldsLayout = value; }
		}
		IList<FieldLayoutInfo> _fieldsLayout = new List<FieldLayoutInfo>();


		/// <summary>
		/// Возвращает или устанавливает количество колонок таблицы на отчёте.
		/// </summary>
		[DefaultValue(1)]
		public int ColumnsCount
		{
			get { return _columnsCount; }
			set { _columnsCount = value; }
		}
		int _columnsCount = 1;


		/// <summary>
		/// Возвращает или устанавливает ширину ячейки с заголовком поля.
		/// </summary>
		public double FieldTitleWidth
		{
			get { return _fieldTitleWidth; }
			set { _fieldTitleWidth = value; }
		}
		/// <summary>
		/// Defaults to 0, so a caption cell has no width until this is set.
		/// </summary>
		double _fieldTitleWidth;


		/// <summary>
		/// Возвращает или устанавливает тип отображения данных.
		/// </summary>
		public DataLayoutType DataLayoutType
		{
			get { return _dataLayoutType; }
			set { _dataLayoutType = value; }
		}
		DataLayoutType _dataLayoutType = DataLayoutType.List;


		/// <summary>
		/// Находит информацию о поле.
		/// </summary>
		/// <param name="name">Имя поля.</param>
		/// <returns>Информация о поле; null, если поле не найдено.</returns>
		public FieldLayoutInfo FindFieldLayoutInfo(string name)
		{
			// Returns the first match only; if several entries share a DataMember, the later ones
			// are never found.
			foreach (FieldLayoutInfo info in _fieldsLayout)
			{
				// Ordinal comparison is case-sensitive, so names must match DataMember exactly.
				if (string.Compare(name, info.DataMember, StringComparison.Ordinal) == 0)
				{
					return info;
				}
			}

			return null;
		}
	}
}
