/*
 * Holds, as plain settable state with no checks, what describes a script attached to a report
 * component's event: the component, the script source, the event name, its argument and delegate
 * types, data bindings and CodeDOM statements. Callers fill these in, and nothing here makes sure
 * they agree with each other.
 */
using System;
using GarteTo.Reporting.DOM;
using System.CodeDom;
using GarteTo.Reporting.Rendering;

using GarteTo.Framework;

namespace GarteTo.Reporting.Rendering
{
    [ExcludeDocumentation]
    public class ScriptInfo
    {
        ReportComponent reportControl;
        /// <summary>
        /// Starts as empty rather than null, as does eventName, so ScriptText and EventName return
        /// a string even if never set; the other fields stay null until assigned.
        /// </summary>
        string scriptText = string.Empty;
        string eventName = string.Empty;
        Type eventArgType;
        Type eventDelegateType;
        ReportDataBindingCollection bindings;
        CodeStatementCollection statements;

        public ReportComponent Control
        {
            get { return reportControl; }
            set { reportControl = value; }
        }

        /// <summary>
        /// Null until assigned and not tied to EventName.
        /// </summary>
        public string EventHandlerName { get; set; }

        /// <summary>
        /// When a caller assigns one, it is called with a document name and returns a CodeDOM
        /// reference to an event; otherwise it is null.
        /// </summary>
        public GetAssignExpressionDelegate GetEventReferenceExpression { get; set; }

        [ExcludeDocumentation]
        public delegate CodeEventReferenceExpression GetAssignExpressionDelegate(string documentName);

        public string ScriptText
        {
            get { return scriptText; }
            set { scriptText = value; }
        }

        public string EventName
        {
            get { return eventName; }
            set { eventName = value; }
        }

        public Type EventArgType
        {
            get { return eventArgType; }
            set { eventArgType = value; }
        }

        public Type EventDelegateType
        {
            get { return eventDelegateType; }
            set { eventDelegateType = value; }
        }

        public ReportDataBindingCollection Bindings
        {
            get { return bindings; }
            set { bindings = value; }
        }

        /// <summary>
        /// The setter keeps the caller's collection object itself, so later additions to it show
        /// through this property.
        /// </summary>
        public CodeStatementCollection Statements
        {
            get { return statements; }
            set { statements = value; }
        }
    }
}
