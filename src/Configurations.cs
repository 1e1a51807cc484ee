namespace Belrilor.FlexRay
{
	/// <summary>
	/// The bus configuration properties.
	/// </summary>
	public class BusConfiguration
	{
	}

	/// <summary>
	/// The flow control (transmission mode) of the communication controller.
	/// </summary>
	public class FlowConfiguration
	{
	}

	/// <summary>
	/// The receive fifo properties.
	/// </summary>
	public class RxFifoConfiguration
	{
	}

	/// <summary>
	/// The advanced properties.
	/// </summary>
	public class AdvancedConfiguration
	{
	}

	/// <summary>
	/// A MessageSlot (message buffer) used to configure the FlexRay communication controller.
	/// </summary>
	public class TxBufferConfiguration
	{
	}
}
