/*
 * Extends the WinForms PropertyGrid so it can show localized property names and take services from
 * an external provider. The constructor swaps the initially selected property tab for
 * LocalizablePropertyTab and builds a context menu for reset, description and localization
 * toggles. It also subscribes to the static Language events, and Dispose removes those
 * subscriptions. When the language or the localize-properties flag changes, the selection is
 * reassigned so the grid rebuilds its rows; a language change also re-localizes the menu texts.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Text;
using GarteTo.Framework.Utilities;
using GarteTo.Framework;
using GarteTo.Framework.Localization;

namespace GarteTo.Framework.Windows.Forms
{
    [ToolboxItem(false), ExcludeDocumentation]
    public class LocalizablePropertyGrid : PropertyGrid, ILocalize
    {
        /// <summary>
        /// Asks the external Provider first and falls back to the grid's own services only when
        /// there is no provider or the provider returns null, so provider services win.
        /// </summary>
        protected override object GetService(Type service)
        {
            object obj = null;

            if (Provider != null)
            {
                obj = Provider.GetService(service);
            }

            if (obj == null)
            {
                obj = base.GetService(service);
            }

            return obj;
        }

        #region Provider
        private IServiceProvider provider;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServiceProvider Provider
        {
            get
            {
                return provider;
            }

            set
            {
                provider = value;
                // Each assignment installs a new DesignerSite that carries the provider; Parent as
                // IContainer yields null when the parent is not a container.
                Site = new DesignerSite(Parent as IContainer, this, Name, provider);
            }
        }
        #endregion

        #region Designer generated code

        private IContainer components;
        private LocalizationProvider cl;
        private ContextMenu propertyMenu;
        private MenuItem resetMenuItem;
        private MenuItem sep1MenuItem;
        private MenuItem descriptionMenuItem;
        private MenuItem sep2MenuItem;
        private MenuItem localizeMenuItem;

        public LocalizablePropertyGrid()
        {
            components = new Container();
            // Removes the type of the tab selected at construction before adding the localizing
            // tab with static scope, so that tab stays for whatever object is selected.
            PropertyTabs.RemoveTabType(SelectedTab.GetType());
            PropertyTabs.AddTabType(typeof(GarteTo.Framework.Windows.Forms.Design.LocalizablePropertyTab), PropertyTabScope.Static);

            cl = new LocalizationProvider(components);
            propertyMenu = new ContextMenu();
            resetMenuItem = new MenuItem();
            sep1MenuItem = new MenuItem();
            descriptionMenuItem = new MenuItem();
            sep2MenuItem = new MenuItem();
            localizeMenuItem = new MenuItem();

            ContextMenu = propertyMenu;
            // Items keep this order: reset, separator, description, separator, localization; the
            // Index values set below match it.
            propertyMenu.MenuItems.AddRange(new MenuItem[] {
				resetMenuItem,
				sep1MenuItem,
				descriptionMenuItem,
				sep2MenuItem,
				localizeMenuItem});
            propertyMenu.Popup += new EventHandler(propertyMenu_Popup);

            resetMenuItem.Index = 0;
            resetMenuItem.Text = "&Reset";
            resetMenuItem.Click += new EventHandler(resetMenuItem_Click);

            sep1MenuItem.Index = 1;
            sep1MenuItem.Text = "-";

            descriptionMenuItem.Checked = true;
            descriptionMenuItem.Index = 2;
            descriptionMenuItem.Text = "&Description";
            descriptionMenuItem.Click += new EventHandler(descriptionMenuItem_Click);

            sep2MenuItem.Index = 3;
            sep2MenuItem.Text = "-";

            localizeMenuItem.Index = 4;
            localizeMenuItem.Text = "&Localization";
            localizeMenuItem.Click += new EventHandler(localizeMenuItem_Click);

            // Runs after the English texts are set, so translated texts replace them where the
            // current language has them.
            Localize();
            // These are static events, so they keep a reference to the grid until Dispose
            // unsubscribes it.
            Language.CurrentLangugeChanged += new EventHandler(Language_CurrentLangugeChanged);
            Language.LocalizePropertiesChanged += new EventHandler(Language_LocalizePropertiesChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // Removing with a newly created delegate works because delegates compare equal by
                // target and method.
                Language.LocalizePropertiesChanged -= new EventHandler(Language_LocalizePropertiesChanged);
                Language.CurrentLangugeChanged -= new EventHandler(Language_CurrentLangugeChanged);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Localization code

        private void propertyMenu_Popup(object sender, EventArgs e)
        {
            // Reset starts enabled and is switched off when the selection is not exactly one
            // object or the selected property cannot be reset.
            bool resetFlag = true;
            // For example, two selected objects give Length 2 and disable Reset, while a null
            // array skips this test.
            if (SelectedObjects != null && SelectedObjects.Length != 1)
                resetFlag = false;
            else if (SelectedObject != null && SelectedGridItem != null && SelectedGridItem.PropertyDescriptor != null)
            {
                // With a null parent value, reset ability is checked against SelectedObject;
                // otherwise it is checked against the parent item's value, as for a nested
                // property.
                if (SelectedGridItem.Parent.Value == null)
                {
                    if (!SelectedGridItem.PropertyDescriptor.CanResetValue(SelectedObject))
                        resetFlag = false;
                }
                else
                    if (!SelectedGridItem.PropertyDescriptor.CanResetValue(SelectedGridItem.Parent.Value))
                        resetFlag = false;
            }

            resetMenuItem.Enabled = resetFlag;
            localizeMenuItem.Checked = Language.LocalizeProperties;
            // The localization toggle and its separator are hidden while the current language
            // equals the default language.
            localizeMenuItem.Visible = !Language.CurrentLanguage.Equals(Language.DefaultLanguage);
            sep2MenuItem.Visible = localizeMenuItem.Visible;
            // Syncs the check mark with HelpVisible every time the menu opens, which the
            // description click handler relies on.
            descriptionMenuItem.Checked = HelpVisible;
        }

        private void resetMenuItem_Click(object sender, EventArgs e)
        {
            ResetSelectedProperty();
        }

        private void descriptionMenuItem_Click(object sender, EventArgs e)
        {
            // Checked still holds the state set at popup, so negating it toggles the description
            // panel.
            HelpVisible = !descriptionMenuItem.Checked;
        }

        private void localizeMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the shared static setting, then rebuilds this grid's rows and repaints.
            Language.LocalizeProperties = !Language.LocalizeProperties;
            UpdatePropertiesName();
            Refresh();
        }

        public void Localize()
        {
            // Looks up each menu text in the Framework.Windows.Forms.PropertyGrid section, falling
            // back to the given English text.
            resetMenuItem.Text = Language.CurrentLanguage.GetString("Framework.Windows.Forms.PropertyGrid", "ResetMenuItem", "&Reset");
            descriptionMenuItem.Text = Language.CurrentLanguage.GetString("Framework.Windows.Forms.PropertyGrid", "DescriptionMenuItem", "&Description");
            localizeMenuItem.Text = Language.CurrentLanguage.GetString("Framework.Windows.Forms.PropertyGrid", "LocalizeMenuItem", "&Localize");
        }

        private void UpdatePropertiesName()
        {
            // Clearing the selection and reassigning the same objects makes the grid drop its rows
            // and rebuild them, so names follow the current localization setting.
            object[] objectArray1 = SelectedObjects;
            SelectedObjects = null;
            SelectedObjects = objectArray1;
        }

        private void Language_CurrentLangugeChanged(object sender, EventArgs e)
        {
            // A language change needs both the menu texts and the property rows redone.
            Localize();
            UpdatePropertiesName();
        }

        private void Language_LocalizePropertiesChanged(object sender, EventArgs e)
        {
            // Only the rows depend on this flag, so the menu texts are left as they are.
            UpdatePropertiesName();
        }
        #endregion

    }
}
