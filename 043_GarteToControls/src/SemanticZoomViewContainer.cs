/*
 * A content control that can act as a SemanticZoom view: every ISemanticZoomInformation method has
 * an empty body, so view-change calls from the owning SemanticZoom have no effect, and the three
 * properties only store whatever is assigned.
 */
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Automation;
using Windows.UI.Xaml.Automation.Peers;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace GarteTo.Controls
{
    [ExcludeDocumentation]
    public class SemanticZoomViewContainer : ContentControl, ISemanticZoomInformation
    {
        #region ISemanticZoomInformation Members

        public void InitializeViewChange()
        {
        }

        public void CompleteViewChange()
        {
        }

        public void MakeVisible(SemanticZoomLocation item)
        {
        }

        public void StartViewChangeFrom(SemanticZoomLocation source, SemanticZoomLocation destination)
        {
        }

        public void StartViewChangeTo(SemanticZoomLocation source, SemanticZoomLocation destination)
        {
        }

        public void CompleteViewChangeFrom(SemanticZoomLocation source, SemanticZoomLocation destination)
        {
        }

        public void CompleteViewChangeTo(SemanticZoomLocation source, SemanticZoomLocation destination)
        {
        }

        /// <summary>
        /// This class never reads or sets these values itself; they change only when outside code
        /// assigns them.
        /// </summary>
        public bool IsActiveView { get; set; }
        public bool IsZoomedInView { get; set; }
        public SemanticZoom SemanticZoomOwner { get; set; }

        #endregion
    }
}
