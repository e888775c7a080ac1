/*
 * Entry point that allows one instance at a time. A second launch sends a private message to the
 * window of the one already running and exits. When the internet check passes, it deletes matching
 * leftover files from the application folder and runs the update form modally. The form's outcome
 * reaches this code through the static IsCanceled and Product properties. After the form closes,
 * unless it was canceled, the updater executable starts with the original arguments and, when
 * known, the product version. If that launch fails, an error box is shown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace UpdateLauncher
{
    static class Program
    {
        /// <summary>
        /// 1025 is WM_USER + 1, a private window message value.
        /// </summary>
        private const int ActivateMessage = 1025;

        private const string LaunchByAutoUpdateArgument = "-launchByAutoUpdate";

        internal const string UpdateMutexName = "Launcher.update";

        private static MelvoVik.ProductInfo product;

        private static bool isCanceled;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow([In] string className, [In] string windowName);

        [DllImport("user32.dll")]
        private static extern int SendMessage(int hWnd, uint msg, int wParam, int lParam);

        /// <summary>
        /// These strings are looked up by index in StringTable once, when the type is first
        /// initialized.
        /// </summary>
        internal static string WindowTitle = StringTable.Get(206);

        internal static string MutexName = StringTable.Get(249);

        internal static string AlternateTitle = StringTable.Get(284);

        internal static string UpdaterFileName = StringTable.Get(299);

        internal static string FallbackText = StringTable.Get(314);

        internal static MelvoVik.ProductInfo Product
        {
            get
            {
                return product;
            }
            set
            {
                product = value;
            }
        }

        internal static bool IsCanceled
        {
            get
            {
                return isCanceled;
            }
            set
            {
                isCanceled = value;
            }
        }

        internal static String AppDirectory
        {
            get
            {
                // Resolves the folder from the running module's path, so a different working
                // directory does not change it.
                return Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            }
        }

        /// <summary>
        /// Returns the table prefix followed by a separator and each argument in order. For
        /// example, {"a","b"} gives prefix+sep+"a"+sep+"b", while null or empty args give only the
        /// prefix.
        /// </summary>
        private static String BuildArguments(params String[] args)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(StringTable.Get(1));
            if (args != null)
            {
                foreach (String arg in args)
                {
                    builder.Append(StringTable.Get(40) + arg);
                }
            }
            return builder.ToString();
        }

        [STAThread]
        static void Main(String[] args)
        {
            bool createdNew;
            // The mutex is requested as initially owned. createdNew is false when another process
            // already holds this name.
            Mutex mutex = new Mutex(true, MutexName, out createdNew);
            if (!createdNew)
            {
                SendMessage((int)FindWindow(null, WindowTitle), ActivateMessage, 0, 0);
                return;
            }
            IsCanceled = false;
            // When offline, no form runs and IsCanceled stays false, so the updater is still
            // started.
            if (MelvoVik.Patch.IsConnectedToInternet())
            {
                foreach (string file in Directory.EnumerateFiles(AppDirectory, StringTable.Get(43)))
                {
                    try
                    {
                        // Files that cannot be deleted, for example because they are in use, are
                        // left in place.
                        File.Delete(file);
                    }
                    catch (Exception)
                    {
                    }
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MelvoVik.UpdateForm());
            }
            // The mutex is released before the updater process is started.
            mutex.ReleaseMutex();
            if (!IsCanceled)
            {
                try
                {
                    String arguments = BuildArguments(args);
                    if (Product != null)
                    {
                        // Product stays null unless code such as the update form assigned it, in
                        // which case no version is appended.
                        arguments += String.Format(StringTable.Get(62), Product.Version);
                    }
                    Process.Start(Path.Combine(AppDirectory, UpdaterFileName), arguments);
                }
                catch
                {
                    MessageBox.Show(StringTable.Get(89), WindowTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
    }
}
