using System.Windows.Forms;

namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.Forms {
	/// <summary>
	/// Делегат, использующийся для получения ссылки на конструктор, создающий объекты для размещения в коллекциях list-типов.
	/// </summary>
	public delegate object[] ItemsConstructor();
}
