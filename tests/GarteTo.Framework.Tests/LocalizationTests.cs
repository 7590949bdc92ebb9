using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GarteTo.Framework.Localization;
using Xunit;

namespace GarteTo.Framework.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void LanguageReadFromAFileLocalizesStringsAndForms()
		{
			LocalizationFile file = new LocalizationFile();
			file.Language = "Deutsch";
			file.AddString("Common.Dialogs", "OK", "Gut");
			file.AddString("Test", "Greeting", "Hallo {0}");
			MemoryStream stream = new MemoryStream();
			file.Write(stream);
			// Rewound so the file reads back what was just written.
			stream.Position = 0;
			LocalizationFile read = new LocalizationFile();
			read.Read(stream);
			Assert.Equal("Deutsch", read.Language);

			Language german = new Language();
			german.AddLocalizationFile(read);
			// CurrentLanguage is static, so the previous language is restored in finally.
			Language before = Language.CurrentLanguage;
			Button button = new Button();
			using (LocalizationProvider provider = new LocalizationProvider())
			{
				provider.SetLocalization(button, new LocalizationBindCollection(provider,
					new LocalizationBind[] { new LocalizationBind("Common.Dialogs", "OK", "Text", "OK") }));
				provider.Localize();
				// Before the switch, the bind's default text is shown.
				Assert.Equal("OK", button.Text);
				int changes = 0;
				EventHandler changed = delegate { changes++; };
				Language.CurrentLangugeChanged += changed;
				try
				{
					Language.CurrentLanguage = german;
					// The provider follows the change of language by itself.
					Assert.Equal("Gut", button.Text);
					Assert.Equal(1, changes);
					// Extra arguments fill the placeholders of the localized string.
					Assert.Equal("Hallo Ada", Language.CurrentLanguage.GetString("Test", "Greeting", "Hello {0}", "Ada"));
					// A missing ident falls back to the default that was passed in.
					Assert.Equal("fallback", Language.CurrentLanguage.GetString("Test", "Missing", "fallback"));
					Assert.Equal("Hello", Language.DefaultLanguage.GetString("Test", "Greeting", "Hello"));
				}
				finally
				{
					Language.CurrentLanguage = before;
					Language.CurrentLangugeChanged -= changed;
				}
			}
		}

		[Fact]
		public void AnEmptySectionDoesNotSwallowTheNextOne()
		{
			LocalizationFile file = new LocalizationFile();
			file.Read(new XmlTextReader(new StringReader("<Localization language=\"Deutsch\"><Section ident=\"Empty\" />"
				+ "<Section ident=\"Test\"><String ident=\"Greeting\">Hallo</String></Section></Localization>")));
			// The self-closing empty section must not make the reader skip the section after it.
			Assert.Equal("Hallo", file.GetString("Test", "Greeting", "Hello"));
		}
	}
}
