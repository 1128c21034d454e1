/*
 * Declares the outgoing event interface of the same PDF control, with four parameterless
 * notifications raised after signing, saving, deleting a signature and loading. The control fires
 * them through IDispatch by the DispIds 1 to 4 below.
 */
namespace EvdeVex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A different GUID from the incoming interface. Event sinks connect under this ID, so it must
    /// match the control's source interface.
    /// </summary>
    [ComImport, Guid("94E1B28B-363B-42F9-B731-E3F699724418"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHNCAPdfOcxEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterSignPdf();
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterSavePdf();
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterDeleteSignature();
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterLoadOcx();
    }
}
