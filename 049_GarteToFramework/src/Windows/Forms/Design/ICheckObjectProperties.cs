namespace GarteTo.Framework.Windows.Forms.Design
{
    interface ICheckObjectProperties
    {
        /// <summary>
        /// Check the object properties for the correct values
        /// </summary>
        /// <param name="message">output message</param>
        /// <returns>returns false if property is incorrect</returns>
        bool CheckObjectProperties (out string message);
    }
}
