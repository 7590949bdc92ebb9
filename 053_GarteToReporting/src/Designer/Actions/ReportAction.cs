/*
 * Base class for the designer's report actions, adding always-enabled, type-specific and group
 * flags to the forms Action. Each subclass must state which controls it applies to, what it does
 * on execution and how it relabels itself in Localize.
 */
using System;
using System.ComponentModel;
using GarteTo.Framework.Localization;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.Designer.Actions
{
	#region ReportAction

	public abstract class ReportAction : GarteTo.Reporting.Windows.Forms.Action, IReportAction, IDisposable
	{
		private bool _alwaysEnabled = false;
		[DefaultValue(false)]
		public bool AlwaysEnabled
		{
			get { return this._alwaysEnabled; }
			set { this._alwaysEnabled = value; }
		}

		#region Ctors

		/// <summary>
		/// Subscribes the abstract Action_Execute to the base Execute event, so a subclass built
		/// through this constructor runs its override when the action fires.
		/// </summary>
		public ReportAction()
		{
			this.Execute += new EventHandler(this.Action_Execute);
		}

		/// <summary>
		/// Hands the given execute handler to the base instead of subscribing Action_Execute.
		/// </summary>
		public ReportAction(ActionCollection collection, string name, string text, string toolTip, bool showTextInToolBar, 
			bool IsTypeSpecific, EventHandler execute) :
			base(collection, name, text, toolTip, showTextInToolBar, execute)
		{
			this.IsTypeSpecific = IsTypeSpecific;
		}

		#endregion

		#region Public abstract members

		public virtual bool IsTypeSpecific
		{
			get {return this.isTypeSpecific; }
			set { this.isTypeSpecific = value; }
		}

		public virtual bool IsGroupAction
		{
			get { return this.isGroupAction; }
			set { this.isGroupAction = value; }
		}

		public abstract bool IsLegalControl(ReportControl rc);

		public abstract void Action_Execute(object sender, EventArgs e);

		public abstract void Localize();

		#endregion Public abstract members

		#region Public virtual members

		/// <summary>
		/// Does nothing here; subclasses may override it.
		/// </summary>
		public virtual void UpdateCheckState()
		{

		}
		#endregion Public virtual members

		private bool isGroupAction;
		private bool isTypeSpecific;

		#region IDisposable implementation

		private bool _disposed = false;        

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Only marks the object as disposed and releases nothing; later calls find the flag set
		/// and change nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this._disposed)
			{
				this._disposed = true;
			}            
		}        
		#endregion IDisposable implementation
	}
	#endregion ReportAction
}
