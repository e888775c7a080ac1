/*
 * Runs the desktop client's startup sequence. A named mutex allows a single instance, so a second
 * launch only signals the existing window and returns. Main uses CheckStartup to test network
 * connectivity and parse command-line switches, swaps in a staged launcher update if one is
 * present, then creates the exception reporter and runs the main form. Static fields hold strings
 * resolved through MessageStrings at type initialization, the document handler table, and shared
 * state such as CommandFlags and AppVersion that argument parsing can change. After the form
 * closes, temporary files are deleted, and the finally block releases the mutex and kills the
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LanmeRia;
using System.Diagnostics;
using MelvoVik;
using MelvoVik.CheckModel;
using System.Runtime.InteropServices;
using Ionic.Zip;
using MelvoVik.HWP;
using MelvoVik.PPT2007;
using MelvoVik.Excel2007;

namespace AboutBox
{
    static class Startup
    {
        #region 상수
        internal static string LoginUrl = MessageStrings.Get(1001); //변경금지
        internal static string AppTitle = MessageStrings.Get(1018);
        internal static string AppName = MessageStrings.Get(1018);
        internal static string AppVersion = MessageStrings.Get(1055);
        internal static string InstanceMutexName = MessageStrings.Get(1070);
        internal static string ProductName = MessageStrings.Get(1095);
        internal static string ProductUpdateUrl = MessageStrings.Get(1126);
        internal static string SettingsFile = MessageStrings.Get(1157);
        internal static string ConfigFile = MessageStrings.Get(1168);
        internal static string LogFile = MessageStrings.Get(1179);
        /// <summary>
        /// Passed as the first argument to ExceptionReporter.ShowException in Main's generic catch
        /// block.
        /// </summary>
        internal static string ExceptionContext = null;
        internal static string PendingPayload = null;
        internal static string PendingToken = null;
        internal static string PendingMessage = null;
        internal static List<Book> Books = null;
        internal static string ServerUrl = MessageStrings.Get(1294);
        /// <summary>
        /// Concatenated ahead of the method name in the reported error text; a null value simply
        /// contributes nothing to the string.
        /// </summary>
        internal static string ErrorPrefix = null;
        internal static string ErrorHandlerKey = null;
        internal static GoogleAnalyticsTracker.Simple.SimpleTracker Tracker = new
          GoogleAnalyticsTracker.Simple.SimpleTracker(MessageStrings.Get(1369), MessageStrings.Get(1396));
        /// <summary>
        /// Depends on ProductName and ProductUpdateUrl being set already. Static initializers run
        /// in declaration order, so moving this field above them would pass nulls.
        /// </summary>
        internal static EncryptedZipReader ProductInfoInstance =
            new EncryptedZipReader(MessageStrings.Get(1475), ProductName, ProductUpdateUrl);
        internal static Dictionary<string, string> ExtensionMap = new Dictionary<string, string>() {
              { MessageStrings.Get(1496), MessageStrings.Get(1513) }
            , { MessageStrings.Get(1560), MessageStrings.Get(1577) }
            , { MessageStrings.Get(1610), MessageStrings.Get(1627) }
            , { MessageStrings.Get(1660), MessageStrings.Get(1677) } };
        /// <summary>
        /// Six entries, with each of the three handler types appearing twice. Each pair differs
        /// only in the third and fifth arguments, and every entry shares ProductInfoInstance.
        /// </summary>
        internal static List<CheckConfig> DocumentHandlers = new List<CheckConfig>() {
			  new CheckConfig(typeof(Excel),
                    new[] { MessageStrings.Get(1716), MessageStrings.Get(1745), MessageStrings.Get(1766) }, 
                    MessageStrings.Get(1793), 
                    new[] { MessageStrings.Get(1818), MessageStrings.Get(1835) }, 
                    MessageStrings.Get(1852), null, MessageStrings.Get(1913), ProductInfoInstance, 
                    MessageStrings.Get(1948), MessageStrings.Get(1977))
            , new CheckConfig(typeof(PowerPoint),
                    new[] { MessageStrings.Get(1716), MessageStrings.Get(1745), MessageStrings.Get(2002) }, 
                    MessageStrings.Get(2025), 
                    new[] { MessageStrings.Get(1818), MessageStrings.Get(2056) }, 
                    MessageStrings.Get(2073), null, MessageStrings.Get(2130), ProductInfoInstance, 
                    MessageStrings.Get(2171), MessageStrings.Get(2196))
            , new CheckConfig(typeof(HWP),
                    new[] { MessageStrings.Get(1716), MessageStrings.Get(2217) }, 
                    MessageStrings.Get(2238), 
                    new[] { MessageStrings.Get(1818), MessageStrings.Get(2263) }, 
                    MessageStrings.Get(2280), null, MessageStrings.Get(2337), ProductInfoInstance, 
                    MessageStrings.Get(2368), MessageStrings.Get(2393))
			, new CheckConfig(typeof(Excel),
                    new[] { MessageStrings.Get(1716), MessageStrings.Get(1745), MessageStrings.Get(1766) }, 
                    MessageStrings.Get(2414), 
                    new[] { MessageStrings.Get(1818), MessageStrings.Get(1835) }, 
                    MessageStrings.Get(2439), null, MessageStrings.Get(1913), ProductInfoInstance, 
                    MessageStrings.Get(1948), MessageStrings.Get(1977))
            , new CheckConfig(typeof(PowerPoint),
                    new[] { MessageStrings.Get(1716), MessageStrings.Get(1745), MessageStrings.Get(2002) }, 
                    MessageStrings.Get(2500), 
                    new[] { MessageStrings.Get(1818), MessageStrings.Get(2056) }, 
                    MessageStrings.Get(2531), null, MessageStrings.Get(2130), ProductInfoInstance, 
                    MessageStrings.Get(2171), MessageStrings.Get(2196))
            , new CheckConfig(typeof(HWP),
                    new[] { MessageStrings.Get(1716), MessageStrings.Get(2217) }, 
                    MessageStrings.Get(2588), 
                    new[] { MessageStrings.Get(1818), MessageStrings.Get(2263) }, 
                    MessageStrings.Get(2613), null, MessageStrings.Get(2337), ProductInfoInstance, 
                    MessageStrings.Get(2368), MessageStrings.Get(2393))
        };
        internal static string PlayerPath = MessageStrings.Get(2670);
        internal static string ConfigUrl = MessageStrings.Get(2789);
        internal static string InstallDirectory = MessageStrings.Get(2900);
        internal static string UpdateUrl = MessageStrings.Get(3388);
        internal static string DownloadDirectory = MessageStrings.Get(3520);
        #endregion

        #region 변수
        /// <summary>
        /// Stays null until Main builds it after the update check. Main's catch tests for null
        /// because failures before that point, such as the offline check, reach the handler with no
        /// reporter.
        /// </summary>
        internal static ExceptionCollector ExceptionReporter = null;
        /// <summary>
        /// Both flags start false. ParseArguments can only clear the first flag and set the second.
        /// </summary>
        internal static Dictionary<string, bool> CommandFlags = new Dictionary<string, bool> { { MessageStrings.Get(838), false }
                                                                                            , { MessageStrings.Get(861), false } };
        #endregion


        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern int SendMessage(int windowHandle, uint message, int wParam, int lParam);

        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        static extern bool InternetGetConnectedState(out int description, int reserved);
        /// <summary>
        /// Sent to the running instance's window when a second launch is detected. The receiving
        /// form has to handle this same message value.
        /// </summary>
        private const int ActivateMessage = 1025;
        private const string LauncherName = "Launcher";
        private const string LauncherExe = "Launcher.exe";
        private const string LauncherUpdate = "Launcher.update";
        internal const string AutoUpdateArgument = "-launchByAutoUpdate";
        internal const string LoginNeededKey = "IsLoginNeed";
        internal const string ClearCacheKey = "ClearCache";

        /// <summary>
        /// Requires both the staged update file and the current launcher file to exist. It waits
        /// for the first process with the launcher's name to exit (only processes[0]), replaces the
        /// executable, deletes the update file and restarts the launcher with the rebuilt
        /// arguments. Returning true makes Main exit without showing the form. Returns false when
        /// either file is missing.
        /// </summary>
        private static bool ApplyLauncherUpdate(string[] args)
        {
            string launcherPath = Path.Combine(ApplicationDirectory, MessageStrings.Get(441));
            string updatePath = Path.Combine(ApplicationDirectory, MessageStrings.Get(466));

            if (File.Exists(updatePath) && File.Exists(launcherPath))
            {
                var processes = Process.GetProcessesByName(MessageStrings.Get(497));
                if(processes.Length > 0)
                    processes[0].WaitForExit();

                // The old file is deleted first because File.Copy without overwrite throws if the
                // destination already exists.
                File.Delete(launcherPath);
                File.Copy(updatePath, launcherPath);
                File.Delete(updatePath);
                // Once this returns, Main's finally block kills the current process, so the new
                // launcher keeps running alone.
                Process.Start(launcherPath, BuildArguments(args));
                
                return true;
            }
                return false;
        }

        /// <summary>
        /// Joins the arguments into one string, putting string 553 before each one. It skips any
        /// argument equal to string 514, the marker ParseArguments treats as a proper launch.
        /// Example: {"a", marker, "b"} gives prefix+"a"+prefix+"b". Null or empty input gives an
        /// empty string.
        /// </summary>
        private static string BuildArguments(params string[] args)
        {
            StringBuilder builder = new StringBuilder();
            if (args != null)
            {
                foreach (string arg in args)
                {
                    if (arg == MessageStrings.Get(514))
                        continue;
                    builder.Append(MessageStrings.Get(553) + arg);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Fire-and-forget. Callers cannot await an async void method, and the empty catch swallows
        /// any tracker failure so analytics never throws into the caller.
        /// </summary>
        internal async static void TrackEventAsync(string eventCategory
            , string eventAction, string eventLabel)
        {
            try
            {
                await Tracker.TrackEventAsync(eventCategory, eventAction, eventLabel);
            }
            catch (Exception) { }
        }

        internal async static void TrackScreenviewAsync(string screenName)
        {
            try
            {
                // AppVersion may already have been replaced by a version switch from the command
                // line.
                await Tracker.TrackScreenviewAsync(AppName, InstanceMutexName, AppVersion, string.Empty, screenName);
            }
            catch(Exception) { }
        }

        /// <summary>
        /// Recomputed on every access from the executable's path. It gives the directory holding
        /// the running program, not the working directory.
        /// </summary>
        internal static string ApplicationDirectory
        {
            get
            {
                return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            }
        }
        /// <summary>
        /// 해당 애플리케이션의 주 진입점입니다.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            bool createdNew;
            // The mutex is requested as initially owned, so only the first instance owns it and
            // later releases it in finally.
            Mutex mutex = new Mutex(true, InstanceMutexName, out createdNew);
            if (!createdNew)
            {
                // Looks up the first instance's window by its title. If no window matches, the
                // handle is zero.
                int windowHandle = (int)FindWindow(null, AppTitle);
                SendMessage(windowHandle, ActivateMessage, 0, 0);
                return;
            }
            Log.CreateLog(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), MessageStrings.Get(556)));
            try
            {
                // CheckStartup throws ApplicationException when offline and returns false when the
                // launch marker is absent. In that case nothing runs and control falls through to
                // finally.
                if (CheckStartup(args))
                {
                    if (ApplyLauncherUpdate(args))
                        return;
                    ExceptionReporter = new ExceptionCollector(new ExceptionCollector.SentryParam
                    {
                        sentryUri = MessageStrings.Get(571),
                        title = AppTitle,
                        version = AppVersion
                    });
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    LanmeRia.WebLoginForm.ClearCookie();
                    // Blocks until the main form closes. Temporary file cleanup runs only after a
                    // normal close.
                    Application.Run(new ITQForm());
                    DeleteTemporaryFiles();
                }
            }
            catch(ApplicationException ae) {
                // Expected startup failures, such as having no network, are only shown to the
                // user. They are neither logged nor reported.
                MessageBox.Show(ae.Message, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex) {
                // Unexpected failures are logged with their stack trace and tracked as a screen
                // view. They are also reported when the reporter was already created.
                Log.WriteLine(MessageStrings.Get(719) + ex.Message + MessageStrings.Get(744) + ex.StackTrace);
                TrackScreenviewAsync(MessageStrings.Get(749));
                if (ExceptionReporter != null)
                    ExceptionReporter.ShowException(ExceptionContext, ErrorPrefix + System.Reflection.MethodBase.GetCurrentMethod().Name + MessageStrings.Get(778) + ex.Message, ex, null, Log.LogFilename, ErrorHandlerKey);
            }
            finally {
                // Runs on every path inside try, including the update return and the
                // missing-marker case, but not the second-instance return, which happens before
                // try. Kill ends the process at once and may cut off tracking calls still in
                // flight.
                LanmeRia.WebLoginForm.ClearCookie();
                mutex.ReleaseMutex();
                Process.GetCurrentProcess().Kill();
            }
        }

        public static bool IsNetworkConnected()
        {
            int description;
            // Only the boolean result is used; the connection description flags are discarded.
            return InternetGetConnectedState(out description, 0);
        }

        /// <summary>
        /// Splits each argument on ':' and uppercases the part before the first colon for the
        /// switch comparisons. The launch marker, however, is compared against the whole argument
        /// unchanged. Example: "x:1.2" gives key "X"; if that matches string 798, AppVersion
        /// becomes "1.2". Only parts[1] is used, so any text after a second colon is dropped. With
        /// no arguments, the method returns false.
        /// </summary>
        private static bool ParseArguments(string[] args)
        {
            bool launched = false;
            foreach (string arg in args)
            {
                string[] parts = arg.Split(':');
                string key = parts[0].ToUpper();
                if (key == MessageStrings.Get(781))
                    CommandFlags[MessageStrings.Get(838)] = false;
                else if (key == MessageStrings.Get(798))
                {
                    // Without a colon, parts has one element and AppVersion keeps its previous
                    // value.
                    if (parts.Length > 1) AppVersion = parts[1];
                }
                else if (key == MessageStrings.Get(815))
                    CommandFlags[MessageStrings.Get(861)] = true;
                else if (arg == MessageStrings.Get(514))
                    launched = true;
            }
            return launched;
        }

        private static bool CheckStartup(string[] args)
        {
            // The network check comes first, so an offline machine gets the error even when the
            // launch marker is missing.
            if (!IsNetworkConnected())
                throw new ApplicationException(MessageStrings.Get(882));
            if (!ParseArguments(args))
                return false;
            return true;
        }

        private static void DeleteTemporaryFiles()
        {
            // Searches only the top level of local application data with two patterns. Each delete
            // has its own try so that one locked file does not stop the rest. An enumeration error
            // still propagates to Main's catch.
            foreach (string file in Directory.EnumerateFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), MessageStrings.Get(951)))
                try
                {
                    File.Delete(file);
                }
                catch { }
            foreach (string file in Directory.EnumerateFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), MessageStrings.Get(978)))
                try
                {
                    File.Delete(file);
                }
                catch { }
        }
    }
}
