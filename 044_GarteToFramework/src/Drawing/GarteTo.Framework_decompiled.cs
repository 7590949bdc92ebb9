/*
 * Declares the shared enums, delegates and interfaces for the drawing, barcode, expression,
 * serialization, text and Windows Forms layers, and holds no logic of its own. Every enum here
 * except TextCompactionMode takes implicit values counting up from zero in declaration order, so
 * its first member is the default value. TextCompactionMode is a bit-flag set instead. The
 * interfaces only fix contracts: an expression is evaluated against a site that resolves names to
 * objects and functions, a serialization manager maps objects to integer ids and back, and text
 * builders and HTML parser sites receive callbacks.
 */
using System;
using System.Security.Cryptography;
using System.Resources;
using System.Collections.Generic;
using System.Collections;

namespace GarteTo.Framework.Drawing
{
    /// <summary>
    /// Bottom positions take values 0 to 2 and top positions 3 to 5, so an unset field reads as
    /// BottomLeft.
    /// </summary>
    public enum BarCodeLabelPosition
    {
        BottomLeft,
        BottomCenter,
        BottomRight,
        TopLeft,
        TopCenter,
        TopRight
    }
    public enum Direction
    {
        X,
        Y
    }
    /// <summary>
    /// Default is zero, so an uninitialised field of this type reads as Default rather than forcing
    /// the style on or off.
    /// </summary>
    public enum FontStyleMode
    {
        Default,
        On,
        Off
    }
    [ExcludeDocumentation]
    public enum LineDirection
    {
        Slash,
        BackSlash
    }
    /// <summary>
    /// None is zero, so a default-initialised LineStyle means no line is drawn.
    /// </summary>
    public enum LineStyle
    {
        None,
        Solid,
        Dot,
        Dash,
        DashDot,
        DashDotDot
    }
    public enum PictureFormat
    {
        Jpeg,
        Png,
        Gif,
        Bmp,
        Svg,
        Flash
    }
    [ExcludeDocumentation]
    public enum ShapeDirection
    {
        Up,
        Down,
        Left,
        Right
    }
    public enum ToolButtonsDisplayMode
    {
        Small,
        Medium,
        Large
    }
}
namespace GarteTo.Framework.Drawing.Design
{
    [ExcludeDocumentation]
    public delegate void FillChangedEventHandler(object sender, FillChangedEventArgs e);
    public interface IFillEditorControl
    {
        Fill GetFill();
        void SetFill(Fill fill);
        event FillChangedEventHandler ValueChanged;
    }
    [ExcludeDocumentation]
    public interface IMeasureUnitService
    {
        Unit MeasureUnit { get; }
    }
}
namespace GarteTo.Framework.Drawing.PDF417BarCode
{
    internal enum EscapeChars
    {
        ALMixedChar,
        ALPunctChar,
        LLChar,
        MLChar,
        PLChar,
        PSChar,
        ASChar,
        NULLChar
    }
    /// <summary>
    /// The single modes use distinct bits 1, 2, 8 and 16, with bit 4 left unused, so modes can be
    /// combined and tested with bitwise AND.
    /// </summary>
    [Flags]
    internal enum TextCompactionMode
    {
        Alpha = 1,
        Lower = 2,
        Mixed = 8,
        Punctuation = 16,
        /// <summary>
        /// Each combined member is the OR of its parts: 1|2|8 gives 11, 1|8 gives 9, 1|2 gives 3
        /// and 8|16 gives 24. A test such as (mode &amp; AlphaOrMixed) != 0 is true for either
        /// Alpha or Mixed.
        /// </summary>
        AlphaOrLowerOrMixed = 11,
        AlphaOrMixed = 9,
        AlphaOrLower = 3,
        MixedOrPunctuation = 24
    }
    /// <summary>
    /// TextMode is zero and so is the default choice when no mode is set.
    /// </summary>
    public enum TypeBarCode
    {
        TextMode,
        ByteMode,
        NumericMode
    }
}
namespace GarteTo.Framework.Drawing.QRBarCode
{
    /// <summary>
    /// The digits in each name match the value in binary, so Mask10 has value 2 and Mask11 has
    /// value 3.
    /// </summary>
    public enum MicroQRCodeMask
    {
        Mask00,
        Mask01,
        Mask10,
        Mask11
    }
    /// <summary>
    /// Values follow declaration order rather than the letter order, so M is 0 and the default, L
    /// is 1, H is 2 and Q is 3.
    /// </summary>
    public enum QRCodeErrorCorrectionLevel
    {
        M,
        L,
        H,
        Q
    }
    public enum QRCodeMode
    {
        NumericMode,
        AlphanumericMode,
        ByteMode,
        Kanji
    }
}
namespace GarteTo.Framework.Expressions
{
    public interface ICustomFunction : IFunction
    {
        string CustomDescription { get; }
        int QuantityParameters { get; }
    }
    [ExcludeDocumentation]
    public interface IExpression
    {
        /// <summary>
        /// The caller names the wanted result type, and every name lookup goes through the site, so
        /// one parsed expression can be evaluated against different sites.
        /// </summary>
        object Evaluate(Type resultType, IExpressionSite site);
    }
    [ExcludeDocumentation]
    public interface IExpressionSite
    {
        object GetObject(string name);
        IFunction GetFunction(string name);
    }
    public interface IFunction
    {
        /// <summary>
        /// The function name is passed along with the arguments, so one implementation can serve
        /// several names returned by a site's GetFunction.
        /// </summary>
        object Evaluate(string name, params object[] prms);
    }
    [ExcludeDocumentation]
    public enum Token
    {
        Plus,
        Minus,
        Divide,
        Multiply,
        Mod,
        Concat,
        Less,
        LessEquals,
        Greater,
        GreaterEquals,
        Equals,
        NotEquals,
        And,
        Or,
        Not,
        OpeningRoundBracket,
        ClosingRoundBracket,
        OpeningSquareBracket,
        ClosingSquareBracket,
        True,
        False,
        Comma,
        Dot,
        Identifier,
        Number,
        String,
        Null,
        /// <summary>
        /// ScanEnd is the last member, after all operator, bracket, literal and identifier tokens.
        /// </summary>
        ScanEnd
    }
}
namespace GarteTo.Framework.Expressions.Design
{
    [ExcludeDocumentation]
    public interface IExpressionDataService : IServiceProvider
    {
        ExpressionDataTreeNodeCollection GetCustomFuntions();
        ExpressionDataTreeNodeCollection GetDataSourceFields();
        ExpressionDataTreeNodeCollection GetEnvironmentVariables();
        ExpressionDataTreeNodeCollection GetDetailEnvironment(string name);
        ExpressionDataTreeNodeCollection GetDetailContext();
    }
}
namespace GarteTo.Framework.Serialization
{
    public interface IXSerializationManager
    {
        /// <summary>
        /// One overload takes the MetaProperty being serialized and the other takes only the type,
        /// so a serializer can be chosen per property or per type.
        /// </summary>
        XSerializer GetSerializer(Type type, MetaProperty property);
        XSerializer GetSerializer(Type type);
        /// <summary>
        /// This overload set pairs objects with integer ids both ways: an object can be registered
        /// under an id, found by id, or have its id looked up. A pending reference records an
        /// object, the property descriptor and the id it refers to.
        /// </summary>
        void AddPendingReference(object obj, MetaProperty descriptor, int id);
        void RegisterObjectID(object obj, int id);
        object GetObjectByID(int id);
        int GetObjectID(object obj);
        Hashtable GetProperties(object target);
    }
    public enum ReferencePersistMode
    {
        Entity,
        Reference
    }
    [ExcludeDocumentation]
    public enum XSerializeMode
    {
        Element,
        Attribute
    }
}
namespace GarteTo.Framework.Text
{
    internal delegate void CloseTagHandler();
    internal enum FragmentType
    {
        CanBreak,
        NeverBreak,
        AlwaysBreak,
        WordsSplit
    }
    [ExcludeDocumentation]
    public enum HtmlToken
    {
        OpeningTag,
        ClosingTag,
        Identificator,
        Equality,
        Value,
        Text,
        /// <summary>
        /// EndOfText is the token that marks the end of the input.
        /// </summary>
        EndOfText
    }
    [ExcludeDocumentation]
    public interface IFormattedText
    {
        void AddParagraph(ParagraphStyle style);
        void AddText(string text, TextStyle style);
        void LineBreak(TextStyle style);
        void Clear();
    }
    [ExcludeDocumentation]
    public interface IFormattedTextBuilder
    {
        /// <summary>
        /// The second overload adds a System.Drawing.StringFormat, and both receive the style, a
        /// precomputed metric and a shift.
        /// </summary>
        void OutText(string text, TextStyle style, TextMetric metric, double shift);
        void OutText(string text, TextStyle style, TextMetric metric, double shift, System.Drawing.StringFormat format);
        void OutLine(System.Drawing.Color color, double width, double startX, double endX, double y);
        void NewParagraph(ParagraphStyle style);
        void NewLine(Drawing.Vector startPoint, TextMetric lineMetric);
        TextMetric GetTextMetric(string text, TextStyle style);
        void StartParagraph();
        void EndParagraph();
        void StartBuild();
        void EndBuild();
    }
    [ExcludeDocumentation]
    public interface IHtmlParserSite
    {
        /// <summary>
        /// Parsing and Parsed bracket the tag and text callbacks, and opening tags pass their
        /// attributes as a Hashtable.
        /// </summary>
        void Parsing();
        void FindOpeningTag(string tagName, Hashtable attributes);
        void FindClosingTag(string tagName);
        void FindText(string text);
        void Parsed();
    }
    internal delegate void OpenTagHandler(Hashtable attributes);
    [ExcludeDocumentation]
    public enum ParagraphAlignment
    {
        Left,
        Center,
        Right,
        Justify
    }
    [ExcludeDocumentation]
    public enum TextFormatStyle
    {
        General,
        Number,
        Currency,
        Date,
        Time,
        Percentage,
        Custom
    }
    [ExcludeDocumentation]
    public enum VerticalTextAlignment
    {
        Top,
        Center,
        Bottom
    }
}
namespace GarteTo.Framework.Windows.Forms
{
    public interface IFormBase : IDisposable
    {
        System.Windows.Forms.DialogResult ShowDialog();
        System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner);
        void Show();
        void Show(System.Windows.Forms.IWin32Window owner);
        void Close();
    }
    public interface IFormControl : IDisposable
    {
        void ChangeVisibleCloseButton();
        /// <summary>
        /// The event uses a handler delegate nested in the FormControl class.
        /// </summary>
        event FormControl.CloseEventHandler Closed;
        System.Windows.Forms.Control Control { get; }
        System.Drawing.Font Font { get; set; }
        bool ShowCloseButton { get; set; }
        string Text { get; set; }
        System.Drawing.Color BackColor { get; set; }
        System.Drawing.Size MinimumSize { get; set; }
        System.Drawing.Size Size { get; set; }
    }
    public interface IMessageForm : IFormBase, IDisposable
    {
        bool ShowForm(string message, string caption);
    }
    public interface IUnhandledForm : IFormBase, IDisposable
    {
        System.Windows.Forms.DialogResult Result { get; }
        string BugReport { get; }
    }
    [ExcludeDocumentation]
    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
    [ExcludeDocumentation]
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);
}
namespace GarteTo.Framework.Windows.Forms.Design
{
    internal interface ICheckObjectProperties
    {
        /// <summary>
        /// On a false result, the out parameter carries the message explaining it.
        /// </summary>
        bool CheckObjectProperties(out string message);
    }
    public interface ICollectionEditorForm : IFormBase, IDisposable
    {
        IList GetList();
        IServiceProvider Provider { get; set; }
        System.ComponentModel.ITypeDescriptorContext Context { get; set; }
        void SetList(IList list);
        List<Type> TypeList { get; }
        IUniqueController UniqueController { get; set; }
    }
    public interface IExtendedCloneable : ICloneable
    {
        /// <summary>
        /// Adds an overload to ICloneable.Clone that takes the parent the copy will belong to.
        /// </summary>
        object Clone(object parent);
    }
    public interface IObjectFactory
    {
        /// <summary>
        /// The factory receives the parent instance, so created objects can depend on their owner.
        /// </summary>
        object Create(object parentInstance);
    }
    public interface IUniqueController
    {
        /// <summary>
        /// CheckUnique and CanOpenNewEditor both return a bool and an out message, and
        /// ProcessNewObject receives the list together with the value being added.
        /// </summary>
        bool CheckUnique(IList list, out string message);
        void ProcessNewObject(IList list, object value);
        bool CanOpenNewEditor(IList list, out string message);
    }
}
