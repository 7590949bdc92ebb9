using System;
using System.Collections.Generic;
using System.ServiceModel;
using GarteTo.Reporting.Silverlight.Client.Localization;
using GarteTo.Reporting.Silverlight.Client.ReportService;

namespace GarteTo.Reporting.Silverlight.Client.Utils
{
	/// <summary>
	/// The text encodings that the report service offers for the CSV export, shared by every viewer
	/// of the application; the list is that of the service it was last asked from.
	/// </summary>
	public static class EncodingProvider
	{
		private static readonly List<EncodingDescriptor> availableEncodings = new List<EncodingDescriptor>();

		/// <summary>
		/// The address of the service the list came from; null before the first list.
		/// </summary>
		public static EndpointAddress EndpointAddress { get; private set; }

		public static List<EncodingDescriptor> AvailableEncodings
		{
			get { return availableEncodings; }
		}

		/// <summary>
		/// Replaces the list with the encodings of the service at the address.
		/// </summary>
		public static void UpdateList(EndpointAddress endpointAddress, IEnumerable<EncodingDescriptor> encodings)
		{
			EndpointAddress = endpointAddress;
			availableEncodings.Clear();
			availableEncodings.AddRange(encodings);
		}

		/// <summary>
		/// Gives each encoding its display name in the viewer's language.
		/// </summary>
		public static void Localize(LocalizationManager localizationManager)
		{
			foreach (EncodingDescriptor encoding in availableEncodings)
				encoding.Localize(localizationManager);
		}

		/// <summary>
		/// Orders the encodings by their display names.
		/// </summary>
		public static void Sort()
		{
			availableEncodings.Sort((x, y) => String.Compare(x.DisplayName, y.DisplayName, StringComparison.CurrentCulture));
		}
	}
}
