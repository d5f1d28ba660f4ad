using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;

namespace NorveRio
{
    // using...
    //    SimpleLogging instated by default is: process-safe locking, simple csv file output. Logs to <PRODUCT>_v<VERSION>_<YOUR EXE>.csv
    internal partial class LANDETROLog
    {
        private const int GFILOG_OUTPUT_NTEVENTS = 0x0001;   // log to NT events
        private const int GFILOG_OUTPUT_CSVFILE  = 0x0002;   // log to csv files
        private const int GFILOG_OUTPUT_USERDEFINED = 0x0004;  // user defines the log function.

        public const uint GFILOG_TYPE_ERROR         = 0x00000000;   // Error event
        public const uint GFILOG_TYPE_WARNING       = 0x00000001;   // Warning event
        public const uint GFILOG_TYPE_INFORMATION   = 0x00000002;   // Information event

        private const int GFILOG_LEVEL_0 = 0x00000000; // base level, only the important stuff
        private const int GFILOG_LEVEL_1 = 0x00000001; // standard level, spans the log verticaly
        private const int GFILOG_LEVEL_2 = 0x00000002; // detail level
        private const int GFILOG_LEVEL_3 = 0x00000003; // the works level
        private const uint GFILOG_LEVEL_REFRESH = 0xFFFFFFFF;

        private const int GFILOG_LOCK_NONE = 0x0000; // no locks, no concurrancy
        private const int GFILOG_LOCK_THREAD_SAFE = 0x0001; // have multiple threads in the one process safe
        private const int GFILOG_LOCK_PROCESS_SAFE = 0x0002; // have multiple processes on the one box talking safe
        private const int GFILOG_LOCK_NETWORK_SAFE = 0x0003; // have multiple processes on many boxes all saved to the one nfs location

        // the function parameters
        private const string RequestWithReg = "%Source; %Locking; %CSV Log Name; %Product Registry;  %Output Type; %CSV Limit;";
        private const string RequestWithDir = "%Source; %Locking; %CSV Log Name; %Product Directory; %Output Type; %CSV Limit;";
        private const string RequestSimple = "%Source; %Locking; %CSV Log Name; %Output Type; %CSV Limit;";

        private const int PRODUCTNAME_EXTRASHORT = 6;
        private const int PRODUCTNAME_MAJORVER   = 8;
        private const int PRODUCTNAME_MINORVER   = 9;
        private const int PRODUCT_REGISTRY_KEY   = 23;


        /// <summary>
        /// gfilog_start_ex_w and gfilog_log_w are declared in another part of this partial class.
        /// </summary>
        [DllImport("landetro_log.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private static extern void gfilog_stop(
                                    uint hndl);

        [DllImport("landetro_log.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        private static extern bool gfilog_AddLogEntry(
                                    uint phndl,
                                    uint EntryType,
                                    String strSource,
                                    String strMessage);

        [DllImport("apistrings.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private static extern int LoadBrandingString(int StringID, IntPtr BUFFER, int BUFFERMAX);

        // this section is for static members and functions. 
        // This class will work perfectly as a static class so then you can use it without initalising it.
        // e.g. LANDETROLog.LogInfo("some message");
        private static String m_strSource = null;
        private static readonly Object m_objLock = new Object();
        /// <summary>
        /// Process-safe locking lets several processes on one machine share the same log file.
        /// </summary>
        private static int m_nLocking = GFILOG_LOCK_PROCESS_SAFE;
        private static String m_strLogFile = null;
        private static String m_strRegistryKey = null;
        private static List<String> m_extraTypesToSkip = new List<String>();
        private static int m_nOutputType = GFILOG_OUTPUT_CSVFILE;
        /// <summary>
        /// The CSV size limit, in bytes, that is passed to the native logger when a handle is
        /// opened.
        /// </summary>
        private static int m_nLogFileLimit = 5 * 1024 * 1024 ; // 5 mb.

        public static String Source
        {
            get
            {
                return m_strSource;
            }
            set
            {
                m_strSource = value;
            }
        }


        /// <summary>
        /// Setting this skips the naming rules, so the value is used as the full file name.
        /// </summary>
        public static String ActualFile
        {
            get
            {
                return m_strLogFile;
            }
            set
            {
                m_strLogFile = value;
            }
        }

        /// <summary>
        /// Type names listed here are skipped, like LANDETROLog, when finding the method to name in
        /// each entry.
        /// </summary>
        public static List<String> TypesToSkip
        {
            get
            {
                return m_extraTypesToSkip;
            }
            set
            {
                m_extraTypesToSkip = value;
            }
        }


        // the log file is initalized at power up
        // therefore if you want a different filename please use the LANDETROLog.InitializeLogging(String Source, String LogFile) function.
        static LANDETROLog()
        {
            // The assembly name text begins with the simple name followed by a comma, so cutting
            // at the first comma keeps only the simple name.
            String tmpname = System.Reflection.Assembly.GetCallingAssembly().GetName().ToString();
            tmpname = tmpname.Substring(0, tmpname.IndexOf(","));
            m_strSource = tmpname;

            String PNAMEE = LoadBrandingString(PRODUCTNAME_EXTRASHORT);
            String MAJV = LoadBrandingString(PRODUCTNAME_MAJORVER);

            if (!String.IsNullOrEmpty(PNAMEE) && !String.IsNullOrEmpty(MAJV))
            {
                String MIV = LoadBrandingString(PRODUCTNAME_MINORVER);
                // The minor version is appended only when it differs from "0"; for example major
                // "11" with minor "2" gives "v112", while minor "0" leaves "v11".
                if ("0" != MIV)
                {
                    MAJV = MAJV + MIV;
                }
                m_strLogFile = PNAMEE + "_v" + MAJV + "_" + tmpname + ".csv";

                // The whole default file name is lowercased, including the calling program part.
                m_strLogFile = m_strLogFile.ToLower();
            }
            else
            {
                m_strLogFile = "lanss_v110_" + tmpname + ".csv";
            }

            String keyname = LoadBrandingString(PRODUCT_REGISTRY_KEY);
            // An empty key from the branding lookup falls back to the built-in registry path.
            if (keyname.Length > 0)
            {
                m_strRegistryKey = "HKLM\\" + keyname;
            }
            else
            {
                m_strRegistryKey = "HKLM\\Software\\LANDETRO\\LNSS11";
            }
        }


        public static void InitializeLogging(String Source, String LogFile)
        {
            lock (m_objLock)
            {
                if (!String.IsNullOrEmpty(Source))
                {
                    m_strSource = Source;
                }

                // LogFile is only the program part of the name; product, version and ".csv" are
                // added around it, and an empty value keeps the current file.
                if (!String.IsNullOrEmpty(LogFile))
                {
                    String PNAMEE = LoadBrandingString(PRODUCTNAME_EXTRASHORT);
                    String MAJV = LoadBrandingString(PRODUCTNAME_MAJORVER);

                    if (!String.IsNullOrEmpty(PNAMEE) && !String.IsNullOrEmpty(MAJV))
                    {
                        String MIV = LoadBrandingString(PRODUCTNAME_MINORVER);
                        if ("0" != MIV)
                        {
                            MAJV = MAJV + MIV;
                        }
                        m_strLogFile = PNAMEE + "_v" + MAJV + "_" + LogFile + ".csv";
                    }
                    else
                    {
                        m_strLogFile = "lanss_v110_" + LogFile + ".csv";
                    }
                    m_strLogFile = m_strLogFile.ToLower();
                }
            }
        }


        // 3 API calls for easier usage..
        // dont need to specify source, automatically does that. (the LogEntry could but, but that function is mainly for users).
        //
        // the 4th call is more for the user.
        //
        // DEFAULT OUTPUT TYPE: GFILOG_OUTPUT_CSVFILE
        public static void LogInfo(String Message, params Object[] Params)
        {
            // The message is formatted only when arguments are passed, so a message containing
            // braces but given no arguments is logged as is.
            if (Params.Length > 0)
            {
                InternalLogEntry(GFILOG_TYPE_INFORMATION, 0, String.Format(Message, Params));
            }
            else
            {
                InternalLogEntry(GFILOG_TYPE_INFORMATION, 0, Message);
            }
        }

        public static void LogWarning(String Message, params Object[] Params)
        {
            if (Params.Length > 0)
            {
                InternalLogEntry(GFILOG_TYPE_WARNING, 0, String.Format(Message, Params));
            }
            else
            {
                InternalLogEntry(GFILOG_TYPE_WARNING, 0, Message);
            }
        }

        //
        // Stacktrace added to errors
        //
        public static void LogError(String Message, params Object[] Params)
        {
            if (Params.Length > 0)
            {
                InternalLogEntry(GFILOG_TYPE_ERROR, 0, String.Format(Message, Params));
            }
            else
            {
                InternalLogEntry(GFILOG_TYPE_ERROR, 0, Message);
            }
        }

        public static void LogEntry(UInt32 p_nLogLevel, int p_nStackLevel, String Message, params Object[] Params)
        {
            // Values of 2 or less give no extra skip; for example a stack level of 5 skips 3
            // frames past the first caller outside this class.
            int extraFramesToSkip = (p_nStackLevel - 2) > 0 ? (p_nStackLevel - 2) : 0;
            if (Params.Length > 0)
            {
                InternalLogEntry(p_nLogLevel, extraFramesToSkip, String.Format(Message, Params));
            }
            else
            {
                InternalLogEntry(p_nLogLevel, extraFramesToSkip, Message);
            }
        }


        private static void InternalLogEntry(uint logType, int extraFramesToSkip, string userMessage)
        {
            // place in try catch block...
            // so that if dll is doing wierd business, our app will continue to function.
            //
            try
            {
                // With no source or no file name nothing is written and no handle is opened.
                if (!String.IsNullOrEmpty(m_strSource) && !String.IsNullOrEmpty(m_strLogFile))
                {
                    UIntPtr hndl = UIntPtr.Zero;
                    String Source = m_strSource;

                    // A false return skips the message silently; there is no retry and no fallback
                    // output.
                    if (gfilog_start_ex_w(ref hndl, RequestWithReg, Source, m_nLocking, m_strLogFile, m_strRegistryKey, m_nOutputType, m_nLogFileLimit))
                    {
                        try
                        {
                            // added in lots of protective code, so if function changes, errors occur.. we dont blow up lanss.
                            StackTrace stackTrace = new StackTrace();
                            int indexInFrame = extraFramesToSkip;
                            MethodBase firstStackFrameFromType = null;

                            for (int i = 0; i < stackTrace.FrameCount; i++)
                            {
                                // Frames are rebuilt from index i rather than read from
                                // stackTrace, so index 0 is this method itself; the loop walks
                                // outward until it meets the first method whose type is neither
                                // LANDETROLog nor listed in TypesToSkip.
                                firstStackFrameFromType = new StackFrame(i).GetMethod();
                                string reflectedName = firstStackFrameFromType.ReflectedType.Name;
                                if (reflectedName != "LANDETROLog" && !m_extraTypesToSkip.Contains(reflectedName))
                                {
                                    indexInFrame = i;
                                    // The extra skip is added only when it stays inside the stack;
                                    // otherwise the first outside frame is kept. The reported
                                    // method name still comes from that first outside frame, not
                                    // from this shifted index.
                                    indexInFrame = (indexInFrame + extraFramesToSkip) < stackTrace.FrameCount ? (indexInFrame + extraFramesToSkip) : indexInFrame;
                                    break;
                                }
                            }

                            // If every frame belongs to skipped types, this names the last frame
                            // walked; with no frames at all it throws, and the outer catch drops
                            // the entry.
                            String messageWithExtra = firstStackFrameFromType.ReflectedType.Name + "." + firstStackFrameFromType.Name + " - " + userMessage;

                            gfilog_AddLogEntry(hndl.ToUInt32(), logType, Source, messageWithExtra);

                            if (logType == GFILOG_TYPE_ERROR)
                            {
                                gfilog_log_w(hndl.ToUInt32(), GFILOG_LEVEL_2, 0, IntPtr.Zero, 0, "CALL STACK LISTING :", "");
                                // The listing starts at the caller frame chosen above, so the
                                // logging methods themselves stay out of the error's call stack.
                                StackTrace st = new StackTrace(indexInFrame);
                                StackFrame[] sfs = st.GetFrames();
                                foreach (StackFrame sf in sfs)
                                {
                                    String stackFrameString = "StackFrame: ";
                                    // A method with no reflected type is listed by its name alone,
                                    // so building the frame text does not throw on it.
                                    if (sf.GetMethod().ReflectedType == null)
                                    {
                                        stackFrameString += sf.GetMethod().Name;
                                    }
                                    else
                                    {
                                        stackFrameString = stackFrameString + sf.GetMethod().ReflectedType.Name + "." + sf.GetMethod().Name;
                                    }
                                    gfilog_log_w(hndl.ToUInt32(), GFILOG_LEVEL_2, 0, IntPtr.Zero, 0, stackFrameString, "");
                                }
                                gfilog_log_w(hndl.ToUInt32(), GFILOG_LEVEL_2, 0, IntPtr.Zero, 0, "CALL STACK LISTING END.", "");
                            }
                        }
                        finally
                        {
                            // The handle is opened and stopped for every message, so no handle
                            // outlives a call, even when adding the entry or the stack listing
                            // throws.
                            gfilog_stop(hndl.ToUInt32());
                        }
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
        }


        private static String LoadBrandingString(int StringID)
        {
            IntPtr buffer = IntPtr.Zero;
            try
            {
                // 2048 bytes hold 1024 UTF-16 characters, which matches the 1024 passed as the
                // buffer limit.
                buffer = Marshal.AllocHGlobal(2048);
                LoadBrandingString(StringID, buffer, 1024);
                return Marshal.PtrToStringUni(buffer);
            }
            catch (Exception)
            {
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            // Callers take an empty string to mean the branding value is unavailable and use the
            // built-in names.
            return "";
        }
    }
}
