using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.CommandModel
{
	/// <summary>
	/// The change of the expression bound to a property of a control: undo puts back the old
	/// expression, or takes the binding away when there was none; redo sets the new one, or
	/// takes the binding away when the new expression is empty.
	/// </summary>
	public class BindingChangedCommand : Command
	{
		private ReportControl control;
		private string propertyName;
		private string oldValue;
		private string newValue;

		public BindingChangedCommand(ReportControl control, string propertyName, string oldValue, string newValue)
		{
			this.control = control;
			this.propertyName = propertyName;
			this.oldValue = oldValue ?? string.Empty;
			this.newValue = newValue ?? string.Empty;
		}

		public override void Undo()
		{
			SetExpression(oldValue);
		}

		public override void Redo()
		{
			SetExpression(newValue);
		}

		private void SetExpression(string expression)
		{
			ReportDataBinding binding = control.DataBindings.FindBinding(propertyName);
			if (expression.Trim().Length == 0)
			{
				if (binding != null)
					control.DataBindings.Remove(binding);
			}
			else if (binding != null)
			{
				binding.Expression = expression;
			}
			else
			{
				control.DataBindings.Add(new ReportDataBinding(propertyName, expression));
			}
		}
	}
}
