using System;
using GarteTo.Framework.Help;
using GarteTo.Reporting.Designer.RibbonUI.Controls;

namespace GarteTo.Reporting.Designer.RibbonUI.ActionBinds
{
    /// <summary>
    /// Предназначен для связки элемента помощи и пользовательского 
    /// индикатора или кнопки в ленточном интерфейсе.
    /// </summary>
    internal class HelpItemControlBind
    {
        private HelpItem _helpItem;
        private HelpItemControl _control;

        /// <summary>
        /// Создает новый экземпляр класса <see cref="HelpItemControlBind"/>.
        /// </summary>
        /// <param name="control">Пользовательский индикатор или кнопка.</param>
        /// <param name="helpItem">Элемент помощи.</param>
        public HelpItemControlBind(HelpItemControl control, HelpItem helpItem)
        {
            _control = control;
            _helpItem = helpItem;

            // The click handler is attached before the fields are copied. A click always goes
            // through the HelpItem property.
            _control.SetClickHandler(Control_Click);

            _control.Name = _helpItem.ItemID;
            _control.Title = _helpItem.Text;
            _control.Description = _helpItem.Description;
            
            // Without an item image, the control keeps the image it already has.
            if (_helpItem.ItemImage != null)
                _control.Image = _helpItem.ItemImage;
        }

        private void Control_Click(object sender, EventArgs e)
        {
            if (HelpItem != null)
                HelpItem.ExecuteHelpItem();
        }

        private void ItemIconPictureBox_Click(object sender, EventArgs e)
        {
            Control_Click(sender, e);
        }

        public HelpItem HelpItem
        {
            get { return _helpItem; }
        }

        public HelpItemControl Control
        {
            get { return _control; }
        }

    }
}
