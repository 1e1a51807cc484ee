/*
 * xUnit tests that drive Struct2Ini and Fibex2Ini through files with unique GUID names, reading
 * each file back and deleting it before asserting. They pin down the INI text for each format and
 * the exceptions for a null path, a missing folder and too many transmit buffers. They also check
 * that Close may follow Close or Dispose without throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace Belrilor.FlexRay.Tests
{
	public class FlexRayTests
	{
		[Fact]
		public void GenerateIniWritesTheFormatKeySlotAndTxBufferCount()
		{
			// A relative name, resolved against the working directory; the ref argument must come
			// back fully qualified.
			string path = "flexray-" + Guid.NewGuid().ToString("N") + ".ini";
			using (Struct2Ini struct2Ini = new Struct2Ini())
			{
				struct2Ini.TxBuffers.Add(new TxBufferConfiguration());
				struct2Ini.TxBuffers.Add(new TxBufferConfiguration());
				struct2Ini.GenerateIni(FlexRayIniFormat.IxVci, ref path, 5);
			}
			string ini = File.ReadAllText(path);
			File.Delete(path);
			Assert.True(Path.IsPathFullyQualified(path));
			Assert.Contains("Format=IxVci", ini);
			Assert.Contains("KeySlotAuxCtrl=5", ini);
			// IxVci appends a TxBuffers section whose count matches the two buffers added, with
			// entries separated by "\n".
			Assert.Contains("[TxBuffers]\nCount=2", ini);
		}

		[Fact]
		public void GenerateIniInThePlainFormatHasNoTxBuffers()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
			using (Struct2Ini struct2Ini = new Struct2Ini())
			{
				struct2Ini.TxBuffers.Add(new TxBufferConfiguration());
				struct2Ini.GenerateIni(FlexRayIniFormat.Standard, ref path);
			}
			string ini = File.ReadAllText(path);
			File.Delete(path);
			Assert.Contains("Format=Standard", ini);
			// The overload without a key slot value writes 0.
			Assert.Contains("KeySlotAuxCtrl=0", ini);
			Assert.DoesNotContain("[TxBuffers]", ini);
		}

		[Fact]
		public void GenerateIniRejectsANullPathTooManyTxBuffersAndAMissingFolder()
		{
			using (Struct2Ini struct2Ini = new Struct2Ini())
			{
				string path = null;
				Assert.Equal("path", Assert.Throws<ArgumentNullException>(() => struct2Ini.GenerateIni(FlexRayIniFormat.IxVci, ref path)).ParamName);

				path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "flexray.ini");
				// The GUID-named folder does not exist, so the write fails and surfaces as
				// COMException.
				Assert.Throws<COMException>(() => struct2Ini.GenerateIni(FlexRayIniFormat.IxVci, ref path));

				// Using <= adds MaxTxBufferCount + 1 buffers, one past the limit; for example, a
				// limit of 4 adds 5.
				for (int i = 0; i <= struct2Ini.MaxTxBufferCount; i++)
				{
					struct2Ini.TxBuffers.Add(new TxBufferConfiguration());
				}
				path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
				Assert.Throws<InvalidOperationException>(() => struct2Ini.GenerateIni(FlexRayIniFormat.IxVci, ref path));
				// The buffer count is rejected before any file is written.
				Assert.False(File.Exists(path));
			}
		}

		[Fact]
		public void CloseReleasesTheServerOnce()
		{
			Struct2Ini struct2Ini = new Struct2Ini();
			struct2Ini.Close();
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");
			Assert.Throws<ObjectDisposedException>(() => struct2Ini.GenerateIni(FlexRayIniFormat.IxVci, ref path));
			// A second Close on an already closed object must not throw.
			struct2Ini.Close();
		}

		[Fact]
		public void VersionInfoIsTheLibraryFileVersion()
		{
			using (Struct2Ini struct2Ini = new Struct2Ini())
			{
				Assert.Equal(typeof(Struct2Ini).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version, struct2Ini.VersionInfo);
			}
		}

		[Fact]
		public void Fibex2IniStartsEmptyAndClosesAfterDispose()
		{
			Fibex2Ini fibex2Ini = new Fibex2Ini();
			Assert.Equal("", fibex2Ini.Fibex);
			fibex2Ini.Dispose();
			// Close after Dispose must not throw.
			fibex2Ini.Close();
		}
	}
}
