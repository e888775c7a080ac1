using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using UpdateLauncher;

namespace MelvoVik
{
    /// <summary>
    /// The update window that the launcher runs when online. It compares the server's product
    /// info with the installed files, downloads each newer one into the Update folder, puts them
    /// in place together with the server's product info, sets Program.Product and closes.
    /// </summary>
    public class UpdateForm : Form
    {
        /// <summary>
        /// Sent by a second launcher (Program.Main) to bring this window forward.
        /// </summary>
        private const int ActivateMessage = 1025;

        private const string UpdateFolder = "Update";

        private string ConfigFile = null;

        private IContainer components = null;
        private Label lblStatus;
        private ProgressBar progressBar;
        private System.Windows.Forms.Button btnCancel;
        private BackgroundWorker UpdateWorker;

        public UpdateForm() : this(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
        {
        }

        /// <summary>
        /// _configFile is the installed Launcher.exe.config; its folder is the install folder.
        /// </summary>
        internal UpdateForm(string _configFile)
        {
            InitializeComponent();

            ConfigFile = _configFile;
            this.Text = Program.WindowTitle;
        }

        private void StartUpdate(object sender, EventArgs e)
        {
            this.UpdateWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. Program.Product is the installed product until the newer
        /// files are in place. A cancel stops before the next download and before anything is put
        /// in place, so the install stays as it was.
        /// </summary>
        private void UpdateOnBackground(object sender, DoWorkEventArgs args)
        {
            string installDir = Path.GetDirectoryName(ConfigFile);
            string updateDir = Path.Combine(installDir, UpdateFolder);
            string configName = Path.GetFileName(ConfigFile);
            // The launcher's own file is the config's name without ".config"; it is running, so
            // it is put beside it under the update name, for the main program to swap in.
            string launcherName = Path.GetFileNameWithoutExtension(ConfigFile);

            ProductInfo installed = new ProductInfo(ConfigFile);
            Program.Product = installed;
            Uri server = new Uri(installed.UpdateUrl);
            Directory.CreateDirectory(updateDir);
            using (WebClient client = new WebClient())
            {
                string serverConfig = Path.Combine(updateDir, configName);
                client.DownloadFile(new Uri(server, configName), serverConfig);
                ProductInfo latest = new ProductInfo(serverConfig);

                // The installer stamps each file with its listed date, so a file's last write time
                // tells which version is installed.
                List<ProductInfo.FileInfo> newer = latest.Files.Where(f => !File.Exists(f.GetFullPath(installDir))
                    || File.GetLastWriteTime(f.GetFullPath(installDir)) < f.Modified).ToList();
                for (int i = 0; i < newer.Count; i++)
                {
                    if (this.UpdateWorker.CancellationPending)
                        break;
                    this.UpdateWorker.ReportProgress(i * 100 / newer.Count, newer[i].Name);
                    string staged = newer[i].GetFullPath(updateDir);
                    Directory.CreateDirectory(Path.GetDirectoryName(staged));
                    client.DownloadFile(new Uri(server, newer[i].Name), staged);
                }
                if (this.UpdateWorker.CancellationPending)
                {
                    args.Cancel = true;
                    return;
                }

                foreach (ProductInfo.FileInfo file in newer)
                {
                    string target = file.Name == launcherName ? Path.Combine(installDir, Program.UpdateMutexName) : file.GetFullPath(installDir);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file.GetFullPath(updateDir), target, true);
                    File.SetLastWriteTime(target, file.Modified);
                }
                File.Copy(serverConfig, ConfigFile, true);
                Program.Product = latest;
            }
        }

        private void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
            this.lblStatus.Text = string.Format("내려받는 중: {0}", e.UserState);
        }

        /// <summary>
        /// Closes on success, cancel and error alike. After an error (server not reached, a file
        /// missing on it) the installed product stays and the launcher starts it.
        /// </summary>
        private void UpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        private void CancelUpdate(object sender, EventArgs e)
        {
            Program.IsCanceled = true;
            this.btnCancel.Enabled = false;
            this.lblStatus.Text = "취소하는 중입니다.";
            this.UpdateWorker.CancelAsync();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == ActivateMessage)
            {
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                this.Activate();
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblStatus = new Label();
            this.progressBar = new ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.UpdateWorker = new BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(336, 20);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "업데이트를 확인하고 있습니다.";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 38);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(336, 20);
            this.progressBar.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(273, 68);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "취소";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.CancelUpdate);
            // 
            // UpdateWorker
            // 
            this.UpdateWorker.WorkerReportsProgress = true;
            this.UpdateWorker.WorkerSupportsCancellation = true;
            this.UpdateWorker.DoWork += new DoWorkEventHandler(this.UpdateOnBackground);
            this.UpdateWorker.ProgressChanged += new ProgressChangedEventHandler(this.UpdateProgressChanged);
            this.UpdateWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.UpdateCompleted);
            // 
            // UpdateForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(360, 101);
            this.ControlBox = false;
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "UpdateForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "UpdateForm";
            this.Shown += new EventHandler(this.StartUpdate);
            this.ResumeLayout(false);
        }
    }
}
