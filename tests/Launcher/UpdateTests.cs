/*
 * Runs the update form against a loopback HTTP server and checks what lands in a temporary install
 * folder. Setup writes matching install and server trees that differ in content and write time.
 * Unless told not to, it also starts a background thread that serves the server tree once the gate
 * allows. Run resets Program's static state and blocks until the form closes. Dispose closes the
 * listener, which ends that thread, and deletes the tree.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelvoVik;
using UpdateLauncher;
using Xunit;

namespace Tests.Launcher
{
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// Installed Launcher.exe and Data/a.txt get Old and their server copies get New; b.txt is
        /// New on both sides, so it is the only file whose times match.
        /// </summary>
        static readonly DateTime Old = new DateTime(2020, 1, 1), New = new DateTime(2020, 6, 1);
        readonly string root = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
        readonly HttpListener server = new HttpListener();
        /// <summary>
        /// Starts set so replies go out at once; the cancel test resets it to hold every reply
        /// until Cancel has been clicked.
        /// </summary>
        readonly ManualResetEventSlim gate = new ManualResetEventSlim(true);
        string Config => Path.Combine(root, "install", "Launcher.exe.config");

        static void Write(string _path, string _text, DateTime _modified)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, _text);
            File.SetLastWriteTime(_path, _modified);
        }

        /// <summary>
        /// The update server serves root/server on 127.0.0.1, each answer waiting for the gate.
        /// Installed: Launcher.exe and Data/a.txt older than the server's, b.txt as new.
        /// </summary>
        void Setup(bool _serve = true)
        {
            // Port 0 makes the OS pick a free port, which is released so HttpListener can bind it;
            // without a server, port 1 is written instead, so the form finds no listener from this
            // class.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + (_serve ? ((IPEndPoint)probe.LocalEndpoint).Port : 1) + "/";
            probe.Stop();
            // Both configs list the same three files; {0} becomes 1.0 in the installed copy and
            // 2.0 on the server, which is the version the tests read back.
            string config = "<configuration><appSettings><add key='UpdateUrl' value='" + url + "'/><add key='Version' value='{0}'/></appSettings><files>"
                + "<add key='Launcher.exe' value='2020-06-01'/><add key='Data/a.txt' value='2020-06-01'/><add key='b.txt' value='2020-06-01'/></files></configuration>";
            foreach (var side in new[] { "install", "server" })
            {
                bool installed = side == "install";
                Write(Path.Combine(root, side, "Launcher.exe"), side + " launcher", installed ? Old : New);
                Write(Path.Combine(root, side, "Data/a.txt"), side + " a", installed ? Old : New);
                Write(Path.Combine(root, side, "b.txt"), side + " b", New);
                Write(Path.Combine(root, side, "Launcher.exe.config"), string.Format(config, installed ? "1.0" : "2.0"), New);
            }
            if (!_serve)
                return;
            server.Prefixes.Add(url);
            server.Start();
            new Thread(() =>
            {
                try
                {
                    // GetContext blocks for each request and throws once Dispose closes the
                    // listener, which the catch absorbs; the loop's third clause closes each
                    // response after its body is written.
                    for (HttpListenerContext c; (c = server.GetContext()) != null; c.Response.Close())
                    {
                        gate.Wait();
                        byte[] data = File.ReadAllBytes(Path.Combine(root, "server", c.Request.Url.AbsolutePath.TrimStart('/')));
                        c.Response.OutputStream.Write(data, 0, data.Length);
                    }
                }
                catch (Exception) { } // closed by Dispose
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// As Program.Main runs it.
        /// </summary>
        void Run(Action<Form> _onShown = null)
        {
            // Program's fields are static and outlive a single test, so they are reset before each
            // form run.
            Program.IsCanceled = false;
            Program.Product = null;
            var form = new UpdateForm(Config);
            if (_onShown != null)
                form.Shown += (s, e) => _onShown(form);
            Application.Run(form);
        }

        string Read(string _name) => File.ReadAllText(Path.Combine(root, "install", _name));

        [Fact]
        public void NewerFilesAreDownloadedAndProductIsSet()
        {
            Setup();
            Run();

            Assert.False(Program.IsCanceled);
            Assert.Equal("2.0", Program.Product.Version);
            Assert.Equal("server a", Read("Data/a.txt"));
            // The downloaded copy keeps the server's write time, not the time of the download.
            Assert.Equal(New, File.GetLastWriteTime(Path.Combine(root, "install", "Data/a.txt")));
            // b.txt has the same write time on both sides, so it is left alone.
            Assert.Equal("install b", Read("b.txt"));
            // The running launcher stays; its update waits for the main program to swap it in.
            Assert.Equal("install launcher", Read("Launcher.exe"));
            Assert.Equal("server launcher", Read("Launcher.update"));
            Assert.Equal("2.0", new ProductInfo(Config).Version);
        }

        [Fact]
        public void CancelStopsTheStartAndLeavesTheInstall()
        {
            Setup();
            // With the gate closed, no download can finish before Cancel is clicked.
            gate.Reset();
            Run(form =>
            {
                ((System.Windows.Forms.Button)form.Controls.Find("btnCancel", true)[0]).PerformClick();
                // Releasing the gate lets the held reply finish, so the serving thread is not left
                // waiting; by then Cancel has already been pressed.
                gate.Set();
            });

            Assert.True(Program.IsCanceled);
            Assert.Equal("install a", Read("Data/a.txt"));
            Assert.False(File.Exists(Path.Combine(root, "install", "Launcher.update")));
            Assert.Equal("1.0", new ProductInfo(Config).Version);
        }

        [Fact]
        public void ServerNotReachedKeepsTheInstalledProduct()
        {
            Setup(false);
            Run();

            Assert.False(Program.IsCanceled);
            Assert.Equal("1.0", Program.Product.Version);
            Assert.Equal("install a", Read("Data/a.txt"));
        }

        [Fact]
        public void InstallerStampsFilesWithTheShippedConfigDates()
        {
            string install = Path.GetDirectoryName(Config);
            Write(Path.Combine(install, "Launcher.exe"), "launcher", Old);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Launcher.exe.config"), Config);
            var installer = new MelvoVik.Installer { Context = new InstallContext() };
            // Setup passes the folder with a trailing separator.
            installer.Context.Parameters["targetDir"] = install + Path.DirectorySeparatorChar;

            // OnCommitting is protected on the base Installer, so it is called by reflection with
            // an empty saved-state table.
            typeof(System.Configuration.Install.Installer).GetMethod("OnCommitting", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(installer, new object[] { new Hashtable() });

            Assert.Equal(new DateTime(2020, 5, 1, 17, 29, 40), File.GetLastWriteTime(Path.Combine(install, "Launcher.exe")));
        }

        public void Dispose()
        {
            server.Close();
            Directory.Delete(root, true);
        }
    }
}
