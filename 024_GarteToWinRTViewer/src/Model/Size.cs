/*
 * A plain generic width and height pair with no validation or change notification; units and
 * allowed range depend on the chosen T and on callers.
 */
namespace GarteTo.WinRT.Viewer.Model
{
    public class Size<T>
    {
        #region Поля
        private T _width;
        private T _height;
        #endregion

        #region Свойства
        public T Width
        {
            get { return this._width; }
            set { this._width = value; }
        }
        public T Height
        {
            get { return this._height; }
            set { this._height = value; }
        }
        #endregion
    }
}
