/*
 * Result of an add operation in the designer: success or failure.
 */
using GarteTo.Framework;
using System;

namespace GarteTo.Reporting.Designer
{
	[Serializable]
	internal enum AddOperationResult
	{
		Success, Fail
	}
}
