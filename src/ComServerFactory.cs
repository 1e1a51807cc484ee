namespace Belrilor.FlexRay
{
	/// <summary>
	/// The interface ids of the FlexRay INI COM servers.
	/// </summary>
	internal static class ComInterfaceIds
	{
		internal static readonly System.Guid IID_Struct2Ini = typeof(global::IStruct2Ini).GUID;
		internal static readonly System.Guid IID_Fibex2IniV3 = typeof(global::IFibex2IniV3).GUID;
	}


	/// <summary>
	/// Creates the FlexRay INI COM servers.
	/// </summary>
	internal static unsafe class ComServerFactory
	{
		/// <summary>
		/// Creates the FIBEX to INI COM server.
		/// </summary>
		/// <exception cref="System.Runtime.InteropServices.COMException">Failed to create com server.</exception>
		internal static global::IFibex2IniV3* Create(System.Guid iid, string name)
		{
			return (global::IFibex2IniV3*)ComServerFactory.CoCreate(iid, name);
		}


		/// <summary>
		/// Creates the struct to INI COM server.
		/// </summary>
		/// <exception cref="System.Runtime.InteropServices.COMException">Failed to create com server.</exception>
		internal static global::IStruct2Ini* CreateInstance(System.Guid iid, string name)
		{
			return (global::IStruct2Ini*)ComServerFactory.CoCreate(iid, name);
		}


		private static void* CoCreate(System.Guid iid, string name)
		{
			void* server;
			int hr = global::ComRuntime.CoCreateInstance(iid, out server);
			if (hr < 0)
			{
				throw new System.Runtime.InteropServices.COMException("Failed to create com server " + name + ".", hr);
			}
			return server;
		}
	}
}
