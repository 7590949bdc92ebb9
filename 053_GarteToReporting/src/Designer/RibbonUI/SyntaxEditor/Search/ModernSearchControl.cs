using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms;
using GarteTo.Reporting.VelneNo.Editor;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search
{
	/// <summary>
	/// The find and replace page of the script browser: what to find and what to replace it
	/// with, the options, and the buttons that find the next occurrence, replace it, replace all
	/// or mark all, in whatever the <see cref="Search"/> searches (the browser's scripts).
	/// </summary>
	[ToolboxItem(false)]
	internal class ModernSearchControl : UserControl
	{
		/// <summary>
		/// The translations are looked up under this section name, so renaming it makes every text
		/// fall back to the English default given in Localize.
		/// </summary>
		private const string LocalizationSection = "GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.Search.ModernSearchControl";

		internal TabControl tbSearch = new TabControl();
		internal ComboBox cbFindWhat = new ComboBox();
		internal ComboBox cbReplaceWith = new ComboBox();
		internal CheckBox chbMatchCase = new CheckBox();
		internal CheckBox chbMatchWholeWord = new CheckBox();
		internal CheckBox chbSearchUp = new CheckBox();
		internal CheckBox chbUseRegularExpressions = new CheckBox();
		internal CheckBox chbSearchHiddenText = new CheckBox();
		internal CheckBox chbPromptOnReplace = new CheckBox();
		internal CheckBox chbEntireScope = new CheckBox();
		internal Button btFindNext = new Button();
		private Button btReplace = new Button();
		private Button btReplaceAll = new Button();
		private Button btMarkAll = new Button();
		private Label lbFindWhat = new Label();
		private Label lbReplaceWith = new Label();
		private GroupBox gbOptions = new GroupBox();
		private ISearch search;
		private bool clearBookmarks = true;
		private bool selectionEnabled;

		public ModernSearchControl(ISearch search)
		{
			this.search = search;
			tbSearch.Dock = DockStyle.Top;
			tbSearch.Height = 24;
			// Page 0 is Find and page 1 is Replace; IsReplace and Localize depend on this order.
			// The pages stay empty, and the tab strip is only a 24-pixel header over the panel
			// below.
			tbSearch.TabPages.Add(new TabPage());
			tbSearch.TabPages.Add(new TabPage());
			// Switching tabs shows or hides the replace controls. Setting IsReplace to the tab
			// already selected raises no event, which is why Init calls UpdateMode itself.
			tbSearch.SelectedIndexChanged += delegate { UpdateMode(); };
			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.FlowDirection = FlowDirection.TopDown;
			panel.WrapContents = false;
			panel.AutoScroll = true;
			cbFindWhat.Width = 300;
			cbReplaceWith.Width = 300;
			lbFindWhat.AutoSize = true;
			lbReplaceWith.AutoSize = true;
			FlowLayoutPanel options = new FlowLayoutPanel();
			options.Dock = DockStyle.Fill;
			options.FlowDirection = FlowDirection.TopDown;
			foreach (CheckBox box in new CheckBox[] { chbMatchCase, chbMatchWholeWord, chbSearchUp, chbUseRegularExpressions, chbSearchHiddenText, chbPromptOnReplace, chbEntireScope })
			{
				box.AutoSize = true;
				options.Controls.Add(box);
			}
			gbOptions.Controls.Add(options);
			gbOptions.Size = new Size(300, 190);
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.AutoSize = true;
			foreach (Button button in new Button[] { btFindNext, btReplace, btReplaceAll, btMarkAll })
			{
				button.AutoSize = true;
				buttons.Controls.Add(button);
			}
			btFindNext.Click += delegate { FindNext(); };
			btReplace.Click += delegate { Replace(); };
			btReplaceAll.Click += delegate { ReplaceAll(); };
			btMarkAll.Click += delegate { MarkAll(); };
			panel.Controls.AddRange(new Control[] { lbFindWhat, cbFindWhat, lbReplaceWith, cbReplaceWith, gbOptions, buttons });
			// Docked controls added later are laid out first. So tbSearch, added after the panel,
			// takes the top edge, and the panel fills what remains; swapping these two lines puts
			// the filling panel under the tab strip.
			Controls.Add(panel);
			Controls.Add(tbSearch);
			// This runs after both tab pages exist, because Localize writes to TabPages[0] and
			// [1].
			Localize();
		}

		/// <summary>
		/// Gets or sets what is searched.
		/// </summary>
		public ISearch Search
		{
			get { return search; }
			set { search = value; }
		}

		/// <summary>
		/// Gets or sets the options as the check boxes show them.
		/// </summary>
		public SearchOptions Options
		{
			get
			{
				SearchOptions options = SearchOptions.None;
				if (chbMatchCase.Checked) options |= SearchOptions.CaseSensitive;
				if (chbMatchWholeWord.Checked) options |= SearchOptions.WholeWordsOnly;
				if (chbSearchUp.Checked) options |= SearchOptions.BackwardSearch;
				if (chbUseRegularExpressions.Checked) options |= SearchOptions.RegularExpressions;
				if (chbSearchHiddenText.Checked) options |= SearchOptions.SearchHiddenText;
				if (chbPromptOnReplace.Checked) options |= SearchOptions.PromptOnReplace;
				if (chbEntireScope.Checked) options |= SearchOptions.EntireScope;
				return options;
			}
			set
			{
				chbMatchCase.Checked = (value & SearchOptions.CaseSensitive) != 0;
				chbMatchWholeWord.Checked = (value & SearchOptions.WholeWordsOnly) != 0;
				chbSearchUp.Checked = (value & SearchOptions.BackwardSearch) != 0;
				chbUseRegularExpressions.Checked = (value & SearchOptions.RegularExpressions) != 0;
				chbSearchHiddenText.Checked = (value & SearchOptions.SearchHiddenText) != 0;
				chbPromptOnReplace.Checked = (value & SearchOptions.PromptOnReplace) != 0;
				chbEntireScope.Checked = (value & SearchOptions.EntireScope) != 0;
			}
		}

		/// <summary>
		/// Gets or sets whether marking all occurrences clears the earlier marks.
		/// </summary>
		public bool ClearBookmarks
		{
			get { return clearBookmarks; }
			set { clearBookmarks = value; }
		}

		public bool OptionsVisible
		{
			get { return gbOptions.Visible; }
			set { gbOptions.Visible = value; }
		}

		/// <summary>
		/// Gets or sets whether the search may be limited to the selected text ("entire scope"
		/// then searches the active script only).
		/// </summary>
		public bool SelectionEnabled
		{
			get { return selectionEnabled; }
			set { selectionEnabled = value; }
		}

		/// <summary>
		/// Gets or sets whether the page replaces as well as finds.
		/// </summary>
		public bool IsReplace
		{
			// When there are no tab pages the index is -1, which counts as find only.
			get { return tbSearch.SelectedIndex == 1; }
			set { tbSearch.SelectedIndex = value ? 1 : 0; }
		}

		/// <summary>
		/// Readies the page for a new search.
		/// </summary>
		public void Init()
		{
			// Until UpdateMode first runs, the replace controls are visible even on the Find tab.
			UpdateMode();
			// The last text is selected so that typing replaces it.
			cbFindWhat.SelectAll();
		}

		public void Localize()
		{
			tbSearch.TabPages[0].Text = Language.CurrentLanguage.GetString(LocalizationSection, "Find", "Find");
			tbSearch.TabPages[1].Text = Language.CurrentLanguage.GetString(LocalizationSection, "Replace", "Replace");
			lbFindWhat.Text = Language.CurrentLanguage.GetString(LocalizationSection, "FindWhat", "Find what:");
			lbReplaceWith.Text = Language.CurrentLanguage.GetString(LocalizationSection, "ReplaceWith", "Replace with:");
			gbOptions.Text = Language.CurrentLanguage.GetString(LocalizationSection, "Options", "Options");
			chbMatchCase.Text = Language.CurrentLanguage.GetString(LocalizationSection, "MatchCase", "Match case");
			chbMatchWholeWord.Text = Language.CurrentLanguage.GetString(LocalizationSection, "MatchWholeWord", "Match whole word");
			chbSearchUp.Text = Language.CurrentLanguage.GetString(LocalizationSection, "SearchUp", "Search up");
			chbUseRegularExpressions.Text = Language.CurrentLanguage.GetString(LocalizationSection, "UseRegularExpressions", "Use regular expressions");
			chbSearchHiddenText.Text = Language.CurrentLanguage.GetString(LocalizationSection, "SearchHiddenText", "Search hidden text");
			chbPromptOnReplace.Text = Language.CurrentLanguage.GetString(LocalizationSection, "PromptOnReplace", "Prompt on replace");
			chbEntireScope.Text = Language.CurrentLanguage.GetString(LocalizationSection, "CurrentScript", "Current script only");
			btFindNext.Text = Language.CurrentLanguage.GetString(LocalizationSection, "FindNext", "Find Next");
			btReplace.Text = Language.CurrentLanguage.GetString(LocalizationSection, "Replace", "Replace");
			btReplaceAll.Text = Language.CurrentLanguage.GetString(LocalizationSection, "ReplaceAll", "Replace All");
			btMarkAll.Text = Language.CurrentLanguage.GetString(LocalizationSection, "MarkAll", "Mark All");
		}

		private void UpdateMode()
		{
			bool replace = IsReplace;
			lbReplaceWith.Visible = cbReplaceWith.Visible = chbPromptOnReplace.Visible = replace;
			btReplace.Visible = btReplaceAll.Visible = replace;
		}

		/// <summary>
		/// Keeps the text in the list of the texts used, most recent first.
		/// </summary>
		private static void Remember(ComboBox comboBox)
		{
			string text = comboBox.Text;
			// Empty text is never added to the list.
			if (text.Length == 0)
				return;
			// Removing the text first keeps the list free of duplicates; if the text is absent,
			// Remove does nothing. With items [b, a] and text "a", the list becomes [a, b]. The
			// text is set again because removing the selected item can clear it.
			comboBox.Items.Remove(text);
			comboBox.Items.Insert(0, text);
			comboBox.Text = text;
		}

		/// <summary>
		/// Gets the expression of the search, or null when the text is found as it is; a wrong
		/// expression is reported and gives false.
		/// </summary>
		private bool GetExpression(out Regex expression)
		{
			expression = null;
			if (!chbUseRegularExpressions.Checked)
				return true;
			try
			{
				// Without Match case, the expression ignores case. Every other option reaches the
				// search only through Options.
				expression = new Regex(cbFindWhat.Text, chbMatchCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
				return true;
			}
			catch (ArgumentException ex)
			{
				// The Regex constructor throws ArgumentException for a malformed pattern. When it
				// does, expression stays null and the caller stops.
				FrameworkFormFactory.Factory.ShowMessage(this, ex.Message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

		private string Caption
		{
			get { return Language.CurrentLanguage.GetString(LocalizationSection, "FindAndReplace", "Find and Replace"); }
		}

		/// <summary>
		/// Finds the next occurrence: the first search starts anew, the next ones go on from the
		/// occurrence found.
		/// </summary>
		private bool FindNext()
		{
			Regex expression;
			// Because of short-circuiting, GetExpression runs only when there is a search and some
			// text, so empty text never shows a message.
			if (search == null || cbFindWhat.Text.Length == 0 || !GetExpression(out expression))
				return false;
			Remember(cbFindWhat);
			// Only the first search receives the text, options and expression. Later clicks pass
			// nothing here, so text or options changed in the meantime reach the search only when
			// it starts anew. Search up chooses the direction on each of those later clicks.
			bool found = search.FirstSearch ? search.Find(cbFindWhat.Text, Options, expression) :
				(chbSearchUp.Checked ? search.FindPrevious() : search.FindNext());
			if (!found)
				search.ShowNotFound(Caption);
			return found;
		}

		private void Replace()
		{
			Match match;
			if (search == null)
				return;
			Remember(cbReplaceWith);
			// The current occurrence is replaced only when the search reports one. On the first
			// click nothing has been found yet, so the click only finds.
			if (search.NeedReplaceCurrent(out match))
				search.ReplaceCurrent(cbReplaceWith.Text, Options, match);
			FindNext();
		}

		private void ReplaceAll()
		{
			Regex expression;
			int count;
			if (search == null || cbFindWhat.Text.Length == 0 || !GetExpression(out expression))
				return;
			Remember(cbFindWhat);
			Remember(cbReplaceWith);
			search.ReplaceAll(cbFindWhat.Text, cbReplaceWith.Text, Options, expression, out count);
			FrameworkFormFactory.Factory.ShowMessage(this, string.Format(Language.CurrentLanguage.GetString(LocalizationSection, "Replaced",
				"{0} occurrence(s) replaced."), count), Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void MarkAll()
		{
			Regex expression;
			if (search == null || cbFindWhat.Text.Length == 0 || !GetExpression(out expression))
				return;
			Remember(cbFindWhat);
			// When clearBookmarks is false, the new marks are added to the earlier ones.
			search.MarkAll(cbFindWhat.Text, Options, expression, clearBookmarks);
		}
	}
}
