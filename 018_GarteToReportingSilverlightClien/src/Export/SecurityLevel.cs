namespace GarteTo.Reporting.Silverlight.Client.Export {
	/// <summary>
	/// Underlying values follow declaration order: None 0, Low40RC4 1, High128RC4 2.
	/// </summary>
	public enum SecurityLevel {
		//Значения шифрования выходного файла 
		None,	//Шифрование отсутствует	
		Low40RC4,	//RC4 40 bit ecryption
		High128RC4	//RC4 128 bit ecryption
	}
}
