using System.Drawing;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Text
{
    /// <summary>
    /// Defines a text style.
    /// </summary>
    [ExcludeDocumentation]
    public class TextStyle
    {
        private Color textColor;
        private Color backgroundColor;
        private static Color defaultTextColor = Color.Black;
        /// <summary>
        /// Alpha 0 makes the default background fully transparent.
        /// </summary>
        private static Color defaultBackgroundColor = Color.FromArgb(0, Color.White);
        private FontDescriptor font;
        private FontStyleMode underline;

        /// <summary>
        /// Initializes a new instance of the TextStyle class with the specified font, text color and the background color.
        /// </summary>
        /// <param name="font">Font of the text.</param>
        /// <param name="textColor">Text color.</param>
        /// <param name="backgroundColor">background color.</param>
        public TextStyle(FontDescriptor font, Color textColor, Color backgroundColor)
        {
            this.font = new FontDescriptor(font);
            // Underline is kept apart from the font. It is read from the passed font, and the
            // stored font has its underline switched off.
            this.underline = font.Underline;
            this.Font.Underline = FontStyleMode.Off;
            this.textColor = textColor;
            this.backgroundColor = backgroundColor;
        }

        /// <summary>
        /// Initializes a new instance of the TextStyle class with the specified font and text color.
        /// </summary>
        /// <param name="font">Font of the text.</param>
        /// <param name="textColor">Text color.</param>
        public TextStyle(FontDescriptor font, Color textColor) : this(font, textColor, TextStyle.defaultBackgroundColor)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TextStyle class with the specified font.
        /// </summary>
        /// <param name="font">Font of the text.</param>
        public TextStyle(FontDescriptor font) : this(font, TextStyle.defaultTextColor, TextStyle.defaultBackgroundColor)
        {
       
        }

        /// <summary>
        /// Initializes a new instance of the TextStyle class with the specified TextStyle object.
        /// </summary>
        /// <param name="textStyle">TextStyle object.</param>
        public TextStyle(TextStyle textStyle) : this(new FontDescriptor(textStyle.Font), textStyle.TextColor, textStyle.BackgroundColor)
        {
            this.underline = textStyle.Underline;
        }

        /// <summary>
        /// Gets or sets the text color.
        /// </summary>
        public Color TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                this.textColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                return this.backgroundColor;
            }
            set
            {
                this.backgroundColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public FontDescriptor Font
        {
            get
            {
                return this.font;
            }
            set
            {
                // Assigning a new font leaves Underline unchanged; it keeps the value taken in the
                // constructor.
                this.font = value;
            }
        }

        /// <summary>
        /// Gets the underline style.
        /// </summary>
        public FontStyleMode Underline
        {
            get
            {
                // Only the constructors set this, since there is no setter.
                return this.underline;
            }
        }
    }
}
