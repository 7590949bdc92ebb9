/*
 * Describes one code snippet declaration for code completion. It owns a literals collection and an
 * objects collection, both created with the instance and exposed read-only. Serialization goes
 * through an XML info wrapper built on demand.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using GarteTo.Reporting.VelneNo.Syntax.Serialization;
using GarteTo.Reporting.VelneNo.Common;

namespace GarteTo.Reporting.VelneNo.Syntax.CodeCompletion
{
    public class CodeSnippetDeclaration : ICodeSnippetDeclaration
    {
        protected virtual void OnSnippetLiteralsChanged()
        { }

        protected virtual void OnSnippetObjectsChanged()
        { }

        /// <summary>
        /// Created with the instance and never reassigned here, so Literals and Objects always
        /// return the same collections for a given declaration.
        /// </summary>
        private ICodeSnippetLiterals literals = new CodeSnippetLiterals();
        private ICodeSnippetObjects objects = new CodeSnippetObjects();

        public CodeSnippetDeclaration()
        { }

        public virtual ICodeSnippetLiterals Literals
        {
            get { return literals; }
        }

        public virtual ICodeSnippetObjects Objects
        {
            get { return objects; }
        }        

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISerializationInfo SerializationInfo
        {
            // A new wrapper around this declaration is built on every read; no wrapper is cached.
            get { return new XmlCodeSnippetDeclarationInfo(this); }
            // The assigned value is not stored. It is only asked to fix up its references against
            // this declaration.
            set { value.FixupReferences(this); }
        }


        public virtual int CompareTo(object value)
        {
            throw new ArgumentException();
        }
    }
}
