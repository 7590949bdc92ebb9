/*
 * Holds three independent fields: an IsExpression flag, an Expression string and a Value string.
 * No logic ties them together, and they start as false, null and null.
 */
namespace GarteTo.ReportingServices.Viewer.Client {
    public class ParameterInfo {
        #region Declarations

        private bool _isExpression;
        private string _expression;
        private string _value;

        #endregion

        #region Properties

        public bool IsExpression {
            get { return _isExpression; }
            set { _isExpression = value; }
        }

        public string Expression {
            get { return _expression; }
            set { _expression = value; }
        }

        public string Value {
            get { return _value; }
            set { _value = value; }
        }

        #endregion
    }
}
