using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Localization;
using System.ComponentModel;

namespace GarteTo.Olap
{
    /// <summary>
    /// Describes data cell atributes.
    /// </summary>
    /// <remarks>The class <see cref="CellStyle"/> describes data cell atributes.</remarks>
    public class CellStyle
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref='CellStyle'/> class.
        /// </summary>
        public CellStyle()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref='CellStyle'/> class with the specified background and text <see cref='Color'/>.
        /// </summary>
        /// <param name="backColor">
        /// The cell's background <see cref="Color"/>.
        /// </param>
        /// <param name="foreColor">
        /// The cell's text <see cref="Color"/>.
        /// </param>
        public CellStyle(Color backColor, Color foreColor)
        {
            this.backColor = backColor;
            this.foreColor = foreColor;
        }
        #endregion Constructors
        
        /// <summary>
        /// Returns the width of the string measured in the specified graphics context using the cell font.
        /// </summary>
        /// <param name="graphics">
        /// The <see cref="Graphics"/> object in which you want to measure.
        /// </param>
        /// <param name="text">
        /// The string to measure.
        /// </param>
        /// <returns>
        /// This method returns a float, the width of the string.
        /// </returns>
        public float GetStringWidth(Graphics graphics, string text)
        {
            // Reading Font may create the default font as a side effect.
            return graphics.MeasureString(text, this.Font).Width;
        }
        
        #region Properties

        /// <summary>
        /// Gets or sets a <see cref="Font"/> that specifies the text format of the cells.
        /// </summary>
        [XSerializable]
        [LocalizableDescription("Olap.Descriptions", "CellStyle.Font", "Determines the cell text font.")]
        public Font Font
        {
            get
            {
                // Lazy default Arial 10; after the first read the font is non-null, so
                // ShouldSerializeFont then returns true.
                if(this.font == null)
                    this.font = new Font("Arial", 10);

                return this.font;
            }
            set
            {
                // Null is rejected so the getter never has to replace a value that was assigned.
                if(value == null)
                	throw ExceptionBuilder.ArgumentNull("Font");

                this.font = value;
            }
        }
        
        /// <summary>
        /// Determines whether to serialize the <see cref="Font"/> property to source code.
        /// </summary>
        /// <returns>
        /// A <see cref="bool"/>. This method returns <c>true</c> if <see cref="Font"/> should be serialized to source code; otherwise, <c>false</c>.
        /// </returns>
        [ExcludeDocumentation]
        public bool ShouldSerializeFont()
        {
            // Serializes only once a font exists; whether it was assigned or created by a getter
            // read is not distinguished.
            return this.font != null;
        }

        /// <summary>
        /// Gets or sets a <see cref="Color"/> that specifies the text color of cells.
        /// </summary>
        /// <value>
        /// A valid <see cref="Color"/>.
        /// </value>
        [XSerializable]
        [LocalizableDescription("Olap.Descriptions", "CellStyle.ForeColor", "Determines the cell text fore color.")]
        [DefaultValue(typeof(Color), "Black")]
        public Color ForeColor
        {
            get
            {
                return foreColor;
            }
            set
            {
                foreColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Color"/> that specifies the background color cell.
        /// </summary>
        /// <value>
        /// A valid <see cref="Color"/>.
        /// </value>
        [XSerializable]
        [DefaultValue(typeof(Color), "White")]
        [LocalizableDescription("Olap.Descriptions", "CellStyle.BackColor", "Determines the cell text background color.")]
        public Color BackColor
        {
            get
            {
                return backColor;
            }
            set
            {
                backColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Color"/> that specifies the second color used for the background gradient of cell.
        /// </summary>
        /// <value>
        /// A valid <see cref="Color"/>.
        /// </value>
        [XSerializable]
        [DefaultValue(typeof(Color), "Black")]
        [LocalizableDescription("Olap.Descriptions", "CellStyle.GradientBackColor", "Determines the cell text gradient background color.")]
        public Color GradientBackColor
        {
            get
            {
                return gradientBackColor;
            }
            set
            {
                gradientBackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies a gradient style for the text of cell.
        /// </summary>
        /// <value>
        /// A <see cref="Gradient"/> value that represents a gradient style.
        /// </value>
        [DefaultValue(Gradient.None)]
        [LocalizableDescription("Olap.Descriptions", "CellStyle.Gradient", "Determines the the type of gradient fill for cell text.")]
        [XSerializable]
        public Gradient Gradient
        {
            get
            {
                return gradient;
            }
            set
            {
                gradient = value;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Color"/> that specifies the color of progress cell text.
        /// </summary>
        /// <value>The <see cref="Color"/> structure that is the color of series of the progress cell text. The default is the value of the <see cref="Color.Blue"/> property.</value>
        [XSerializable]
        [DefaultValue(typeof(Color), "Blue")]
        [LocalizableDescription("Olap.Descriptions", "CellStyle.ProgressBarColor", "Determines the cell text progress color.")]
        public Color ProgressBarColor
        {
            get
            {
                return progressBarColor;
            }
            set
            {
                progressBarColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the alignment of cell text in a area of an element.
        /// </summary>
        /// <value>
        /// One of the <see cref='ContentAlignment'/> values. The default is <see cref="ContentAlignment.MiddleCenter"/>.
        /// </value>
        [XSerializable]
        [DefaultValue(ContentAlignment.MiddleCenter)]
        [LocalizableDescription("Olap.Descriptions", "CellStyle.ContentAlignment", "Determines the text aligment type within a cell.")]
        public ContentAlignment ContentAlignment
        {
            get
            {
                return contentAlignment;
            }
            set
            {
                contentAlignment = value;
            }
        }
        #endregion Properties

        #region Fileds

        /// <summary>
        /// These initializers must match the DefaultValue attributes above so that default values
        /// are not serialized.
        /// </summary>
        private ContentAlignment contentAlignment = ContentAlignment.MiddleCenter;
        private Font font;
        private Color foreColor = Color.Black;
        private Color backColor = Color.White;
        private Color gradientBackColor = Color.Black;
        private Color progressBarColor = Color.Blue;
        /// <summary>
        /// Uses the enum's zero value, which the DefaultValue attribute names as Gradient.None.
        /// </summary>
        private Gradient gradient;
        #endregion Private Fields
     }
}
