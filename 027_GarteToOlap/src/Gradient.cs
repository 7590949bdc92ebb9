namespace GarteTo.Olap
{
    /// <summary>
    /// Gradient filling 
    /// </summary>
    public enum Gradient 
    {
        /// <summary>
        /// No gradiend
        /// </summary>
        None,
        
        /// <summary>
        /// Vertical graditent
        /// </summary>
        Vertical,

        /// <summary>
        /// Horizontal
        /// </summary>
        Horizontal
    }
}
