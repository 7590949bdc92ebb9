/*
 * Holds one unresolved reference: the object whose property waits, the MetaProperty to set, and
 * the object id it must point to, the same three values ObjectSerializer passes to
 * AddPendingReference.
 */
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Serialization
{
	[ExcludeDocumentation]
  public class Reference
	{
    private object target = null;
    private MetaProperty descriptor = null;
    private int id;

    public Reference(object target, MetaProperty descriptor, int id)
    {
      this.target    = target;
      this.descriptor = descriptor;
      this.id        = id;
    }

    public object Target
    {
      get { return target; }
    }

    public MetaProperty Descriptor
    {
      get { return descriptor; }
    }

    public int ID
    {
      get { return id; }
    }
	}
}
