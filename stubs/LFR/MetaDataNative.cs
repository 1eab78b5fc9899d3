// Stand-in for the native metadata container (CRxMetaData) behind 021's MetaData: its holder Common.MetaDataHolder and Module1.CRxMetaData_Assign, _Clear and _GetElementCount.
using System;
using System.Collections.Generic;
using Common;
using Jalrono.LFR;

namespace Common
{
	public struct CRxMetaData { }

	internal sealed unsafe class MetaDataHolder : IDisposable
	{
		private CRxMetaData* m_pxNative = NativeRuntime.Create<CRxMetaData>(new Dictionary<string, string>());

		public CRxMetaData* Ref() => m_pxNative;

		public void Dispose()
		{
			if (m_pxNative != null)
				NativeRuntime.Release(m_pxNative);
			m_pxNative = null;
		}
	}
}

public static unsafe partial class Module1
{
	private static Dictionary<string, string> _MetaData(CRxMetaData* p) => (Dictionary<string, string>)NativeRuntime.Get(p);

	public static void CRxMetaData_Assign(CRxMetaData* pxTo, CRxMetaData* pxFrom)
	{
		Dictionary<string, string> x = _MetaData(pxTo);
		x.Clear();
		foreach (KeyValuePair<string, string> e in _MetaData(pxFrom))
			x[e.Key] = e.Value;
	}

	public static void CRxMetaData_Clear(CRxMetaData* px) => _MetaData(px).Clear();

	public static uint CRxMetaData_GetElementCount(CRxMetaData* px) => (uint)_MetaData(px).Count;
}
