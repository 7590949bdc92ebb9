/*
 * Builds the exceptions of the model layer without throwing them, so callers write throw
 * ModelExceptionBuilder.Name(). Each factory looks up a message under its own key in the
 * Framework.Model.Exceptions section of the current language, with an English fallback. It wraps
 * the message in a type that suits the case: InvalidOperationException for a wrong state,
 * ArgumentException for bad arguments, and ApplicationException for a missing page and for the
 * parent checks. The private constructor keeps the class from being instantiated.
 */
using System;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Model
{
  internal class ModelExceptionBuilder
  {
    private ModelExceptionBuilder()
    {
    }

    public static Exception CanNotUndoCommand()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "CanNotUndoCommand", "Can't undo command");
      return new InvalidOperationException(message);
    }

    public static Exception CanNotRedoCommand()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "CanNotRedoCommand", "Can't redo command");
      return new InvalidOperationException(message);
    }

    public static Exception NoAtiveTransaction()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "NoAtiveTransaction", "There is no active transaction");
      return new InvalidOperationException(message);
    }

    /// <summary>
    /// The type's full name is passed along for the {0} placeholder of the message.
    /// </summary>
    public static Exception TypeMustBeSubClassOf(Type type)
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "TypeMustBeSubClassOf", "Type must be sub class of {0}", type.FullName);
      return new ArgumentException(message);
    }

    public static Exception UnknownElement()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "UnknownElement", "Unknown element");
      return new InvalidOperationException(message);
    }

    /// <summary>
    /// The argument name fills the message placeholder and also becomes the exception's ParamName.
    /// </summary>
    public static Exception ArgumentContainedUnknownElement(string arg)
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "ArgumentContainedUnknownElement", "'{0}' argument contained unknown element", arg);
      return new ArgumentException(message, arg);
    }

    public static Exception UnknownPage()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "UnknownPage", "Unknown page");
      return new InvalidOperationException(message);
    }

    public static Exception PageNotFound()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "PageNotFound", "Page not found");
      return new ApplicationException(message);
    }

    /// <summary>
    /// Thrown by Element.Parent when the element is still listed in a different composite.
    /// </summary>
    public static Exception InvalidParentElementIncludedOtherParent()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "InvalidParentElementIncludedOtherParent", "Invalid value for Parent, this element is included in other composite already");
      return new ApplicationException(message);
    }

    /// <summary>
    /// Thrown by Element.Parent when the new parent does not list the element.
    /// </summary>
    public static Exception InvalidParentElementIsNoIncludedThisParent()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "InvalidParentElementIsNoIncludedThisParent", "Invalid value for Parent, this element is not included in this composite");
      return new ApplicationException(message);
    }

    /// <summary>
    /// Thrown by ElementPrintDocument.Reset when no element is set.
    /// </summary>
    public static Exception ElementIsEmpty()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "ElementIsEmpty", "Element is empty");
      return new InvalidOperationException(message);
    }

    /// <summary>
    /// Thrown by PagesPrintDocument.Reset when the document is missing or has no pages.
    /// </summary>
    public static Exception DocumentIsEmpty()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "DocumentIsEmpty", "Document is empty");
      return new InvalidOperationException(message);
    }

    public static Exception CanNotMoveElements()
    {
      string message = Language.CurrentLanguage.GetString("Framework.Model.Exceptions", "CanNotMoveElements", "Cant move elements");
      return new ArgumentException(message);
    }
  }
}
