namespace Belrilor.FlexRay
{
	/// <summary>
	/// Generates the FlexRay database INI file from a FIBEX database.
	/// </summary>
	public interface IFibex2Ini : System.IDisposable
	{
		/// <summary>
		/// Returns the FIBEX database; empty when none is set.
		/// </summary>
		string Fibex { get; }

		/// <summary>
		/// Closes the current FIBEX to INI COM server.
		/// </summary>
		void Close();
	}
}
