using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using GarteTo.Framework.Drawing;
using System.Windows.Forms.Design;
using GarteTo.Framework.Design;
using System.Drawing.Drawing2D;
#pragma warning disable 1591

namespace GarteTo.Framework.Controls
{	
	public class Accordion : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		public Accordion()
		{
			this.InitializeComponent();
    	}   
		
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			//Accordion
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Accordion";
			this.Size = new System.Drawing.Size(356, 288);
			this.ResumeLayout(false);
		}
	}
}
