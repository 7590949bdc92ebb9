/*
 * Declares the contracts behind a collection editor dialog. They cover cloning with a parent,
 * creating items from a parent instance, and a controller that checks uniqueness, processes new
 * items and decides whether a new editor may open. Checks that can fail return an explanation
 * through an out message. The form takes and returns its list and exposes the item types it
 * offers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace GarteTo.Framework.Windows.Forms.Design
{
	public interface IExtendedCloneable : ICloneable 
	{ 
		object Clone(object parent);
	}

	public interface IObjectFactory
	{
		object Create(object parentInstance);
	}

    public interface IUniqueController
    {
        bool CheckUnique(IList  list, out string message);
        void ProcessNewObject(IList list, object value);
        bool CanOpenNewEditor (IList list, out string message);
    }

	public interface ICollectionEditorForm : IFormBase
	{
		IList GetList();
        IServiceProvider Provider { get; set;}
        ITypeDescriptorContext Context { get; set;}
		void SetList(IList list);
		List<Type> TypeList { get;}
		IUniqueController UniqueController { get; set; }
	}
}
