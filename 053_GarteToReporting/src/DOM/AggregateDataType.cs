/*
 * Numeric types an aggregate value can be held in: integer, double or decimal.
 */
using System;
using GarteTo.Framework;
using GarteTo.Reporting.Data.Groupping;

namespace GarteTo.Reporting.DOM
{
	public enum AggregateDataType
	{
		Integer,
		Double,
		Decimal
	}
}
