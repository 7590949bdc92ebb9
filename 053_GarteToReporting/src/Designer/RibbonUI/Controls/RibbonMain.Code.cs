/*
 * Event data holding one KryptonContextMenuItem. The constructor sets it and MenuItem can replace
 * it, just as TrackingIndexEventArgs holds a combo box index.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Licensing;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Docking;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls {
    internal class TrackingMenuItemEventArgs : EventArgs {
        private KryptonContextMenuItem _menuItem;
        public KryptonContextMenuItem MenuItem {
            get { return _menuItem; }
            set { _menuItem = value; }
        }

        /// <summary>
        /// The constructor does no null check, so handlers may receive a null MenuItem.
        /// </summary>
        public TrackingMenuItemEventArgs(KryptonContextMenuItem menuItem) {
            _menuItem = menuItem;
        }
    }
}
