/*
 * An ObservableCollection of Color with only a parameterless constructor added.
 */
namespace GarteTo.Controls
{
    using System.Collections.ObjectModel;
    using Windows.UI;

    public class ColorObservableCollection : ObservableCollection<Color>
    {
        #region Constructors

        public ColorObservableCollection()
        {
        }

        #endregion
    }
}
