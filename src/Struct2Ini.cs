namespace Belrilor.FlexRay
{
	/// <summary>
	/// This class allows for the generation of the FlexRay database INI file 
	/// that is needed to configure FlexRay boards. As input the class uses the 
	/// ASCET data that defines the FlexRay timing and structure. 
	/// </summary>
	public partial class Struct2Ini : Belrilor.FlexRay.IStruct2Ini
	{
		private unsafe global::IStruct2Ini* m_pComServer;
		private BusConfiguration mBus;
		private FlowConfiguration mFlowControl;
		private RxFifoConfiguration mRxFifo;
		private AdvancedConfiguration mAdvanced;
		private System.Collections.Generic.List<TxBufferConfiguration> mTxBuffers;


		/// <summary>
		/// Returns version information about this .NET wrapper,
		/// </summary>
		/// <value>Returns version information about this .NET wrapper,
		/// </value>
		public virtual string VersionInfo
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
				// The assembly must carry an AssemblyFileVersionAttribute, because an empty
				// attribute array makes this index throw IndexOutOfRangeException.
				return ((System.Reflection.AssemblyFileVersionAttribute)attributes[0]).Version;
			}
		}


		/// <summary>
		/// Returns the maximum amount of transmit buffers that is supported 
		/// by the FlexRay communication controller; attempting to store more 
		/// than <see cref="MaxTxBufferCount"/> in the <see cref="TxBuffers"/> 
		/// list will result in a <see cref="System.InvalidOperationException"/>.
		/// </summary>
		/// <value>Returns the maximum amount of transmit buffers that is supported 
		/// by the FlexRay communication controller; attempting to store more 
		/// than <see cref="MaxTxBufferCount"/> in the <see cref="TxBuffers"/> 
		/// list will result in a <see cref="System.InvalidOperationException"/>.
		/// </value>
		public virtual uint MaxTxBufferCount
		{
			get
			{
				// The cast keeps its value only while the field stays non-negative; the initial
				// 256 reads back as 256u.
				return (uint)this.mMaxTxBufferCount;
			}
		}


		/// <summary>
		/// Returns the bus configuration properties in a structured manner.
		/// </summary>
		/// <value>Returns the bus configuration properties in a structured manner.
		/// </value>
		public virtual Belrilor.FlexRay.BusConfiguration Bus
		{
			get
			{
				return this.mBus;
			}
		}


		/// <summary>
		/// Returns the flow control (transmission mode) of communication controller.
		/// </summary>
		/// <value>Returns the flow control (transmission mode) of communication controller.
		/// </value>
		public virtual Belrilor.FlexRay.FlowConfiguration FlowControl
		{
			get
			{
				return this.mFlowControl;
			}
		}


		/// <summary>
		/// Returns the receive fifo properties.
		/// </summary>
		/// <value>Returns the receive fifo properties.
		/// </value>
		public virtual Belrilor.FlexRay.RxFifoConfiguration RxFifo
		{
			get
			{
				return this.mRxFifo;
			}
		}


		/// <summary>
		/// Returns the advanced properties.
		/// </summary>
		/// <value>Returns the advanced properties.
		/// </value>
		public virtual Belrilor.FlexRay.AdvancedConfiguration Advanced
		{
			get
			{
				return this.mAdvanced;
			}
		}


		/// <summary>
		/// Returns MessageSlot's (message buffer) which are used to configure the
		/// FlexRay communication controller.
		/// </summary>
		/// <remarks>Returns message slots configured (at runtime) on FlexRay controller.
		/// </remarks>
		/// <value>Returns MessageSlot's (message buffer) which are used to configure the
		/// FlexRay communication controller.
		/// </value>
		public virtual System.Collections.Generic.IList<TxBufferConfiguration> TxBuffers
		{
			get
			{
				// This is the backing list itself, not a copy, so items added through this IList
				// are what the instance holds.
				return this.mTxBuffers;
			}
		}


		/// <summary>
		/// The field initializer runs before the constructor body, so the value is set even if
		/// creating the COM server throws.
		/// </summary>
		private int mMaxTxBufferCount = 256;


		/// <summary>
		/// Initializes a new instance of the <see cref="Struct2Ini"/> class.
		/// </summary>
		/// <exception cref="System.Runtime.InteropServices.COMException">Failed to create com server.</exception>
		public unsafe Struct2Ini()
		{
			// The COM server is created first. If creation throws, none of the configuration
			// objects below are built and no instance is returned.
			this.m_pComServer = ComServerFactory.CreateInstance(ComInterfaceIds.IID_Struct2Ini, "IStruct2Ini");

			// Each instance owns its own configuration objects. The properties have no setters, so
			// callers change these same objects in place.
			this.mBus = new BusConfiguration();
			this.mFlowControl = new FlowConfiguration();
			this.mRxFifo = new RxFifoConfiguration();
			this.mAdvanced = new AdvancedConfiguration();
			this.mTxBuffers = new System.Collections.Generic.List<TxBufferConfiguration>();
		} /* Struct2Ini() */


		/// <summary>
		/// Closes the current FlexRay INI COM server. After calling this method, methods like <see cref="GenerateIni(FlexRayIniFormat, ref string)"/> can
		/// no longer be used.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">Object has already been disposed.</exception>
		/// <remarks>Releases resources, allocated inside the FlexRay INI COM server. Resources allocated
		/// inside .NET wrapper, will be freed automatically by garbage collector.
		/// </remarks>
		public void Close()
		{
			this.Dispose();
		} /* Close() */


		/// <summary>
		/// Return the pointer to the ivar m_pComServer in certain cases
		/// </summary>
		internal unsafe global::IStruct2Ini* GetComServer()
		{
			// A null pointer counts as disposed. Fetching the pointer here makes calls after
			// release throw ObjectDisposedException instead of dereferencing null.
			global::IStruct2Ini* comServer = this.m_pComServer;

			if (null == comServer)
			{
				throw new System.ObjectDisposedException("Object is already disposed");
			}
			return comServer;
		} /* GetComServer() */


		internal void ValidateRefParam(object param, string paramName)
		{
			if (null == param)
			{
				// The exception carries the caller's parameter name, not "param".
				throw new System.ArgumentNullException(paramName);
			}
		}


		/// <summary>
		/// Generates a FlexRay INI file for all FlexRay cards available or the
		/// FlexRay controller specified. It is generated from the ASCET data or
		/// from the ASCII FIBEX database file.
		/// </summary>
		/// <param name="format">Defines the output format. INI files that do also contain
		/// the description of the message slot assignments can be generated by
		/// using <see cref="FlexRayIniFormat.IxVci"/>.
		/// </param>
		/// <param name="path">Path to the generated INI file is returned in the variable
		/// <paramref name="path"/>
		/// </param>
		/// <exception cref="System.Runtime.InteropServices.COMException">Failed to generate Ini file.</exception>
		/// <remarks>Generate INI file.
		/// </remarks>
		public virtual void GenerateIni(FlexRayIniFormat format, ref string path)
		{
			// This is the same as the three-argument overload with keySlotAuxCtrl set to 0.
			this.GenerateIni(format, ref path, 0, 0);
		}


		/// <summary>
		/// Generates a FlexRay INI file.
		/// </summary>
		/// <param name="format">Defines the output format. INI files that do also contain
		/// the description of the message slot assignments can be generated by
		/// using <see cref="FlexRayIniFormat.IxVci"/>.
		/// </param>
		/// <param name="path">Path to the generated INI file.</param>
		/// <param name="keySlotAuxCtrl">Fine tuning option for dual, redundant channel systems.
		/// Allows to specify which message slots in the key slot's cycle are not handled by the 
		/// auxiliary channel and therefore should not be loaded into that channel.
		/// Since this value is needed to initialize the extended FlexRay PC-card (di®-board),
		/// it must be specified in case a dual-channel, extended FlexRay PC-card (ipi®-board)
		/// is being used.
		/// </param>
		public virtual void GenerateIni(FlexRayIniFormat format, ref string path, uint keySlotAuxCtrl)
		{
			// The fourth argument is fixed at 0 in both shorter overloads.
			this.GenerateIni(format, ref path, keySlotAuxCtrl, 0);
		}


		/// <summary>
		/// Generates a FlexRay INI file for the FlexRay controller specified.
		/// </summary>
		/// <param name="format">Defines the output format. INI files that do also contain
		/// the description of the message slot assignments can be generated by
		/// using <see cref="FlexRayIniFormat.IxVci"/>.
		/// </param>
		/// <param name="path">Path to the generated INI file is returned in the variable
		/// <paramref name="path"/>
		/// </param>
		/// <param name="keySlotAuxCtrl">Fine tuning option for dual, redundant channel systems.</param>
		/// <param name="controller">The FlexRay controller; 0 for all FlexRay cards available.</param>
		/// <exception cref="System.InvalidOperationException">More than <see cref="MaxTxBufferCount"/> transmit buffers are stored.</exception>
		/// <exception cref="System.Runtime.InteropServices.COMException">Failed to generate Ini file.</exception>
		public virtual unsafe void GenerateIni(FlexRayIniFormat format, ref string path, uint keySlotAuxCtrl, uint controller)
		{
			this.ValidateRefParam(path, "path");
			if (this.mTxBuffers.Count > this.MaxTxBufferCount)
			{
				throw new System.InvalidOperationException("More than " + this.MaxTxBufferCount + " transmit buffers are stored.");
			}
			int hr = this.GetComServer()->GenerateIni(format, ref path, keySlotAuxCtrl, controller, this.mTxBuffers.Count);
			if (hr < 0)
			{
				throw new System.Runtime.InteropServices.COMException("Failed to generate Ini file.", hr);
			}
		}


		/// <summary>
		/// Releases the FlexRay INI COM server once.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (null != this.m_pComServer)
			{
				this.m_pComServer->Release();
				this.m_pComServer = null;
			}
		}


		/// <summary>
		/// Releases the FlexRay INI COM server when <paramref name="disposing"/> is true.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Resources are released only when disposing is true; a call with false releases
			// nothing.
			if (disposing)
			{
				ReleaseResources();
			}
		}


		public void Dispose()
		{
			this.Dispose(true);
			// This runs after the release, so finalization is skipped only once the native
			// resources have been freed.
			System.GC.SuppressFinalize(this);
		}

	} // class Struct2Ini
} // namespace Belrilor.FlexRay
