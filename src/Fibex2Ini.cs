/*
 * Holds a native COM server pointer created in the constructor and hands it out through
 * GetComServer until Close or Dispose releases it. After that, GetComServer throws
 * ObjectDisposedException.
 */
using System;

namespace Belrilor.FlexRay
{
	public partial class Fibex2Ini : IFibex2Ini
	{
		private unsafe IFibex2IniV3* m_pComServer;

		private string mFibex;

		public virtual string Fibex
		{
			get
			{
				return this.mFibex;
			}
		}

		public unsafe Fibex2Ini()
		{
			this.mFibex = "";
			this.m_pComServer = ComServerFactory.Create(ComInterfaceIds.IID_Fibex2IniV3, "IFibex2IniV3");
		}

		public void Close()
		{
			this.Dispose();
		}

		internal unsafe IFibex2IniV3* GetComServer()
		{
			IFibex2IniV3* ptrComServer = this.m_pComServer;
			if (null == ptrComServer)
			{
				throw new ObjectDisposedException("Object is already disposed");
			}
			return ptrComServer;
		}

		internal void ValidateRefParam(object param, string paramName)
		{
			if (null == param)
			{
				throw new ArgumentNullException(paramName);
			}
		}

		private unsafe void ReleaseComServer()
		{
			if (null != this.m_pComServer)
			{
				this.m_pComServer->Release();
				// Clearing the pointer makes repeated Dispose calls skip Release and lets
				// GetComServer detect disposal.
				this.m_pComServer = null;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			// The COM reference is released only when disposing is true.
			if (disposing)
			{
				this.ReleaseComServer();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
