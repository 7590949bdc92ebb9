/*
 * Declares lookups keyed by a model Element, returning a list of template sets or one
 * template-binding pair, and inherits IServiceProvider's service lookup.
 */
using System;
using System.Collections.Generic;

using GarteTo.Instrumentation.Model;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.PredefinedBindings {
    internal interface IPredefinedBindingsManager : IServiceProvider {
        List<TemplateSet> GetTemplateSetsByElement(Element element);
        TemplateBindingPair GetTemplateBindingPairByElement(Element element);
    }
}
