namespace Belrilor.FlexRay
{
	/// <summary>
	/// Generates the FlexRay database INI file that is needed to configure FlexRay boards.
	/// </summary>
	public interface IStruct2Ini : System.IDisposable
	{
		/// <summary>
		/// Returns version information about this .NET wrapper.
		/// </summary>
		string VersionInfo { get; }

		/// <summary>
		/// Returns the maximum amount of transmit buffers that is supported
		/// by the FlexRay communication controller.
		/// </summary>
		uint MaxTxBufferCount { get; }

		/// <summary>
		/// Returns the bus configuration properties in a structured manner.
		/// </summary>
		Belrilor.FlexRay.BusConfiguration Bus { get; }

		/// <summary>
		/// Returns the flow control (transmission mode) of communication controller.
		/// </summary>
		Belrilor.FlexRay.FlowConfiguration FlowControl { get; }

		/// <summary>
		/// Returns the receive fifo properties.
		/// </summary>
		Belrilor.FlexRay.RxFifoConfiguration RxFifo { get; }

		/// <summary>
		/// Returns the advanced properties.
		/// </summary>
		Belrilor.FlexRay.AdvancedConfiguration Advanced { get; }

		/// <summary>
		/// Returns MessageSlot's (message buffer) which are used to configure the
		/// FlexRay communication controller.
		/// </summary>
		System.Collections.Generic.IList<TxBufferConfiguration> TxBuffers { get; }

		/// <summary>
		/// Closes the current FlexRay INI COM server.
		/// </summary>
		void Close();

		/// <summary>
		/// Generates a FlexRay INI file.
		/// </summary>
		void GenerateIni(FlexRayIniFormat format, ref string path);

		/// <summary>
		/// Generates a FlexRay INI file with the key slot's auxiliary channel control.
		/// </summary>
		void GenerateIni(FlexRayIniFormat format, ref string path, uint keySlotAuxCtrl);

		/// <summary>
		/// Generates a FlexRay INI file for the FlexRay controller specified.
		/// </summary>
		void GenerateIni(FlexRayIniFormat format, ref string path, uint keySlotAuxCtrl, uint controller);
	}
}
