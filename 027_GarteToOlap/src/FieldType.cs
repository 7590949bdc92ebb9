namespace GarteTo.Olap 
{
    /// <summary>
    /// The types of the field.
    /// </summary>
    public enum FieldType 
    {
        /// <summary>
        /// Both. Field is fact and dimension.
        /// </summary>
        Both, 
        
        /// <summary>
        /// Only fact. Field is Fact only.
        /// </summary>
        FactOnly,

        /// <summary>
        /// Only dimension. Field is dimension only.
        /// </summary>
        DimensionOnly
    }
}
