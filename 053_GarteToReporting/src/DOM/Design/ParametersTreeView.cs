/*
 * Shows report parameters in a tree under one localized root node, one child per parameter
 * labelled "name: type". Each child's Tag carries drag data pairing the parameter name with a
 * script expression that fetches and casts that parameter. The expression syntax depends on
 * ScriptLanguage, which must be set before the tree is built. The parameterized constructor builds
 * the tree at once; otherwise set Parameters and call BuildParameterTree yourself.
 */
#region using

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.Localization;

#endregion

namespace GarteTo.Reporting.DOM.Design
{
    [ExcludeDocumentation]
    [ToolboxItem(false)]
	public class ParametersTreeView : TreeView
	{
        #region properties

        private ParameterCollection parameters;
        public ParameterCollection Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        private ScriptLanguage scriptLanguage;
        public ScriptLanguage ScriptLanguage
        {
            get { return scriptLanguage; }
            set { scriptLanguage = value; }
        }

        #endregion

        #region functions

        /// <summary>
        /// Builds the drag expression text; for a parameter Year of type Int32 in C# this gives
        /// ((Int32)GetParameter("Year")), while the other branch gives
        /// CType(GetParameter("Year"),Int32).
        /// </summary>
        private string GetParameterFunction(Parameter parameter)
        {
            if(ScriptLanguage == ScriptLanguage.CSharp)
            {
                return string.Format(
                    "(({0})GetParameter(\"{1}\"))",
                    parameter.ParameterType,
                    parameter.Name);
            }
            else
            {
                // Any language other than CSharp falls through to this CType form.
                return string.Format(
                    "CType(GetParameter(\"{1}\"),{0})",
                    parameter.ParameterType,
                    parameter.Name);
            }
        }

        /// <summary>
        /// Clears all nodes first, so calling again rebuilds the tree rather than appending;
        /// Parameters must be non-null, as foreach over null throws.
        /// </summary>
        public void BuildParameterTree()
	    {
            Nodes.Clear();
            TreeNode parametersRootNode = new TreeNode(
                Language.CurrentLanguage.GetString("Reporting.Designer.DataSourcesControl", "Parameters", "Parameters"));
            Nodes.Add(parametersRootNode);
            foreach (Parameter param in Parameters)
            {
                TreeNode parentNode = new TreeNode(
                    string.Format("{0}: {1}", param.Name, param.ParameterType));
                // The Tag is what a drag reads, holding the display name and the expression.
                parentNode.Tag =
                    new ReportDragData(
                        param.Name,
                        GetParameterFunction(param));
                parametersRootNode.Nodes.Add(parentNode);
            }
            ExpandAll();
	    }

	    #endregion

        #region .ctor

        public ParametersTreeView()
            : base()
	    {
            InitializeComponent();
	    }

        /// <summary>
        /// ScriptLanguage is not set here, so the expressions built use its current value.
        /// </summary>
        public ParametersTreeView(ParameterCollection parameters)
            : base()
        {
            Parameters = parameters;
            InitializeComponent();
            BuildParameterTree();
            ExpandAll();
        }

        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "ParametersTreeView";
            ResumeLayout(false);

        }
        #endregion
	}
}
