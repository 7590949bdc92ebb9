namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Class containing report parameter name, value and flags of
    /// whether the value is expression or not.
    /// </summary>
    public class ParameterInfo
    {
        /// <summary>
        /// Sign that shows the specified value is expression.
        /// </summary>
        public bool IsExpression { get { return _isExpression; } set { _isExpression = value; } }

        /// <summary>
        /// Expression. Used if IsExpression is true. Can be null if IsExpression is false.
        /// The example of expression: =cast(now() as byte)
        /// </summary>
        public string Expression { get { return _expression; } set { _expression = value; } }

        /// <summary>
        /// Parameter value.
        /// </summary>
        public string Value { get { return _value; } set { _value = value; } }

        /// <summary>
        /// These are plain fields; nothing ties Expression to IsExpression, so callers must keep
        /// the two consistent.
        /// </summary>
        private bool _isExpression;
        private string _expression;
        private string _value;
    }
}
