/*
 * Connects .NET event handlers to a COM object's outgoing event interface through its connection
 * point. Each add_ call creates its own sink through AdviseNewSink, stores the handler in that
 * sink's matching field and keeps the sink in a shared list. Each remove_ call goes through
 * RemoveSink, which unadvises the first sink holding an equal handler. When the last sink is
 * removed, the connection point and the list are dropped, and the next add runs Init again. Every
 * add and remove locks on this instance, because all of them read and change the same list and
 * connection point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace PlugInLib
{
	internal sealed partial class IPDFEvents_EventProvider : IPDFEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept for repeated Init calls after the connection point
		/// has been released.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One entry per registered handler. It is null before the first add and again after the
		/// last removal.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means Init has not run yet or the point was released, so AdviseNewSink must look it
		/// up again.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for the events interface by its IID and starts an empty
		/// sink list. Any sinks already in the list are discarded.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid eventsGuid = new Guid("9C8B5062-D749-434A-9067-C96606ED6962");
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		private IPDFEvents_SinkHelper AdviseNewSink()
		{
			// Lazy setup: the first add after construction, or after the last removal, reaches
			// here with a null point.
			if (m_ConnectionPoint == null)
			{
				Init();
			}
			IPDFEvents_SinkHelper sinkHelper = new IPDFEvents_SinkHelper();
			int cookie = 0;
			m_ConnectionPoint.Advise(sinkHelper, out cookie);
			// The cookie identifies this advise to the connection point and is the only key
			// Unadvise accepts later.
			sinkHelper.m_dwCookie = cookie;
			return sinkHelper;
		}

		/// <summary>
		/// getDelegate picks the one event field being removed. Sinks made for other events hold
		/// null there, so they are skipped.
		/// </summary>
		private void RemoveSink(Func<IPDFEvents_SinkHelper, Delegate> getDelegate, Delegate handler)
		{
			if (m_aEventSinkHelpers == null)
			{
				return;
			}
			// The count is read before removal, so count <= 1 means the list is now empty. For
			// example, with one sink, count is 1, the sink is removed and the connection point is
			// released.
			int count = m_aEventSinkHelpers.Count;
			for (int index = 0; index < count; index++)
			{
				IPDFEvents_SinkHelper sinkHelper = (IPDFEvents_SinkHelper)m_aEventSinkHelpers[index];
				Delegate current = getDelegate(sinkHelper);
				if (current != null && current.Equals(handler))
				{
					m_aEventSinkHelpers.RemoveAt(index);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					// Only the first match is removed, so a handler added twice needs two remove
					// calls.
					break;
				}
			}
		}

		/// <summary>
		/// Each add makes a separate advise even for a handler already added. Adding the same
		/// handler twice therefore registers two sinks.
		/// </summary>
		public void add_OnSignFinish(IPDFEvents_OnSignFinishEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnSignFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnSignFinish(IPDFEvents_OnSignFinishEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnSignFinishDelegate, handler);
			}
		}

		public void add_OnSignatureDelete(IPDFEvents_OnSignatureDeleteEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnSignatureDeleteDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnSignatureDelete(IPDFEvents_OnSignatureDeleteEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnSignatureDeleteDelegate, handler);
			}
		}

		public void add_OnLoadUrlFinish(IPDFEvents_OnLoadUrlFinishEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnLoadUrlFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnLoadUrlFinish(IPDFEvents_OnLoadUrlFinishEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnLoadUrlFinishDelegate, handler);
			}
		}

		public void add_OnUploadFinish(IPDFEvents_OnUploadFinishEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnUploadFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnUploadFinish(IPDFEvents_OnUploadFinishEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnUploadFinishDelegate, handler);
			}
		}

		public void add_OnSignSilienceFinish(IPDFEvents_OnSignSilienceFinishEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnSignSilienceFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnSignSilienceFinish(IPDFEvents_OnSignSilienceFinishEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnSignSilienceFinishDelegate, handler);
			}
		}

		public void add_OnBatchSealSignFinish(IPDFEvents_OnBatchSealSignFinishEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnBatchSealSignFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnBatchSealSignFinish(IPDFEvents_OnBatchSealSignFinishEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnBatchSealSignFinishDelegate, handler);
			}
		}

		public void add_OnConvertFileToPdfFinish(IPDFEvents_OnConvertFileToPdfFinishEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnConvertFileToPdfFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnConvertFileToPdfFinish(IPDFEvents_OnConvertFileToPdfFinishEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnConvertFileToPdfFinishDelegate, handler);
			}
		}

		public void add_OnHandSignFinish(IPDFEvents_OnHandSignFinishEventHandler handler)
		{
			lock (this)
			{
				IPDFEvents_SinkHelper sinkHelper = AdviseNewSink();
				sinkHelper.m_OnHandSignFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
		}

		public void remove_OnHandSignFinish(IPDFEvents_OnHandSignFinishEventHandler handler)
		{
			lock (this)
			{
				RemoveSink(sinkHelper => sinkHelper.m_OnHandSignFinishDelegate, handler);
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException if the source does not expose
		/// IConnectionPointContainer. No connection point is looked up until the first add.
		/// </summary>
		public IPDFEvents_EventProvider(object source)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)source;
		}

		/// <summary>
		/// Only suppresses finalization. Sinks still advised stay connected until their handlers
		/// are removed.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
