namespace GarteTo.Framework.Expressions
{
	/// <summary>
	/// Reference to a named object, resolved through the site.
	/// </summary>
	[ExcludeDocumentation]
	public class ObjectRefExp : AtomExp
	{
		private string objectName;

		public ObjectRefExp(string objectName)
		{
			this.objectName = objectName;
		}

		public string ObjectName
		{
			get{return objectName;}
		}

		public override object Evaluate(IExpressionSite site)
		{
			if(site == null)
				throw ExpressionExceptionBuilder.ObjectNotFound(objectName);
			return site.GetObject(objectName);
		}

		public override string TranslateToJS(IExpressionSite site)
		{
			// The same lookup PropertyRefExp writes for a property that reflection cannot find.
			return string.Format("this.getInstrument().getByName('{0}')", objectName);
		}
	}
}
