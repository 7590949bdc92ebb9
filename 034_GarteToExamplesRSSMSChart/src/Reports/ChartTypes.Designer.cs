using System.ComponentModel;
using GarteTo.Examples.RSS.Core.Viewer;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.MSChart;

namespace GarteTo.Examples.RSS.MSChart.Reports
{
	partial class ChartTypes
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GarteTo.Examples.RSS.MSChart.Reports.ChartTypes));
			this.reportViewer1 = new GarteTo.Examples.RSS.Core.Viewer.SamplesCenterReportViewer();
			this.inlineReportSlot1 = new GarteTo.Reporting.Components.InlineReportSlot(this.components);
			this.dataSet1 = new System.Data.DataSet();
			this.linearData = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn20 = new System.Data.DataColumn();
			this.barData = new System.Data.DataTable();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.financeDate = new System.Data.DataTable();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn9 = new System.Data.DataColumn();
			this.dataColumn10 = new System.Data.DataColumn();
			this.dataColumn11 = new System.Data.DataColumn();
			this.radarData = new System.Data.DataTable();
			this.dataColumn12 = new System.Data.DataColumn();
			this.dataColumn13 = new System.Data.DataColumn();
			this.polarData = new System.Data.DataTable();
			this.dataColumn14 = new System.Data.DataColumn();
			this.dataColumn15 = new System.Data.DataColumn();
			this.treeLBData = new System.Data.DataTable();
			this.dataColumn16 = new System.Data.DataColumn();
			this.dataColumn17 = new System.Data.DataColumn();
			this.fastLineData = new System.Data.DataTable();
			this.dataColumn18 = new System.Data.DataColumn();
			this.dataColumn19 = new System.Data.DataColumn();
			this.reportManager1 = new GarteTo.Reporting.Components.ReportManager(this.components);
			this.msChartSupport1 = new GarteTo.Reporting.MSChart.MSChartSupport(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.linearData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.financeDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radarData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.polarData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeLBData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fastLineData)).BeginInit();
			this.SuspendLayout();
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.PageIndex = 0;
			this.reportViewer1.RunChartSCEnabled = false;
			this.reportViewer1.RunIMKSCEnabled = false;
			this.reportViewer1.RunOLAPSCEnabled = false;
			this.reportViewer1.Size = new System.Drawing.Size(675, 488);
			this.reportViewer1.Source = this.inlineReportSlot1;
			this.reportViewer1.SplashForm = typeof(GarteTo.Reporting.Windows.Forms.Splash);
			this.reportViewer1.TabIndex = 1;
			this.reportViewer1.ViewMode = GarteTo.Reporting.View.ViewMode.SinglePage;
			// 
			// inlineReportSlot1
			// 
			this.inlineReportSlot1.DocumentStream = resources.GetString("inlineReportSlot1.DocumentStream");
			this.inlineReportSlot1.ReportName = "";
			// 
			// dataSet1
			// 
			this.dataSet1.DataSetName = "NewDataSet";
			this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
			this.linearData,
			this.barData,
			this.financeDate,
			this.radarData,
			this.polarData,
			this.treeLBData,
			this.fastLineData});
			// 
			// linearData
			// 
			this.linearData.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn1,
			this.dataColumn2,
			this.dataColumn20});
			this.linearData.TableName = "LinearData";
			// 
			// dataColumn1
			// 
			this.dataColumn1.Caption = "X";
			this.dataColumn1.ColumnName = "X";
			this.dataColumn1.DataType = typeof(double);
			// 
			// dataColumn2
			// 
			this.dataColumn2.Caption = "Y";
			this.dataColumn2.ColumnName = "Y";
			this.dataColumn2.DataType = typeof(double);
			// 
			// dataColumn20
			// 
			this.dataColumn20.Caption = "Y2";
			this.dataColumn20.ColumnName = "Y2";
			this.dataColumn20.DataType = typeof(double);
			// 
			// barData
			// 
			this.barData.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn3,
			this.dataColumn4,
			this.dataColumn5,
			this.dataColumn6});
			this.barData.TableName = "BarData";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "Year";
			this.dataColumn3.DataType = typeof(int);
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "Minimum";
			this.dataColumn4.DataType = typeof(double);
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "Avarage";
			this.dataColumn5.DataType = typeof(double);
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "Maximum";
			this.dataColumn6.DataType = typeof(double);
			// 
			// financeDate
			// 
			this.financeDate.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn7,
			this.dataColumn8,
			this.dataColumn9,
			this.dataColumn10,
			this.dataColumn11});
			this.financeDate.TableName = "FinanceDate";
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "Date";
			this.dataColumn7.DataType = typeof(System.DateTime);
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "Open";
			this.dataColumn8.DataType = typeof(double);
			// 
			// dataColumn9
			// 
			this.dataColumn9.ColumnName = "Close";
			this.dataColumn9.DataType = typeof(double);
			// 
			// dataColumn10
			// 
			this.dataColumn10.ColumnName = "High";
			this.dataColumn10.DataType = typeof(double);
			// 
			// dataColumn11
			// 
			this.dataColumn11.ColumnName = "Low";
			this.dataColumn11.DataType = typeof(double);
			// 
			// radarData
			// 
			this.radarData.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn12,
			this.dataColumn13});
			this.radarData.TableName = "RadarData";
			// 
			// dataColumn12
			// 
			this.dataColumn12.ColumnName = "Country";
			// 
			// dataColumn13
			// 
			this.dataColumn13.ColumnName = "Value";
			this.dataColumn13.DataType = typeof(double);
			// 
			// polarData
			// 
			this.polarData.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn14,
			this.dataColumn15});
			this.polarData.TableName = "PolarData";
			// 
			// dataColumn14
			// 
			this.dataColumn14.ColumnName = "Angle";
			this.dataColumn14.DataType = typeof(double);
			// 
			// dataColumn15
			// 
			this.dataColumn15.ColumnName = "Value";
			this.dataColumn15.DataType = typeof(double);
			// 
			// treeLBData
			// 
			this.treeLBData.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn16,
			this.dataColumn17});
			this.treeLBData.TableName = "TreeLBData";
			// 
			// dataColumn16
			// 
			this.dataColumn16.Caption = "Date";
			this.dataColumn16.ColumnName = "Date";
			this.dataColumn16.DataType = typeof(System.DateTime);
			// 
			// dataColumn17
			// 
			this.dataColumn17.ColumnName = "Value";
			this.dataColumn17.DataType = typeof(double);
			// 
			// fastLineData
			// 
			this.fastLineData.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColumn18,
			this.dataColumn19});
			this.fastLineData.TableName = "FastLineData";
			// 
			// dataColumn18
			// 
			this.dataColumn18.ColumnName = "X";
			this.dataColumn18.DataType = typeof(double);
			// 
			// dataColumn19
			// 
			this.dataColumn19.ColumnName = "Y";
			this.dataColumn19.DataType = typeof(double);
			// 
			// reportManager1
			// 
			this.reportManager1.DataSources = new GarteTo.Reporting.Components.ObjectPointerCollection(new string[] {
					"Data"}, new object[] {
					this.dataSet1});
			this.reportManager1.Reports.AddRange(new GarteTo.Reporting.Components.ReportSlot[] {
			this.inlineReportSlot1});
			// 
			// ChartTypes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.reportViewer1);
			this.Name = "ChartTypes";
			this.Size = new System.Drawing.Size(675, 488);
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.linearData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.financeDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radarData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.polarData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeLBData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fastLineData)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private SamplesCenterReportViewer reportViewer1;
		private ReportManager reportManager1;
		private InlineReportSlot inlineReportSlot1;
		private System.Data.DataTable barData;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataTable financeDate;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		private System.Data.DataColumn dataColumn9;
		private System.Data.DataColumn dataColumn10;
		private System.Data.DataColumn dataColumn11;
		private System.Data.DataTable radarData;
		private System.Data.DataColumn dataColumn12;
		private System.Data.DataColumn dataColumn13;
		private System.Data.DataTable polarData;
		private System.Data.DataColumn dataColumn14;
		private System.Data.DataColumn dataColumn15;
		private System.Data.DataTable treeLBData;
		private System.Data.DataColumn dataColumn16;
		private System.Data.DataColumn dataColumn17;
		private MSChartSupport msChartSupport1;
		private System.Data.DataSet dataSet1;
		private System.Data.DataTable linearData;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataTable fastLineData;
		private System.Data.DataColumn dataColumn18;
		private System.Data.DataColumn dataColumn19;
		private System.Data.DataColumn dataColumn20;


	}
}
