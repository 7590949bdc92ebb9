namespace GarteTo.Reporting.Ralvatix
{
	/// <summary>
	/// The float attributes of a manual input (RV) variable; the value is the attribute's column in
	/// the server's manual input table.
	/// </summary>
	public enum ERvFloatAtributes
	{
		CurrentValue = 3,
		InitialValue = 4,
		LowLimit = 5,
		HighLimit = 6,
	}
}
