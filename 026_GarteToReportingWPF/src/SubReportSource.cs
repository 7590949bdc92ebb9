/*
 * Keeps a sub-report template source tied to a single owning ReportSource and forwards almost
 * everything to that owner. While no parent is attached, designing, template lookup, the script
 * type and the exception mode all throw InvalidOperationException. Hyperlink and parameter
 * callbacks are instead dropped silently. The parent link is set and cleared by
 * SubReportSourceDictionary as entries are added or removed. ReportScriptType and ExceptionMode
 * are read from the parent and cannot be set here.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.Specialized;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.WPF
{
	public class SubReportSource : TemplateSource, Components.IEditableTemplateSource, IResolveSubReport
	{
		#region IEditableTemplateSource Members

		/// <summary>
		/// Owning ReportSource, or null while detached; changed only through SetParent and
		/// RemoveParent.
		/// </summary>
		private ReportSource _parent;

		/// <summary>
		/// Checks read-only first, then attachment, then hands this instance to the parent's
		/// DesignAsSubreport to open the designer.
		/// </summary>
		public void DesignTemplate(bool showSplashScreen)
		{
			if (IsReadonly)
			{
				throw new InvalidOperationException("Report source is read-only");
			}
			if (_parent == null)
			{
				throw new InvalidOperationException("SubReportSource should be added to ReportSource's SubReports collection before DesignTemplate call.");
			}
			_parent.DesignAsSubreport(this, showSplashScreen);
		}

		/// <summary>
		/// Any second attach throws, even with the same parent, so one instance cannot sit under
		/// two keys of the dictionary.
		/// </summary>
		internal void SetParent(ReportSource parent)
		{
			if (_parent != null)
			{
				throw new InvalidOperationException("SubReportSource cannot be added to multiple ReportSources");
			}
			_parent = parent;
		}

		/// <summary>
		/// The reference comparison means only the exact owning instance can detach; on a mismatch
		/// the link stays unchanged.
		/// </summary>
		internal void RemoveParent(ReportSource parent)
		{
			if (!ReferenceEquals(_parent,parent))
			{
				throw new InvalidOperationException("Failed to remove parent. SubReportSource's parent is not equal to passed value");
			}
			_parent = null;
		}


		#endregion

		#region IResolveSubReport Members

		/// <summary>
		/// Lookup runs against the parent, so every sub-report resolves names from the parent's
		/// set.
		/// </summary>
		public Document GetSubReportTemplate(string name)
		{
			if (_parent == null)
			{
				throw new InvalidOperationException("SubReportSource should be added to ReportSource's SubReports collection before this call.");
			}
			return _parent.GetSubReportTemplate(name);
		}

		/// <summary>
		/// Because new hides rather than overrides, code holding a TemplateSource-typed reference
		/// still reaches the base property. The getter reads the parent and the setter always
		/// throws.
		/// </summary>
		public new Type ReportScriptType
		{
			get
			{
				if (_parent == null)
				{
					throw new InvalidOperationException("SubReportSource should be added to ReportSource's SubReports collection before this call.");
				}
				return _parent.ReportScriptType;
			}
			set
			{
				throw new InvalidOperationException("ReportScriptType cannot be set for SubReportSource. It should be set for parent ReportSource.");
			}
		}

		/// <summary>
		/// Same rule as ReportScriptType: read from the parent, never settable here.
		/// </summary>
		public new ExceptionMode ExceptionMode
		{
			get
			{
				if (_parent == null)
				{
					throw new InvalidOperationException("SubReportSource should be added to ReportSource's SubReports collection before this call.");
				}
				return _parent.ExceptionMode;
			}
			set
			{
				throw new InvalidOperationException("ExceptionMode cannot be set for SubReportSource. It should be set for parent ReportSource.");
				
			}
		}

		StringCollection IResolveSubReport.GetAvailableTemplateNames()
		{
			if (_parent == null)
			{
				throw new InvalidOperationException("SubReportSource should be added to ReportSource's SubReports collection before this call.");
			}
			return ((IResolveSubReport)_parent).GetAvailableTemplateNames();
		}

		Components.IReportSource IResolveSubReport.GetSubReportSource(string name)
		{
			if (_parent == null)
			{
				throw new InvalidOperationException("SubReportSource should be added to ReportSource's SubReports collection before this call.");
			}
			return ((IResolveSubReport)_parent).GetSubReportSource(name);
		}

		#endregion

		#region IEditableTemplateSource Members

		/// <summary>
		/// Unlike the members above, event forwarding does nothing when detached instead of
		/// throwing.
		/// </summary>
		void GarteTo.Reporting.Components.IEditableTemplateSource.OnHyperlinkClick(GarteTo.Reporting.Components.HyperlinkEventArgs args)
		{
			if (_parent != null)
			{
				_parent.OnHyperlinkClick(args);
			}
		}

		void GarteTo.Reporting.Components.IEditableTemplateSource.OnGetReportParameter(GarteTo.Reporting.Components.GetReportParameterEventArgs args)
		{
			if (_parent != null)
			{
				_parent.OnGetReportParameter(args);
			}
		}

		string GarteTo.Reporting.Components.IEditableTemplateSource.ReportName
		{
			get 
			{
				if (_parent != null)
				{
					// Scans the parent's SubReports for the entry holding this exact instance.
					// Since SetParent rejects a second attach, one key is expected and the first
					// is used.
					var subReportNames=_parent.SubReports.Where(c => ReferenceEquals(c.Value, this)).Select(c => c.Key).ToList();
					if (subReportNames.Count > 0)
					{
						return subReportNames[0];
					}
				}

				// Falls back to an empty name when detached or when no entry holds this instance.
				return ""; 
			}
		}

		#endregion
	}
}
