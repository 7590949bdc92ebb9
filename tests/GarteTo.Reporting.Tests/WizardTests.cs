/*
 * Checks the report wizards end to end. A StandardWizard is set up in code or through its dialog,
 * and its BuildTemplate result is rendered against a sales table. The rendered rows are then
 * compared with the expected text. NewStandardWizard binds each field as "Sales.<name>" so it
 * resolves against the source that Render registers as "Sales". The dialog tests drive the real
 * WinForms forms from a Timer whose ticks run inside ShowDialog's modal loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.Data;
using GarteTo.Reporting.Designer;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Wizards;
using GarteTo.Reporting.Wizards.PivotTableWizard;
using Xunit;

namespace GarteTo.Reporting.Tests
{
	/// <summary>
	/// Wizards build templates from their settings, which are rendered over a DataTable.
	/// </summary>
	public class WizardTests
	{
		/// <summary>
		/// Builds one data section over "Sales"; each name becomes both the data member and the
		/// caption, so "Region" gives field "Sales.Region" titled "Region".
		/// </summary>
		private static StandardWizard NewStandardWizard(DataLayoutType layout, params string[] fields)
		{
			StandardWizard wizard = new StandardWizard();
			wizard.ReportTitle = "Sales";
			DataWizardInfo section = wizard.DataSections.Add(new DataWizardInfo());
			section.DataSource = "Sales";
			section.LayoutType = layout;
			foreach (string name in fields)
			{
				FieldWizardInfo field = section.Fields.Add(new FieldWizardInfo());
				field.DataMember = "Sales." + name;
				field.Title = name;
			}
			return wizard;
		}

		/// <summary>
		/// Flattens the rows of every rendered page, in page order, into one list of cell texts.
		/// </summary>
		private static List<string[]> Render(Document template)
		{
			ReportManager manager = ReportManager.CreateUnlicensedReportManager();
			manager.DataSources.Add("Sales", PivotTableTests.Sales());
			Document document = RenderTests.NewSlot(manager, "standard", template).RenderDocument();
			return document.Pages.Cast<Page>().SelectMany(page => PivotTableTests.Rows(page)).ToList();
		}

		[Fact]
		public void StandardWizardListsTheRecordsByGroupWithTotals()
		{
			StandardWizard wizard = NewStandardWizard(DataLayoutType.List, "Region", "Product", "Amount");
			DataWizardInfo section = wizard.DataSections[0];
			section.Fields[2].AggregateType = WizardAggregateType.Sum;
			section.Groups.Add(new GroupWizardInfo()).DataMember = "Sales.Region";

			Document template = wizard.BuildTemplate();
			List<string[]> rows = Render(template);

			// The sections of the data band are placed one below the other, in the band.
			DataBand band = template.Pages[0].Controls.OfType<DataBand>().Single();
			// Starts below any real coordinate so the first child passes; each later child must
			// lie strictly lower, and the band must reach past the last one.
			double top = -1;
			foreach (ReportControl child in band.Controls)
			{
				Assert.True(child.Location.Y > top);
				top = child.Location.Y;
			}
			Assert.True(band.Size.Height > top);
			// The rows open with the report title and the captions, then the first group header
			// and its first record.
			Assert.Equal(new[] { "Sales" }, rows[0]);
			Assert.Equal(new[] { "Region", "Product", "Amount" }, rows[1]);
			Assert.Equal(new[] { "East" }, rows[2]);
			Assert.Equal(new[] { "East", "Apples", "3" }, rows[3]);
			// The first group footer is found by its sum rather than by a fixed index, and the
			// next row must be the following group's header.
			int east = rows.FindIndex(row => row.SequenceEqual(new[] { "630" }));
			Assert.Equal(new[] { "North" }, rows[east + 1]);
			Assert.Equal(23, east);
			Assert.Contains(rows, row => row.SequenceEqual(new[] { "590" }));
			Assert.Contains(rows, row => row.SequenceEqual(new[] { "610" }));
			// The grand total is second to last; the last row is the page number, so the report
			// ends on its second page.
			Assert.Equal(new[] { "1830" }, rows[rows.Count - 2]);
			Assert.Equal(new[] { "Page 2" }, rows[rows.Count - 1]);
		}

		[Fact]
		public void StandardWizardPutsTheCaptionsOfAListInARowAboveTheRecords()
		{
			Document template = NewStandardWizard(DataLayoutType.List, "Region", "Amount").BuildTemplate();

			DataBand band = template.Pages[0].Controls.OfType<DataBand>().Single();
			Header header = band.Controls.OfType<Header>().Single();
			Detail detail = band.Controls.OfType<Detail>().Single();
			Assert.Equal(detail.Location.X, header.Location.X);
			Assert.Equal(detail.Size.Width, header.Size.Width);
			Assert.True(header.Location.Y + header.Size.Height < detail.Location.Y);
		}

		[Fact]
		public void StandardWizardCardsShowEachFieldBesideItsTitle()
		{
			StandardWizard wizard = NewStandardWizard(DataLayoutType.Card, "Region", "Amount");
			wizard.DataSections[0].Fields[1].AggregateType = WizardAggregateType.Count;
			// With no title and no page number, every rendered row comes from the data.
			wizard.InsertTitle = false;
			wizard.PageNumberPosition = PageNumberPosition.None;

			List<string[]> rows = Render(wizard.BuildTemplate());

			Assert.Equal(new[] { "Region", "North" }, rows[0]);
			Assert.Equal(new[] { "Amount", "1" }, rows[1]);
			Assert.Equal(new[] { "Region", "South" }, rows[2]);
			// Each card gives two rows, title and value, and the final row is the count total, so
			// 60 cards plus "60" make 121 rows.
			Assert.Equal(121, rows.Count);
			Assert.Equal(new[] { "60" }, rows[120]);
		}

		/// <summary>
		/// The designer as the wizard's dialog sees it: the data sources it offers.
		/// </summary>
		private class DesignerService : IReportDesignerService
		{
			/// <summary>
			/// Backs DataSourceManager; the setter ignores assignments, so the collection the tests
			/// fill stays in place.
			/// </summary>
			private ObjectPointerCollection dataSources = new ObjectPointerCollection();

			public IDataSourceManager DataSourceManager { get { return dataSources; } set { } }
			public Document Document { get { return null; } }
			public IEditableTemplateSource ReportSource { get { return null; } }
			public ReportControl ReportControl { get { return null; } }
			public Page CurrentPage { get { return null; } }
			public Unit MeasureUnit { get { return Unit.Centimeter; } }
			public object GetService(Type serviceType) { return null; }
			public void ObjectBindingChanged(object component, string name, string oldValue, string newValue) { }
			public void ObjectPropertyChanged(object component, string name, object oldValue, object newValue) { }
			public void AddCommand(Command command) { }
		}

		/// <summary>
		/// Searches the control tree depth-first; a child of type T is returned before its own
		/// children are searched, and null means no match.
		/// </summary>
		private static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void StandardWizardDialogTakesTheFieldsAndGroupsChosen()
		{
			DesignerService designer = new DesignerService();
			((ObjectPointerCollection)designer.DataSourceManager).Add("Sales", PivotTableTests.Sales());
			StandardWizard wizard = new StandardWizard();
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				// Runs on the UI thread while the dialog is open; it waits for the wizard form,
				// then stops the timer so the steps run only once.
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
					{
						if (open.GetType().Name != "ModernStandardWizardForm")
							continue;
						timer.Stop();
						// Choosing the source fills the field grid: rows 0 and 3 are Region and
						// Amount, column 0 selects a field, column 2 sets its title and column 4
						// its aggregate.
						Find<ComboBox>(Find<TabControl>(open).TabPages[1]).SelectedItem = "Sales";
						DataGridView fields = Find<DataGridView>(open);
						fields.Rows[0].Cells[0].Value = true;
						fields.Rows[3].Cells[0].Value = true;
						fields.Rows[3].Cells[2].Value = "Sum";
						fields.Rows[3].Cells[4].Value = WizardAggregateType.Sum;
						Find<CheckedListBox>(open).SetItemChecked(0, true);
						((IButtonControl)open.AcceptButton).PerformClick();
						return;
					}
				};
				timer.Start();
				// ShowDialog returns only after the tick handler clicks accept, so OK means the
				// form's values were taken.
				Assert.Equal(DialogResult.OK, wizard.ShowDialog(null, designer));
			}

			DataWizardInfo section = wizard.DataSections[0];
			Assert.Equal("Sales", section.DataSource);
			Assert.Equal(new[] { "Sales.Region", "Sales.Amount" }, section.Fields.Cast<FieldWizardInfo>().Select(field => field.DataMember));
			Assert.Equal("Sum", section.Fields[1].Title);
			Assert.Equal(WizardAggregateType.Sum, section.Fields[1].AggregateType);
			Assert.Equal("Sales.Region", section.Groups[0].DataMember);
			Assert.Equal(PaperKind.A4, wizard.PaperKind);
		}

		[Fact]
		public void ThePivotTableWizardsDialogTakesItsDataSourceAndCaption()
		{
			DesignerService designer = new DesignerService();
			((ObjectPointerCollection)designer.DataSourceManager).Add("Sales", PivotTableTests.Sales());
			PivotTableWizard wizard = new PivotTableWizard();
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.GetType().Name == "ModernPivotTableWizardForm");
					if (form == null)
						return;
					timer.Stop();
					form.Controls.Find("dataSourceTextBox", true)[0].Text = "Sales";
					form.Controls.Find("tableCaptionTextBox", true)[0].Text = "Amount by region";
					form.Controls.Find("okButton", true).Cast<Button>().Single().PerformClick();
				};
				timer.Start();
				Assert.Equal(DialogResult.OK, wizard.ShowDialog(null, designer));
			}
			Assert.Equal("Sales", wizard.PivotTableDataSource);
			Assert.Equal("Amount by region", wizard.TableCaption);
		}

		[Fact]
		public void RegisteredWizardsAreNamedAndBuildTheirTemplates()
		{
			// The second call must not add duplicates: the list still holds exactly four types, in
			// order.
			WizardBase.Register();
			WizardBase.Register();

			Assert.Equal(new[] { "Blank C# Report", "Blank VB.NET Report", "Standard Report", "Pivot Table Report" },
				WizardBase.WizardTypes.Cast<Type>().Select(type => ((WizardNameAttribute)Attribute.GetCustomAttribute(type, typeof(WizardNameAttribute))).Name));
			Document blank = WizardBase.CreateWizard(typeof(BlankVBReportWizard)).BuildTemplate();
			Assert.Equal(ScriptLanguage.VisualBasicNET, blank.ScriptLanguage);
			Assert.Single(blank.Pages.Cast<Page>());
			foreach (string name in CommonWizard.BuildInStyleSheet)
				Assert.Equal(name, CommonWizard.LoadBuiltInStyleSheet(name).Title);
		}
	}
}
