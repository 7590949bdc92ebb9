/*
 * Holds the fill chosen in the ribbon, starting as Fill.Empty or as a solid fill of a given color,
 * and raises the inherited PropertyChanged when the fill changes.
 */
namespace GarteTo.Reporting.Designer.RibbonUI.CommonProperties
{
    internal class CommonFill : CommonProperty
    {
        private GarteTo.Framework.Drawing.Fill _selectedFill;

        public CommonFill()
        {
            _selectedFill = GarteTo.Framework.Drawing.Fill.Empty;
        }

        public CommonFill(System.Drawing.Color color)
        {
            _selectedFill = new GarteTo.Framework.Drawing.SolidFill(color);
        }
        /// <summary>
        /// Цвет заливки.
        /// </summary>
        public GarteTo.Framework.Drawing.Fill Fill
        {
            get
            {
                return _selectedFill;
            }
            set
            {
                // The Fill != operator decides the change, so assigning the current fill raises no
                // event.
                if (value != _selectedFill)
                {
                    // Null is stored as Fill.Empty, and the event can still fire then, because the
                    // check above compared null rather than Fill.Empty with the old fill.
                    if (value == null)
                    {
                        _selectedFill = GarteTo.Framework.Drawing.Fill.Empty;
                    }
                    else
                    {
                        _selectedFill = value;
                    }
                    OnPropertyChanged("Fill");
                }
            }
        }
    }
}
