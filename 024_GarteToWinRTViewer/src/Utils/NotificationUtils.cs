/*
 * Shows text as a Windows toast notification. CreateToast puts the text into the single text slot
 * of a ToastText02 XML template with string.Format and loads the result into an XmlDocument. Both
 * Notify overloads show that toast through a freshly created notifier, and one of them also sets
 * an expiration time. Each returns the toast so that Hide can remove it later.
 */
using Windows.UI.Notifications;

namespace GarteTo.WinRT.Viewer.Utils
{
	internal static class NotificationUtils
	{
		static string _toastXmlString = @"<toast>
                         <visual>
                           <binding template='ToastText02'>
                             <text id='1'>{0}</text>
                           </binding>
                         </visual>
                         </toast>";

		public static ToastNotification Notify(string text)
		{
			var notification = CreateToast(text);
			ToastNotificationManager.CreateToastNotifier().Show(notification);
			return notification;
		}

		public static ToastNotification Notify(string text, int expirationTimeSeconds)
		{
			var notification = CreateToast(text);
			// The expiration is counted from the current time, so passing 5 makes the toast expire
			// five seconds after this line runs.
			notification.ExpirationTime = System.DateTimeOffset.Now.AddSeconds(expirationTimeSeconds);
			ToastNotificationManager.CreateToastNotifier().Show(notification);
			return notification;
		}

		private static ToastNotification CreateToast(string text)
		{
			//Get the template content in form of XML
			ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText02);

			var doc = new Windows.Data.Xml.Dom.XmlDocument();
			doc.LoadXml(string.Format(_toastXmlString, text));


			//Create the notification using the xml
			var notification = new ToastNotification(doc);
			
			return notification;
		}

		internal static void Hide(ToastNotification toast)
		{
			// A null toast is ignored and never passed to the notifier.
			if (toast != null)
				ToastNotificationManager.CreateToastNotifier().Hide(toast);
		}
	}
}
