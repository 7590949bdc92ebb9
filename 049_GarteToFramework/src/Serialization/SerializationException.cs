using System;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
  /// <summary>
  /// Carries where reading failed: the object being filled, its type, and the element and attribute
  /// names. Any of these may be null, and the message-only constructors leave all four null.
  /// </summary>
  [ExcludeDocumentation]
  [Serializable]
	public class SerializationException : System.Exception
	{
    #region Variables
    // -------------------------------------------------------------------------
    private object obj=null;
    private System.Type type=null;
    private string elementName=null;
    /// <summary>
    /// When a type lookup fails, ObjectSerializer passes the text of the type attribute in this
    /// slot.
    /// </summary>
    private string attributeName=null;
    #endregion Variables

    #region Properties
    // -------------------------------------------------------------------------
    public object Obj
    {
      get {return obj;}
    }

    public System.Type Type
    {
      get {return type;}
    }

    public string ElementName
    {
      get {return elementName;}
    }

    public string AttributeName
    {
      get {return attributeName;}
    }

    #endregion Properties

    #region Constructors and Destructor
    /// <summary>
    /// Initializes a new instance of the SerializationException class.
    /// </summary>
    // --------------------------------------------------------------------------
    public SerializationException()
      : base()
    // --------------------------------------------------------------------------
    {
    }

    /// <summary>
    /// Initializes a new instance of the SerializationException class.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="exception"></param>
    // --------------------------------------------------------------------------
    public SerializationException(string message, Exception exception)
      : base(message, exception)
    // --------------------------------------------------------------------------
    {
    }

    /// <summary>
    /// Initializes a new instance of the SerializationException class.
    /// </summary>
    /// <param name="message"></param>
    // --------------------------------------------------------------------------
    public SerializationException(string message) : base(message)
    // --------------------------------------------------------------------------
    {
    }

    /// <summary>
    /// Initializes a new instance of the SerializationException class.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="type"></param>
    /// <param name="elementName"></param>
    /// <param name="attributeName"></param>
    /// <param name="message"></param>
    /// <param name="exception"></param>
    // --------------------------------------------------------------------------
    public SerializationException(object obj, System.Type type, string elementName, string attributeName, string message, Exception exception)
      : base(message, exception)
    // --------------------------------------------------------------------------
    {
      // The fields are stored as given and only exposed through the read-only properties; nothing
      // else changes them.
      this.obj=obj;
      this.type=type;
      this.elementName=elementName;
      this.attributeName=attributeName;
    }

    /// <summary>
    /// Initializes a new instance of the SerializationException class.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="type"></param>
    /// <param name="elementName"></param>
    /// <param name="attributeName"></param>
    /// <param name="message"></param>
    // --------------------------------------------------------------------------
    public SerializationException(object obj, System.Type type, string elementName, string attributeName, string message)
      : base(message)
    // --------------------------------------------------------------------------
    {
      // Same as above, without an inner exception.
      this.obj=obj;
      this.type=type;
      this.elementName=elementName;
      this.attributeName=attributeName;
    }
    #endregion Constructors and Destructor
	}
}
