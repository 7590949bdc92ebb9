/*
 * Hosts a ModernSearchControl on a Krypton page used as the find-and-replace panel, with the page
 * texts tied to a localization provider. Each constructor initializes the page through a
 * KryptonPageFactory, clears its AllowDocking flag, fills it with the search control and binds the
 * localized texts. DisplayPage shows the page through the docking manager and moves focus into the
 * search box, and AssignAcceptButton lets Enter trigger Find Next in the most recently opened
 * form.
 */
using System;
using System.Windows.Forms;
using GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor;
using GarteTo.Reporting.VelneNo.Syntax;
using ComponentFactory.Krypton.Docking;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer.RibbonUI.Pages
{
    class SearchPage : ComponentFactory.Krypton.Navigator.KryptonPage, ILocalize
    {
        public SearchPage(KryptonDockingManager manager, KryptonPageFactory factory, LocalizationProvider lp, ISearch search)
        {
            // This constructor takes the docking manager and factory from the caller and is the
            // one that sets _manager and _kryptonUtilities, both of which DisplayPage reads.
            _lp = lp;
            factory.InitPage(this, "Find and Replace", "Find and Replace", "Find and Replace", "_pageFindReplace", null);
            ClearFlags(ComponentFactory.Krypton.Navigator.KryptonPageFlags.AllowDocking);

            _searchControl = new ModernSearchControl(search);
            _searchControl.Dock = DockStyle.Fill;

            _manager = manager;
            _kryptonUtilities = new KryptonUtilities();


            Controls.Add(_searchControl);
            BindLocalization();
        }

        public SearchPage(KryptonDockingManager manager, ISearch search)
        {
            // Creates its own provider and factory and assigns neither _manager nor
            // _kryptonUtilities, which DisplayPage reads.
            _lp = new LocalizationProvider();
            KryptonPageFactory factory = new KryptonPageFactory();
            factory.InitPage(this, "Find and Replace", "Find and Replace", "Find and Replace", "_pageFindReplace", null);
            ClearFlags(ComponentFactory.Krypton.Navigator.KryptonPageFlags.AllowDocking);

            _searchControl = new ModernSearchControl(search);
            _searchControl.Dock = DockStyle.Fill;
            Controls.Add(_searchControl);
            BindLocalization();
        }

        #region Public members

        /// <summary>
        /// The setter replaces only the reference that DisplayPage and AssignAcceptButton use; the
        /// control added to Controls in the constructor stays on the page.
        /// </summary>
        public ModernSearchControl SearchControl
        {
            get { return _searchControl; }
            set { _searchControl = value; }
        }

        #endregion



        #region ILocalize Members

        public void Localize()
        {
            // Reapplies, through the provider, the bindings registered in BindLocalization.
            _lp.Localize();
        }

        #endregion

        #region Private members

        private void BindLocalization()
        {
            // Binds the page's Text, TextTitle and TextDescription to the same FindAndReplace key
            // under the ModernSearchControl section, each falling back to Find and Replace.
            _lp.SetLocalization(this, new Framework.Localization.LocalizationBindCollection(_lp, new Framework.Localization.LocalizationBind[]
                                                                                      {
                                                                                          new LocalizationBind(
                                                                                              "GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search.ModernSearchControl",
                                                                                              "FindAndReplace",
                                                                                              "Text","Find and Replace"),
                                                                                          new LocalizationBind(
                                                                                              "GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search.ModernSearchControl",
                                                                                              "FindAndReplace",
                                                                                              "TextTitle","Find and Replace"),
                                                                                         new LocalizationBind(
                                                                                              "GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search.ModernSearchControl",
                                                                                              "FindAndReplace",
                                                                                              "TextDescription","Find and Replace"),
                                                                                      }));
        }

        #endregion

        public void DisplayPage()
        {
            _kryptonUtilities.ShowDockWindow(_manager, this);
            // Focus does not take while the docked window is not yet visible, so a one-time
            // VisibleChanged handler retries it; removing before adding keeps repeated calls from
            // stacking handlers.
            _searchControl.tbSearch.Focus();
            _searchControl.VisibleChanged -= _searchControl_VisibleChanged;
            _searchControl.VisibleChanged += new EventHandler(_searchControl_VisibleChanged);
        }

        void _searchControl_VisibleChanged(object sender, EventArgs e)
        {
            if (_searchControl.Visible)
                _searchControl.tbSearch.Focus();
            // Detaches itself after the first visibility change, whether the control became
            // visible or hidden.
            _searchControl.VisibleChanged -= _searchControl_VisibleChanged;
        }


        private KryptonDockingManager _manager;

        private ModernSearchControl _searchControl;

        private GarteTo.Reporting.Designer.RibbonUI.KryptonUtilities _kryptonUtilities;

        private LocalizationProvider _lp;

        public void AssignAcceptButton()
        {
            // The last entry in Application.OpenForms is taken as the host form, so Enter clicks
            // Find Next there; with no open forms the index is -1 and the lookup throws.
            System.Windows.Forms.Application.OpenForms[System.Windows.Forms.Application.OpenForms.Count - 1].AcceptButton = _searchControl.btFindNext;
        }
    }
}
