/*
 * Base for one-operand operators, holding the operand given at construction, readable through Arg.
 */
namespace GarteTo.Framework.Expressions
{
	[ExcludeDocumentation]
	public abstract class UnaryOperatorExp : AtomExp
	{
		private AtomExp arg;
	
		public UnaryOperatorExp(AtomExp arg)
		{
			this.arg = arg;
		}
	
		public AtomExp Arg
		{
			get{return arg;}
		}
	}
}
