/*
 * Hosts a sequence of WizardPage controls in one dialog that has Back, Next, Finish and Cancel
 * buttons. Pages are added to Pages before the form loads. On load the navigation buttons are
 * hidden and the first page is activated. Next and Back first compute the neighbouring page by
 * index, then let the active page cancel or retarget the move through WizardPageEventArgs, and
 * finally activate the target by name. Pages can also refuse activation, Finish or closing through
 * CancelEventArgs. Only one page is visible at a time, and _activePage is the state that every
 * navigation step reads.
 */
using GarteTo.Framework.Localization;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;

namespace GarteTo.Reporting.Designer.Wizard
{
    /// <summary>
    /// WizardForm
    /// </summary>
    public class WizardForm : KryptonForm, ILocalize
    {
        #region Поля.
        /// <summary>
        /// The page currently shown. It stays null until a page has been activated.
        /// </summary>
        private WizardPage _activePage;

        private IContainer components;
        private KryptonPanel mainPanel;
        private TableLayoutPanel mainTableLayoutPanel;
        private TableLayoutPanel wizardButtonTableLayoutPanel;
        private Panel bottomLinePanel;
        private KryptonButton backButton;
        private KryptonButton nextButton;
        private KryptonButton cancelButton;
        private Panel buttonPanel;
        private KryptonButton finishButton;
        private Panel pagePanel;
        private Panel topLinePanel;
        private Panel lightLinePanel;
        private Panel panel1;

        /// <summary>
        /// Order in this list is the navigation order: Next moves to index + 1 and Back moves to
        /// index - 1.
        /// </summary>
        private readonly IList<WizardPage> _pages = new List<WizardPage>();

        public IList<WizardPage> Pages
        {
            get { return _pages; }
        }
        #endregion

        #region Свойства.
        /// <summary>
        /// <RU>Определяет доступность кнопки "Назад" в визарде.</RU>
        /// <EN>Determines the availability of the "Back" button in a wizard.</EN>
        /// </summary>
        public bool BackButtonEnabled
        {
            get { return backButton.Enabled; }
            set
            {
                // Writes are ignored while the button is hidden, so a page cannot enable a button
                // that SetWizardButtons has hidden. The getter still returns Enabled.
                if (backButton.Visible)
                {
                    backButton.Enabled = value;
                }
            }
        }

        /// <summary>
        /// <RU>Определяет доступность кнопки "Далее" в визарде.</RU>
        /// <EN>Determines the availability of the "Next" button in a wizard.</EN>
        /// </summary>
        public bool NextButtonEnabled
        {
            get { return nextButton.Enabled; }
            set
            {
                // Uses the same visibility guard as BackButtonEnabled.
                if (nextButton.Visible)
                {
                    nextButton.Enabled = value;
                }
            }
        }

        /// <summary>
        /// <RU>Определяет доступность кнопки "Готово" в визарде.</RU>
        /// <EN>Determines the availability of the "Finish" button in a wizard.</EN>
        /// </summary>
        public bool FinishButtonEnabled
        {
            get { return finishButton.Enabled; }
            set
            {
                // Uses the same visibility guard as BackButtonEnabled.
                if (finishButton.Visible)
                {
                    finishButton.Enabled = value;
                }
            }
        }

        /// <summary>
        /// <RU>Определяет доступность кнопки "Отмена" в визарде.</RU>
        /// <EN>Determines the availability of the "Cancel" button in a wizard.</EN>
        /// </summary>
        public bool CancelButtonEnabled
        {
            get { return cancelButton.Enabled; }
            // This one has no visibility guard. Disabling Cancel also makes OnWizardFormClosing
            // refuse every close whose DialogResult is not OK.
            set { cancelButton.Enabled = value; }
        }
        #endregion

        #region Конструктор.
        /// <summary>
        /// <RU>Конструктор.</RU>
        /// <EN>Constructor.</EN>
        /// </summary>
        public WizardForm()
        {
            // Localize is virtual, so a subclass override runs here, before the subclass
            // constructor body and before its own InitializeComponent.
            InitializeComponent();
            Localize();
            Load += WizardForm_Load;
            FormClosing += WizardForm_FormClosing;

            // Клик по кнопке "Отмена".
            cancelButton.Click += cancelButton_Click;
            // Клик по кнопке "Назад".
            backButton.Click += backButton_Click;
            // Клик по кнопке "Далее".
            nextButton.Click += nextButton_Click;
            // Клик по кнопке "Готово".
            finishButton.Click += finishButton_Click;
        }
        #endregion

        #region Общие Методы.
        /// <summary>
        /// <EN>Emulation of button click.</EN>
        /// <RU>Эмуляция клика по кнопке.</RU>
        /// </summary>
        internal void PressButton(WizardButtons button)
        {
            // Only exact matches are acted on. A combined flags value such as Back|Next, or any
            // other value, does nothing.
            if (button == WizardButtons.Finish)
            {
                PerformFinishClick();
            }
            else if (button == WizardButtons.Next)
            {
                PerformNextClick();
            }
            else if (button == WizardButtons.Back)
            {
                PerformBackClick();
            }
        }
        #endregion

        #region Обработчики событий.

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where OnWizardFormClosing can keep the form open.
            Close();
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            PerformBackClick();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            PerformNextClick();
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            PerformFinishClick();
        }

        /// <summary>
        /// <RU>
        /// <para>Нажатие кнопки "Готово".</para>
        /// </RU>
        /// </summary>
        internal void PerformFinishClick()
        {
            // The active page may set Cancel. Only when it does not is DialogResult set to OK,
            // which also lets OnWizardFormClosing skip its cancel checks.
            var args = new CancelEventArgs();
            _activePage.OnWizardFinish(args);
            if (!args.Cancel)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// <RU>
        /// <para>Нажатие кнопки "Далее".</para>
        /// </RU>
        /// </summary>
        internal void PerformNextClick()
        {
            // PreChangePage clamps the target, so Next on the last page targets the current page,
            // and SetActivePage then does nothing because that page is already active.
            var newpage = PreChangePage(1);
            _activePage.OnWizardNext(newpage);
            PostChangePage(newpage);
        }

        /// <summary>
        /// <RU>
        /// <para>Нажатие кнопки "Назад".</para>
        /// </RU>
        /// </summary>
        internal void PerformBackClick()
        {
            var newpage = PreChangePage(-1);
            _activePage.OnWizardBack(newpage);
            PostChangePage(newpage);
        }

        /// <summary>
        /// <RU>
        /// <para>Метод PostChangePage.</para>
        /// <para>Метод который отвечает за текущую страницу.</para>
        /// </RU>
        /// </summary>
        /// <param name="e"><RU>Параметр класса WizardPageEventArgs</RU></param>
        private void PostChangePage(WizardPageEventArgs e)
        {
            // PageName is whatever the active page left in the args, so a page can redirect
            // navigation. A name that matches no page throws in SetActivePage(string).
            if (!e.Cancel)
            {
                SetActivePage(e.PageName);
            }
        }

        /// <summary>
        /// <RU>
        /// <para>Метод PreChangePage.</para>
        /// <para>Метод который отвечает за уже пройденые страницы.</para>
        /// </RU>
        /// </summary>
        private WizardPageEventArgs PreChangePage(int delta)
        {
            // An out-of-range target keeps the current index. For example, with 3 pages and index
            // 2 active, delta 1 gives 3, so the target stays at 2. On index 0, delta -1 gives -1,
            // so the target stays at 0.
            var activepageindex = GetActiveIndex();
            var pageindex = activepageindex + delta;
            if (pageindex < 0 || pageindex >= _pages.Count)
            {
                pageindex = activepageindex;
            }
            var page = _pages[pageindex];
            // Cancel starts as false, and OnWizardNext or OnWizardBack on the active page may
            // change it or PageName.
            return new WizardPageEventArgs { PageName = page.Name, Cancel = false };
        }

        /// <summary>
        /// <RU>Обработка события WizardFormClosing</RU>
        /// </summary>
        private void WizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            OnWizardFormClosing(e);
        }

        /// <summary>
        /// <RU>
        /// <para>Вызывает событие WizardFormClosing.</para>
        /// </RU>
        /// </summary>
        protected virtual void OnWizardFormClosing(CancelEventArgs e)
        {
            // An OK result means Finish has already succeeded, so the close goes ahead without
            // asking the page.
            if (DialogResult != DialogResult.OK)
            {
                // A disabled Cancel button blocks any close that is not OK, whatever started it.
                if (cancelButton.Enabled == false)
                {
                    // Не разрешено отменять.
                    e.Cancel = true;
                }
                else
                {
                    OnQueryCancel(e);
                }
            }
        }

        /// <summary>
        /// <RU>
        /// <para>Вызывает QueryCancel.</para>
        /// </RU>
        /// </summary>
        protected virtual void OnQueryCancel(CancelEventArgs e)
        {
            // Before any page is active there is no page to ask, so the close goes ahead.
            if (_activePage != null)
            {
                _activePage.OnQueryCancel(e);
            }
        }

        /// <summary>
        /// <RU>Обработка события WizardFormLoad</RU>
        /// </summary>
        private void WizardForm_Load(object sender, EventArgs e)
        {
            OnWizardFormLoad(e);
        }

        /// <summary>
        /// <RU>
        /// <para>Вызывает событие WizardFormLoad.</para>
        /// </RU>
        /// </summary>
        private void OnWizardFormLoad(EventArgs e)
        {
            // Hides Back, Next and Finish and clears AcceptButton. Only a later SetWizardButtons
            // call shows them again, while Cancel stays as it is.
            SetWizardButtons(WizardButtons.None);
            // With no pages, only Cancel is offered and _activePage stays null.
            if (_pages.Count != 0)
            {
                // Sizes every page to the page area before the first one is shown. SetActivePage
                // also docks each page to fill the area.
                ResizeToFit();
                SetActivePage(0);
            }
        }

        /// <summary>
        /// <RU>
        /// <para>Метод SetActivePage.</para>
        /// <para>Активация выбраной страницы</para>
        /// </RU>
        /// </summary>
        /// <param name="page">Страница которую необходимо активировать</param>
        private void SetActivePage(WizardPage page)
        {
            // Activating the page that is already current does nothing, so OnSetActive is not
            // raised a second time.
            if (_activePage != page)
            {
                if (_activePage != null)
                {
                    _activePage.Visible = false;
                }
                var oldpage = _activePage;
                // Pages are added to pagePanel the first time they are activated and then stay
                // there, hidden when not current.
                if (!pagePanel.Controls.Contains(page))
                {
                    pagePanel.Controls.Add(page);
                    page.Dock = DockStyle.Fill;
                }
                _activePage = page;
                _activePage.Visible = true;
                var args = new CancelEventArgs(false);
                _activePage.OnSetActive(args);
                // If the page refuses, it is hidden again and the previous page is made visible.
                // The previous page does not get OnSetActive again.
                if (args.Cancel)
                {
                    // Попытка сменить страницу отменена, по этому ставим все в исходное состояние.
                    _activePage.Visible = false;
                    _activePage = oldpage;
                    if (_activePage != null)
                    {
                        _activePage.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// <RU>
        /// <para>Метод SetWizardButtons.</para>
        /// <para>Назначает какие кнопки будут отображены на WizardForm.</para>
        /// </RU>
        /// </summary>
        /// <param name="buttons">Параметр указывающий какие кнопки следует задействовать</param>
        internal void SetWizardButtons(WizardButtons buttons)
        {
            // Back is set independently. Next and Finish sit at the same spot in buttonPanel, so
            // at most one of them is shown and Finish wins. For example, Back|Next|Finish shows
            // Back and Finish, and Enter presses Finish.
            backButton.Visible = ((buttons & WizardButtons.Back) != 0);
            backButton.Enabled = backButton.Visible;

            nextButton.Visible = false;
            nextButton.Enabled = false;

            finishButton.Visible = false;
            finishButton.Enabled = false;

            if ((buttons & WizardButtons.Finish) == WizardButtons.Finish)
            {
                finishButton.Visible = true;
                finishButton.Enabled = true;
                AcceptButton = finishButton;
                return;
            }

            if ((buttons & WizardButtons.Next) == WizardButtons.Next)
            {
                nextButton.Visible = true;
                nextButton.Enabled = true;
                AcceptButton = nextButton;
                return;
            }

            // When neither Next nor Finish is requested, Enter has no default button.
            AcceptButton = null;
        }

        /// <summary>
        /// <RU>
        /// <para>Метод SetActivePage.</para>
        /// <para>Устанавливает активную страницу</para>
        /// </RU>
        /// </summary>
        /// <param name="pageIndex"><RU>Номер страницы которую следует сделать активной</RU></param>
        private void SetActivePage(int pageIndex)
        {
            // Its only caller passes 0, and only after checking that the list is not empty.
            if (pageIndex < 0 || pageIndex >= _pages.Count)
            {
                throw new ArgumentOutOfRangeException("wizardPageIndex");
            }

            var page = _pages[pageIndex];
            SetActivePage(page);
        }

        /// <summary>
        /// <RU>
        /// <para>Метод SetActivePage.</para>
        /// <para>Устанавливает активную страницу по имени.</para>
        /// </RU>
        /// </summary>
        /// <param name="pageName"><RU>Имя страницы, которую следует сделать активной</RU></param>
        private void SetActivePage(string pageName)
        {
            // Names are compared ordinally and case-sensitively. If two pages share a name, the
            // first one in Pages is used.
            var page = FindPage(pageName);
            if (page == null)
            {
                throw new Exception(string.Format("Can't find page named {0}", pageName));
            }
            SetActivePage(page);
        }

        /// <summary>
        /// <RU>
        /// <para>Метод FindPage.</para>
        /// <para>Ищет страницу по заданому имени.</para>
        /// </RU>
        /// </summary>
        /// <param name="pageName"><RU>Имя страницы которую необходимо найти.</RU></param>
        private WizardPage FindPage(string pageName)
        {
            foreach (var page in _pages)
            {
                if (string.CompareOrdinal(page.Name, pageName) == 0)
                {
                    return page;
                }
            }

            return null;
        }

        /// <summary>
        /// <RU>
        /// <para>Изменение размера страницы под размер области pagePanel.</para>
        /// </RU>
        /// </summary>
        private void ResizeToFit()
        {
            foreach (var page in _pages)
            {
                page.Size = pagePanel.ClientSize;
            }
        }

        /// <summary>
        /// <RU>
        /// <para>Получение номера активной страницы.</para>
        /// </RU>
        /// </summary>
        /// <returns>Номер активной страницы</returns>
        private int GetActiveIndex()
        {
            // Compares by reference and returns -1 while no page is active.
            for (var i = 0; i < _pages.Count; i++)
            {
                if (_pages[i] == _activePage)
                {
                    return i;
                }
            }

            return -1;
        }

        #endregion

        #region Локализация.
        /// <summary>
        /// <RU>Локализация текстов контролов формы.</RU>
        /// <EN>Localization of form controls texts.</EN>
        /// </summary>
        public virtual void Localize()
        {
            // Overwrites the captions set in InitializeComponent. Subclasses that override
            // Localize call this base method to keep them.
            nextButton.Text = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "Next.Text", "Next >");
            backButton.Text = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "Back.Text", "< Back");
            finishButton.Text = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "Finish.Text", "Finish");
            cancelButton.Text = Language.CurrentLanguage.GetString("GarteTo.Reporting.Designer.Wizard", "Cancel.Text", "Cancel");
        }
        #endregion

        #region Код дизайнера.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four rows: a 2-pixel top rule, the page area that takes all the remaining
        /// height, a 2-pixel bottom rule, and the button row. In the button row a stretching first
        /// column pushes Back, the shared Next/Finish panel and Cancel to the right.
        /// </summary>
        private void InitializeComponent()
        {
            mainPanel = new KryptonPanel();
            mainTableLayoutPanel = new TableLayoutPanel();
            topLinePanel = new Panel();
            lightLinePanel = new Panel();
            wizardButtonTableLayoutPanel = new TableLayoutPanel();
            cancelButton = new KryptonButton();
            buttonPanel = new Panel();
            finishButton = new KryptonButton();
            nextButton = new KryptonButton();
            backButton = new KryptonButton();
            bottomLinePanel = new Panel();
            panel1 = new Panel();
            pagePanel = new Panel();
            ((ISupportInitialize)(mainPanel)).BeginInit();
            mainPanel.SuspendLayout();
            mainTableLayoutPanel.SuspendLayout();
            topLinePanel.SuspendLayout();
            wizardButtonTableLayoutPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            bottomLinePanel.SuspendLayout();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.Controls.Add(mainTableLayoutPanel);
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 0);
            mainPanel.Name = "mainPanel";
            mainPanel.Size = new Size(634, 412);
            mainPanel.TabIndex = 0;
            // 
            // mainTableLayoutPanel
            // 
            mainTableLayoutPanel.AutoSize = true;
            mainTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            mainTableLayoutPanel.BackColor = Color.Transparent;
            mainTableLayoutPanel.ColumnCount = 1;
            mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mainTableLayoutPanel.Controls.Add(topLinePanel, 0, 0);
            mainTableLayoutPanel.Controls.Add(wizardButtonTableLayoutPanel, 0, 3);
            mainTableLayoutPanel.Controls.Add(bottomLinePanel, 0, 2);
            mainTableLayoutPanel.Controls.Add(pagePanel, 0, 1);
            mainTableLayoutPanel.Dock = DockStyle.Fill;
            mainTableLayoutPanel.Location = new Point(0, 0);
            mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            mainTableLayoutPanel.Padding = new Padding(3);
            mainTableLayoutPanel.RowCount = 4;
            mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            mainTableLayoutPanel.Size = new Size(634, 412);
            mainTableLayoutPanel.TabIndex = 0;
            // 
            // topLinePanel
            // 
            topLinePanel.BackColor = SystemColors.ActiveBorder;
            topLinePanel.Controls.Add(lightLinePanel);
            topLinePanel.Dock = DockStyle.Fill;
            topLinePanel.Location = new Point(3, 3);
            topLinePanel.Margin = new Padding(0);
            topLinePanel.MaximumSize = new Size(0, 2);
            topLinePanel.MinimumSize = new Size(0, 2);
            topLinePanel.Name = "topLinePanel";
            topLinePanel.Size = new Size(628, 2);
            topLinePanel.TabIndex = 3;
            // 
            // lightLinePanel
            // 
            lightLinePanel.BackColor = SystemColors.InactiveBorder;
            lightLinePanel.Dock = DockStyle.Bottom;
            lightLinePanel.Location = new Point(0, 1);
            lightLinePanel.Margin = new Padding(0);
            lightLinePanel.MaximumSize = new Size(0, 1);
            lightLinePanel.MinimumSize = new Size(0, 1);
            lightLinePanel.Name = "lightLinePanel";
            lightLinePanel.Size = new Size(628, 1);
            lightLinePanel.TabIndex = 4;
            // 
            // wizardButtonTableLayoutPanel
            // 
            wizardButtonTableLayoutPanel.AutoSize = true;
            wizardButtonTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            wizardButtonTableLayoutPanel.ColumnCount = 4;
            wizardButtonTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            wizardButtonTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            wizardButtonTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            wizardButtonTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            wizardButtonTableLayoutPanel.Controls.Add(cancelButton, 3, 0);
            wizardButtonTableLayoutPanel.Controls.Add(buttonPanel, 2, 0);
            wizardButtonTableLayoutPanel.Controls.Add(backButton, 1, 0);
            wizardButtonTableLayoutPanel.Dock = DockStyle.Fill;
            wizardButtonTableLayoutPanel.Location = new Point(3, 369);
            wizardButtonTableLayoutPanel.Margin = new Padding(0);
            wizardButtonTableLayoutPanel.Name = "wizardButtonTableLayoutPanel";
            wizardButtonTableLayoutPanel.Padding = new Padding(0, 6, 3, 3);
            wizardButtonTableLayoutPanel.RowCount = 1;
            wizardButtonTableLayoutPanel.RowStyles.Add(new RowStyle());
            wizardButtonTableLayoutPanel.Size = new Size(628, 40);
            wizardButtonTableLayoutPanel.TabIndex = 1;
            // 
            // cancelButton
            // 
            cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cancelButton.AutoSize = true;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(532, 9);
            cancelButton.Margin = new Padding(12, 3, 3, 3);
            cancelButton.MinimumSize = new Size(90, 28);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(90, 28);
            cancelButton.TabIndex = 2;
            cancelButton.Values.Text = "Cancel";
            // 
            // buttonPanel
            // 
            buttonPanel.AutoSize = true;
            buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            buttonPanel.Controls.Add(finishButton);
            buttonPanel.Controls.Add(nextButton);
            buttonPanel.Location = new Point(427, 6);
            buttonPanel.Margin = new Padding(0);
            buttonPanel.MinimumSize = new Size(93, 31);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.Size = new Size(93, 31);
            buttonPanel.TabIndex = 0;
            // 
            // finishButton
            // 
            finishButton.Location = new Point(0, 3);
            finishButton.MinimumSize = new Size(90, 28);
            finishButton.Name = "finishButton";
            finishButton.Size = new Size(90, 28);
            finishButton.TabIndex = 1;
            finishButton.Values.Text = "Finish";
            finishButton.Visible = false;
            // 
            // nextButton
            // 
            nextButton.Location = new Point(0, 3);
            nextButton.MinimumSize = new Size(90, 28);
            nextButton.Name = "nextButton";
            nextButton.Size = new Size(90, 28);
            nextButton.TabIndex = 0;
            nextButton.Values.Text = "Next >";
            // 
            // backButton
            // 
            backButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            backButton.Location = new Point(331, 9);
            backButton.Margin = new Padding(3, 3, 6, 3);
            backButton.MinimumSize = new Size(90, 28);
            backButton.Name = "backButton";
            backButton.Size = new Size(90, 28);
            backButton.TabIndex = 1;
            backButton.Values.Text = "< Back";
            // 
            // bottomLinePanel
            // 
            bottomLinePanel.BackColor = SystemColors.ActiveBorder;
            bottomLinePanel.Controls.Add(panel1);
            bottomLinePanel.Dock = DockStyle.Fill;
            bottomLinePanel.Location = new Point(3, 367);
            bottomLinePanel.Margin = new Padding(0);
            bottomLinePanel.MaximumSize = new Size(0, 2);
            bottomLinePanel.MinimumSize = new Size(0, 2);
            bottomLinePanel.Name = "bottomLinePanel";
            bottomLinePanel.Size = new Size(628, 2);
            bottomLinePanel.TabIndex = 2;
            // 
            // panel1
            // 
            panel1.BackColor = SystemColors.InactiveBorder;
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 1);
            panel1.Margin = new Padding(0);
            panel1.MaximumSize = new Size(0, 1);
            panel1.MinimumSize = new Size(0, 1);
            panel1.Name = "panel1";
            panel1.Size = new Size(628, 1);
            panel1.TabIndex = 5;
            // 
            // pagePanel
            // 
            pagePanel.Dock = DockStyle.Fill;
            pagePanel.Location = new Point(3, 5);
            pagePanel.Margin = new Padding(0);
            pagePanel.Name = "pagePanel";
            pagePanel.Size = new Size(628, 362);
            pagePanel.TabIndex = 0;
            // 
            // WizardForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelButton;
            ClientSize = new Size(634, 412);
            Controls.Add(mainPanel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "WizardForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "WizardForm";
            ((ISupportInitialize)(mainPanel)).EndInit();
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            mainTableLayoutPanel.ResumeLayout(false);
            mainTableLayoutPanel.PerformLayout();
            topLinePanel.ResumeLayout(false);
            wizardButtonTableLayoutPanel.ResumeLayout(false);
            wizardButtonTableLayoutPanel.PerformLayout();
            buttonPanel.ResumeLayout(false);
            bottomLinePanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
