/*
 * Lexer that loads its scheme from embedded resources chosen by the Language property. Changing
 * Language calls UpdateScheme, which loads the matching scheme text or clears the scheme.
 * Assigning Scheme directly from outside resets Language to Custom, and a counter keeps that reset
 * from firing while UpdateScheme is running.
 */
using System;
using GarteTo.Reporting.VelneNo.Syntax.Lexer;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;
using System.ComponentModel;
using SM = System.Resources;
using System.Resources;

namespace GarteTo.Reporting.VelneNo.Syntax.Schemes
{
    [System.Drawing.ToolboxBitmap(typeof(LanguageParser), "Images.LanguageParser.bmp")]
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class LanguageParser : Lexer.Lexer
    {
        private void UpdateScheme()
        {
            // Raised for the whole update so that Scheme assignments made while loading leave
            // language unchanged. The finally block lowers it again even if the resource lookup
            // throws.
            schemeUpdateCount++;
            try
            {
                SM.ResourceManager manager = new SM.ResourceManager(typeof(LanguageParser));
                // Formats the key from the enum name, for example Custom gives "language Custom".
                string resourceName = String.Format("language {0}", Language);
                object resourceData = manager.GetObject(resourceName);
                if (resourceData != null && resourceData is string)
                    XmlScheme = (string)resourceData;
                else
                    Scheme.Clear();
            }
            finally { schemeUpdateCount--; }
        }



        
        public LanguageParser()
        {
            // Set on the field, not the property, so construction loads no resource.
            language = Languages.Custom;
        }

        protected virtual void OnLanguageChanged()
        {
            UpdateScheme();
        }
        
        private Languages language;
        [DefaultValue(Languages.Custom)]
        [Description("Specifies language to analize.")]
        public Languages Language
        {
            get { return language; }
            set
            {
                // Assigning the current value again does not reload the scheme.
                if (language != value)
                {
                    language = value;
                    OnLanguageChanged();
                }
            }
        }

        private int schemeUpdateCount = 0;
        
        public bool ShouldSerializeXmlScheme()
        {
            // Only a Custom scheme is persisted, because built-in languages reload their scheme
            // from resources.
            return language == Languages.Custom;
        }

        public override string XmlScheme
        {
            get { return base.XmlScheme; }
            set { base.XmlScheme = value; }
        }

        public override ILexScheme Scheme
        {
            get { return base.Scheme; }
            set { 
                base.Scheme = value;
                // Zero means an outside assignment, so the scheme no longer matches a built-in
                // language.
                if (schemeUpdateCount == 0)
                    language = Languages.Custom;
            }
        }
    }
}
