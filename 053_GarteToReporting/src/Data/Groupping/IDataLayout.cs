using GarteTo.Framework;
using System.Collections.Generic;

namespace GarteTo.Reporting.Data.Groupping
{
	/// <summary>
	/// The full layout: a filter, sort keys, groupings and aggregates, each kept in list order.
	/// </summary>
	[ExcludeDocumentation]
	public interface IDataLayout
	{
		// фильтрация
		bool PassBy(object element);

		// список критериев сортировки
		IList<ISortDescription> Sorting { get; }

		// список критериев группировки
		IList<IGroupDescription> Groups { get; }

		// список агрегатов
		IList<IAggregateDescription> Aggregates { get; }
	}
}
