/*
 * Parses VB.NET text that holds only the members of a class by wrapping it in a namespace node and
 * a partial class node built from the configured names. ParseUnit resets the root, calls
 * ParseEmptyClass, then closes the root range and tidies the node stack and regions. The wrapper
 * nodes are pushed around the body parse and popped in finally blocks, so the tree stack stays
 * balanced even when parsing throws.
 */
using System;
using System.Drawing;

using GarteTo.Reporting.VelneNo.Syntax;
using GarteTo.Reporting.VelneNo.Syntax.CodeCompletion;
using GarteTo.Reporting.VelneNo.Syntax.Parsers;

namespace GarteTo.Reporting.DOM.Design
{
    /// <summary>
    /// Парсер тела класса на VB.NET.
    /// </summary>
    class VbClassBodyParser : VbParser
    {
        public string NameSpaceName
        {
            get { return namespaceName; }
            set { namespaceName = value; }
        }

        public string ClassName
        {
            get { return className; }
            set { className = value; }
        }

        /// <summary>
        /// Both names default to empty, so the wrapper nodes get empty text unless a name is set.
        /// </summary>
        string namespaceName = string.Empty;
        string className = string.Empty;

        #region CONSTRUCTORS

        public VbClassBodyParser()
        {
            // Toggles the inherited WorkInThread flag with XOR; both constructors do the same.
            Options ^= SyntaxOptions.WorkInThread;
        }

        public VbClassBodyParser(string namespaceName, string className)
        {
            this.namespaceName = namespaceName;
            this.className = className;
            Options ^= SyntaxOptions.WorkInThread;
        }

        #endregion

        #region PRIVATE METHODS

        bool ParseEmptyClass()
        {
            bool returnCode = true;

            ISyntaxNode newNamespaceNode =
                new SyntaxNode(TokenPosition, namespaceName, (int)NetNodeType.Namespace,
                    SyntaxNodeOptions.BackIndentation);
            newNamespaceNode.Options |= SyntaxNodeOptions.CodeCompletion;
            ISyntaxNode newClassNode =
                new SyntaxNode(TokenPosition, className, (int)NetNodeType.Class,
                    SyntaxNodeOptions.BackIndentation);
            newClassNode.Options |= SyntaxNodeOptions.CodeCompletion;

            // Partial
            newClassNode.AddAttribute(new SyntaxAttribute(TokenPosition, NetNodeType.Modifier.ToString(), "partial"));

            // Each wrapper is added under the current node before being pushed, so the class
            // becomes a child of the namespace and body members become children of the class.
            AddNode(newNamespaceNode);
            SyntaxTree.Push(newNamespaceNode);
            try
            {
                AddNode(newClassNode);

                SyntaxTree.Push(newClassNode);
                try
                {
                    if (!ParseClassBody())
                        returnCode = false;
                }
                finally
                {
                    SyntaxTree.Pop();
                }

                // Opens the range to (int.MaxValue, int.MaxValue) so it covers every position
                // after its start, whatever text follows.
                newClassNode.Range.EndPoint = new Point(int.MaxValue, int.MaxValue);
            }
            finally
            {
                SyntaxTree.Pop();
            }

            newNamespaceNode.Range.EndPoint = new Point(int.MaxValue, int.MaxValue);

            return returnCode;
        }

        #endregion

        #region PROTECTED METHODS

        protected override bool ParseUnit()
        {
            bool returnCode = true;
            ISyntaxNode node = SyntaxTree.Root;
            node.NodeType = (int)NetNodeType.Root;
            node.Position = Point.Empty;

            returnCode = ParseEmptyClass();

            // The root ends at prevPosition, unlike the open-ended wrapper ranges.
            SyntaxTree.Root.Range.EndPoint = prevPosition;

            if (!ClearStack()) returnCode = false;

            if (!FixupRegions(SyntaxTree.Current))
                returnCode = false;

            return returnCode;
        }

        /// <summary>
        /// Clamps the base indent at zero, so a base result of -4 becomes 0.
        /// </summary>
        protected override int GetSmartIndent(ISyntaxNodes nodes, int index, bool autoIndent)
        {
            int indent = base.GetSmartIndent(nodes, index, autoIndent);

            // У вб классов нет отрицательного отступа
            indent = Math.Max(0, indent);

            return indent;
        }

        #endregion

    }
}
