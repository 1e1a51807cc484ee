/*
 * Builds a FlexRay INI file from four command-line arguments. It adds the requested number of
 * empty transmit buffers, generates the file, and prints the version, the buffer limit, the
 * resolved path and the file text. It then prints the FIBEX generator's database. Exceptions
 * inside the try go to standard error with exit code 1.
 */
namespace Belrilor.FlexRay.Example
{
	/// <summary>
	/// Generates a FlexRay INI file. Arguments: the INI path, the format name, keySlotAuxCtrl
	/// and how many transmit buffers to add.
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			// These values are parsed before the try, so a missing or malformed argument escapes
			// Main unhandled instead of returning 1.
			string path = args[0];
			Belrilor.FlexRay.FlexRayIniFormat format = System.Enum.Parse<Belrilor.FlexRay.FlexRayIniFormat>(args[1]);
			uint keySlotAuxCtrl = uint.Parse(args[2]);
			int txBufferCount = int.Parse(args[3]);
			try
			{
				using (Belrilor.FlexRay.Struct2Ini struct2Ini = new Belrilor.FlexRay.Struct2Ini())
				{
					for (int i = 0; i < txBufferCount; i++)
					{
						struct2Ini.TxBuffers.Add(new Belrilor.FlexRay.TxBufferConfiguration());
					}
					// path comes back by ref as the full path that was written, which the next two
					// lines print and read.
					struct2Ini.GenerateIni(format, ref path, keySlotAuxCtrl);
					System.Console.WriteLine("VersionInfo: " + struct2Ini.VersionInfo);
					System.Console.WriteLine("MaxTxBufferCount: " + struct2Ini.MaxTxBufferCount);
					System.Console.WriteLine("Path: " + path);
					System.Console.Write(System.IO.File.ReadAllText(path));
				}
				using (Belrilor.FlexRay.Fibex2Ini fibex2Ini = new Belrilor.FlexRay.Fibex2Ini())
				{
					System.Console.WriteLine("Fibex: [" + fibex2Ini.Fibex + "]");
				}
			}
			catch (System.Exception e)
			{
				System.Console.Error.WriteLine(e.GetType().FullName + ": " + e.Message);
				return 1;
			}
			return 0;
		}
	}
}
