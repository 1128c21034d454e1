/*
 * Handler type matching the parameterless AfterLoadOcx notification. ComVisible(false) keeps it
 * unexposed to COM.
 */
namespace EvdeVex
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _DHNCAPdfOcxEvents_AfterLoadOcxEventHandler();
}
