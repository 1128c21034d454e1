/*
 * Sink object handed to the COM source through Advise. The source calls its IPDFEvents methods,
 * and each method forwards the arguments to the matching delegate field. The event provider fills
 * exactly one of these fields per sink, so each sink relays one event type and ignores all others.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace PlugInLib
{
	/// <summary>
	/// FHidden hides the type from type-library browsers. ClassInterfaceType.None generates no
	/// class interface, so COM reaches the object only through IPDFEvents.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class IPDFEvents_SinkHelper : IPDFEvents
	{
		public IPDFEvents_OnSignFinishEventHandler m_OnSignFinishDelegate;
		public IPDFEvents_OnSignatureDeleteEventHandler m_OnSignatureDeleteDelegate;
		public IPDFEvents_OnLoadUrlFinishEventHandler m_OnLoadUrlFinishDelegate;
		public IPDFEvents_OnUploadFinishEventHandler m_OnUploadFinishDelegate;
		public IPDFEvents_OnSignSilienceFinishEventHandler m_OnSignSilienceFinishDelegate;
		public IPDFEvents_OnBatchSealSignFinishEventHandler m_OnBatchSealSignFinishDelegate;
		public IPDFEvents_OnConvertFileToPdfFinishEventHandler m_OnConvertFileToPdfFinishDelegate;
		public IPDFEvents_OnHandSignFinishEventHandler m_OnHandSignFinishDelegate;
		/// <summary>
		/// Written by the provider right after Advise and read back when it calls Unadvise.
		/// </summary>
		public int m_dwCookie;
		/// <summary>
		/// A null field means this sink serves another event, so the call is dropped.
		/// </summary>
		public void OnSignFinish(int param1, int param2)
		{
			if (m_OnSignFinishDelegate != null)
			{
				m_OnSignFinishDelegate(param1, param2);
			}
		}
		public void OnSignatureDelete(int param1, int param2)
		{
			if (m_OnSignatureDeleteDelegate != null)
			{
				m_OnSignatureDeleteDelegate(param1, param2);
			}
		}
		public void OnLoadUrlFinish(int param1, int param2)
		{
			if (m_OnLoadUrlFinishDelegate != null)
			{
				m_OnLoadUrlFinishDelegate(param1, param2);
			}
		}
		public void OnUploadFinish(int param1, int param2)
		{
			if (m_OnUploadFinishDelegate != null)
			{
				m_OnUploadFinishDelegate(param1, param2);
			}
		}
		public void OnSignSilienceFinish(int param1, int param2)
		{
			if (m_OnSignSilienceFinishDelegate != null)
			{
				m_OnSignSilienceFinishDelegate(param1, param2);
			}
		}
		/// <summary>
		/// The only callback with a third, string argument. It is passed through unchanged.
		/// </summary>
		public void OnBatchSealSignFinish(int param1, int param2, string param3)
		{
			if (m_OnBatchSealSignFinishDelegate != null)
			{
				m_OnBatchSealSignFinishDelegate(param1, param2, param3);
			}
		}
		public void OnConvertFileToPdfFinish(int param1, int param2)
		{
			if (m_OnConvertFileToPdfFinishDelegate != null)
			{
				m_OnConvertFileToPdfFinishDelegate(param1, param2);
			}
		}
		public void OnHandSignFinish(int param1, int param2)
		{
			if (m_OnHandSignFinishDelegate != null)
			{
				m_OnHandSignFinishDelegate(param1, param2);
			}
		}

		/// <summary>
		/// Internal, so only this assembly creates sinks. Every handler starts null and the cookie
		/// starts at 0 until Advise returns.
		/// </summary>
		internal IPDFEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnSignFinishDelegate = null;
			this.m_OnSignatureDeleteDelegate = null;
			this.m_OnLoadUrlFinishDelegate = null;
			this.m_OnUploadFinishDelegate = null;
			this.m_OnSignSilienceFinishDelegate = null;
			this.m_OnBatchSealSignFinishDelegate = null;
			this.m_OnConvertFileToPdfFinishDelegate = null;
			this.m_OnHandSignFinishDelegate = null;
		}
	}
}
