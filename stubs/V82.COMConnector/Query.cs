// Part of the stand-in for the 1C:Enterprise 8.2 COM connector (see COMConnector.cs): a query in
// the 1C query language over the demo base's tables. It computes the part of the language that
// the samples use: ВЫБРАТЬ fields (paths, Представление(...), КАК aliases) ИЗ a table, ЛЕВОЕ
// СОЕДИНЕНИЕ ... ПО, ГДЕ with И, ИЛИ, НЕ, comparisons and &parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace V82
{
	/// <summary>
	/// A query: text, parameters, execution.
	/// </summary>
	public class Query
	{
		private delegate object Expression(Dictionary<string, DataRow> record);

		private class Source
		{
			public DataTable Table;
			public string Alias;
			public Expression Condition;
		}

		private static readonly Regex tokenPattern = new Regex(
			@"\G(?:\s+|//[^\n]*)*(&?[\p{L}_][\p{L}\p{N}_]*(?:\.[\p{L}_][\p{L}\p{N}_]*)*|\d+(?:\.\d+)?|""(?:""""|[^""])*""|<=|>=|<>|[=<>(),]|$)");

		private readonly InfoBase infoBase;
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		private string text = string.Empty;
		private List<string> tokens;
		private int position;

		internal Query(InfoBase infoBase)
		{
			this.infoBase = infoBase;
		}

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; }
		}

		public void SetParameter(string name, object value)
		{
			parameters[name] = value;
		}

		/// <summary>
		/// Runs the query: joins the sources, filters by ГДЕ and computes the fields of each record.
		/// </summary>
		public QueryResult Execute()
		{
			tokens = new List<string>();
			position = 0;
			Match match = tokenPattern.Match(text);
			for (; match.Success && match.Groups[1].Length > 0; match = match.NextMatch())
				tokens.Add(match.Groups[1].Value);
			// The last match is the end of the text; a character that starts no token stops the matches before it.
			if (!match.Success)
				throw Error("Синтаксическая ошибка в тексте запроса");

			// This stub recognises only the Russian keywords and only the left join; the 1C query
			// language also accepts the English keywords (SELECT, FROM, WHERE and so on) and other
			// joins.
			Expect("ВЫБРАТЬ");
			List<string> names = new List<string>();
			List<Expression> fields = new List<Expression>();
			do
			{
				int start = position;
				fields.Add(ParseOr());
				if (Accept("КАК"))
					names.Add(Next());
				else if (position == start + 1 && IsName(tokens[start]))
					names.Add(LastItem(tokens[start]));
				else
					names.Add("Поле" + fields.Count);
			}
			while (Accept(","));

			Expect("ИЗ");
			List<Source> sources = new List<Source>();
			sources.Add(ParseSource());
			// Here ЛЕВОЕ must be followed directly by СОЕДИНЕНИЕ, whereas 1C also accepts ЛЕВОЕ
			// ВНЕШНЕЕ СОЕДИНЕНИЕ.
			while (Accept("ЛЕВОЕ"))
			{
				Expect("СОЕДИНЕНИЕ");
				Source joined = ParseSource();
				Expect("ПО");
				joined.Condition = ParseOr();
				sources.Add(joined);
			}
			Expression where = Accept("ГДЕ") ? ParseOr() : null;
			if (position < tokens.Count)
				throw Error("Ожидается конец запроса, а не " + tokens[position]);

			List<Dictionary<string, DataRow>> records = new List<Dictionary<string, DataRow>>();
			records.Add(new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase));
			foreach (Source source in sources)
			{
				List<Dictionary<string, DataRow>> joinedRecords = new List<Dictionary<string, DataRow>>();
				foreach (Dictionary<string, DataRow> record in records)
				{
					bool matched = false;
					foreach (DataRow row in source.Table.Rows)
					{
						Dictionary<string, DataRow> joinedRecord = new Dictionary<string, DataRow>(record, StringComparer.OrdinalIgnoreCase);
						joinedRecord[source.Alias] = row;
						if (source.Condition == null || IsTrue(source.Condition(joinedRecord)))
						{
							joinedRecords.Add(joinedRecord);
							matched = true;
						}
					}
					// A left join keeps a record without a match, its fields from the source being NULL.
					if (!matched && source.Condition != null)
					{
						Dictionary<string, DataRow> joinedRecord = new Dictionary<string, DataRow>(record, StringComparer.OrdinalIgnoreCase);
						joinedRecord[source.Alias] = null;
						joinedRecords.Add(joinedRecord);
					}
				}
				records = joinedRecords;
			}

			ValueTable result = new ValueTable(names);
			foreach (Dictionary<string, DataRow> record in records)
			{
				if (where != null && !IsTrue(where(record)))
					continue;
				object[] values = new object[fields.Count];
				for (int i = 0; i < fields.Count; i++)
					values[i] = fields[i](record);
				result.Add(values);
			}
			return new QueryResult(result);
		}

		private Source ParseSource()
		{
			string name = Next();
			Source source = new Source();
			source.Table = infoBase.GetTable(name);
			source.Alias = Accept("КАК") ? Next() : LastItem(name);
			return source;
		}

		private Expression ParseOr()
		{
			Expression left = ParseAnd();
			while (Accept("ИЛИ"))
			{
				Expression first = left, second = ParseAnd();
				left = delegate(Dictionary<string, DataRow> r) { return IsTrue(first(r)) || IsTrue(second(r)); };
			}
			return left;
		}

		private Expression ParseAnd()
		{
			Expression left = ParseNot();
			while (Accept("И"))
			{
				Expression first = left, second = ParseNot();
				left = delegate(Dictionary<string, DataRow> r) { return IsTrue(first(r)) && IsTrue(second(r)); };
			}
			return left;
		}

		private Expression ParseNot()
		{
			if (Accept("НЕ"))
			{
				Expression operand = ParseNot();
				return delegate(Dictionary<string, DataRow> r) { return !IsTrue(operand(r)); };
			}
			Expression left = ParseOperand();
			string op = position < tokens.Count ? tokens[position] : null;
			if (op != "=" && op != "<>" && op != "<" && op != "<=" && op != ">" && op != ">=")
				return left;
			position++;
			Expression right = ParseOperand();
			return delegate(Dictionary<string, DataRow> r) { return Compare(op, left(r), right(r)); };
		}

		private Expression ParseOperand()
		{
			string token = Next();
			if (token == "(")
			{
				Expression inner = ParseOr();
				Expect(")");
				return inner;
			}
			if (token.StartsWith("&"))
			{
				string name = token.Substring(1);
				return delegate(Dictionary<string, DataRow> r)
				{
					object value;
					if (!parameters.TryGetValue(name, out value))
						throw Error("Не установлено значение параметра \"" + name + "\"");
					return value;
				};
			}
			if (char.IsDigit(token[0]))
			{
				decimal number = decimal.Parse(token, System.Globalization.CultureInfo.InvariantCulture);
				return delegate { return number; };
			}
			if (token[0] == '"')
			{
				string literal = token.Substring(1, token.Length - 2).Replace("\"\"", "\"");
				return delegate { return literal; };
			}
			if (Is(token, "ИСТИНА") || Is(token, "ЛОЖЬ"))
			{
				bool flag = Is(token, "ИСТИНА");
				return delegate { return flag; };
			}
			if (Is(token, "ПРЕДСТАВЛЕНИЕ") && Accept("("))
			{
				Expression value = ParseOr();
				Expect(")");
				return delegate(Dictionary<string, DataRow> r) { return Presentation(value(r)); };
			}
			if (!IsName(token))
				throw Error("Ожидается выражение, а не " + token);
			return delegate(Dictionary<string, DataRow> r) { return GetField(r, token); };
		}

		/// <summary>
		/// Reads "Псевдоним.Поле", or a field of whichever source has it.
		/// </summary>
		private object GetField(Dictionary<string, DataRow> record, string path)
		{
			string[] items = path.Split('.');
			DataRow row;
			if (items.Length == 2 && record.TryGetValue(items[0], out row))
			{
				if (row == null)
					return null;
				if (row.Table.Columns.Contains(items[1]))
					return Value(row[items[1]]);
			}
			if (items.Length == 1)
			{
				foreach (DataRow sourceRow in record.Values)
				{
					if (sourceRow != null && sourceRow.Table.Columns.Contains(path))
						return Value(sourceRow[path]);
				}
			}
			throw Error("Поле не найдено \"" + path + "\"");
		}

		private static object Value(object value)
		{
			return Convert.IsDBNull(value) ? null : value;
		}

		private static string Presentation(object value)
		{
			if (value == null)
				return string.Empty;
			if (value is bool)
				return (bool)value ? "Да" : "Нет";
			return Convert.ToString(value);
		}

		/// <summary>
		/// Compares as the query language does: anything compared with NULL is false, numbers by value.
		/// </summary>
		private static object Compare(string op, object left, object right)
		{
			if (left == null || right == null)
				return false;
			if (IsNumber(left) && IsNumber(right))
			{
				left = Convert.ToDecimal(left);
				right = Convert.ToDecimal(right);
			}
			if (op == "=")
				return left.Equals(right);
			if (op == "<>")
				return !left.Equals(right);
			if (!(left is IComparable) || left.GetType() != right.GetType())
				throw Error("Несравнимые значения: " + left + " " + op + " " + right);
			int result = ((IComparable)left).CompareTo(right);
			return op == "<" ? result < 0 : op == "<=" ? result <= 0 : op == ">" ? result > 0 : result >= 0;
		}

		private static bool IsNumber(object value)
		{
			return value is decimal || value is int || value is long || value is double || value is float || value is short || value is byte;
		}

		private static bool IsTrue(object value)
		{
			return value is bool && (bool)value;
		}

		private static bool IsName(string token)
		{
			return char.IsLetter(token[0]) || token[0] == '_';
		}

		private static string LastItem(string path)
		{
			return path.Substring(path.LastIndexOf('.') + 1);
		}

		private static bool Is(string token, string keyword)
		{
			return string.Equals(token, keyword, StringComparison.OrdinalIgnoreCase);
		}

		private bool Accept(string keyword)
		{
			if (position < tokens.Count && Is(tokens[position], keyword))
			{
				position++;
				return true;
			}
			return false;
		}

		private void Expect(string keyword)
		{
			if (!Accept(keyword))
				throw Error("Ожидается " + keyword);
		}

		private string Next()
		{
			if (position >= tokens.Count)
				throw Error("Неожиданный конец запроса");
			return tokens[position++];
		}

		private static InvalidOperationException Error(string message)
		{
			return new InvalidOperationException("{Запрос}: " + message);
		}
	}
}
