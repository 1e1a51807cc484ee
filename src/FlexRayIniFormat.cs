namespace Belrilor.FlexRay
{
	/// <summary>
	/// The output format of the generated FlexRay INI file.
	/// </summary>
	public enum FlexRayIniFormat
	{
		/// <summary>
		/// The plain FlexRay INI file.
		/// </summary>
		Standard,

		/// <summary>
		/// The INI file also describes the message slot assignments.
		/// </summary>
		IxVci
	}
}
