using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Olap.Data;

namespace GarteTo.Olap.Windows.Forms
{
	/// <summary>
	/// Lists the values a field takes in the data source, each with a check box; on OK the
	/// unchecked values become the field's <see cref="FilterByValue"/> and the cube is built
	/// again.
	/// </summary>
	internal class FilterDialog : Form
	{
		private FastCheckListBox valuesListBox = new FastCheckListBox();
		private System.Windows.Forms.Button okButton = new System.Windows.Forms.Button();
		private System.Windows.Forms.Button cancelButton = new System.Windows.Forms.Button();
		private Field field;
		private DataCube dataCube;

		public FilterDialog()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			// The caller sets Location before showing.
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			ClientSize = new Size(200, 240);

			valuesListBox.Dock = DockStyle.Fill;
			Panel buttons = new Panel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			okButton.Text = "OK";
			okButton.Size = new Size(60, 23);
			okButton.Location = new Point(ClientSize.Width - 130, 4);
			okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			okButton.Click += new EventHandler(okButton_Click);
			cancelButton.Text = Language.CurrentLanguage.GetString("Olap.Windows.Forms.FilterDialog", "Cancel", "Cancel");
			cancelButton.Size = new Size(60, 23);
			cancelButton.Location = new Point(ClientSize.Width - 65, 4);
			cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancelButton.Click += new EventHandler(cancelButton_Click);
			buttons.Controls.Add(okButton);
			buttons.Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.Add(valuesListBox);
			Controls.Add(buttons);
		}

		/// <summary>
		/// Shows the values of the field, the excluded ones unchecked.
		/// </summary>
		public void Show(Field field, DataCube dataCube)
		{
			this.field = field;
			this.dataCube = dataCube;
			Text = field.Caption;
			FilterByValue filter = field.Filter as FilterByValue;
			valuesListBox.Items.Clear();
			foreach (object value in GetValues(field, dataCube))
			{
				// Records repeat values, so each value is listed once, in the order it first
				// appears.
				if (!valuesListBox.Items.ContainsKey(value))
					valuesListBox.Items.Add(value, filter == null || !filter.ExcludedValues.Contains(value));
			}
			valuesListBox.Invalidate();
			// Shown modeless, so the result is applied in the button handlers, not through
			// DialogResult.
			Show();
		}

		/// <summary>
		/// Evaluates the field's expression over every record of the cube's data source.
		/// </summary>
		private static IEnumerable GetValues(Field field, DataCube dataCube)
		{
			ArrayList values = new ArrayList();
			object source = dataCube.DataSource;
			// With joint fields, the records are read through a SourceWrapper over the cube's
			// joint fields.
			if (source != null && dataCube.JointFields.Length > 0)
				source = new SourceWrapper(source, dataCube.JointFields);
			// An IListSource gives its list and any other IEnumerable is used as is. A source that
			// is neither, or an empty expression, yields no values.
			IEnumerable records = source is IListSource ? ((IListSource)source).GetList() : source as IEnumerable;
			if (records == null || field.Expression.Length == 0)
				return values;
			// One site is reused, with only its record swapped for each row.
			OlapExpressionSite site = new OlapExpressionSite();
			foreach (object record in records)
			{
				site.Record = record;
				object value = field.ExpressionObject.Evaluate(typeof(object), site);
				// Null and DBNull results are dropped, so they are never listed and can never be
				// excluded.
				if (value != null && value != DBNull.Value)
					values.Add(value);
			}
			return values;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			FilterByValue filter = new FilterByValue();
			for (int i = 0; i < valuesListBox.Items.Count; i++)
			{
				object item = valuesListBox.Items.GetByIndex(i);
				if (!valuesListBox.Items[item])
					filter.ExcludedValues.Add(item, null);
			}
			// When the new filter is not active, the field gets the shared EmptyFilter.Filter
			// instead.
			if (filter.IsActive)
				field.Filter = filter;
			else
				field.Filter = EmptyFilter.Filter;
			// Raised before hiding so the cube is built again with the new filter.
			dataCube.RaiseDataCubeChanged();
			Hide();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			Hide();
		}
	}
}
