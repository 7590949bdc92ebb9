namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <remarks>
    /// Этот класс является адаптером к объекту ParameterInfo.
    /// </remarks>
    public class ParameterInfo
    {
        /// <summary>
        /// Holds either a literal Value or an Expression. IsExpression shows which one applies.
        /// </summary>
        private bool _isExpression;
        private string _expression;
        private string _value;

        /// <summary>
        /// Возвращает признак того, что параметр является выражением.
        /// </summary>
        /// <value>Если true - то параметр является выражением. </value>
        /// <remarks>
        /// По умолчанию параметр Value равне False.
        /// </remarks>
        public bool IsExpression
        {
            // Starts as false, the bool default, until it is set.
            get { return _isExpression; }
            set { _isExpression = value; }
        }

        /// <summary>
        /// Возвращает выражение для вычисления значения.
        /// </summary>
        public string Expression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        /// <summary>
        /// Возвращает значение параметра.
        /// </summary>
        public string Value
        {
            // Kept as a string whatever the parameter's type. No conversion happens here.
            get { return _value; }
            set { _value = value; }
        }
    }
}
