// Part of the stand-in for the 1C:Enterprise 8.2 COM connector (see COMConnector.cs): the
// external connection to a small demo information base held in memory. Its configuration has the
// catalogs Контрагенты and Номенклатура, the document Заказ with its tabular section СоставЗаказа,
// the accumulation register ЗаказыПокупателей (posted from the orders) and the enum СтатусЗаказа;
// its data are the orders of 2009.
using System;
using System.Collections.Generic;
using System.Data;

namespace V82
{
	/// <summary>
	/// An external connection: the metadata, the enum managers, queries over the base's tables.
	/// </summary>
	public class InfoBase
	{
		private readonly Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
		private readonly ConfigurationMetadata metadata = new ConfigurationMetadata();
		private readonly NamedValues enums = new NamedValues();

		internal InfoBase()
		{
			DataTable customers = AddTable("Справочник.Контрагенты", metadata.Catalogs.Add("Контрагенты"), "Ссылка", "Наименование");
			DataTable products = AddTable("Справочник.Номенклатура", metadata.Catalogs.Add("Номенклатура", "Цена"), "Ссылка", "Наименование");
			MetadataObject order = metadata.Documents.Add("Заказ", "Контрагент", "СтатусДокумента", "СуммаДокумента");
			DataTable orders = AddTable("Документ.Заказ", order, "Ссылка", "Номер", "Дата", "ПометкаУдаления");
			DataTable lines = AddTable("Документ.Заказ.СоставЗаказа",
				order.TabularSections.Add("СоставЗаказа", "Номенклатура", "Количество", "Цена", "Сумма"), "Ссылка", "НомерСтроки");
			MetadataObject register = metadata.AccumulationRegisters.Add("ЗаказыПокупателей");
			register.Dimensions.Add("Контрагент");
			register.Dimensions.Add("Номенклатура");
			register.Dimensions.Add("СтатусЗаказа");
			register.Resources.Add("Количество");
			register.Resources.Add("Сумма");
			DataTable records = AddTable("РегистрНакопления.ЗаказыПокупателей", register, "Период", "Регистратор");

			metadata.Enums.Add("СтатусЗаказа");
			NamedValues status = new NamedValues();
			Ref[] statuses = { new Ref("Новый"), new Ref("Оплачено"), new Ref("Отгружено") };
			foreach (Ref value in statuses)
				status.Add(value.ToString(), value);
			enums.Add("СтатусЗаказа", status);

			foreach (string name in new string[] { "ООО \"Альфа\"", "ЗАО \"Бета\"", "ИП Гаврилов", "ООО \"Дельта\"" })
				customers.Rows.Add(new Ref(name), name);
			string[] productNames = { "Стул", "Стол", "Шкаф", "Лампа" };
			decimal[] prices = { 1500m, 4200m, 9800m, 900m };
			for (int i = 0; i < productNames.Length; i++)
				products.Rows.Add(new Ref(productNames[i]), productNames[i], prices[i]);

			// Three orders a month through 2009; every tenth is marked for deletion and not posted.
			for (int month = 1; month <= 12; month++)
			{
				for (int k = 0; k < 3; k++)
				{
					int number = orders.Rows.Count + 1;
					DateTime date = new DateTime(2009, month, 4 + 9 * k);
					Ref orderRef = new Ref(string.Format("Заказ {0:000000000} от {1:dd.MM.yyyy}", number, date));
					object customer = customers.Rows[(month + k) % customers.Rows.Count]["Ссылка"];
					Ref orderStatus = statuses[(month + 2 * k) % statuses.Length];
					bool deleted = number % 10 == 0;
					decimal total = 0m;
					for (int line = 0; line < 1 + (month + k) % 3; line++)
					{
						DataRow product = products.Rows[(month + k + line) % products.Rows.Count];
						decimal quantity = 1 + (month * (k + 1) + line) % 5;
						decimal sum = quantity * (decimal)product["Цена"];
						total += sum;
						lines.Rows.Add(orderRef, line + 1, product["Ссылка"], quantity, product["Цена"], sum);
						if (!deleted)
							records.Rows.Add(date, orderRef, customer, product["Ссылка"], orderStatus, quantity, sum);
					}
					orders.Rows.Add(orderRef, number.ToString("000000000"), date, deleted, customer, orderStatus, total);
				}
			}
		}

		/// <summary>
		/// The configuration's metadata.
		/// </summary>
		public ConfigurationMetadata Metadata { get { return metadata; } }

		/// <summary>
		/// The enum managers, by enum name.
		/// </summary>
		public NamedValues Enums { get { return enums; } }

		/// <summary>
		/// Creates an object of the platform by its type name; here only a query.
		/// </summary>
		public object NewObject(string typeName)
		{
			if (typeName == "Query")
				return new Query(this);
			throw new ArgumentException("Тип не определен (" + typeName + ")");
		}

		/// <summary>
		/// The table of a query source such as "Документ.Заказ.СоставЗаказа".
		/// </summary>
		internal DataTable GetTable(string name)
		{
			DataTable table;
			if (!tables.TryGetValue(name, out table))
				throw new InvalidOperationException("Таблица не найдена \"" + name + "\"");
			return table;
		}

		/// <summary>
		/// A table with the standard fields, then the object's dimensions, resources and attributes.
		/// </summary>
		private DataTable AddTable(string name, MetadataObject metadataObject, params string[] standardFields)
		{
			DataTable table = new DataTable(name);
			foreach (string field in standardFields)
				table.Columns.Add(field, typeof(object));
			foreach (MetadataCollection fields in new MetadataCollection[] { metadataObject.Dimensions, metadataObject.Resources, metadataObject.Attributes })
			{
				for (int i = 0; i < fields.Count(); i++)
					table.Columns.Add(fields.Get(i).Name, typeof(object));
			}
			tables.Add(name, table);
			return table;
		}
	}
}
