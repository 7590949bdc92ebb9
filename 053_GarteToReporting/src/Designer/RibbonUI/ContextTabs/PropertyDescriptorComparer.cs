/*
 * Orders PropertyDescriptors first by their property type's Name and then by property name,
 * through the non-generic IComparer interface.
 */
using System.Collections;
using System.ComponentModel;

namespace GarteTo.Reporting.Designer.RibbonUI.ContextTabs 
{
	public class PropertyDescriptorComparer : IComparer
	{

		#region IComparer Members

		public int Compare(PropertyDescriptor x, PropertyDescriptor y)
		{
			int result = 0;
			// If either side is null, or the object overload receives something that is not a
			// PropertyDescriptor, the pair compares as equal (0).
			if(x != null && y != null)
			{
				result = string.Compare(x.PropertyType.Name, y.PropertyType.Name);
				if(result == 0)
				{
					result = string.Compare(x.Name, y.Name);
				}
			}
			
			return result;
		}

		public int Compare(object x, object y)
		{
			return Compare(x as PropertyDescriptor, y as PropertyDescriptor);
		}

		#endregion
	}
}
