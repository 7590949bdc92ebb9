/*
 * Mouse event arguments for rulers. They keep the button, clicks, position and wheel delta of the
 * source event and add the ruler's control, type and orientation, plus a quantised-movement flag
 * and step size. Every property can be read and written.
 */
using GarteTo.Framework;
using GarteTo.Framework.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
    [ExcludeDocumentationAttribute]
    class RulerMouseArgs : MouseEventArgs
    {
        private Control control;
        private RulerType rulerType;
        private Orientation direction;
        private bool isQuantMovement;
        private Vector quantSize;

        /// <summary>
        /// The mouse fields are copied from e when the object is built. Later changes to e are not
        /// reflected here.
        /// </summary>
        public RulerMouseArgs(MouseEventArgs e, bool isQuantMovement,
            Vector quantSize, Orientation direction, 
            RulerType rulerType, Control control)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {

            // The quant values and the direction go through their property setters, which only
            // store the value.
            this.IsQuantMovement = isQuantMovement;
            this.QuantSize = quantSize;
            this.control = control;
            this.rulerType = rulerType;
            this.RulerDirection = direction;
        }

        public Control Control 
        {
            get { return this.control; }
            set { this.control = value; }
        }

        public RulerType RulerType
        {
            get { return this.rulerType; }
            set { this.rulerType = value; }
        }

        public Orientation RulerDirection
        {
            get { return this.direction; }
            set { this.direction = value; }
        }

        public bool IsQuantMovement
        {
            get { return this.isQuantMovement; }
            set { this.isQuantMovement = value; }
        }

        public Vector QuantSize
        {
            get { return this.quantSize; }
            set { this.quantSize = value; }
        }
    }
}
