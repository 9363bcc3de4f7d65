/*
 * Supplies static helpers shared by the backup UI's dialogs. They cover the program title and
 * culture, timed debug tracing, help display, folder browsing, schedule arithmetic and the summary
 * text for finish pages. They also check backup, offsite and source locations before a job is
 * accepted. Location helpers share static state: InitLocationTypes refills the location templates,
 * optical drive letters and external location list from the connected protector, and
 * GetLocationType calls it on every use before picking a template for a path. Validation helpers
 * call the protector's ValidateLocation and turn its COM error codes into dialogs, then retry,
 * accept or refuse according to the user's answers.
 */
using Alvovio.Resources;
using dotNetBase;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security; 
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using Alvovio.UI.Forms;
using Alvovio.Logging;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for ProtectorUtils.
    /// </summary>
    public partial class ProtectorUtils
    {
        #region Constants
        /// <summary>
        /// Page names inside the compiled help file; DisplayHelp takes such a name as its topic and
        /// opens it as helpfile::topic.
        /// </summary>
        public const string DlgBackupMyComputerNow_Help						= "RunManageBackup.htm";
        public const string DlgBackupLocationContents_Help					= "ManageBackupDest.htm";
        public const string DlgRestorePoints_Help							= "RecoverCdrive.htm";
        public const string DlgViewEvents_Help								= "ViewEvents.htm";
        public const string UCtrlNetCredentials_Help						= "NetworkCredentials.htm";
        public const string WizPageProtectionWelcome_HelpMeChoose			= "hmc_BackupType.htm";
        public const string WizPageCopyOptions_TellMeMore					= "tmm_CopyDriveOptions.htm";
        public const string WizPageVolume_ExchangeHelp						= "tmm_BackUpVSSdb.htm";
        public const string WizPageSelect_TellMeMore						= "tmm_OptIn.htm";
        public const string DlgFileFolder_Help								= "RecoverMyFiles.htm";
        public const string RADPageOptionsPerf_Help							= "tmm_NetworkThrottling.htm";
        public const string StatusPageLegend_Help							= "BackupCalLegend.htm";
        public const string DlgAdvOptions_TellMeMore						= "BackupAdvancedOptions.htm";
        public const string DlgP2VMyComputerNow_Help						= "VirtualConversion.htm";
        public const string DlgAdvOptions_Archive_TellMeMore				= "CopyRecoveryPoint.htm";
        public const string DlgOneTimeBackup_TellMeMore						= "ch05s04.htm";
        public const string DlgOneTimeP2VConversion_TellMeMore				= "virtualconversion.htm";
        public const string DlgCommandFiles_TellMeMore						= "backup_command_files.htm";
        public const string WizPageVolumeRelationships                      = "relateddrives.htm";
        public const string WizPageVolumeSelection_HyperV_Help = "apds02.htm";
        #endregion
        #region External Functions
        /// <summary>
        /// Registry key and value that ShellSetShowHiddenFiles toggles under HKEY_CURRENT_USER;
        /// data 1 and 2 are the only values it writes.
        /// </summary>
        private const string S_REG_PATH_EXPLORER = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced";
        private const string S_REG_VALUE_HIDDEN = "Hidden";
        private const int N_REG_DATA_SHOW_HIDDEN_FILES = 0x1;
        private const int N_REG_DATA_HIDE_HIDDEN_FILES = 0x2;

        /// <summary>
        /// Win32 call that maps a local drive name such as "Z:" to its remote UNC name;
        /// NetGetConnection wraps it and turns any nonzero result into an exception.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetGetConnection")]
        private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int remoteNameLength);

        #region HTML FUNCTIONS
        /// <summary>
        /// Command values for the HtmlHelp import below; DisplayHelp starts hh.exe as a separate
        /// process rather than calling that import.
        /// </summary>
        private enum HTMLHelpCommand : int
        {
            HH_DISPLAY_TOPIC = 0x0000,
            HH_DISPLAY_TOC = 0x0001,
            HH_DISPLAY_INDEX = 0x0002,
            HH_DISPLAY_SEARCH = 0x0003,
            HH_HELP_CONTEXT = 0x000F,
            HH_CLOSE_ALL = 0x0012
        }

        [DllImport("hhctrl.ocx", SetLastError = true)]
        private static extern IntPtr HtmlHelp(
            System.IntPtr hWndCaller,
            string helpFile,
            uint command,
            int data);
        #endregion
        #endregion
        #region Public Data Members

        public static string PROTOTYPE_OPEN_STORAGE_PATH = "Plugin:Server/LSU";

        /// <summary>
        /// Set by InitLocationTypes to the protector's connected computer each time the location
        /// templates are reloaded.
        /// </summary>
        static string m_sLocationCacheMachine = null;
        /// <summary>
        /// Location templates filled by InitLocationTypes from the protector's ImageLocations; each
        /// is reset to null before a reload, so a type the protector does not report stays null and
        /// GetLocationType then returns null for paths of that kind.
        /// </summary>
        public static VProObj.FolderLocation s_FolderLocTemplate = null;
        public static VProObj.NetworkLocation s_NetworkLocTemplate = null;
        public static VProObj.OpticalLocation s_OpticalLocTemplate = null;
        public static VProObj.FtpLocation s_FtpLocTemplate = null;
        public static VProObj.OstLocation s_OstLocTemplate = null;

        /// <summary>
        /// Drive letters reported by the optical location template; left null when there is no
        /// optical template or it reports no drives, which makes GetLocationType skip the optical
        /// match.
        /// </summary>
        public static string[] s_OpticalDriveLetters = null;

        /// <summary>
        /// Every external location reported by the protector, in reported order; GetLocationType
        /// matches paths against these and may write volume details into the first entry.
        /// </summary>
        public static List<VProObj.ExternalLocation>   s_ExternalLocations = new List<VProObj.ExternalLocation>();

        /// <summary>
        /// Last folders chosen in ShellBrowseForFolder, kept per root (My Computer or other) and
        /// offered as the starting folder the next time no default folder is passed.
        /// </summary>
        public static string SAVE_IMAGE_LOCAL_FOLDER			= "";
        public static string SAVE_IMAGE_NETWORK_FOLDER			= "";
        public static string RESTORE_IMAGE_LOCAL_FOLDER			= "";
        public static string RESTORE_IMAGE_NETWORK_FOLDER		= "";

        // HIR values
        public static string HIR_FEATURE_NAME = @"Restore Anyware Option;6.0";
        #endregion
        #region Private Data Members
        /// <summary>
        /// Cached result of GetProgramTitle; an empty string means it has not been built yet.
        /// </summary>
        static private String       ProgramTitle            = "";
        /// <summary>
        /// The hh.exe process started by DisplayHelp, kept so that a new help request or
        /// application exit can close the previous window.
        /// </summary>
        static private Process      helpProcess             = null;
        // Default file size = 2MB, if do not specify the file size, the initial file size will be 0, and if you
        // log some thing,its file size will change frequently,this is not good for performance.
        static int                  debugLogFileSizeMB      = 2;
        // Trace switch used during testing.
        static private TraceSwitch  debugTraceSwitch        = null;

        // Start of time of the program.
        static private DateTime     s_dtStart               = DateTime.Now;
        // Saves last time that dbug_outputInfo was called.
        static private DateTime     s_dtCurrent             = s_dtStart;

        // used for memory debug info
        static private Int64        s_lastPagedSystemMemorySize64 = 0;
        /// <summary>
        /// Each of these holds the value read by the previous OutputDebugMemoryUsage call so the
        /// next report can print the change; a zero paged system size marks that no reading has
        /// been taken yet.
        /// </summary>
        static private Int64        s_lastPagedMemorySize64 = 0;
        static private Int64        s_lastPeakPagedMemorySize64 = 0;
        static private Int64        s_lastVirtualMemorySize64 = 0;
        static private Int64        s_lastPeakVirtualMemorySize64 = 0;
        static private Int64        s_lastPrivateMemorySize64 = 0;
        static private Int64        s_lastNonpagedSystemMemorySize64 = 0;
        #endregion
        #region Constructors
        public ProtectorUtils()
        {
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Builds the title once as product name plus version and caches it. Both parts start from
        /// Application.ProductName and ProductVersion and are replaced by the executing assembly's
        /// product and informational version attributes when those exist.
        /// </summary>
        public static string GetProgramTitle()
        {
            // Once built, the title always contains the joining space, so this branch runs only on
            // the first call.
            if (ProgramTitle.Length == 0)
            {
                String sProdName = Application.ProductName;
                String sProdVer = Application.ProductVersion;

                System.Reflection.Assembly execAssembly = System.Reflection.Assembly.GetExecutingAssembly();

                System.Reflection.AssemblyProductAttribute prodNameAttribute =
                   (System.Reflection.AssemblyProductAttribute)System.Reflection.AssemblyProductAttribute.GetCustomAttribute(execAssembly, 
                   typeof(System.Reflection.AssemblyProductAttribute));
                if (prodNameAttribute != null)
                {
                    sProdName = prodNameAttribute.Product;
                }

                System.Reflection.AssemblyInformationalVersionAttribute prodVerAttribute =
                   (System.Reflection.AssemblyInformationalVersionAttribute)System.Reflection.AssemblyInformationalVersionAttribute.GetCustomAttribute(execAssembly, 
                   typeof(System.Reflection.AssemblyInformationalVersionAttribute));
                if (prodVerAttribute != null)
                {
                    sProdVer = prodVerAttribute.InformationalVersion;
                }
                // Each part is trimmed before joining; for example " Backup " and "1.2 " become
                // "Backup 1.2".
                ProgramTitle = sProdName.Trim() + " " + sProdVer.Trim();
            }
            return ProgramTitle;
        }

        /// <summary>
        /// GetProgramTitleForControls puts a double ampersand ("&&") where needed to have a single ampersand shown in the output
        /// </summary>
        public static string GetProgramTitleForControls()
        {
          string sProgramTitle = GetProgramTitle();
          // Windows Forms treats a single ampersand as a mnemonic prefix, so each one is doubled;
          // "A&B 1.0" becomes "A&&B 1.0" and still displays as "A&B 1.0".
          return sProgramTitle.Replace("&", "&&");
        }

        /// <summary>
        /// Get the culture from the specific VProConsole_<culture>.properties
        /// </summary>
        /// <param name="languageFile"> The language resource file, for example VProConsole*.properties </param>
        public static string GetProductCulture(string languageFile)
        {
            // Defaults to en-US whenever a culture cannot be taken from a language file name.
            string sCultureName = "en-US";
            string[] nameParts = null;
            // The part before '*' is the product prefix; "VProConsole*.properties" gives
            // "VProConsole".
            nameParts = languageFile.Split('*');

            string productName = string.Empty;

            if (nameParts.Length == 0)
            {
                OutputDebugInfo("ProtectorUtils:GetProductCulture parameter error: " + 
                    String.Format("The string: {0} is not in the proper format. Should be in the form VProConsole_es.properties.",languageFile));
                return sCultureName;
            }

            productName = nameParts[0];

            // The Shared folder is a sibling of the startup folder; GetFiles sits outside the try
            // below, so an exception from the folder lookup reaches the caller.
            DirectoryInfo sharedDir = new DirectoryInfo(Application.StartupPath + "/../Shared");
            FileInfo[] foundFiles = sharedDir.GetFiles(languageFile);

            // needs to find extactly one match
            try
            {
				// Only a single match is used; zero or several matches keep en-US.
				if (foundFiles.Length == 1)
				{
					// Skips the prefix and the underscore and drops the 11 characters of
					// ".properties"; "VProConsole_es.properties" (25 chars) gives Substring(12, 2)
					// = "es", and "VProConsole_pt_BR.properties" gives "pt_BR", which becomes
					// "pt-BR" on the next line.
					sCultureName = foundFiles[0].Name.Substring(productName.Length + 1, 
						foundFiles[0].Name.Length - (productName.Length + 1 + 11));
					sCultureName = sCultureName.Replace("_","-");
					// in vista and windows 7 ( neither had pt-BR in .net Framework 3.5), we need to set it pt-BR.
					if (string.Compare(sCultureName, "pt", true) == 0)
					{
						sCultureName = "pt-BR";
					}

				}
            }
            catch (Exception x)
            {
                // Any failure while cutting the name, for example a file name shorter than
                // expected, falls back to English.
                OutputDebugInfo(x, "ProtectorUtils:GetProductCulture exception: " +
                            String.Format("Cannot set the language to {0}, using English instead.", sCultureName));
                sCultureName = "en-US";
            }

            return sCultureName;
        }

        /// <summary>
        /// Initialize debugging for UI.<p>
        /// The log file is written to the Logs folder below the configuration path.
        /// </summary>
        /// <param name="sDebugFilename">
        /// Name of the debug log file.
        /// </param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "There is no external exposure")]
        public static void InitDebugging(string sDebugFilename) {
            // Logging starts only when both the configuration path and the file name are
            // non-empty; otherwise no trace switch or logger is created.
            string sLogPath = VProUtils.GetConfigPath();
            if (sLogPath != null && sLogPath.Length > 0 && sDebugFilename != null && sDebugFilename.Length > 0)
            {
                // The config path is used with no separator added, so a path such as C:\Cfg\
                // yields C:\Cfg\Logs\ and the file C:\Cfg\Logs\<name>.
                sLogPath += "Logs\\";
                string sLogFile = Path.Combine(sLogPath, sDebugFilename);
                debugTraceSwitch = new TraceSwitch("DebugTraceSwitch", "Debug Trace Switch");
                debugTraceSwitch.Level = TraceLevel.Info;
                // The trace switch is set to Info before being passed in, and the logger gets the
                // 2 MB initial size from debugLogFileSizeMB.
                TextLogger.InitInstance(debugTraceSwitch, sLogFile, debugLogFileSizeMB);
            }
		}

        /// <summary>
        /// Safe to call when InitDebugging never ran: nothing happens if no logger instance exists.
        /// </summary>
        public static void StopDebugging()
        {
            if (TextLogger.Log != null)
                TextLogger.Log.StopListening();
        }
       
        /// <summary>
        /// Print Debug Info to output.
        /// </summary>
        /// <param name="msg">Message to output as debug info.</param>
        /// <returns>Same as dtChange, which is current time.</returns>
        public static DateTime OutputDebugInfo( string msg)
        {
            // Passing the time of the previous entry makes the third timer column equal the
            // second.
            return OutputDebugInfo( msg, s_dtCurrent);
        }

        /// <returns>Same as current time.</returns>
        public static DateTime OutputDebugInfo(
            string msg,
            DateTime dtChange
            )
        {
            return OutputDebugInfo( null, msg, dtChange );
        }

        /// <summary>
        /// Uses the previous entry time as the reference, as the message-only overload does.
        /// </summary>
        public static DateTime OutputDebugInfo(
            Exception ex,
            string msg
            )
        {
            return OutputDebugInfo( ex, msg, s_dtCurrent );
        }

        /// <summary>
        /// Writes one trace line whose first three fields are seconds since class load, since the
        /// previous entry and since dtChange, each with two decimals, followed by the message.
        /// Example: start 10 s ago, last entry 2 s ago, dtChange 5 s ago gives "10.00 2.00 5.00
        /// msg". The returned time can be passed back as dtChange to time a span.
        /// </summary>
        public static DateTime OutputDebugInfo(
            Exception ex,
            string msg,
            DateTime dtChange)
        {

            try
            {
                // Calculate timers.
                // Class Lifetime
                TimeSpan ts = DateTime.Now - s_dtStart;
                String   msClassLifetime = (ts.TotalSeconds).ToString( "f" );

                // Previous Entry
                ts = DateTime.Now - s_dtCurrent;
                String   msPrevEntry = (ts.TotalSeconds).ToString( "f" );

                // Start Time
                ts = DateTime.Now - dtChange;
                String   msStartTime = (ts.TotalSeconds).ToString( "f" );

                // The previous-entry time is updated before the exception text is built, so it
                // moves even when formatting fails later.
                s_dtCurrent = DateTime.Now;

                String   msg2 = msClassLifetime + " " +
                                   msPrevEntry + " " +
                                   msStartTime + " " +
                                   msg;

                if( ex != null )
                {
                  // Exception details go on following lines; an access-denied exception is
                  // prefixed with the no-permissions text.
                  msg2 += "\r\n";
                  if (ex is System.UnauthorizedAccessException )
                  {
                    msg2 += Alvovio.Resources.StringTable.GetString("MSG_NO_PERMISSIONS");
                  }
                  msg2 +=  VProUtils.GetErrorMessage(ex.Message, false);
                  // Walks the whole InnerException chain and adds each inner message on its own
                  // line; only the outer exception's stack trace is appended.
                  for(Exception e = ex; e.InnerException != null; e = e.InnerException)
                  {
                      msg2 = msg2 + "\r\n" + e.InnerException.Message;
                  }
                  msg2 = msg2 + "\r\nStack Trace:\r\n" + ex.StackTrace;
                }
                // Trace.WriteLine sends the line to every listener registered with
                // System.Diagnostics.Trace.
                System.Diagnostics.Trace.WriteLine(msg2);
            }
            catch (System.IO.IOException ex2)
            {
              // I/O errors while tracing are swallowed so logging cannot break the caller; the
              // return value is still the updated time.
              string sIOError = ex2.Message;
            }
            // Return the current time.
            return s_dtCurrent;
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public static void OutputDebugMemoryUsage()
        {
          // Logs seven memory counters of the current process and the change since the previous
          // call.
          Process p = System.Diagnostics.Process.GetCurrentProcess();
          if (p != null)
          {
            Int64 paged_system_memory_size64 = p.PagedSystemMemorySize64;
            Int64 paged_memory_size64 = p.PagedMemorySize64;
            Int64 peak_paged_memory_size64 = p.PeakPagedMemorySize64;
            Int64 virtual_memory_size64 = p.VirtualMemorySize64;
            Int64 peak_virtual_memory_size64 = p.PeakVirtualMemorySize64;
            Int64 private_memory_size64 = p.PrivateMemorySize64;
            Int64 nonpaged_system_memory_size64 = p.NonpagedSystemMemorySize64;
            // On the first call the baseline is set to the current readings, so every diff in that
            // first report is 0.
            if(s_lastPagedSystemMemorySize64 == 0)
            {
              s_lastPagedSystemMemorySize64 = paged_system_memory_size64;
              s_lastPagedMemorySize64 = paged_memory_size64;
              s_lastPeakPagedMemorySize64 = peak_paged_memory_size64;
              s_lastVirtualMemorySize64 = virtual_memory_size64;
              s_lastPeakVirtualMemorySize64 = peak_virtual_memory_size64;
              s_lastPrivateMemorySize64 = private_memory_size64;
              s_lastNonpagedSystemMemorySize64 = nonpaged_system_memory_size64;
            }
            // Example: paged memory 1,000,000 last time and 1,200,000 now prints the current value
            // with diff 200000.
            String sMem = "Memory usage: " + p.ProcessName +
              "\r\n\tPaged System Mem:\t\t" + paged_system_memory_size64 + "\t\tdiff: " + (paged_system_memory_size64 - s_lastPagedSystemMemorySize64) +
              "\r\n\tPaged Mem:\t\t\t" + paged_memory_size64  + "\tdiff: " + (paged_memory_size64 - s_lastPagedMemorySize64) +
              "\r\n\tPeak Paged Mem:\t\t\t" + peak_paged_memory_size64 + "\tdiff: " + (peak_paged_memory_size64 - s_lastPeakPagedMemorySize64) +
              "\r\n\tVirtual Mem:\t\t\t" + virtual_memory_size64 + "\tdiff: " + (virtual_memory_size64 - s_lastVirtualMemorySize64) +
              "\r\n\tPeak Virtual Mem:\t\t" + peak_virtual_memory_size64 + "\tdiff: " + (peak_virtual_memory_size64 - s_lastPeakVirtualMemorySize64) +
              "\r\n\tPrivate Mem:\t\t\t" + private_memory_size64 + "\tdiff: " + (private_memory_size64 - s_lastPrivateMemorySize64) +
              "\r\n\tNonpaged System Mem:\t\t" + nonpaged_system_memory_size64 + "\t\tdiff: " + (nonpaged_system_memory_size64 - s_lastNonpagedSystemMemorySize64);
            // Stores this reading as the baseline for the next report.
            s_lastPagedSystemMemorySize64 = paged_system_memory_size64;
            s_lastPagedMemorySize64 = paged_memory_size64;
            s_lastPeakPagedMemorySize64 = peak_paged_memory_size64;
            s_lastVirtualMemorySize64 = virtual_memory_size64;
            s_lastPeakVirtualMemorySize64 = peak_virtual_memory_size64;
            s_lastPrivateMemorySize64 = private_memory_size64;
            s_lastNonpagedSystemMemorySize64 = nonpaged_system_memory_size64;
            OutputDebugInfo(sMem);
          }
        }

        /// <summary>
        /// Without a job there is no enabled check; the result depends on the task alone.
        /// </summary>
        public static string GetNextRunTimeString(VProScheduler.Task task)
        {
            return GetNextRunTimeString(null, task);
        }

        public static string GetNextRunTimeString(VProObj.ImageJob ij, VProScheduler.Task task)
        {
		    // A disabled job is reported as disabled whatever its task says.
		    if(ij != null && !ij.Enabled)
			{
				return StringTable.GetString("MSG_DISABLED");
			}

            string sScheduled = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");
            try
            {
                // The task must implement IPQTask; a null or other task throws and is caught,
                // leaving the not-scheduled text.
                DateTime dt = ((VProScheduler.IPQTask)task).NextRunTime;
                // NextRunTime is compared with UTC now and converted to local time for display; a
                // time already past also shows as not scheduled.
                if (dt >= DateTime.UtcNow)
                {
                    // The "g" format gives the short date and short time of the current culture.
                    sScheduled = dt.ToLocalTime().ToString("g");
                }
            }
            catch (Exception)
            {
            }
            return sScheduled;
        }

        /// <summary>
        /// True when reading NextRunTime through IPQTask succeeds; the value itself is not checked,
        /// so a time in the past still counts as valid.
        /// </summary>
        public static bool IsNextRunTimeValid(VProScheduler.Task task)
        {
            bool bIsValid = false;
            try
            {
                DateTime dt = ((VProScheduler.IPQTask)task).NextRunTime;
                bIsValid = true;
            }
            catch (Exception)
            {
            }
            return bIsValid;
        }

        /// <summary>
        /// Looks up a localized copy of a resource file in the Shared folder next to the startup
        /// folder. For "Help.chm" under culture de-DE it tries Help_de_DE.chm, then Help_de.chm,
        /// then returns Help.chm without checking it exists.
        /// </summary>
        public static string GetLocaleResFullFilename(string sFilename)
        {
            string sFullFilename = "";
            string sBaseDir = Path.Combine(Application.StartupPath,"..\\Shared\\");
            string sFileWithoutExt = Path.GetFileNameWithoutExtension(sFilename);
            string sFileExt = Path.GetExtension(sFilename);

            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // A neutral culture such as "de" has no region, so the region-specific try is skipped.
            if (!culture.IsNeutralCulture)
            {
                sFullFilename = sBaseDir + sFileWithoutExt + "_" + culture.Name.Replace("-", "_") + sFileExt;
                if (File.Exists(sFullFilename))
                {
                    return sFullFilename;
                }
            }
            sFullFilename = sBaseDir + sFileWithoutExt + "_" + culture.TwoLetterISOLanguageName + sFileExt;
            if(File.Exists(sFullFilename))
            {
                return sFullFilename;
            }
            return sBaseDir + sFilename;
        }

        /// <summary>
        /// True only when HKEY_CLASSES_ROOT\pqiFile\Shell\open\command exists and its default value
        /// starts with a quoted path to an existing file. For a value "\"C:\Tools\b.exe\" \"%1\""
        /// the text between the first two quotes, C:\Tools\b.exe, is checked.
        /// </summary>
        public static bool IsBrowseImageAvailable()
        {
            bool bAvailable = false;
            RegistryKey regKey = null;

            try
            {
                // We remove pqiFile entry to disable this.
                regKey = Registry.ClassesRoot.OpenSubKey(@"pqiFile\Shell\open\command");
                if (regKey != null)
                {
                    string value = (string)regKey.GetValue("");
                    // The search starts at index 1 to find the quote that closes the leading one;
                    // an unquoted or empty value makes the substring throw, which the catch turns
                    // into false.
                    int endOfQuote = value.IndexOf("\"", 1);
                    string browseImageExe = value.Substring(1, endOfQuote - 1);
                    if (File.Exists(browseImageExe))
                    {
                        bAvailable = true;
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
            finally
            {
                // The key is closed on every path, including failures while reading it.
                if (regKey != null)
                    regKey.Close();
            }

            return bAvailable;
        }

        /// <summary>
        /// Launches the same executable that IsBrowseImageAvailable checks, passing the image file
        /// name in quotes so paths with spaces stay one argument.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public static void BrowseImage(string sImageFileName)
        {
            RegistryKey regKey = null;

            try
            {
                // We remove pqiFile entry to disable this.
                regKey = Registry.ClassesRoot.OpenSubKey(@"pqiFile\Shell\open\command");
                // A missing key is turned into an exception so it reaches the same error dialog as
                // launch failures.
                if (regKey == null)		throw new FileNotFoundException();
                string value = (string)regKey.GetValue("");
                int endOfQuote = value.IndexOf("\"", 1);
                string browseImageExe = value.Substring(1, endOfQuote - 1);
                System.Diagnostics.Process.Start(browseImageExe, "\"" + sImageFileName + "\"");
            }
            catch (Exception e)
            {
                // The dialog shows the exception message inside the ERR_LAUNCH_IMAGE_BROWSER text
                // instead of passing the failure to the caller.
                AlertDialog.Show(StringTable.Format("ERR_LAUNCH_IMAGE_BROWSER", e.Message),
                    StringTable.GetString("LINK_BASIC_RESTOREFILES"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (regKey != null)
                    regKey.Close();
            }
        }

        /// <summary>
        /// Creates the COM progress dialog and shows progress for the protector's current activity;
        /// the close flags are passed through unchanged and failures are shown as an error dialog
        /// rather than thrown.
        /// </summary>
        public static void ShowProgressDlg(IntPtr hParentWnd, VProAuto.IProtectorAuto protectorAuto, bool bCloseOnDone, bool bCloseOnSuccess)
        {
            try
            {
                VProProgress.ProgressDlg progressDlg = new VProProgress.ProgressDlgClass();
                progressDlg.ShowProgress2((Int32)hParentWnd, protectorAuto, bCloseOnDone, bCloseOnSuccess, "");
            }
            catch (Exception e)
            {
                AlertDialog.Show(StringTable.Format("ERR_PROGRESS_PERFORMANCE", e.Message),
                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as ShowProgressDlg, but the COM dialog runs the given job of the given
        /// image type itself; the job object is marshalled as IDispatch.
        /// </summary>
        public static void RunJobDlg(IntPtr hParentWnd, VProAuto.IProtectorAuto protectorAuto, [MarshalAs(UnmanagedType.IDispatch)] Object job, VProSvc.eIMAGE_TYPE imageType, bool bCloseOnDone, bool bCloseOnSuccess)
        {
            try
            {
                VProProgress.ProgressDlg progressDlg = new VProProgress.ProgressDlgClass();
                progressDlg.RunJob2((Int32)hParentWnd, protectorAuto, job, imageType, bCloseOnDone, bCloseOnSuccess, "");
            }
            catch (Exception e)
            {
                AlertDialog.Show(StringTable.Format("ERR_PROGRESS_PERFORMANCE", e.Message),
                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern again for an image conversion job, which takes no image type.
        /// </summary>
        public static void RunConvertJobDlg(IntPtr hParentWnd, VProAuto.IProtectorAuto protectorAuto, [MarshalAs(UnmanagedType.IDispatch)] Object job, bool bCloseOnDone, bool bCloseOnSuccess)
        {
            try
            {
                VProProgress.ProgressDlg progressDlg = new VProProgress.ProgressDlgClass();
                progressDlg.RunConvertImageJob((Int32)hParentWnd, protectorAuto, job, bCloseOnDone, bCloseOnSuccess, "");
            }
            catch (Exception e)
            {
                AlertDialog.Show(StringTable.Format("ERR_PROGRESS_PERFORMANCE", e.Message),
                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the UNC name behind a mapped drive such as "Z:", for example "\\server\share".
        /// The buffer holds 300 characters and its size is passed by reference as the API requires.
        /// </summary>
        public static String NetGetConnection(String localName)
        {
            int capacity = 300;
            StringBuilder sb = new StringBuilder(capacity);
            int result = WNetGetConnection(localName, sb, ref capacity);
            if (result != 0)
            {
                // Callers rely on this throw to mean "not a mapped network drive", for example a
                // local drive letter.
                throw new System.ArgumentException();
            }
            return sb.ToString();
        }

        /// <summary>
        /// A drive-letter path is reduced to its root and classified through GetDriveType; a path
        /// starting with two backslashes counts as network; anything shorter than two characters or
        /// any exception gives false.
        /// </summary>
        public static bool IsFileLocationOnNetwork(VProConnection conn, string sRootPathName)
        {
            bool bRetval = false;
            try{
                if (sRootPathName.Length >= 2)
                {
                    if (sRootPathName[1] == ':')
                    {
                        // For example "E:\Backups\Job1" becomes "E:\" before the drive type is
                        // asked for.
                        sRootPathName = sRootPathName.Substring(0, 2) + "\\";
                        if (DriveType.Network == GetDriveType(conn, sRootPathName))
                        {
                            bRetval = true;
                        }
                    }
                    else if (sRootPathName.Substring(0, 2) == "\\\\")
                    {
                        bRetval = true;
                    }
                }
            }
            catch( Exception ) {}
            return bRetval;
        }


        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public static void DisplayHelp(string topic)
        {
            try
            {
                // The help file is the localized copy picked by GetLocaleResFullFilename.
                string sHelpFile = GetLocaleResFullFilename("Help.chm");

				// The exit handler is added only when no help process is recorded, which avoids
				// adding it again on every help request.
				if(helpProcess == null)
				{
					// register the event only once!
					Application.ApplicationExit += new EventHandler(HelpWindowClose);
				}

				// Closes any still-running help window first, so only one help window exists at a
				// time.
				if( helpProcess != null && helpProcess.HasExited == false )
				{
					helpProcess.Kill();
					helpProcess = null;
				}
				
				helpProcess = new System.Diagnostics.Process();
				
				helpProcess.StartInfo.FileName = @"hh.exe";

				if( topic != null )
				{
					// hh.exe accepts file::topic to open a page directly, for example
					// "...\Help_de.chm::ViewEvents.htm"; with no topic the file opens at its
					// default page.
					helpProcess.StartInfo.Arguments = sHelpFile  + @"::" + topic;
				} else {
					helpProcess.StartInfo.Arguments = sHelpFile;
				}

				helpProcess.Start();
            }
            catch (Exception e) 
            {
                // Failures to find or start the help viewer are ignored; no message is shown.
                e.ToString();				
            }

        }

		/// <summary>
		/// Attached to Application.ApplicationExit by DisplayHelp so the help window does not
		/// outlive the application.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		public static void HelpWindowClose(object sender, System.EventArgs x)
		{
			// now kill the window
			try
			{
				if( helpProcess != null && helpProcess.HasExited == false )
				{
					helpProcess.Kill();
					helpProcess = null;
				}
							
			}
			catch (Exception e) 
			{
							
				e.ToString();
			}

		}

		/// <summary>
		/// Temporarily set Hidden value to REG_DWORD values Hidden=1 (then show hidden files), Hidden=2 (then NOT show hidden files)
		/// This is because shell API does not support choice to show or not to show hidden files
		///</summary>
		public static bool ShellSetShowHiddenFiles(bool bShow)
		{
			// Opens the key, creating it if absent, so the write below always has a target.
			RegistryKey rkey	= Registry.CurrentUser.CreateSubKey(S_REG_PATH_EXPLORER);
			// The previous Hidden value is read so the caller can restore it. A missing value
			// counts as hidden files not shown.
			int Saved			= (int)rkey.GetValue(S_REG_VALUE_HIDDEN, N_REG_DATA_HIDE_HIDDEN_FILES);
			int New				= bShow?N_REG_DATA_SHOW_HIDDEN_FILES:N_REG_DATA_HIDE_HIDDEN_FILES;
			// The registry is written only when the value actually changes.
			if (New != Saved)
			{
				rkey.SetValue(S_REG_VALUE_HIDDEN, New);
			}
			rkey.Close();
			// Returns whether hidden files were shown before, so a caller can pass the result back
			// to restore the old setting. Example: Hidden=2, bShow true writes 1 and returns
			// false; ShellSetShowHiddenFiles(false) later writes 2 back. Any old value other than
			// 1 comes back as false, so restoring writes 2.
			return Saved == N_REG_DATA_SHOW_HIDDEN_FILES;
		}

        [SecurityPermissionAttribute(SecurityAction.LinkDemand)]
        public static string ShellBrowseForFolder(
			Form				frmParent, 
			string				sCaption, 
			BrowseFlags			nFlags, 
			FolderID			nFolder, 
			bool				bShowHidden,
			string				sDefaultFolder)
        {
			// save current value of show hidden files regestry key
			// then set its value to show hidden files if that's what is requested in parameter
			bool bSavedHiddenFilesValue = ShellSetShowHiddenFiles(bShowHidden);

            // The show-hidden setting is changed before the dialog opens because the dialog reads
            // it from the registry; it is put back right after the dialog closes.
            ShellFolderBrowser dlg = new ShellFolderBrowser();
		    // dialog Title
            dlg.Title		    = sCaption;
			// show new style balloon message, server does not throw if we select X:\MyFolder if X:\ exists but MyFolder doesn't
            dlg.BrowseFlags	    = nFlags | BrowseFlags.NewDialogStyle | BrowseFlags.ValidateSelection; 
            dlg.RootFolder	    = nFolder;

			// The starting folder is sDefaultFolder when given; otherwise the last folder chosen
			// for this root, local for My Computer and network for any other root.
			if (sDefaultFolder.Length>0)
				dlg.InitFolderPath = sDefaultFolder;
			else
			if (nFolder == FolderID.MyComputer)
			{
				dlg.InitFolderPath = SAVE_IMAGE_LOCAL_FOLDER;
			}
			else
			{
				dlg.InitFolderPath = SAVE_IMAGE_NETWORK_FOLDER;
			}

			// need to check to make sure initfolderpath is a valid directory.  
			// go up the directory tree until we get to a valid directory and finally the root if nothing is found.
			// do not want the error message from setInitFolderPath.
			try
			{
				// An empty or unset starting folder is left as it is.
				if ((dlg.InitFolderPath != null) && (dlg.InitFolderPath.Length > 0))
				{
					DirectoryInfo dirInfo = new DirectoryInfo(dlg.InitFolderPath);
					if (!dirInfo.Exists)
					{
						// A missing folder jumps straight to its drive root, for example D:\a\b
						// becomes D:\; if that root does not exist either, the start folder is
						// cleared.
						dirInfo = dirInfo.Root;
						dlg.InitFolderPath = dirInfo.FullName;
						if (!dirInfo.Exists)
						{
							// if new path is invalid then set it to nothing.
							dlg.InitFolderPath = string.Empty;					
						}
					}
				}
			}
			catch {}

            // True means the user confirmed a selection; a cancelled dialog returns null below.
            bool bResult = dlg.ShowDialog(frmParent);
			
			// show restor saved value of Hidden files regkey
			ShellSetShowHiddenFiles(bSavedHiddenFilesValue);

            if (bResult == true)
            {
			    // An accepted but empty selection shows an error and returns null, and the
			    // remembered folders are left unchanged.
			    if (dlg.SelectedPath.Length == 0)
			    {
					AlertDialog.Show(StringTable.GetString("ERR_INVALID_FOLDER") + "                 ", 
						frmParent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				    return null;
			    }

			    // The chosen folder is remembered for the next browse with the same kind of root.
			    if (nFolder == FolderID.MyComputer)
			    {
				    SAVE_IMAGE_LOCAL_FOLDER = dlg.SelectedPath;
			    }
			    else
			    {
				    SAVE_IMAGE_NETWORK_FOLDER = dlg.SelectedPath;
			    }

                return dlg.SelectedPath;
            }           
            return null;
        }


        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.VisualStudio.Win32", "PINVOKE4000:AvoidNativeMethodWrappers")]
        public static bool ValidateSv2iLocationFile(IWin32Window owner, VProAuto.IProtectorAuto protector, string ID, ref VProObj.IImageLocation SV2iLocation, string titleText, string showMessage, bool bShowErrorMessages)
        {
            // Checks that the location's file can be read by asking the protector to validate it
            // in read context. Returns true only when validation passes; every failure returns
            // false, with a message when bShowErrorMessages is set.
            try
            {
                // With no protector there is nothing to validate against, so false is returned
                // without a message.
                if (protector == null)
                {
                    return false;
                }

                VProObj.LocationConstraints constraints = new VProObj.LocationConstraintsClass();
                constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_READ;

                bool bValidated = false;
                // Each pass either validates, returns false or throws, so the body runs once.
                while (!bValidated)
                {
                    try
                    {
                        // The constraints carry the caller's ID and the file name shown by the
                        // location.
                        constraints.ID = ID;
                        constraints.Filename = SV2iLocation.DisplayFilename;
                        protector.ValidateLocation(SV2iLocation, constraints);
                        bValidated = true;
                    }
                    catch (COMException e)
                    {
                        uint errorCode = (uint)e.ErrorCode;

                        // file not found
                        if (errorCode == 0xE7D1000E)
                        {
                            if (bShowErrorMessages)
                            {
                                VProUtils.ShowErrorMessage(IntPtr.Zero, titleText,
                                StringTable.Format("ERR_SV2I_FILE_NOT_FOUND", showMessage), e.Message,
                                VProUtils.MessageFlags.Error);
                            }
                            return false;
                        }
                        else
                        {
                            // Any other COM error leaves the loop and is reported by the general
                            // catch below with ERR_VALIDATE_SV2I_FILE.
                            throw e;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException e)
            {
                // Access errors get the no-permissions text instead of the generic validation
                // message.
                if (bShowErrorMessages)
                {
                    VProUtils.ShowErrorMessage(IntPtr.Zero, titleText,
                    StringTable.GetString("MSG_NO_PERMISSIONS"), e.Message,
                    VProUtils.MessageFlags.Error);
                }
                return false;
            }
            catch (Exception e)
            {
                if (bShowErrorMessages)
                {
                    VProUtils.ShowErrorMessage(IntPtr.Zero, titleText,
                    StringTable.Format("ERR_VALIDATE_SV2I_FILE", showMessage), e.Message,
                    VProUtils.MessageFlags.Error);
                }
                return false;
            }

            return true;
        }

        public static bool ValidateImageLocationFile(IWin32Window owner, VProAuto.IProtectorAuto protector, string ID, ref string encryptedPassword, ref VProObj.IImageLocation imageLocation, string titleText)
        {
            
            // The protector must implement IProtectorAuto4; the cast throws to the caller
            // otherwise. Both ref arguments are passed through, so whatever GetImageForFile leaves
            // in them reaches the caller.
            VProObj.Image img = ProtectorUtils.GetImageForFile(owner, (VProAuto.IProtectorAuto4)protector, ID, ref encryptedPassword, ref imageLocation, titleText);
            if(img == null)
            {
              return false;
            }
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "position")]
        public static String GetArchiveFinishInfo(VProAuto.IProtectorAuto protector, VProObj.ImageJob imageJob, String src, String dest)
        {
            // Builds the finish-page summary for a copy job in three blocks: source and
            // destination, basic options, then advanced options. Each label comes from the string
            // table, and entries under a block are indented with a tab.
            String info = "";
            try
            {
                info = "";
                info += StringTable.GetString("LABEL_FINISH_ARCHIVE_LOCATIONS") + ":" + "\r\n\t";
                info += StringTable.GetString("LABEL_FINISH_ARCHIVE_SOURCE") + ": " + src + "\r\n\t";
                info += StringTable.GetString("LABEL_FINISH_ARCHIVE_DESTINATION") + ": " + dest + "\r\n\r\n";

                String compression = null;
                switch (imageJob.Compression)
                {
                    // Medium and data compression both show as medium; any value not listed shows
                    // as none.
                    case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_LOW:
                        compression = StringTable.GetString("IMAGE_COMPRESSION_LOW");
                        break;
                    case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM:
                    case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_DATA:
                        compression = StringTable.GetString("IMAGE_COMPRESSION_MEDIUM");
                        break;
                    case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_HIGH:
                        compression = StringTable.GetString("IMAGE_COMPRESSION_HIGH");
                        break;
                    default:
                        compression = StringTable.GetString("IMAGE_COMPRESSION_NONE");
                        break;
                }

                String grpName = imageJob.DisplayName;
                string tmpVerify;
                if (imageJob.VerifyImage)
                    tmpVerify = "[X]";
                else
                    tmpVerify = "[  ]";
                String verifyJob = tmpVerify;

                string tmpQuota;

                // The quota, group name and consolidate text are computed but none of them appears
                // in the summary.
                if (imageJob.Quota > 0)
                    tmpQuota = imageJob.Quota.ToString();
                else
                    tmpQuota = StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE");
                String consolidate = StringTable.GetString("CBX_CONSOLIDATE_NONE");

                info += StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE") + ":" + "\r\n";
                info += "\t" + StringTable.GetString("LABEL_FINISH_COMPRESSION_LEVEL") + ": " + compression + "\r\n";

                info += "\t" + verifyJob + " " + StringTable.GetString("LABEL_FINISH_VERIFY_BACKUP_FILES") + "\r\n";

                string tmpDescription;

                // An empty description shows the "none" label instead of a blank.
                if (imageJob.Description.Length > 0)
                    tmpDescription = imageJob.Description;
                else
                    tmpDescription = StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE");
                String description = tmpDescription;
                info += "\t" + StringTable.GetString("LABEL_DESCRIPTION") + ": " + description + "\r\n\r\n";
                info += "\r\n";

                String encrypt;
                if (imageJob.PasswordProtected)
                    encrypt = "[X]";
                else
                    encrypt = "[  ]";

                String encryptLvl = "";
                // Each AES level maps to its own label; any other encryption value shows as none.
                switch (imageJob.Encryption)
                {
                    case VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES:
                        encryptLvl = StringTable.GetString("IMAGE_ENCRYPTION_STANDARD");
                        break;
                    case VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_MEDIUM:
                        encryptLvl = StringTable.GetString("IMAGE_ENCRYPTION_MEDIUM");
                        break;
                    case VProObj.eIMAGE_ENCRYPTION.E_IMAGE_ENCRYPTION_AES_HIGH:
                        encryptLvl = StringTable.GetString("IMAGE_ENCRYPTION_HIGH");
                        break;
                    default:
                        encryptLvl = StringTable.GetString("IMAGE_ENCRYPTION_NONE");
                        break;
                }

                String pos;
                string tmpSpan;
                // A positive span size is shown through the SIZE_MB pattern, for example 650 gives
                // the pattern filled with "650"; zero or less shows the "none" label.
                if (imageJob.SpanSizeMB > 0)
                {
                    String pattern = "SIZE_MB";
                    int pos2 = imageJob.SpanSizeMB;
                    tmpSpan = StringTable.Format(pattern, "" + pos2);
                }
                else
                    tmpSpan = StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE");
                pos = tmpSpan;

                info += StringTable.GetString("MSG_ADVANCED_OPTIONS") + ":" + "\r\n";
                info += "\t" + encrypt + " " + StringTable.GetString("LABEL_FINISH_USE_PASSWORD") + "\r\n";
                info += "\t" + StringTable.GetString("LABEL_FINISH_ENCRYPTION_LEVEL") + ": " + encryptLvl + "\r\n";
                info += "\t" + StringTable.GetString("LABEL_FINISH_MAX_FILE_SIZE") + ": " + pos;
            }
            catch (Exception e)
            {
                // On any failure an error dialog is shown and the text built so far is still
                // returned.
                VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), StringTable.GetString("ERR_GENERIC"), e.Message, VProUtils.MessageFlags.Error);
            }

            // Converts every bare \n to \r\n before returning.
            info = FixLineFeeds(info);

            return info;
        }


        public static String GetCreateFinishInfo(VProConnection conn, VProObj.ImageJob imageJob, bool bCreateJob)
        {
            // Without the manager flag, a new job's summary always ends with the finish note.
            return GetCreateFinishInfo(conn, imageJob, bCreateJob, false);
        }

        /// <summary>
        /// Summary of a backup job for the finish pages: its name, each drive with its backup
        /// location, its schedule and its options; a new job made outside the manager gets the note.
        /// </summary>
        public static String GetCreateFinishInfo(VProConnection conn, VProObj.ImageJob imageJob, bool bCreateJob, bool bCalledFromManager)
        {
            String info = "";
            try
            {
                // Each source volume is listed with its backup location; a volume the connection
                // cannot resolve is shown by its raw ID.
                info += StringTable.GetString("LABEL_FINISH_JOB_NAME") + ": " + imageJob.DisplayName + "\r\n\r\n";
                info += StringTable.GetString("LABEL_FINISH_DRIVES_AND_BACKUP_LOC") + ":" + "\r\n";
                foreach (string volId in (object[])imageJob.Volumes)
                {
                    VProObj.Volume vol = conn.GetVolume(volId);
                    info += "\t" + ((vol != null) ? VProUtils.GetVolumeDisplayText(vol) : volId) + "\t"
                        + VProUtils.GetLocationDisplayPath(imageJob.get_Location(volId) as VProObj.IImageLocation) + "\r\n";
                }
                VProObj.IImageJob2 ij2 = imageJob as VProObj.IImageJob2;
                // Jobs without IImageJob2 are summarized as if their base interval were monthly.
                VProScheduler.eINTERVAL baseInterval = (ij2 != null) ? (VProScheduler.eINTERVAL)ij2.BaseInterval : VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
                // The schedule text may span several lines; replacing "\n" with "\n\t" indents
                // each continuation line under the schedule heading.
                info += "\r\n" + StringTable.GetString("UIM_LABEL_SUMMARY_SCHEDULE") + ":" + "\r\n\t"
                    + VProUtils.GetScheduleSummaryText(imageJob.Type, baseInterval, imageJob.Task as VProScheduler.Task, true,
                        imageJob.IncrementalTask as VProScheduler.Task, true, (object[])imageJob.EventMonitors).Replace("\n", "\n\t") + "\r\n";
                info += StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE") + ":" + "\r\n";
                // Unlike GetArchiveFinishInfo, any compression other than low, high or none,
                // including data, shows as medium here.
                info += "\t" + StringTable.GetString("LABEL_FINISH_COMPRESSION_LEVEL") + ": " + StringTable.GetString(
                    (imageJob.Compression == VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_LOW) ? "IMAGE_COMPRESSION_LOW"
                    : (imageJob.Compression == VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_HIGH) ? "IMAGE_COMPRESSION_HIGH"
                    : (imageJob.Compression == VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE) ? "IMAGE_COMPRESSION_NONE"
                    : "IMAGE_COMPRESSION_MEDIUM") + "\r\n";
                info += "\t" + (imageJob.VerifyImage ? "[X]" : "[  ]") + " " + StringTable.GetString("LABEL_FINISH_VERIFY_BACKUP_FILES") + "\r\n";
                info += "\t" + (imageJob.PasswordProtected ? "[X]" : "[  ]") + " " + StringTable.GetString("LABEL_FINISH_USE_PASSWORD") + "\r\n";
                info += "\t" + StringTable.GetString("LABEL_FINISH_MAX_FILE_SIZE") + ": " + ((imageJob.SpanSizeMB > 0)
                    ? StringTable.Format("SIZE_MB", "" + imageJob.SpanSizeMB) : StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE")) + "\r\n";
                // The closing note is added only for a newly created job whose summary is not
                // built from the manager.
                if (bCreateJob && !bCalledFromManager)
                    info += "\r\n" + StringTable.GetString("LABEL_FINISH_NOTE");
            }
            catch (Exception e)
            {
                // Errors are shown as a dialog and the partial text is still returned.
                VProUtils.ShowErrorMessage(IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), StringTable.GetString("ERR_GENERIC"), e.Message, VProUtils.MessageFlags.Error);
            }
            return FixLineFeeds(info);
        }

        public static String FixLineFeeds(String sIn)
        {
            // Inserts a carriage return before each line feed that lacks one, so mixed text gets
            // Windows line ends. Example: "a\nb\r\nc" becomes "a\r\nb\r\nc".
            String sOut = "";
            int nPos = 0;
            sOut = sIn;
            while ((nPos = sOut.IndexOf('\n', nPos)) != -1)
            {
                if (nPos != -1)
                {
                    // A line feed at position 0 has no preceding character and always gets a
                    // carriage return.
                    if ((nPos == 0) || (sOut[nPos - 1] != '\r'))
                    {
                        sOut = sOut.Insert(nPos, "\r");
                        // After an insert the index is moved past both the new \r and the \n, so
                        // the same \n is not visited again.
                        ++nPos;
                    }
                    ++nPos;
                }
            }

            return sOut;
        }


        /// <summary>
        /// GetNumberOfIncrementalsPerSet
        /// </summary>
        /// <param name="taskBase">VProScheduler.Task</param>
        /// <param name="taskInc">VProScheduler.Task</param>
        /// <param name="incPerDay">Incremental Per Day - ref int</param>
        /// <param name="incPerWeek">Incremental Per Week - ref int</param>
        /// <returns>Incrementals Per Total Backup Set - int</returns>
        public static int GetNumberOfIncrementalsPerSet(VProScheduler.Task taskBase, VProScheduler.Task taskInc, ref int incPerDay, ref int incPerWeek)
        {
            // The outputs are reset to 0 first, so callers get zeros when either task is missing
            // or the interval is zero.
            int incPerSet = 0;
            incPerDay = 0;
            incPerWeek = 0;

            try
            {
                if (taskBase != null && taskInc != null)
                {
                    // The incremental interval in minutes comes from the hour interval times 60,
                    // replaced by RepeatOnMinutes when the task also implements IPQTask2.
                    short hourInterval = 0;
                    ((VProScheduler.IPQTask)taskInc).GetRepeatHourInterval(ref hourInterval);
                    int minuteInterval = hourInterval * 60;

                    try
                    {
                        VProScheduler.IPQTask2 taskInc2 = (VProScheduler.IPQTask2)taskInc;
                        minuteInterval = taskInc2.RepeatOnMinutes;
                    }
                    catch
                    {
                    }

                    // Example: an incremental task every 60 minutes from 8:00 to 17:00 on five
                    // weekdays gives 10 per day and 50 per week.
                    if (minuteInterval > 0)
                    {
                        //The number of incrementals in a day depends on when the task starts (could be any time),
                        //the end time and the minutes between each backup.
                        DateTime startTime = ((VProScheduler.IPQTask)taskInc).StartDateTime;
                        DateTime endTime = ((VProScheduler.IPQTask)taskInc).RepeatHourEndTime;

                        incPerDay = GetNumberOfBackupsPerDay(startTime, endTime, minuteInterval);

                        uint taskConfigEntryTask_RepOn = (uint)((VProScheduler.IPQTask)taskInc).RepeatOn;

                        int days = 0;
                        // Counts the set bits among the low seven bits of the incremental task's
                        // RepeatOn, one bit per weekday.
                        for (int i = 0; i < 7; ++i)
                        {
                            // set days variable with number of days that taskConfigEntryTask_RepOn value takes are
                            if (((taskConfigEntryTask_RepOn) & ((long)(1 << i))) != 0)
                            {
                                ++days;
                            }
                        }

                        // incPerWeek is set before the base interval is examined, so it is filled
                        // in even for base intervals the switch does not count.
                        incPerWeek = incPerDay * days;

                        // The set length depends on how often the base (full) backup repeats.
                        switch (((VProScheduler.IPQTask)taskBase).RepeatInterval)
                        {
                            case VProScheduler.eINTERVAL.eINTERVAL_NONE:
                        incPerSet = 0;
                        break;
                            case VProScheduler.eINTERVAL.eINTERVAL_WEEKLY:
                        taskConfigEntryTask_RepOn = (uint)((VProScheduler.IPQTask)taskBase).RepeatOn;

                        days = 0;
                                // days of the week
                                for (int i = 0; i < 7; ++i)
                        {
                            // set days variable with number of days that taskConfigEntryTask_RepOn value takes are
                            if (((taskConfigEntryTask_RepOn) & (1 << i)) != 0)
                            {
                                ++days;
                            }
                        }
                        // A weekly base task with no day bits is treated as one day so the
                        // division below cannot be by zero.
                        if (days == 0)
                        {
                            ++days;
                        }
                        // Integer division: 50 incrementals per week with the base task on two
                        // days gives 25 per set.
                        incPerSet = incPerWeek / days;
                        break;
                            case VProScheduler.eINTERVAL.eINTERVAL_MONTHLY:
                        {
                            taskConfigEntryTask_RepOn = (uint)((VProScheduler.IPQTask)taskBase).RepeatOn;
                                    int months = 0;
                                    // days of the month
                                    for (int i = 0; i < 31; ++i)
                            {
                                // set days variable with number of days that taskConfigEntryTask_RepOn value takes are
                                if (((taskConfigEntryTask_RepOn) & (1 << i)) != 0)
                                {
                                    ++months;
                                }
                            }
                            if (months == 0)
                            {
                                ++months;
                            }
                            // A month is counted as four weeks: 50 per week with the base task on
                            // two days of the month gives 50*4/2 = 100.
                            incPerSet = incPerWeek * 4 / months;
                        }
                        break;
                            case VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY:
                        // A quarter is counted as 13 weeks and a year below as 52 weeks of
                        // incrementals.
                        incPerSet = incPerWeek * 13;
                        break;
                            case VProScheduler.eINTERVAL.eINTERVAL_ANNUAL:
                        incPerSet = incPerWeek * 52;
                        break;
                        default:
                        break;
                        }

                     }
						}
            }
            catch
            {
            }
            return incPerSet;
        }

        /// <summary>
        /// Counts runs in a daily window from startTime to endTime every minutesInterval minutes.
        /// Equal hour and minute means a single run, whatever the interval; otherwise a zero or
        /// negative interval gives 0.
        /// </summary>
        public static int GetNumberOfBackupsPerDay(DateTime startTime, DateTime endTime, int minutesInterval)
        {
            int backupsPerDay = 0;

            if (startTime.Hour == endTime.Hour &&
                startTime.Minute == endTime.Minute)
            {
                backupsPerDay = 1;
            }
            else if (minutesInterval > 0)
            {
                int diffInMinutes = 0;
                // The comparison and subtraction use the full DateTime values, dates included,
                // while the test above looks only at hour and minute.
                if (startTime.CompareTo(endTime) > 0)
                {
                    // An end before the start wraps past midnight: start 22:00, end 02:00 on the
                    // same date gives 1440 - 1200 = 240 minutes.
                    diffInMinutes = 1440 - (int)startTime.Subtract(endTime).TotalMinutes;
                }
                else
                {
                    diffInMinutes = (int)endTime.Subtract(startTime).TotalMinutes;
                }
                // One run at the start plus one per full interval, plus one more when a partial
                // interval remains: 240 minutes every 90 gives 2 + 1 + 1 = 4.
                backupsPerDay = diffInMinutes / minutesInterval + 1;
                if (diffInMinutes % minutesInterval > 0)
                {
                    backupsPerDay++;
                }
            }

            return backupsPerDay;
        }

        /// <summary>
        /// GetNumberOfExecutionsPerDay
        /// </summary>
        /// <param name="task"></param>
        /// <returns>Number of Executions Per Day</returns>
        public static int GetNumberOfExecutionsPerDay(VProScheduler.Task task)
        {
            //StartTime | EndTime   | int noOfExecutions
            //3 PM      | 11 PM     | (23-15)/4 + 1 = 3
            //3 PM      | 12 AM     | (24-15)/4 + 1 = 3
            //3 PM      | 1 AM      | (24+1-15)/4 + 1 + 1 = 4
            //3 PM      | 2 AM      | (24+2-15)/4 + 1 + 1 = 4
            //3 PM      | 3 AM      | (24+3-15)/4 + 1 + 1 = 4
            //3 PM      | 2:44 AM   | (24+2-15)/4 + 1 + 2 = 5
            //3 PM      | 3:44 AM   | (24+3-15)/4 + 1 + 2 = 5
            //3 PM      | 7 PM      | (19-15)/4 + 1 = 2
            //3 PM      | 3 PM      | 1

            int incPerDay = 1;
            // Despite its name this holds whole hours between the start and the repeat end time.
            int totalMinutes = 0;
            if (task == null)
            {
                return 0;
            }

            // Identical start and end times count as a full 24-hour window.
            if (((VProScheduler.IPQTask)task).StartDateTime == ((VProScheduler.IPQTask)task).RepeatHourEndTime)
            {
                totalMinutes = 24;
            }
            else
            {
                DateTime end = ((VProScheduler.IPQTask)task).RepeatHourEndTime;
                // Division truncates toward zero, so 15:00 to 01:00 on the same date gives -14,
                // which the next step turns into 10 hours.
                totalMinutes = (int)((end.Ticks - ((VProScheduler.IPQTask)task).StartDateTime.Ticks) / 36000000000); // 36000000000 (1 Hour).
                if (totalMinutes < 0)
                {
                    totalMinutes = 24 + totalMinutes;
                }
            }

            // Only the hour interval is used; a minute-based repeat interval is not looked at
            // here.
            short hourInterval = 0;
            ((VProScheduler.IPQTask)task).GetRepeatHourInterval(ref hourInterval);

            if (hourInterval > 0)
            {
                // For a full day: interval 1 gives 24, interval 5 gives 24/5+1 = 5 because of the
                // remainder, interval 10 gives 2 because 24/10 is not above 2, and interval 3
                // gives 8.
                if (totalMinutes == 24)
                {
                    if (hourInterval == 1)
                    {
                        incPerDay = totalMinutes / hourInterval;
                    }
                    else if (totalMinutes % hourInterval > 0 && totalMinutes / hourInterval > 2)
                    {
                        incPerDay = totalMinutes / hourInterval + 1;
                    }
                    else
                    {
                        incPerDay = totalMinutes / hourInterval;
                    }
                }
                else if (totalMinutes % hourInterval > 0)
                {
                    incPerDay = totalMinutes / hourInterval + 2;
                }
                else
                {
                    incPerDay = totalMinutes / hourInterval + 1;
                }
            }

            // An hour interval of 0 or less leaves the initial value, one run per day.
            return incPerDay;
        }

        /// <summary>
        /// Removes every &lt;...&gt; segment from a folder path. Example: "C:\&lt;USER&gt;\Backups"
        /// becomes "C:\\Backups". A '&lt;' with no later '&gt;' returns the whole input unchanged.
        /// </summary>
        public static string RemoveEnvVarPart(string sFolder)
        {
            string sRetval = "";
            int nStart = sFolder.IndexOf('<');
            int nEnd = 0;
            while (nStart != -1)
            {
                // Copies the text between the end of the previous segment and the next '<'.
                sRetval += sFolder.Substring(nEnd, nStart - nEnd);
                nEnd = sFolder.IndexOf('>', nStart);
                if (nEnd == -1)
                {
                    return sFolder;
                }
                // Moves past the '>' so the next search and the final copy start after the
                // segment.
                ++nEnd;
                nStart = sFolder.IndexOf('<', nEnd);
            }
            sRetval += sFolder.Substring(nEnd);

            return sRetval;
        }

        public static bool AreFolderCharactersValid(string sFolder, string errTitle)
        {
            // Placeholder segments are removed first so their characters are not checked; a path
            // that is only a placeholder, such as "<X>", ends up empty and is rejected.
            string sFolderClean = RemoveEnvVarPart(sFolder);

            // Despite its name this string collects the rejected characters: '*', '?' and every
            // character .NET reports as invalid in a path.
            String validCharacters = "*?";
            validCharacters += new String(Path.GetInvalidPathChars());
            // Shows the rejected characters in the error text and returns false; the dialog is
            // shown by this method, so callers only need the result.
            if ((sFolderClean.Length == 0) || (-1 != sFolderClean.IndexOfAny(validCharacters.ToCharArray())))
            {
                AlertDialog.Show(StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", validCharacters),
                    errTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        public static bool AreFilenameCharactersValid(string sFileName, string errTitle)
        {
			//the prohibited characters are: ? * \ / :
			string invalidFilenameChars = String.Format("{0}{1}{2}?*", Path.DirectorySeparatorChar, Path.VolumeSeparatorChar, Path.AltDirectorySeparatorChar);
			invalidFilenameChars += new String(Path.GetInvalidPathChars());// add other invalid file name chars

            try
            {
                // A blank or whitespace-only name gives an empty detail text, so the dialog shows
                // the ERR_FILENAME_INVALID text without a reason.
                if (sFileName.Trim().Length == 0)
                    throw new Exception("");
                if (-1 != sFileName.IndexOfAny(invalidFilenameChars.ToCharArray()))
                    throw new Exception(StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", invalidFilenameChars));
            }
            catch (Exception e)
            {
                AlertDialog.Show(StringTable.Format("ERR_FILENAME_INVALID", e.Message),
                    errTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        public static string InitLocationTypes(VProAuto.IProtectorAuto pProtector)
        {
            // Records the connected computer and resets every template before reading, so values
            // from an earlier connection never survive a reload.
            m_sLocationCacheMachine = pProtector.ConnectedComputer;
            string retErr = "";
            s_FolderLocTemplate = null;
            s_NetworkLocTemplate = null;
            s_OpticalLocTemplate = null;
            s_FtpLocTemplate = null;
            s_OstLocTemplate = null;
            s_OpticalDriveLetters = null;
            s_ExternalLocations.Clear();
            try
            {
                VProObj.IImageLocation[] locations = (VProObj.IImageLocation[])pProtector.ImageLocations;

                // The type tests run in order and the first match wins, so an object that matches
                // several types lands in the earliest branch; for the single templates a later
                // object of the same type replaces an earlier one.
                foreach (VProObj.IImageLocation imageLoc in locations)
                {
                    if (imageLoc is VProObj.FtpLocation)
                    {
                        s_FtpLocTemplate = (VProObj.FtpLocation)imageLoc;
                    }
                    else if (imageLoc is VProObj.OstLocation)
                    {
                        s_OstLocTemplate = (VProObj.OstLocation)imageLoc;
                    }
                    else if (imageLoc is VProObj.NetworkLocation)
                    {
                        s_NetworkLocTemplate = (VProObj.NetworkLocation)imageLoc;
                    }
                    else if (imageLoc is VProObj.OpticalLocation)
                    {
                        s_OpticalLocTemplate = (VProObj.OpticalLocation)imageLoc;
                        Object[] driveLetters = (Object[])s_OpticalLocTemplate.Drives;
                        // The drive letters are copied into a string array; an empty list leaves
                        // s_OpticalDriveLetters null.
                        if (driveLetters.Length > 0)
                        {
                            s_OpticalDriveLetters = new string[driveLetters.Length];
                            int i = 0;
                            foreach (string letter in driveLetters)
                            {
                                s_OpticalDriveLetters[i++] = letter;
                            }
                        }
                    }
                    else if (imageLoc is VProObj.ExternalLocation)
                    {
                        // External locations are collected in a list rather than kept as one
                        // template.
                        s_ExternalLocations.Add((VProObj.ExternalLocation)imageLoc);
                    }
                    else if (imageLoc is VProObj.FolderLocation)
                    {
                        s_FolderLocTemplate = (VProObj.FolderLocation)imageLoc;
                    }
                }
            }
            catch (Exception e)
            {
                // Returns the error text instead of throwing; templates already set before the
                // failure stay set and an empty string means success.
                retErr = e.Message;
            }
            return retErr;
        }

        public static DriveType GetDriveType(VProConnection vProConn,string sFolder)
        {
            // An empty path or a missing connection gives Unknown without contacting the
            // protector.
            if (sFolder.Length <= 0)
            {
                return DriveType.Unknown;
            }

            if (vProConn == null)
            {
                return DriveType.Unknown;
            }

            // UNC paths and ftp, http and https URLs are network locations without any lookup; the
            // scheme test ignores case.
            if (sFolder.StartsWith(@"\\") || 
                sFolder.StartsWith(@"ftp:", StringComparison.CurrentCultureIgnoreCase) ||
                sFolder.StartsWith(@"http:", StringComparison.CurrentCultureIgnoreCase) ||
                sFolder.StartsWith(@"https:", StringComparison.CurrentCultureIgnoreCase))
            {
                return DriveType.Network;
            }

            if (sFolder.StartsWith("["))
            {
                // The sFolder (the backup destination) needs not be represented by the resolved mountpoint to the backup location,
                // thus we have to assume the actual support-level.
                return DriveType.Fixed;
            }
            else
            {
                // Drive-letter paths are classified by the protector, which needs IProtectorAuto7;
                // older protectors give Unknown.
                VProAuto.IProtectorAuto7 protector7 = vProConn.Protector as VProAuto.IProtectorAuto7;
                if (protector7 != null)
                {
                    // Only the root is asked about, for example "E:\Backups" becomes "E:\".
                    string tempPath = System.IO.Path.GetPathRoot(sFolder);

                    try
                    {
                        // The service's numeric drive type is cast straight to
                        // System.IO.DriveType, so both must use the same numbering.
                        return (System.IO.DriveType)protector7.GetDriveTypeFromPath(tempPath);
                    }
                    catch
                    {
                        //GetDriveTypeFromPath was only implemented in 5.0.

                        //GetDriveTypeFromPath doesn't work for certain UNC paths.
                        try
                        {
                            // Fallback: wrap the root in a folder location and ask for the
                            // destination volume's drive type; any failure here gives Unknown.
                            VProObj.FolderLocation fLoc = new VProObj.FolderLocationClass();
                            fLoc.Path = tempPath;
                            VProObj.IDestinationVolume destinationVolume = protector7.GetDestinationVolume(fLoc) as VProObj.IDestinationVolume;
                            return (System.IO.DriveType)destinationVolume.DriveType;
                        }
                        catch
                        {
                            return DriveType.Unknown;
                        }
                    }
                }
                else
                {
                    return DriveType.Unknown;
                }
            }
        }

        public static VProObj.FolderLocation GetLocationType(VProConnection vProConn,ref string sFolder)
        {
            // Reloads the templates on every call and ignores the returned error text, so a failed
            // reload leaves some templates null and the matching path gets null. sFolder can be
            // rewritten for the caller, to a UNC path or an optical drive entry.
            InitLocationTypes(vProConn.Protector);
            VProObj.FolderLocation loc = null;
            try
            {
                // UNC paths always use the network template and FTP URLs the FTP template; a
                // missing template returns null.
                if (sFolder.StartsWith(@"\\"))
                {
                    return (VProObj.FolderLocation)s_NetworkLocTemplate;
                }
                else if (sFolder.StartsWith(@"ftp://", StringComparison.CurrentCultureIgnoreCase))
                {
                    return (VProObj.FolderLocation)s_FtpLocTemplate;
                }
                else if (s_OstLocTemplate != null && VProUtils.ParseOpenStoragePath(sFolder, null))
                {
                    loc = (VProObj.FolderLocation)s_OstLocTemplate;
                    return loc;
                }
                else
                {
                    //After seeing some hints, it appears that Parallels is able to share
                    //an optical drive letter belonging to the host to the guest.  This causes
                    //some false positives as the host believes it can make use of the drive
                    //while the guest disk engines don't "see" the local drive.
                    //So, we need to compare the mountpoint and guid info provided.
                    if (s_ExternalLocations.Count > 0)
                    {
                        // When the first external location already has a mount point, all external
                        // locations are searched for one whose "[Name]" or mount point starts the
                        // path, ignoring case.
                        if (s_ExternalLocations[0].OriginalMountPoint.Length > 0)
                        {
                            string myFolder = sFolder;
                            int index = s_ExternalLocations.FindIndex(delegate(VProObj.ExternalLocation e)
                            {
                                return myFolder.StartsWith("[" + ((VProObj.IExternalDrive)e).Name + "]", StringComparison.CurrentCultureIgnoreCase) || myFolder.StartsWith(e.OriginalMountPoint, StringComparison.CurrentCultureIgnoreCase);
                            });
                            if (index > -1)
                            {
                                return (VProObj.FolderLocation)s_ExternalLocations[index];
                            }
                        }
                        else
                        {
                            // Otherwise the connection's external volumes are searched; a volume
                            // counts when the path uses the bracket form or the volume is valid.
                            foreach (VProObj.Volume vol in vProConn.Volumes)
                            {
                                if (vol is VProObj.IExternalVolume && (sFolder.StartsWith("[") || vol.Valid))
                                {
                                    VProObj.IExternalDrive vdrv = vol as VProObj.IExternalDrive;
                                    if (sFolder.StartsWith("[" + vdrv.Name + "]", StringComparison.CurrentCultureIgnoreCase) ||
                                        sFolder.StartsWith(vol.MountPoint, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // On a match the first external location takes the
                                        // volume's Guid, Name and mount point, so the returned
                                        // location refers to that volume.
                                        VProObj.IExternalDrive svdrv = (VProObj.IExternalDrive)s_ExternalLocations[0];
                                        //Match the guid of the volume addressed by backupfolder.
                                        svdrv.Guid = vdrv.Guid;
                                        svdrv.Name = vdrv.Name;
                                        s_ExternalLocations[0].OriginalMountPoint = vol.MountPoint;
                                        return (VProObj.FolderLocation)s_ExternalLocations[0];
                                    }
                                }
                            }
                        }
                    }

                    // A bracket path that matched no external drive ends in the catch below, which
                    // returns null.
                    if (!string.IsNullOrEmpty(sFolder) && sFolder.StartsWith("["))
                    {
                        throw new FileNotFoundException();
                    }

                    //The following logic tries to determine if the folder is optical or on a mapped drive.
                    //
                    //1) If the folder is a UNC path, we assume it is a Network location.
                    //2) If the first two chars of the folder is a mapped drive, we assume it is a network location, so we replace the starting chars
                    //   with the UNC path.  This is not precisely accurate since the host and guest OSs may have two different volumes with the same
                    //   mapped drive associated with them.
                    //3) In the event that we end up with a regular Drive letter, we then compare that letter to optical drives.  
                    {
                        try
                        {
                            // Non-UNC paths are tried as mapped drives; NetGetConnection throws
                            // for a drive that is not mapped, which sends control to the catch
                            // below.
                            if (!sFolder.StartsWith(@"\\"))
                            {
                                string tempFolder = NetGetConnection(sFolder.Substring(0, 2));
                                // Example: "Z:\img" with Z: mapped to \\srv\share becomes
                                // "\\srv\share\img", returned to the caller through sFolder.
                                sFolder = sFolder.Replace(sFolder.Substring(0, 2), tempFolder);
                            }
                            loc = (VProObj.FolderLocation)s_NetworkLocTemplate;
                        }
                        catch (Exception)
                        {
                            // An unmapped path defaults to the plain folder template unless its
                            // drive is optical.
                            loc = s_FolderLocTemplate;
                            if (s_OpticalDriveLetters != null)
                            {
                                int i;
                                for (i = 0; i < s_OpticalDriveLetters.Length; ++i)
                                {
                                    // Compares the first two characters ignoring case, so
                                    // "d:\backup" matches a drive entry starting "D:".
                                    if (String.Compare(sFolder, 0, s_OpticalDriveLetters[i], 0, 2, true) == 0)
                                    {
                                        loc = (VProObj.FolderLocation)s_OpticalLocTemplate;
                                        // sFolder becomes the stored drive entry, so any folder
                                        // below the drive root is dropped.
                                        sFolder = s_OpticalDriveLetters[i];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including a template that cannot be cast to FolderLocation, gives
                // null.
                loc = null;
            }
            return loc;
        }


        public static bool IsDriveCD(VProConnection conn, string sFolder)
        {
            // Empty and UNC paths are never CD drives; everything else is classified by
            // GetDriveType.
            if(sFolder.Length <= 0)
            {
				return false;
            }

            if(sFolder.StartsWith(@"\\"))
            {
				return false;
            }

            if (DriveType.CDRom == GetDriveType(conn, sFolder) )
            {
				return true;
            }

            return false;
        }

        public static bool IsDriveFixed(VProConnection conn, string sFolder)
        {
            // Empty and UNC paths are never fixed; note that GetDriveType reports a "[" bracket
            // path as Fixed without a lookup.
            if(sFolder.Length <= 0)
            {
				return false;
            }

            if(sFolder.StartsWith(@"\\"))
            {
				return false;
            }

            if (DriveType.Fixed == GetDriveType(conn, sFolder))
            {
				return true;
            }

            return false;
        }

        public static VProObj.Volume GetVolume(VProConnection vProConn, string sDrive)
        {

            // Finds the volume whose MountPoint equals sDrive ignoring case; the strings must
            // match exactly otherwise, so "C:" does not match "C:\".
            VProObj.Volume vol = null;
            if (vProConn != null)
            {
                Object[] volumes = vProConn.Volumes;

                if (volumes != null)
                {
                    foreach (VProObj.Volume v in volumes)
                    {
                        if (0 == string.Compare(v.MountPoint, sDrive, true))
                        {
                            vol = v;
                            break;
                        }
                    }
                }
            }
            // A miss, including a null connection, is logged and returns null.
            if (vol == null)
            {
                OutputDebugInfo("ProtectorUtils.GetVolume failed: " + sDrive);
            }
            return vol;
        }



        public static bool CheckDestinationSameAsSource(VProConnection vProConn, Form ParentForm, string sDestinationFolder, Object[] oaSourceVolumes)
        {
            try
            {

                // The destination root, for example "D:\" for "D:\Backups", is looked up as a
                // volume and compared with each source volume ID.
                string sRoot = Path.GetPathRoot(sDestinationFolder);
                if (sRoot != null && sRoot.Length != 0)
                {
                    VProObj.IVolume4 volume = GetVolume(vProConn, sRoot.ToUpper()) as VProObj.IVolume4;
                    if (volume != null)
                    {
                        foreach (string id in oaSourceVolumes)
                        {
                            if (volume.IsID(id))
                            {
                                // The user is asked whether to continue with No as default; Yes
                                // accepts the conflict and the method returns false.
                                String msg = StringTable.GetString("ERR_DEST_SAME_AS_SOURCE");
                                msg += "\n\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                                if (DialogResult.Yes ==
                                    AlertDialog.Show(ParentForm, msg, ParentForm.Text,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                                {
                                    break;
                                }
                                // True means the destination shares a source volume and the user
                                // declined to continue.
                                return true;
                            }
                        }
                    }
                }
            }
            catch { /* Do Nothing */ }

            return false;
        }
        
        
        public static bool CheckDestinationSameAsOffsite(VProConnection conn, Form ParentForm, VProObj.ImageJob ij, Object[] oaOffsite, VProObj.IImageLocation iLocBackup)
        {
            try
            {
                bool bRetval = false;
                // A missing backup location is taken from the job's first source volume, and
                // missing offsite locations from IImageJob5.
                if (iLocBackup == null)
                {
                    iLocBackup = ProtectorUtils.GetBackupLocationObject(ij);
                }

                VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;
                if (oaOffsite == null)
                {
					oaOffsite = ij5.OffsiteCopyLocations as Object[];
                }

                if (oaOffsite != null && iLocBackup != null)
                {
                    // Each offsite location is compared with the backup location by type pair; the
                    // first pair that matches ends the search with a conflict.
                    foreach (VProObj.IImageLocation loc in oaOffsite)
                    {
                        //Check external locations
                        if (iLocBackup is VProObj.IExternalLocation && loc is VProObj.IExternalLocation)
                        {
                            VProObj.IExternalLocation extSrc = iLocBackup as VProObj.IExternalLocation;
                            VProObj.IExternalLocation extDest = loc as VProObj.IExternalLocation;

                            // External drives conflict when their paths share a root, compared
                            // ignoring case; a root mismatch skips the remaining tests for this
                            // offsite location.
                            if (string.Compare(Path.GetPathRoot(extSrc.Path), Path.GetPathRoot(extDest.Path), true) != 0)
                            {
                                continue;
                            }

                            bRetval = true;
                            break;
                        }

                        //We're making some broad assumptions here:
                        //First, we're assuming that there isn't more than one instance of the protector configured 
                        //(and we don't support that).
                        //Second, the offsite location should point to different drives than the backup dest.
                        //Mostly, we just want to avoid any accidental typos on the offsite that would break the backup.
                        if (iLocBackup is VProObj.IFolderLocation2 && loc is VProObj.IFolderLocation2)
                        {
                            VProObj.IFolderLocation2 folderSrc = iLocBackup as VProObj.IFolderLocation2;
                            VProObj.IFolderLocation2 folderDest = loc as VProObj.IFolderLocation2;

                            // Folder locations conflict on a shared root; for example "E:\Backups"
                            // and "e:\Offsite" both have root "E:\" and conflict.
                            if (string.Compare(Path.GetPathRoot(folderSrc.Path), Path.GetPathRoot(folderDest.Path), true) != 0)
                            {
                                continue;
                            }

                            bRetval = true;
                            break;
                        }

                        if (iLocBackup is VProObj.IOstLocation && loc is VProObj.IOstLocation)
                        {
                            VProObj.IOstLocation ostSrc = iLocBackup as VProObj.IOstLocation;
                            VProObj.IOstLocation ostDest = loc as VProObj.IOstLocation;

                            // Open storage locations conflict only when their full paths match,
                            // ignoring case.
                            if (string.Compare(ostSrc.Path, ostDest.Path, true) != 0)
                            {
                                continue;
                            }

                            bRetval = true;
                            break;
                        }

                        // compare two ftp/network locations
                        if (iLocBackup is VProObj.INetworkLocation2 && loc is VProObj.INetworkLocation2)
                        {
                            VProObj.INetworkLocation2 networkSrc = iLocBackup as VProObj.INetworkLocation2;
                            VProObj.INetworkLocation2 networkDest = loc as VProObj.INetworkLocation2;
                            // make change to case ingore to take care the ftp location setting in different case.
                            if ((networkSrc is VProObj.IFtpLocation) && (networkDest is VProObj.IFtpLocation))
                            {
                                string src = networkSrc.Path;
                                string dest = networkDest.Path;

                                int pos = networkSrc.Path.IndexOf('/', 6);
                                if (pos != -1)
                                    src = networkSrc.Path.Substring(0, pos);
                                pos = networkDest.Path.IndexOf('/', 6);
                                if (pos != -1)
                                    dest = networkDest.Path.Substring(0, pos);

                                if (string.Compare(src, dest, true) == 0)
                                {
                                    bRetval = true;
                                    break;
                                }
                            }
                            else if (!(networkSrc is VProObj.IFtpLocation) && !(networkDest is VProObj.IFtpLocation))
                            {
                                // Other network paths compare their UNC roots, so \\srv\share\a
                                // and \\SRV\share\b conflict.
                                string source = Path.GetPathRoot(networkSrc.Path);
                                string destination = Path.GetPathRoot(networkDest.Path);
                                if (string.Compare(source, destination, true) == 0)
                                {
                                    bRetval = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // A conflict shows an error and returns true; one FTP and one non-FTP location
                // never conflict.
                if (bRetval == true)
                {
                    AlertDialog.Show(ParentForm, StringTable.GetString("ERR_DEST_SAME_AS_OFFSITE"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button2);
                    return true;
                }
            }
            catch { /* Do Nothing */ }

            return false;
        }

        public static bool CheckSourceSameAsOffsite(VProConnection conn, Form ParentForm, VProObj.ImageJob ij, Object[] oaOffsite, Object[] oaSourceVolumes)
        {
            try
            {
                bool bRetval = false;

                if (oaSourceVolumes == null)
                {
                    oaSourceVolumes = ij.Volumes as Object[];
                }

                VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;
                if (oaOffsite == null)
                {
                oaOffsite = ij5.OffsiteCopyLocations as Object[];
                }

                if (oaOffsite != null)
                {
                    foreach (VProObj.IImageLocation loc in oaOffsite)
                    {
                        // Only non-network folder locations are checked, since only they resolve
                        // to a local volume.
                        if (!(loc is VProObj.INetworkLocation2))
                        {
                            VProObj.IFolderLocation2 folderDest = loc as VProObj.IFolderLocation2;
                            if (folderDest != null)
                            {
                                // The root of the offsite path is passed as the drive, so it must
                                // equal a volume MountPoint, ignoring case, to find a volume.
                                VProObj.IVolume4 volume = GetVolume(conn, Path.GetPathRoot(folderDest.Path)) as VProObj.IVolume4;
                                if (volume != null)
                                {
                                    foreach (string id in oaSourceVolumes)
                                    {
                                        if (volume.IsID(id))
                                        {
                                            bRetval = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Stops at the first offsite location whose volume is also a source
                        // volume.
                        if (bRetval == true)
                            break;
                    }
                }

                if (bRetval == true)
                {
                    AlertDialog.Show(ParentForm, StringTable.GetString("ERR_SOURCE_SAME_AS_OFFSITE"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error,
                            MessageBoxDefaultButton.Button2);
                    return true;
                }
            }
            catch { /* Do Nothing */ }

            return false;
        }

        // Check for extended ASCII chars (>126) in filename
        public static bool CheckFtpFilenames(VProConnection conn, Form ParentForm, VProObj.ImageJob ij, Object[] oaOffsite)
        {
            bool bFtpOffsiteFilename = false;
            bool bFtpDestFilename = false;
            bool bFtpBackupSource = false;
            try
            {
                VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;

                if (oaOffsite == null)
                {
                    oaOffsite = ij5.OffsiteCopyLocations as object[];
                }

                // Every FTP offsite location has its display path checked; characters above 126,
                // such as 'ü', count as extended.
                foreach (VProObj.IImageLocation loc in oaOffsite)
                {
                    if (loc is VProObj.IFtpLocation)
                    {
                        bFtpBackupSource = true;
                        VProObj.IFtpLocation ftpOffsite = loc as VProObj.IFtpLocation;
                        string offsiteFilename = ftpOffsite.DisplayPath;
                        foreach (char ch in offsiteFilename.ToCharArray())
                        {
                            if (ch > 126)
                            {
                                bFtpOffsiteFilename = true;
                                break;
                            }
                        }
                    }
                }

                // Source locations are checked only when at least one offsite location is FTP, and
                // each source volume's file spec is scanned the same way.
                if (bFtpBackupSource)
                {
                    Object[] oaSourceVolumes = ij.Volumes as Object[];
                    foreach (string sVolId in oaSourceVolumes)
                    {

                        VProObj.IImageLocation loc = ij.get_Location(sVolId);
                        VProObj.FolderLocation ftpLoc = loc as VProObj.FolderLocation;
                        string filename = ftpLoc.FileSpec;
                        foreach (char ch in filename.ToCharArray())
                        {
                            if (ch > 126)
                            {
                                bFtpDestFilename = true;
                                break;
                            }
                        }

                    }
                }
            }
            catch
            { }

            // True means extended characters were found and an error was shown.
            if (bFtpOffsiteFilename || bFtpDestFilename)
            {
                AlertDialog.Show(ParentForm, Alvovio.Resources.StringTable.GetString("ERR_FTP_EXTENDED_CHARS_STOP"),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }
            return false;
        }

        public static bool CheckOffsiteDedupeConflicts(VProConnection conn, 
            Form ParentForm, VProObj.ImageJob ij, Object[] oaOffsite)
        {
            bool bConflict = false;
            bool bOstConflict = false;
            bool bDedupeConflict = false;
            try
            {
                VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;

                if (oaOffsite == null)
                {
                    oaOffsite = ij5.OffsiteCopyLocations as object[];
                }

                // The backup location is the job's first source volume location; its dedupe status
                // and type decide which checks apply.
                VProObj.IImageLocation imgLoc = GetBackupLocationObject(ij);
                bool bDedupeBackup = VProUtils.IsDedupeLocation(imgLoc);
                string backupPluginName = null;
                bool bCheckDedupeSet = false;
                bool bCheckOpenStorageServers = imgLoc is VProObj.IOstLocation;

                if (bCheckOpenStorageServers)
                {
                    backupPluginName = (imgLoc as VProObj.IOstLocation).OstPluginName;
                }
                else
                {
                    // The dedupe-set check applies only to a dedupe backup on a network location
                    // of version 3 that is not open storage.
                    bCheckDedupeSet = imgLoc is VProObj.INetworkLocation3 && bDedupeBackup;
                }

                foreach (VProObj.IImageLocation offsiteLocation in oaOffsite)
                {
                    bool bDedupeOffsite = VProUtils.IsDedupeLocation(offsiteLocation);
                    // Any offsite location whose dedupe status differs from the backup's is a
                    // mixed conflict.
                    if (bDedupeBackup != bDedupeOffsite)
                    {
                        bConflict = true;
                    }

                    if (bDedupeBackup && bDedupeOffsite)
                    {
                        if (bCheckOpenStorageServers && offsiteLocation is VProObj.IOstLocation)
                        {
                            // Two open storage locations conflict when their plugin names differ,
                            // ignoring case.
                            if (!backupPluginName.Equals((offsiteLocation as VProObj.IOstLocation).OstPluginName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                bOstConflict = true;
                            }
                        }
                        else if ((bCheckOpenStorageServers && offsiteLocation is VProObj.INetworkLocation3) || (bCheckDedupeSet && offsiteLocation is VProObj.IOstLocation))
                        {
                            bDedupeConflict = true;
                        }
                    }
                }

                // Only one message is shown, checked in order: mixed, plugin, then open storage
                // against dedupe.
                if (bConflict)
                {
                    AlertDialog.Show(ParentForm, StringTable.GetString("ERR_OFFSITE_DEDUPE_MIXED"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }

                if (bOstConflict)
                {
                    AlertDialog.Show(ParentForm, StringTable.GetString("ERR_OPEN_STORAGE_PLUGIN_CONFLICT"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }

                if (bDedupeConflict)
                {
                    AlertDialog.Show(ParentForm, StringTable.GetString("ERR_OPEN_STORAGE_DEDUPE_CONFLICT"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
            }
            catch
            { }

            return false;
        }

        public static DisplayExtensionGroup[] GetDefaultExtensionGroups()
        {
            // The six built-in groups are string table keys; each key also names the group's
            // extension list ("_EXTS") and its sort order ("_ORDER").
            string[] sDefaultGroupNames = { "EXTENSION_GROUP_MUSIC",
									        "EXTENSION_GROUP_PICTURE",
									        "EXTENSION_GROUP_PRODUCTIVITY",
									        "EXTENSION_GROUP_VIDEO",
									        "EXTENSION_GROUP_FINANCIAL",
									        "EXTENSION_GROUP_MAIL" };
            string sExtsKey = "_EXTS";
            string sOrderKey = "_ORDER";
            char[] delim = { ';' };
			
            string sExts = null;
            string[] aExts = null;
            FileBackup.ExtensionGroup egNew = null;
            DisplayExtensionGroup dgNew = null;
            ArrayList alGroups = new ArrayList();

            try
            {

                foreach (string sGroupName in sDefaultGroupNames)
                {
                    egNew = new FileBackup.ExtensionGroupClass();
                    egNew.Id = sGroupName;
                    try
                    {
                        // A missing string falls back to the key itself as the group name.
                        egNew.Name = StringTable.GetString(sGroupName);
                    }
                    catch
                    {
                        egNew.Name = sGroupName;
                    }
                    try
                    {
                        sExts = StringTable.GetString(sGroupName + sExtsKey);
                        // The extension list is split on ';', so "a;b" adds a and b; a missing
                        // entry leaves the group empty.
                        aExts = sExts.Split(delim);
                        foreach (string ext in aExts)
                        {
                            egNew.AddExtension(ext);
                        }
                    }
                    catch
                    { }
                    dgNew = new DisplayExtensionGroup(egNew);
                    dgNew.Type = DisplayExtensionGroup.GroupType.System;
                    try
                    {
                        sExts = StringTable.GetString(sGroupName + sOrderKey);
                        // A non-numeric order stops this block before the icon index is set, so
                        // both keep their defaults.
                        dgNew.OrderNumber = int.Parse(sExts);
                        dgNew.IconIndex = ImageService.GetImageIndex(sGroupName);
                    }
                    catch
                    {
                    }

                    dgNew.ShowProperties();
                    alGroups.Add(dgNew);
                }
            }
            catch
            {
            }
            return (DisplayExtensionGroup[])alGroups.ToArray(typeof(DisplayExtensionGroup));
        }

        /// <summary>
        /// Merges the built-in groups with the protector's groups, keyed by group ID. A protector
        /// group with a built-in ID replaces that group's extensions; any other ID is added as a
        /// new group.
        /// </summary>
        public static DisplayExtensionGroup[] GetExtensionGroups(VProAuto.IProtectorAuto protector)
        {
            Hashtable groupTable = new Hashtable();
            DisplayExtensionGroup[] displayExtGroups = GetDefaultExtensionGroups();
            if (displayExtGroups != null)
            {
                foreach (DisplayExtensionGroup group in displayExtGroups)
                {
                    groupTable[group.Id] = group;
                }
            }

            DisplayExtensionGroup dg = null;
            VProAuto.IProtectorAuto3 protectorIF3 = protector as VProAuto.IProtectorAuto3;
            if (protectorIF3 != null)
            {
                try
                {
                    Array groups = (Array)protectorIF3.ExtensionGroups;
                    // With no groups on the protector the defaults are written to it, but this
                    // call still merges the empty array read above and returns only the defaults.
                    if (groups.Length == 0)
                    {
                        //protectorIF3.ExtensionGroups is initialized with defaults in CToolsProtector::Connect
                        SetExtensionGroups(protector, displayExtGroups);
                    }
                    DisplayExtensionGroup dgprotector = null;
                    foreach (FileBackup.ExtensionGroup group in groups)
                    {
                        dgprotector = new DisplayExtensionGroup(group);

                        if (groupTable[dgprotector.Id] != null)
                        {
                            dg = (DisplayExtensionGroup)groupTable[dgprotector.Id];
                            dg.Extensions = dgprotector.Extensions;
                            dg.ShowProperties();
                        }
                        else
                        {
                            dgprotector.ShowProperties();
                            groupTable[dgprotector.Id] = dgprotector;
                        }
                    }
                }
                catch
                {
                }
            }
            // Hashtable enumeration order is not defined, so the returned array's order is not
            // fixed.
            ArrayList alGroups = new ArrayList(groupTable.Values);
            return (DisplayExtensionGroup[])alGroups.ToArray(typeof(DisplayExtensionGroup));
        }

        public static void SetExtensionGroups(VProAuto.IProtectorAuto protector, DisplayExtensionGroup[] dega)
        {
            // Removes all groups from the protector first, so the protector ends up with exactly
            // the given groups, added in array order.
            ClearExtensionGroups(protector);
            VProAuto.IProtectorAuto3 protectorIF3 = protector as VProAuto.IProtectorAuto3;
            if (protectorIF3 != null)
            {
                for (int i = 0; i < dega.Length; i++)
                {
                    protectorIF3.AddExtensionGroup(dega[i].GetExtensionGroup());
                }
            }
        }

        /// <summary>
        /// The group array is read once before removal starts, so removing groups does not disturb
        /// the loop.
        /// </summary>
        public static void ClearExtensionGroups(VProAuto.IProtectorAuto protector)
        {
            VProAuto.IProtectorAuto3 protectorIF3 = protector as VProAuto.IProtectorAuto3;
            if (protectorIF3 != null)
            {
                Array groups = (Array)protectorIF3.ExtensionGroups;
                foreach (FileBackup.ExtensionGroup group in groups)
                {
                    string sId = group.Id;
                    protectorIF3.RemoveExtensionGroup(sId);
                }
            }
        }

        /// <summary>
        /// Removes only protector groups whose ID appears in dega; null entries are skipped and IDs
        /// compare case-sensitively.
        /// </summary>
        public static void ClearExtensionGroups(VProAuto.IProtectorAuto protector, DisplayExtensionGroup[] dega)
        {
            VProAuto.IProtectorAuto3 protectorIF3 = protector as VProAuto.IProtectorAuto3;
            if (protectorIF3 != null)
            {
                Array groups = (Array)protectorIF3.ExtensionGroups;
                foreach (FileBackup.ExtensionGroup group in groups)
                {
                    string sId = group.Id;
                    for (int i = 0; i < dega.Length; i++)
                    {
                        if (dega[i] != null && dega[i].Id == sId)
                        {
                            protectorIF3.RemoveExtensionGroup(sId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first source volume's location stands for the job's backup location; a null job or
        /// volume list gives null, and an empty list makes the index throw.
        /// </summary>
        public static VProObj.IImageLocation GetBackupLocationObject(VProObj.IImageJob ij)
        {
            VProObj.IImageLocation iLocBackup = null;
            if (ij != null)
            {
                Object[] oaSourceVolumes = (Object[])ij.Volumes;
                if (oaSourceVolumes != null)
                {
                    iLocBackup = ij.get_Location((String)oaSourceVolumes[0]);
                }
            }

            return iLocBackup;
        }

        public static string GetBackupLocation(VProObj.ImageJob ij)
        {
            string location = null;
            VProObj.IImageLocation iLocBackup = GetBackupLocationObject(ij);
            location = VProUtils.GetLocationDisplayPath(iLocBackup);
            return location;
        }

        public static string GetDisplayBackupPath(
            VProConnection conn,
            VProObj.ImageJob ij
            )
        {
            string pathLabel = null;

            VProObj.IImageLocation locBackup = GetBackupLocationObject(ij);
            // The root text comes from the connection's view of the first volume's location.
            pathLabel = VProUtils.GetLocationDisplayRootText(conn, locBackup);

            return pathLabel;
        }

        public static void SetDefaultBackupLocation(VProConnection vProConn, VProObj.ImageJob ij, string sFolder)
        {
            try
            {
                bool bLocationNullOrEmpty = false;
                // Acts only when the protector has no default location or its folder path is
                // empty; an existing default is never replaced.
                VProObj.IImageLocation defaultLocation = vProConn.Protector.DefaultImageLocation as VProObj.IImageLocation;
                if (defaultLocation == null)
                {
                    bLocationNullOrEmpty = true;
                }
                else
                {
                    VProObj.FolderLocation defaultFolderLocation = defaultLocation as VProObj.FolderLocation;
                    if (defaultFolderLocation != null &&
                        defaultFolderLocation.Path.Length == 0)
                    {
                        bLocationNullOrEmpty = true;
                    }
                }
                if (bLocationNullOrEmpty == true)
                {
                    // Without a folder, the job's backup location is copied with its file spec
                    // cleared, so only the folder becomes the default.
                    if (sFolder == null)
                    {
                        VProObj.IImageLocation loc = GetBackupLocationObject(ij);
                        if (loc != null)
                        {
                            VProObj.FolderLocation nLoc = (VProObj.FolderLocation)loc.Copy();
                            nLoc.FileSpec = string.Empty;
                            try
                            {
                                vProConn.Protector.DefaultImageLocation = nLoc;
                            }
                            catch { }
                        }
                    }
                    else if (sFolder.Length > 0)
                    {
                        // With a folder, GetLocationType picks the template and may rewrite
                        // sFolder, for example a mapped drive to a UNC path, before it becomes the
                        // path.
                        VProObj.FolderLocation template = GetLocationType(vProConn, ref sFolder);
                        if (template != null)
                        {
                            VProObj.FolderLocation nLoc = (VProObj.FolderLocation)template.Copy();
                            nLoc.Path = sFolder;
                            // Network and optical locations are never stored as the default; an
                            // empty folder string changes nothing.
                            if (!(nLoc is VProObj.INetworkLocation || nLoc is VProObj.OpticalLocation))
                            {
                                try
                                {
                                    vProConn.Protector.DefaultImageLocation = nLoc;
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Other failures are passed to the connection, which decides how to handle the
                // lost or failed connection.
                vProConn.ValidateConnection(e);
            }
        }

        public static bool IsNortonProduct()
        {
            bool bRetVal = false;
            // True only when the running executable's path, lower-cased, ends with "uimain.exe";
            // "C:\App\UIMain.exe" qualifies.
            if (Application.ExecutablePath.ToLower().EndsWith("uimain.exe") == true)
            {
                bRetVal = true;
            }
            return bRetVal;
        }

        /// <summary>
        /// Returns the nearest existing ancestor of sPath, not sPath itself. Example: for D:\a\b\c
        /// with only D:\a present it checks D:\a\b, recurses, and returns D:\a. Null input, or
        /// reaching a root whose parent is null, gives null.
        /// </summary>
        private static string FindLivingParent(string sPath)
        {
            string retVal = null;
            if (sPath != null)
            {
                DirectoryInfo parent = Directory.GetParent(sPath);
                if (parent != null)
                {
                    if (parent.Exists == false)
                    {
                        retVal = FindLivingParent(parent.FullName);
                    }
                    else
                    {
                        retVal = parent.FullName;
                    }
                }
            }
            return retVal;
        }

        public static bool ValidateLocation(VProConnection vProConn, Form parentForm, VProObj.FolderLocation fLoc, VProObj.LocationConstraints constraints, ref bool bCreateFolder, string sDefaultFolder)
        {
            // Uses the built-in disk-space message, allows continuing after a space warning, and
            // does not ignore credential errors.
            return ValidateLocation(vProConn, parentForm, fLoc, constraints, ref bCreateFolder, sDefaultFolder, null, true);
        }

        public static bool ValidateLocation(VProConnection vProConn, Form parentForm, VProObj.FolderLocation fLoc, VProObj.LocationConstraints constraints, ref bool bCreateFolder, string sDefaultFolder, string sSizeCheckFailMsg, bool bSizeCheckContinue)
        {
            bool isValidLocation = false;
            // Discards whether validation itself passed and returns only the overall accept
            // result.
            return ValidateLocation(vProConn, parentForm, fLoc, constraints, ref bCreateFolder, sDefaultFolder, sSizeCheckFailMsg, bSizeCheckContinue, false, ref isValidLocation);
        }

        public static bool ValidateLocation(VProConnection vProConn, Form parentForm, VProObj.FolderLocation fLoc, VProObj.LocationConstraints constraints, ref bool bCreateFolder, string sDefaultFolder, string sSizeCheckFailMsg, bool bSizeCheckContinue, bool bIgnoreCredentialsErrors, ref bool isValidLocation)
        {
            // Retries validation until it is accepted or a refused case breaks out. bLocOK means
            // the caller may go ahead, while isValidLocation is true only when ValidateLocation
            // itself raised no error.
            bool bLocOK = false;
            string sFolder = fLoc.Path;

            while (!bLocOK)
            {
                try
                {
                    isValidLocation = false;
                    vProConn.Protector.ValidateLocation(fLoc, constraints);
                    isValidLocation = bLocOK = true;
                }
                catch (COMException e)
                {
                    uint errorCode = (uint)e.ErrorCode;

                    // file already exists
                    if (errorCode == 0x80070050)
                    {
                        // This code counts as acceptable right away, with isValidLocation left
                        // false.
                        bLocOK = true;
                    }
                    // disk full
                    else if (errorCode == 0x80070070)
                    {
                        // The built-in disk-space message names the required size; Yes clears
                        // RequiredSizeMB and retries, so the size check no longer fails.
                        if(sSizeCheckFailMsg == null)
                        {
                            if (fLoc is VProObj.IOstLocation)
                            {
                                sSizeCheckFailMsg = StringTable.Format("ERR_OST_INSUFFICIENT_SPACE_CONTINUE", constraints.RequiredSizeMB);
                            }
                            else
                            {
                                sSizeCheckFailMsg = StringTable.Format("ERR_INSUFFICIENT_SPACE_CONTINUE", constraints.RequiredSizeMB);
                            }

                            if (DialogResult.Yes != 
                                AlertDialog.Show(parentForm, sSizeCheckFailMsg,
                                parentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                break;
                            }
                            constraints.RequiredSizeMB = 0;
                        }
                        else
                        {

                            // A caller's message is a format string filled with the required size,
                            // for example 500 MB; without bSizeCheckContinue it is shown with OK
                            // only and validation fails.
                            sSizeCheckFailMsg = StringTable.Format(sSizeCheckFailMsg,
                                constraints.RequiredSizeMB);
                            if(bSizeCheckContinue)
                            {
                                if (DialogResult.Yes != 
                                    AlertDialog.Show(parentForm, sSizeCheckFailMsg,
                                    parentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                                {
                                    break;
                                }
                                constraints.RequiredSizeMB = 0;
                            }
                            else
                            {
                                AlertDialog.Show(parentForm, sSizeCheckFailMsg,
                                    parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                        }
                    }
                    // Read Only not supported
                    else if (errorCode == 0x80070013 || errorCode == 0x800706F9 || errorCode == 0xE7D1001D)
                    {
                        // Read-only destinations are refused outright, and the message names the
                        // folder as typed.
                        Result r = new Result("ERR_READ_ONLY_NOT_SUPPORTED", sFolder);
                        VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, r, VProUtils.GetErrorMessage(e.Message, false), VProUtils.MessageFlags.Error);
                        break;
                    }
                    // unsupported device
                    else if (errorCode == 0xE7D10026)
                    {
                        Result r = new Result("ERR_DEVICE_NOT_SUPPORTED", sFolder);
                        VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, r, VProUtils.GetErrorMessage(e.Message, false), VProUtils.MessageFlags.Error);
                        break;
                    }
                    // access denied
                    else if (errorCode == 0xE7D1000B || errorCode == 0xE7D10041)
                    {
                        // For network locations the question reads credentials may be blank; Yes
                        // stops with false, while No, or ignoring credential errors, accepts the
                        // location.
                        if (fLoc is VProObj.NetworkLocation)
                        {
                            if (!bIgnoreCredentialsErrors)
                            {
                                string msg = VProUtils.GetErrorMessage(e.Message, false);
                                msg += "\r\n\r\n" + StringTable.GetString("ERR_CREDENTIALS_BLANK");
                                if (DialogResult.Yes == 
                                    AlertDialog.Show(parentForm, msg,
                                    parentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
                                {
                                    break;
                                }
                            }
                            bLocOK = true;
                        }
                        else
                        {
                            // Other locations with access denied show a no-permissions warning and
                            // fail.
                            string msg = VProUtils.GetErrorMessage(e.Message, false);
                            msg += "\r\n\r\n" + StringTable.GetString("MSG_NO_PERMISSIONS");
                            AlertDialog.Show(parentForm, msg, parentForm.Text, 
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            break;
                        }
                    }
                    // unspecified failure: just prompt user regardless of the offsite or image location
                    else if (errorCode == 0x80004005)
                    {
                        // The user may accept the location despite the error; declining returns
                        // false.
                        string msg2 = VProUtils.GetErrorMessage(e.Message, false);
                        msg2 += "\r\n\r\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                        if (DialogResult.Yes !=
                            AlertDialog.Show(parentForm, msg2, parentForm.Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            break;
                        }
                        bLocOK = true;
                    }
                    else
                    {
                        string msg = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" + VProUtils.GetErrorMessage(e.Message, false);
                        msg += "\n\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                        if (DialogResult.Yes != AlertDialog.Show(parentForm, msg,
                            parentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error))
                        {
                            break;
                        }
                        bLocOK = true;
                    }

                }
                catch (UnauthorizedAccessException ex)
                {
                    // An access exception from the protector fails without a question.
                    Result r = new Result("MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(parentForm.Handle, parentForm.Text, r, ex.Message, VProUtils.MessageFlags.Error);
                    break;
                }
                catch (ArgumentException e)
                {
                    // Argument errors show the settings error and fail.
                    string msg = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" + VProUtils.GetErrorMessage(e.Message, false);
                    AlertDialog.Show(parentForm, msg, parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                catch (DirectoryNotFoundException)
                {
                    // A missing folder is confirmed with the user unless it is the default folder,
                    // compared with a trailing backslash on both sides and ignoring case, so
                    // "D:\Backups" matches "d:\backups\".
                    if (!bCreateFolder)
                    {
                        bool bShowMsg = true;
                        if (sDefaultFolder != null && String.Compare(SlashAppend(sFolder), SlashAppend(sDefaultFolder), true) == 0)
                        {
                            bShowMsg = false;
                        }
                        if (bShowMsg && DialogResult.Yes !=
                            AlertDialog.Show(parentForm, StringTable.Format("ERR_DIRECTORY_DOESNOT_EXIST", sFolder),
                            parentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            break;
                        }
                        // Creating the folder is left to the caller through the ref flag; this
                        // method does not create it.
                        bCreateFolder = true;

                    }
                    // The retry validates in read context, which is not expected to fail for a
                    // folder still to be created.
                    constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_READ;
                    continue;

                }
                catch (Exception e)
                {
                    string msg = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" + VProUtils.GetErrorMessage(e.Message, false);
                    msg += "\n\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                    if (DialogResult.Yes != AlertDialog.Show(parentForm, msg,
                        parentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Error))
                    {
                        break;
                    }
                    // Accepting after an unknown exception ends the loop with true.
                    bLocOK = true;
                    break;
                }
            }
            return bLocOK;
        }

        #region Path construction methods (should eventually migrate to ProductUtils
        public static string SlashAppend(string sPath)
        {
            // Appends a backslash if missing: "C:\x" becomes "C:\x\"; a trailing forward slash is
            // not recognized, so "C:\x/" becomes "C:\x/\".
            if (!sPath.EndsWith(@"\"))
            {
                sPath += "\\";
            }
            return sPath;
        }

        public static string TrimSlash(string sPath)
        {
            // Removes every trailing backslash and forward slash, so "C:\x\\/" becomes "C:\x" and
            // "C:\" becomes "C:".
            sPath = sPath.TrimEnd(new char[] { '\\', '/'});
            return sPath;
        }

        #endregion

        public static VProObj.Image GetImageForFile(IWin32Window owner, VProAuto.IProtectorAuto4 protector4, string ID, ref string encryptedPassword, ref VProObj.IImageLocation imageLocation, string titleText)
        {
            string sUserName = "";
            bool bIgnored = false;
            // The user name and ignored flag are throwaway values; only the image, password and
            // location reach the caller.
            return UIMainUtils.GetImageForFile(owner, protector4, ID, ref encryptedPassword, ref sUserName, ref imageLocation, titleText, ref bIgnored, true);
        }

        public static bool IsFileExists(VProConnection conn, ref VProObj.IImageLocation iLoc)
        {
            bool bFileFound = false;
            try
            {
                VProObj.LocationConstraints constraints = new VProObj.LocationConstraintsClass();
                constraints.Filename = iLoc.DisplayFilename;
                // No context is set, so validation only tests the named file.
                constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_NONE;
                try
                {
                    conn.Protector.ValidateLocation(iLoc, constraints);
                }
                catch (COMException e)
                {
                    // The file counts as found only when validation throws this code; a validation
                    // that completes without error leaves the result false.
                    if (e.ErrorCode == unchecked((int)0x80070050))
                    {
                        bFileFound = true;
                    }
                }
                catch (Exception)
                {
                    bFileFound = false;
                }
            }
            catch
            {
            }
            return bFileFound;
        }

        public static String GetDefaultDisplayNameForJob(VProConnection a_conn, VProObj.ImageJob a_ImageJob)
        {
            String sName = "";
            // Builds the default job name from the display text of each source volume joined with
            // ", "; IDs the connection cannot resolve are skipped.
            if (a_conn == null || a_ImageJob == null)
            {
                return sName;
            }

            try
            {
                Object[] volumes = (Object[])a_ImageJob.Volumes;
                if (volumes != null)
                {
                    StringBuilder sb = new StringBuilder();
                    VProObj.Volume volume;
                    foreach (String id in volumes)
                    {
                        volume = a_conn.GetVolume(id);
                        if (volume != null)
                        {
                            if (sb.Length != 0)
                            {
                                sb.Append(", ");
                            }
                            sb.Append(VProUtils.GetVolumeDisplayText(volume));
                        }
                    }
                    sName = StringTable.Format("MSG_DEFAULT_IMAGE_JOB_NAME", sb.ToString());
                }
            }
            catch
            {
                // Any failure gives an empty name.
                sName = "";
            }
            return sName;
        }

        public static String GetUniqueDefaultDisplayNameForJob(VProConnection a_conn, VProObj.ImageJob a_ImageJob, String a_sJobName)
        {
            // Null connection or job returns the given name unchanged, even when it is empty.
            String sRetVal = a_sJobName;

            if (a_ImageJob == null || a_conn == null)
            {
                return sRetVal;
            }

            if (a_sJobName == null || a_sJobName.Length < 1)
            {
                // An empty name is replaced by the default name built from the job's volumes.
                sRetVal = GetDefaultDisplayNameForJob(a_conn, a_ImageJob);
            }

            try
            {
                if (sRetVal != "")
                {
                    int ctr = 1;
                    bool bDone = true;
                    // The suffix is always added to the base name, so the candidates are "Name
                    // (2)", "Name (3)" and so on, never "Name (2) (3)".
                    String format = sRetVal + " ({0})";

                    VProObj.ImageJob[] aIJ = a_conn.Jobs;

                    if (aIJ != null)
                    {
                        // bDone is true while the last pass found another job, with a different
                        // ID, whose name matches ignoring case; the job itself never counts as a
                        // clash.
                        while (bDone)
                        {
                            bDone = false;
                            foreach (VProObj.ImageJob ij in aIJ)
                            {
                                if (a_ImageJob.ID != ij.ID &&
                                    String.Compare(sRetVal, ij.DisplayName, true) == 0)
                                {
                                    bDone = true;
                                    break;
                                }
                            }
                            if (bDone)
                            {
                                ++ctr;
                                sRetVal = String.Format(format, ctr);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure returns an empty name.
                sRetVal = "";
            }

            return sRetVal;
        }

        /// <summary>
        /// Marker text meaning no command file; AssignCommandFile compares against it with case
        /// sensitivity.
        /// </summary>
        public static String COMMAND_FILE_NONE = "<none>";

        public static void AssignCommandFile(VProObj.ImageJob imgJob, string sName, string sCommandFile, int nTimeout, bool bIsNetwork, UCtrlNetCredentials netCredentialsControl, string path, bool readOnly)
		{
			// Choosing the marker clears the named command file slot on the job.
			if(String.Compare(sCommandFile, COMMAND_FILE_NONE, false) == 0)
			{
				imgJob.set_CommandFile(sName, null);
				return;
			}

			VProObj.CommandFile cmdFile = new VProObj.CommandFileClass();
			cmdFile.Filename = sCommandFile;
			cmdFile.Timeout = nTimeout;
			cmdFile.Name = sName;

            // Read-only jobs skip drive mapping and credentials but still receive the command file
            // with the given path.
            if (!readOnly)
            {
                if (bIsNetwork)
                {
                    try
                    {
                        // A drive-letter path is converted to UNC, so "Z:\scripts" with Z: mapped
                        // to \\srv\share becomes "\\srv\share\scripts".
                        if (!path.StartsWith(@"\\"))
                        {
                            string tempFolder = NetGetConnection(path.Substring(0, 2));
                            path = path.Replace(path.Substring(0, 2), tempFolder);
                        }
						VProObj.ICommandFile2 cmdFile2 = (VProObj.ICommandFile2)cmdFile;
						cmdFile2.NetworkUser = netCredentialsControl.UserName;
						// The control's password goes to the encrypted or plain password property
						// depending on whether it is already encrypted.
						if(netCredentialsControl.IsPasswordEncrypted())
						{
							cmdFile2.EncryptedPassword = netCredentialsControl.Password;
						}
						else
						{
							cmdFile2.NetworkPassword = netCredentialsControl.Password;
						}
                    }
                    catch
                    { }
                }
            }
			
			// The folder is set whether or not mapping succeeded, and the command file then
			// replaces whatever the job held under sName.
			cmdFile.Folder = path;

			imgJob.set_CommandFile(sName, cmdFile);
		}
		#endregion
	}
}
