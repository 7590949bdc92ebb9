/*
 * Defines the exception raised when the product is not activated. It adds no data of its own and
 * provides four constructors: none, message, message with inner exception, and serialization.
 */
namespace GarteTo.Framework.Licensing.Activation
{
    using System;

    /// <summary>
    ///  This is a class which represents exception associated
    ///  with product's not activated state.
    /// </summary>
    [Serializable]
    public class ProductIsNotActivatedException : Exception
    {
        public ProductIsNotActivatedException()
        {
        }

        public ProductIsNotActivatedException(string message)
            : base(message)
        {
        }

        public ProductIsNotActivatedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild the exception during deserialization; the base class restores
        /// every stored value.
        /// </summary>
        protected ProductIsNotActivatedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
