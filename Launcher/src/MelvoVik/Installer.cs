/*
 * Runs as a setup custom action. On commit, it reads the product's file list from
 * Launcher.exe.config in the install folder and sets each existing file's last-write time to its
 * recorded value. Before uninstall, it deletes the Update subfolder. InitializeComponent wires
 * both handlers, and the lifecycle overrides only defer to the base class.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;

namespace MelvoVik
{
    [System.ComponentModel.RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        public Installer()
        {
            InitializeComponent();
        }

        private void Installer_Committing(object sender, InstallEventArgs e)
        {
            // GetDirectoryName drops the last path segment, so a targetDir of "C:\App\" with a
            // trailing separator yields "C:\App".
            string installDir = Path.GetDirectoryName(this.Context.Parameters["targetDir"]);
            ProductInfo product = new ProductInfo(Path.Combine(installDir, "Launcher.exe.config"));

            foreach (ProductInfo.FileInfo fileInfo in product.Files)
            {
                string fullPath = fileInfo.GetFullPath(installDir);
                // Listed files that are not on disk are skipped silently.
                if (!File.Exists(fullPath)) continue;
                try
                {
                    File.SetLastWriteTime(fullPath, fileInfo.Modified);
                }
                catch (Exception ex)
                {
                    // A failed timestamp update is appended to LauncherInstall.Log in the user's
                    // Documents folder. If that folder does not exist, the error is dropped and
                    // the loop moves to the next file.
                    string docFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    if (!Directory.Exists(docFolder))
                        continue;

                    StreamWriter sw = new StreamWriter(
                        new FileStream(Path.Combine(docFolder, "LauncherInstall.Log"), FileMode.Append, FileAccess.Write));
                    sw.WriteLine(ex.Message);
                    sw.Close();
                }
            }
        }

        private void Installer_BeforeUninstall(object sender, InstallEventArgs e)
        {
            // Every failure is swallowed so a locked or missing folder cannot abort the uninstall.
            try
            {
                string updateDir = Path.GetDirectoryName(this.Context.Parameters["targetDir"]);
                string dataDir = Path.Combine(updateDir, "Update");

                if (Directory.Exists(dataDir))
                    Directory.Delete(dataDir, true);
            }
            catch
            {}
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        public override void Commit(IDictionary savedState)
        {
            base.Commit(savedState);
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Committing += new InstallEventHandler(this.Installer_Committing);
            this.BeforeUninstall += new InstallEventHandler(this.Installer_BeforeUninstall);
        }
    }
}
