namespace GarteTo.Instrumentation.Windows.Forms.Design.Ribbon.Localization {
	/// <summary>
	/// Делегат, использующийся для изменения получаемой строки.
	/// </summary>
	public delegate string ResultStringModifier(string textline);
}
