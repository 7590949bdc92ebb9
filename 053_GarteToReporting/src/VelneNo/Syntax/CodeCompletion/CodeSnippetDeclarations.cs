/*
 * Holds an ordered list of snippet declarations and adds factory methods that create an empty
 * declaration, place it in the list and return it for the caller to fill in.
 */
using System.Collections.Generic;
using GarteTo.Reporting.VelneNo.Common;
using System.ComponentModel.Design;
using GarteTo.Reporting.VelneNo.Syntax.Serialization;
using GarteTo.Reporting.Resources;

namespace GarteTo.Reporting.VelneNo.Syntax.CodeCompletion
{
    public class CodeSnippetDeclarations : List<ICodeSnippetDeclaration>, ICodeSnippetDeclarations
    {
        public CodeSnippetDeclarations()
        { }

        public virtual ICodeSnippetDeclaration AddDeclaration()
        {
            ICodeSnippetDeclaration declaration = new CodeSnippetDeclaration();
            // The new declaration is appended, so it ends up at index Count - 1.
            this.Add(declaration);
            return declaration;
        }

        public virtual ICodeSnippetDeclaration InsertDeclaration(int index)
        {
            ICodeSnippetDeclaration declaration = new CodeSnippetDeclaration();
            // List.Insert accepts 0 through Count, so an index equal to Count appends. Any other
            // index throws ArgumentOutOfRangeException before the declaration is added.
            this.Insert(index, declaration);
            return declaration;
        }
    }
}
