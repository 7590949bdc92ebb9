/*
 * Builds the out-of-cache exception, taking its message from the current language's
 * Common.Exceptions strings.
 */
using System;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Silverlight.Server.Exceptions
{
    public static class ExceptionBuilder
    {
        public static Exception DocumentOutOfCache()
        {
         return new NoCachedDocumentException(Language.CurrentLanguage.GetString("Common.Exceptions", "OutOfCache", "The report is out of cache"));   
        }
    }
}
