/*
 * Parse-tree node for a primary expression. It adds an integer token, fixed at construction, to
 * the position, name and node type kept by SyntaxNode.
 */
using GarteTo.Reporting.VelneNo.Syntax.Lexer;
using GarteTo.Reporting.VelneNo.Syntax.LexPatterns;
using GarteTo.Reporting.VelneNo.Syntax.LexIntellisense;
using System.Drawing;

namespace GarteTo.Reporting.VelneNo.Syntax.Parsers
{
    public class PrimaryExpressionNode : SyntaxNode
    {
        public PrimaryExpressionNode(Point position, string name, int nodeType, int token) :
            base(position, name, nodeType)
        {
            this.token = token;
        }
        
        public int Token
        {
            get { return token; }
        }

        /// <summary>
        /// Set only by the constructor, so it is read-only after construction.
        /// </summary>
        private int token;
    }
}
