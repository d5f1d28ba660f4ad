/*
 * Declares through P/Invoke the two entry points of landetro_log.dll that LANDETROLog calls: the
 * start call hands back a handle through phndl, and the log call takes a handle as hndl with each
 * entry.
 */
using System;
using System.Runtime.InteropServices;

namespace NorveRio
{
    // The other part of LANDETROLog: the two calls of the native logger that the first part uses.
    internal partial class LANDETROLog
    {
        /// <summary>
        /// CharSet.Unicode passes each String as a UTF-16 wide string, as the _w suffix expects.
        /// phndl goes by reference so the native side can write the handle into it.
        /// </summary>
        [DllImport("landetro_log.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private static extern bool gfilog_start_ex_w(
                                    ref UIntPtr phndl,
                                    String strRequest,
                                    String strSource,
                                    int nLocking,
                                    String strLogFile,
                                    String strRegistryKey,
                                    int nOutputType,
                                    int nLogFileLimit);

        /// <summary>
        /// pData points at nDataSize bytes of data attached to the entry.
        /// </summary>
        [DllImport("landetro_log.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private static extern void gfilog_log_w(
                                    uint hndl,
                                    int nLevel,
                                    int nFlags,
                                    IntPtr pData,
                                    int nDataSize,
                                    String strMessage,
                                    String strDetail);
    }
}
