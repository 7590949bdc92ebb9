/*
 * Holds the choices the table wizard collects: the data source, the selected field names and their
 * types, the layout, the sort order, the measure unit, the left indent and the page width. It has
 * no logic of its own; callers read and write the same mutable instances. SelectedFields and
 * FieldTypes have no setter, so callers fill the collections created here instead of replacing
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Designer.Wizard
{
	public class TableWizardData
	{
        private string _dataSource;
        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>
        /// The collections start empty rather than null, but the setters of SortingInfoList and
        /// DataLayoutInfo accept any value, including null.
        /// </summary>
        private IList<string> _selectedFileds = 
            new List<string>();
        public IList<string> SelectedFields
        {
            get { return _selectedFileds; }
        }

        private DataLayoutInfo _dataLayoutInfo = 
            new DataLayoutInfo();
        public DataLayoutInfo DataLayoutInfo
        {
            get { return _dataLayoutInfo; }
            set { _dataLayoutInfo = value; }
        }

        private IList<SortingInfo> _sortingInfoList =
            new List<SortingInfo>();
        public IList<SortingInfo> SortingInfoList
        {
            get { return _sortingInfoList; }
            set { _sortingInfoList = value; }
        }

        private Unit _measureUnit;
        public Unit MeasureUnit
        {
            get { return _measureUnit; }
            set { _measureUnit = value; }
        }
        
        /// <summary>
        /// LeftIndent and PageWidth default to zero, and nothing here checks their range.
        /// </summary>
        private double _leftIndent;
        public double LeftIndent
        {
            get { return _leftIndent; }
            set { _leftIndent = value; }
        }

        private Dictionary<string, Type> _fieldTypes =
            new Dictionary<string, Type>();
        public Dictionary<string, Type> FieldTypes
        {
            get { return _fieldTypes; }
        }

        private double _pageWidth;
        public double PageWidth
        {
            get { return _pageWidth; }
            set { _pageWidth = value; }
        }
	}
}
