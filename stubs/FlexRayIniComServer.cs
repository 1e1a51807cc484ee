// Stand-in for the native FlexRay INI COM server and COM's object creation, which can't be had
// on these machines. It holds only the members the wrapper calls, and writes the INI file itself.

/// <summary>
/// Stand-in for COM's object creation.
/// </summary>
internal static unsafe class ComRuntime
{
	internal const int S_OK = 0;
	internal const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

	/// <summary>
	/// Creates the server behind <paramref name="iid"/> in unmanaged memory.
	/// </summary>
	internal static int CoCreateInstance(System.Guid iid, out void* server)
	{
		if (iid == typeof(IStruct2Ini).GUID)
		{
			server = System.Runtime.InteropServices.NativeMemory.AllocZeroed((nuint)sizeof(IStruct2Ini));
			return S_OK;
		}
		if (iid == typeof(IFibex2IniV3).GUID)
		{
			server = System.Runtime.InteropServices.NativeMemory.AllocZeroed((nuint)sizeof(IFibex2IniV3));
			return S_OK;
		}
		server = null;
		return REGDB_E_CLASSNOTREG;
	}
}


/// <summary>
/// Stand-in for the native server's struct to INI interface.
/// </summary>
[System.Runtime.InteropServices.Guid("5d0b7c2e-4a7f-4f55-9a8e-1c3f2b6d7e01")]
internal unsafe struct IStruct2Ini
{
	/// <summary>
	/// Makes <paramref name="path"/> full and writes the INI file there.
	/// </summary>
	public int GenerateIni(Belrilor.FlexRay.FlexRayIniFormat format, ref string path, uint keySlotAuxCtrl, uint controller, int txBufferCount)
	{
		try
		{
			path = System.IO.Path.GetFullPath(path);
			string ini = "[FlexRay]\nFormat=" + format + "\nKeySlotAuxCtrl=" + keySlotAuxCtrl + "\nController=" + controller + "\n";
			if (format == Belrilor.FlexRay.FlexRayIniFormat.IxVci)
			{
				ini += "[TxBuffers]\nCount=" + txBufferCount + "\n";
			}
			System.IO.File.WriteAllText(path, ini);
			return ComRuntime.S_OK;
		}
		catch (System.Exception e)
		{
			return e.HResult;
		}
	}

	public void Release()
	{
		System.Runtime.InteropServices.NativeMemory.Free(System.Runtime.CompilerServices.Unsafe.AsPointer(ref this));
	}
}


/// <summary>
/// Stand-in for the native server's FIBEX to INI interface.
/// </summary>
[System.Runtime.InteropServices.Guid("5d0b7c2e-4a7f-4f55-9a8e-1c3f2b6d7e02")]
internal unsafe struct IFibex2IniV3
{
	public void Release()
	{
		System.Runtime.InteropServices.NativeMemory.Free(System.Runtime.CompilerServices.Unsafe.AsPointer(ref this));
	}
}
