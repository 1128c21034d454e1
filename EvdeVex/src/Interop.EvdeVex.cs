/*
 * Bridges events from a COM object's connection point to .NET delegates. The provider wraps the
 * source object as an IConnectionPointContainer and, when the first handler is added, looks up one
 * connection point and starts a list of sinks. Each handler added gets its own sink helper, which
 * is advised to get a cookie and holds just that delegate. When the COM source calls a sink
 * method, the sink invokes the delegate it holds. Removing a handler finds its sink and unadvises
 * it, and dropping the last sink releases the connection point so a later add starts over. All
 * adds and removes lock on the provider, so they run one at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace EvdeVex
{
    /// <summary>
    /// The COM source calls back into this object, and each instance serves exactly one handler
    /// subscription created by the provider.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DHNCAPdfOcxEvents_SinkHelper : _DHNCAPdfOcxEvents
    {
        /// <summary>
        /// Each sink has only one of these four delegates set by the provider, so on any one sink
        /// three of the four callbacks do nothing.
        /// </summary>
        public _DHNCAPdfOcxEvents_AfterSignPdfEventHandler m_AfterSignPdfDelegate;
        public _DHNCAPdfOcxEvents_AfterSavePdfEventHandler m_AfterSavePdfDelegate;
        public _DHNCAPdfOcxEvents_AfterDeleteSignatureEventHandler m_AfterDeleteSignatureDelegate;
        public _DHNCAPdfOcxEvents_AfterLoadOcxEventHandler m_AfterLoadOcxDelegate;
        /// <summary>
        /// The cookie returned by Advise, which Unadvise needs when this sink's handler is removed.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The null check makes a callback for an event kind this sink was not created for a no-op.
        /// </summary>
        public void AfterSignPdf()
        {
            if (m_AfterSignPdfDelegate != null)
            {
                m_AfterSignPdfDelegate();
            }
        }

        public void AfterSavePdf()
        {
            if (m_AfterSavePdfDelegate != null)
            {
                m_AfterSavePdfDelegate();
            }
        }

        public void AfterDeleteSignature()
        {
            if (m_AfterDeleteSignatureDelegate != null)
            {
                m_AfterDeleteSignatureDelegate();
            }
        }

        public void AfterLoadOcx()
        {
            if (m_AfterLoadOcxDelegate != null)
            {
                m_AfterLoadOcxDelegate();
            }
        }

        /// <summary>
        /// Internal, so only the provider in this assembly builds sinks; the cookie stays zero
        /// until Advise returns one.
        /// </summary>
        internal _DHNCAPdfOcxEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_AfterSignPdfDelegate = null;
            m_AfterSavePdfDelegate = null;
            m_AfterDeleteSignatureDelegate = null;
            m_AfterLoadOcxDelegate = null;
        }
    }

    internal sealed partial class _DHNCAPdfOcxEvents_EventProvider : _DHNCAPdfOcxEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once from the constructor argument and used only by Init to find the connection
        /// point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Null before the first add and again after the last sink is removed; remove methods
        /// return early in that state.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected, and each add method checks this field to decide whether Init
        /// must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint tmp;
            // This is the fixed interface ID of the outgoing event interface, passed by reference
            // to FindConnectionPoint.
            Guid tmpGUID = new Guid(new byte[] { 0x8B, 0xB2, 0xE1, 0x94, 0x3B, 0x36, 0xF9, 0x42, 0xB7, 0x31, 0xE3, 0xF6, 0x99, 0x72, 0x44, 0x18 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tmp);
            m_ConnectionPoint = (IConnectionPoint)tmp;
            // A new list is made on every Init, so subscriptions from before a full teardown are
            // never carried over.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_AfterSignPdf(_DHNCAPdfOcxEvents_AfterSignPdfEventHandler handler)
        {
            lock (this)
            {
                // Runs on the first add and again after the last remove has reset the connection,
                // so the provider can reconnect any number of times.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = new _DHNCAPdfOcxEvents_SinkHelper();
                int tmpCookie;
                // Advise comes before the delegate and list updates, so if it throws, no sink is
                // recorded and the list is left unchanged.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_AfterSignPdfDelegate = handler;
                // Adding the same handler twice makes two sinks with two cookies, so the COM
                // source calls it twice, and each remove takes away only one of them.
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        public void remove_AfterSignPdf(_DHNCAPdfOcxEvents_AfterSignPdfEventHandler handler)
        {
            lock (this)
            {
                // Removing a handler when none was ever added, or after all were removed, does
                // nothing.
                if (m_aEventSinkHelpers == null)
                    return;
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmpIndex = 0;
                if (tmpIndex >= tmpCount)
                    return;
                do
                {
                    _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = (_DHNCAPdfOcxEvents_SinkHelper)m_aEventSinkHelpers[tmpIndex];
                    // Delegate Equals compares the target and method, so a different delegate
                    // instance for the same method still matches.
                    if (tmpSinkHelper.m_AfterSignPdfDelegate != null && tmpSinkHelper.m_AfterSignPdfDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        // The sink is already out of the list when Unadvise runs, so if Unadvise
                        // throws, the list no longer holds it.
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // tmpCount was taken before RemoveAt, so a value of 1 means the list is
                        // now empty; for example, with one sink the count goes from 1 to 0 and the
                        // connection point is released.
                        if (tmpCount <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // The loop stops after the first match, which keeps one subscription per
                        // call and avoids using indexes that RemoveAt has shifted.
                        break;
                    }
                } while (++tmpIndex < tmpCount);
            }
        }

        /// <summary>
        /// Same lazy-connect and one-sink-per-handler steps as the sign handler, applied to the
        /// save event's delegate slot.
        /// </summary>
        public void add_AfterSavePdf(_DHNCAPdfOcxEvents_AfterSavePdfEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = new _DHNCAPdfOcxEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_AfterSavePdfDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        /// <summary>
        /// Matches on the save delegate slot only, so a sink made for another event kind never
        /// matches here.
        /// </summary>
        public void remove_AfterSavePdf(_DHNCAPdfOcxEvents_AfterSavePdfEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmpIndex = 0;
                if (tmpIndex >= tmpCount)
                    return;
                do
                {
                    _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = (_DHNCAPdfOcxEvents_SinkHelper)m_aEventSinkHelpers[tmpIndex];
                    if (tmpSinkHelper.m_AfterSavePdfDelegate != null && tmpSinkHelper.m_AfterSavePdfDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (tmpCount <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } while (++tmpIndex < tmpCount);
            }
        }

        /// <summary>
        /// Adds a sink that holds only the delete-signature delegate, connecting first if needed.
        /// </summary>
        public void add_AfterDeleteSignature(_DHNCAPdfOcxEvents_AfterDeleteSignatureEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = new _DHNCAPdfOcxEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_AfterDeleteSignatureDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        /// <summary>
        /// Uses the same scan, unadvise and teardown rules as the other remove methods, but for the
        /// delete-signature slot.
        /// </summary>
        public void remove_AfterDeleteSignature(_DHNCAPdfOcxEvents_AfterDeleteSignatureEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmpIndex = 0;
                if (tmpIndex >= tmpCount)
                    return;
                do
                {
                    _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = (_DHNCAPdfOcxEvents_SinkHelper)m_aEventSinkHelpers[tmpIndex];
                    if (tmpSinkHelper.m_AfterDeleteSignatureDelegate != null && tmpSinkHelper.m_AfterDeleteSignatureDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (tmpCount <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } while (++tmpIndex < tmpCount);
            }
        }

        /// <summary>
        /// Adds a sink that holds only the load delegate; as with the others, each call adds one
        /// more COM subscription.
        /// </summary>
        public void add_AfterLoadOcx(_DHNCAPdfOcxEvents_AfterLoadOcxEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = new _DHNCAPdfOcxEvents_SinkHelper();
                int tmpCookie;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_AfterLoadOcxDelegate = handler;
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }

        /// <summary>
        /// When this removes the last sink of any kind, the shared connection point is released for
        /// all four events.
        /// </summary>
        public void remove_AfterLoadOcx(_DHNCAPdfOcxEvents_AfterLoadOcxEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers == null)
                    return;
                int tmpCount = m_aEventSinkHelpers.Count;
                int tmpIndex = 0;
                if (tmpIndex >= tmpCount)
                    return;
                do
                {
                    _DHNCAPdfOcxEvents_SinkHelper tmpSinkHelper = (_DHNCAPdfOcxEvents_SinkHelper)m_aEventSinkHelpers[tmpIndex];
                    if (tmpSinkHelper.m_AfterLoadOcxDelegate != null && tmpSinkHelper.m_AfterLoadOcxDelegate.Equals(handler))
                    {
                        m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if (tmpCount <= 1)
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                } while (++tmpIndex < tmpCount);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer, and no connection is made until a handler is added.
        /// </summary>
        public _DHNCAPdfOcxEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Dispose only suppresses the finalizer; the provider has no finalization logic of its own.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
