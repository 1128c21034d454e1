/*
 * Handler type matching the parameterless AfterDeleteSignature notification. ComVisible(false)
 * keeps it out of COM exposure.
 */
namespace EvdeVex
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DHNCAPdfOcxEvents_AfterDeleteSignatureEventHandler();
}
