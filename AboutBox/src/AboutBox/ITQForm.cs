/*
 * Runs the grading window: one button is built per entry in Startup.DocumentHandlers, and clicking
 * one stores that kind in Config, which Check and PickFile then read. When the window is shown,
 * SignIn may certify the user and keep LoginID. Check creates the kind's grader, wires its events
 * to the progress bar and status label, grades the user's document against the check model and
 * shows the score. SaveReport writes Config, LoginID and the last Result. The report button starts
 * disabled and is enabled only after a check succeeds, so a report always has a Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LanmeRia;
using MelvoVik.CheckModel;

namespace AboutBox
{
    /// <summary>
    /// The main window: signs the user in when asked, shows the document kinds, and grades the
    /// chosen kind's document against a check model, then saves the score report.
    /// </summary>
    internal class ITQForm : Form
    {
        /// <summary>
        /// Sent by a second copy of the program (Startup.Main) to bring this window forward.
        /// </summary>
        private const int ActivateMessage = 1025;

        /// <summary>
        /// The kind chosen in SelectKind; null until a kind button is clicked, and Check refuses to
        /// run while it is null.
        /// </summary>
        private CheckConfig Config = null;
        /// <summary>
        /// Stays null when SignIn returns early, and is then passed to the report as null.
        /// </summary>
        private string LoginID = null;
        /// <summary>
        /// Replaced only when CheckModel.Check returns, so a failed check keeps the previous
        /// result.
        /// </summary>
        private ResultFile Result = null;

        private IContainer components = null;
        private FlowLayoutPanel panelKinds;
        private Label lblKind;
        private Label lblModel;
        private TextBox txtModel;
        private System.Windows.Forms.Button btnModel;
        private Label lblAnswer;
        private TextBox txtAnswer;
        private System.Windows.Forms.Button btnAnswer;
        private Label lblTarget;
        private TextBox txtTarget;
        private System.Windows.Forms.Button btnTarget;
        private System.Windows.Forms.Button btnCheck;
        private ProgressBar progressBar;
        private Label lblStatus;
        private Label lblScore;
        private System.Windows.Forms.Button btnReport;

        public ITQForm()
        {
            InitializeComponent();

            this.Text = Startup.AppTitle;
            // Tag carries the config, so SelectKind reads it straight from the clicked button.
            foreach (CheckConfig config in Startup.DocumentHandlers)
            {
                System.Windows.Forms.Button button = new System.Windows.Forms.Button();
                button.Image = config.Icon;
                button.Text = config.Name;
                button.TextImageRelation = TextImageRelation.ImageAboveText;
                button.Size = new Size(120, 90);
                button.Tag = config;
                button.Click += new EventHandler(this.SelectKind);
                this.panelKinds.Controls.Add(button);
            }
        }

        private void SignIn(object sender, EventArgs e)
        {
            // Without this command flag there is no sign-in and LoginID stays null.
            if (!Startup.CommandFlags[MessageStrings.Get(838)])
                return;
            try
            {
                string encodedId, encodedPassword;
                // Certify also fills the static Startup.Books through its out parameter.
                LoginID = LoginForm.Certify(Startup.SettingsFile, Startup.LoginUrl, Startup.ServerUrl, Startup.PendingToken, out Startup.Books, out encodedId, out encodedPassword, this);
            }
            catch (CertificationCancel)
            {
                // SignIn runs on Shown, so cancelling the sign-in closes a window that is already
                // on screen.
                this.Close();
            }
        }

        private void SelectKind(object sender, EventArgs e)
        {
            Config = (CheckConfig)((Control)sender).Tag;
            this.BackgroundImage = Config.Background;
            this.lblKind.Text = Config.Name;
        }

        /// <summary>
        /// The check model and the answer (its document, or the data file gathered from it) are any
        /// file; the user's document takes the kind's filter, folder and file name.
        /// </summary>
        private void PickFile(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // The clicked button picks the box: btnModel gives txtModel, btnAnswer gives
                // txtAnswer, and any other sender gives txtTarget.
                TextBox box = sender == btnModel ? txtModel : sender == btnAnswer ? txtAnswer : txtTarget;
                // With no kind chosen yet, the user's document is picked with the dialog's
                // defaults.
                if (box == txtTarget && Config != null)
                {
                    dialog.Filter = Config.Filter;
                    dialog.InitialDirectory = Config.Directory;
                    dialog.FileName = Config.Filename;
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    box.Text = dialog.FileName;
            }
        }

        private void Check(object sender, EventArgs e)
        {
            if (Config == null)
            {
                MessageBox.Show("채점할 문서의 종류를 고르십시오.", Startup.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Declared outside the try so that the finally can destroy a grader even when it was
            // recovered from an exception.
            ICheckMachine machine = null;
            try
            {
                CheckFile checkFile = new CheckFile(txtModel.Text);
                // An answer that reads as a data file stands for the answer document, which is then
                // not opened.
                DataFile answerData = null;
                // Only an IOException is swallowed here, leaving answerData null; any other error
                // reaches the outer catch.
                try { answerData = new DataFile(txtAnswer.Text); }
                catch (IOException) { }
                // Set on the shared Config before the grader is created; an empty path gives an
                // empty name.
                Config.AssociatedName = Path.GetFileName(txtTarget.Text);

                // Activator.CreateInstance wraps an exception thrown by the constructor in
                // TargetInvocationException.
                try { machine = (ICheckMachine)Activator.CreateInstance(Config.CheckMachine); }
                catch (TargetInvocationException ex)
                {
                    // A grader hands over the instance it registered: a warning or an instance
                    // already made goes on with it; a refusal is reported, and finally destroys it.
                    var version = ex.InnerException as MelvoVik.OfficeInterop.VersionException;
                    var created = ex.InnerException as MelvoVik.OfficeInterop.InstanceAlreadyCreatedException;
                    // A VersionException gives its Instance, an InstanceAlreadyCreatedException
                    // gives its Instance, and any other inner exception gives null, which is
                    // rethrown.
                    machine = (ICheckMachine)(version != null ? version.Instance : created != null ? created.Instance : null);
                    if (machine == null || ex.InnerException is MelvoVik.OfficeInterop.TooLowVersionException)
                        throw ex.InnerException;
                }
                machine.GatheringStarted += (s, a) => ShowProgress("정답 데이터를 수집하고 있습니다.", 0);
                machine.CheckStarted += (s, a) => ShowProgress("채점하고 있습니다.", 0);
                // Progress is scaled to percent: 0.25 gives 25. A null status keeps the current
                // message.
                machine.CheckNodeStarted += (s, a) => ShowProgress(null, (int)(a.Progress * 100));
                machine.CheckCompleted += (s, a) => ShowProgress("채점을 마쳤습니다.", 100);

                // HWP.OnBeginOnePass and OnBeginTwoPass throw ArgumentException unless Source and
                // Target are strings.
                CheckModel.Parameter parameter = new CheckModel.Parameter(new KeyValuePair<string, object>("Source", txtAnswer.Text), new KeyValuePair<string, object>("Target", txtTarget.Text));
                Result = CheckModel.Check(machine.GetCheckMachine(), parameter, checkFile, answerData);
                // For example, a score of 85 out of 100 shows "85 / 100".
                this.lblScore.Text = string.Format("{0} / {1}", Result.Score, Result.MaxScore);
                this.btnReport.Enabled = true;
            }
            catch (Exception ex)
            {
                // The message joins the error prefix, the method name "Check", the text from
                // MessageStrings.Get(778) and the exception's message.
                Startup.ExceptionReporter.ShowException(Startup.ExceptionContext, Startup.ErrorPrefix + MethodBase.GetCurrentMethod().Name + MessageStrings.Get(778) + ex.Message, ex, null, Log.LogFilename, Startup.ErrorHandlerKey);
            }
            finally
            {
                // This runs after success and after failure, so each check uses its own grader and
                // releases it.
                if (machine != null)
                    machine.Destroy();
            }
        }

        /// <summary>
        /// Check runs inside the click handler, so Refresh is what repaints the label and bar while
        /// grading goes on.
        /// </summary>
        private void ShowProgress(string _status, int _percent)
        {
            if (_status != null)
                this.lblStatus.Text = _status;
            // A value outside 0 to 100, the bar's default range, would throw
            // ArgumentOutOfRangeException.
            this.progressBar.Value = _percent;
            this.Refresh();
        }

        private void SaveReport(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // LoginID is null here when no sign-in took place.
                    ReportWriter.SaveReport(dialog.FileName, Config, LoginID, Result);
                }
                catch (Exception ex)
                {
                    Startup.ExceptionReporter.ShowException(Startup.ExceptionContext, Startup.ErrorPrefix + MethodBase.GetCurrentMethod().Name + MessageStrings.Get(778) + ex.Message, ex, null, Log.LogFilename, Startup.ErrorHandlerKey);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The window is restored if minimized and then activated; base.WndProc still receives
            // the message.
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

        /// <summary>
        /// Shown is wired to SignIn, so sign-in comes after the window appears.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelKinds = new FlowLayoutPanel();
            this.lblKind = new Label();
            this.lblModel = new Label();
            this.txtModel = new TextBox();
            this.btnModel = new System.Windows.Forms.Button();
            this.lblAnswer = new Label();
            this.txtAnswer = new TextBox();
            this.btnAnswer = new System.Windows.Forms.Button();
            this.lblTarget = new Label();
            this.txtTarget = new TextBox();
            this.btnTarget = new System.Windows.Forms.Button();
            this.btnCheck = new System.Windows.Forms.Button();
            this.progressBar = new ProgressBar();
            this.lblStatus = new Label();
            this.lblScore = new Label();
            this.btnReport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelKinds
            // 
            this.panelKinds.Dock = DockStyle.Left;
            this.panelKinds.FlowDirection = FlowDirection.TopDown;
            this.panelKinds.Location = new Point(0, 0);
            this.panelKinds.Name = "panelKinds";
            this.panelKinds.Size = new Size(130, 320);
            this.panelKinds.AutoScroll = true;
            this.panelKinds.TabIndex = 0;
            // 
            // lblKind
            // 
            this.lblKind.Font = new Font("굴림", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lblKind.Location = new Point(142, 12);
            this.lblKind.Name = "lblKind";
            this.lblKind.Size = new Size(370, 20);
            this.lblKind.TabIndex = 1;
            this.lblKind.Text = "문서의 종류를 고르십시오.";
            // 
            // lblModel
            // 
            this.lblModel.Location = new Point(142, 46);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new Size(70, 20);
            this.lblModel.TabIndex = 2;
            this.lblModel.Text = "채점 모델";
            // 
            // txtModel
            // 
            this.txtModel.Location = new Point(212, 44);
            this.txtModel.Name = "txtModel";
            this.txtModel.Size = new Size(260, 21);
            this.txtModel.TabIndex = 3;
            // 
            // btnModel
            // 
            this.btnModel.Location = new Point(478, 43);
            this.btnModel.Name = "btnModel";
            this.btnModel.Size = new Size(34, 23);
            this.btnModel.TabIndex = 4;
            this.btnModel.Text = "...";
            this.btnModel.Click += new EventHandler(this.PickFile);
            // 
            // lblAnswer
            // 
            this.lblAnswer.Location = new Point(142, 78);
            this.lblAnswer.Name = "lblAnswer";
            this.lblAnswer.Size = new Size(70, 20);
            this.lblAnswer.TabIndex = 5;
            this.lblAnswer.Text = "정답";
            // 
            // txtAnswer
            // 
            this.txtAnswer.Location = new Point(212, 76);
            this.txtAnswer.Name = "txtAnswer";
            this.txtAnswer.Size = new Size(260, 21);
            this.txtAnswer.TabIndex = 6;
            // 
            // btnAnswer
            // 
            this.btnAnswer.Location = new Point(478, 75);
            this.btnAnswer.Name = "btnAnswer";
            this.btnAnswer.Size = new Size(34, 23);
            this.btnAnswer.TabIndex = 7;
            this.btnAnswer.Text = "...";
            this.btnAnswer.Click += new EventHandler(this.PickFile);
            // 
            // lblTarget
            // 
            this.lblTarget.Location = new Point(142, 110);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new Size(70, 20);
            this.lblTarget.TabIndex = 8;
            this.lblTarget.Text = "답안";
            // 
            // txtTarget
            // 
            this.txtTarget.Location = new Point(212, 108);
            this.txtTarget.Name = "txtTarget";
            this.txtTarget.Size = new Size(260, 21);
            this.txtTarget.TabIndex = 9;
            // 
            // btnTarget
            // 
            this.btnTarget.Location = new Point(478, 107);
            this.btnTarget.Name = "btnTarget";
            this.btnTarget.Size = new Size(34, 23);
            this.btnTarget.TabIndex = 10;
            this.btnTarget.Text = "...";
            this.btnTarget.Click += new EventHandler(this.PickFile);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new Point(212, 146);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(100, 27);
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Text = "채점";
            this.btnCheck.Click += new EventHandler(this.Check);
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(142, 190);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(370, 20);
            this.progressBar.TabIndex = 12;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new Point(142, 216);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(370, 20);
            this.lblStatus.TabIndex = 13;
            // 
            // lblScore
            // 
            this.lblScore.Font = new Font("굴림", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lblScore.Location = new Point(142, 246);
            this.lblScore.Name = "lblScore";
            this.lblScore.Size = new Size(200, 30);
            this.lblScore.TabIndex = 14;
            // 
            // btnReport
            // 
            this.btnReport.Enabled = false;
            this.btnReport.Location = new Point(392, 248);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new Size(120, 27);
            this.btnReport.TabIndex = 15;
            this.btnReport.Text = "보고서 저장";
            this.btnReport.Click += new EventHandler(this.SaveReport);
            // 
            // ITQForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(530, 320);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.lblScore);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnTarget);
            this.Controls.Add(this.txtTarget);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.btnAnswer);
            this.Controls.Add(this.txtAnswer);
            this.Controls.Add(this.lblAnswer);
            this.Controls.Add(this.btnModel);
            this.Controls.Add(this.txtModel);
            this.Controls.Add(this.lblModel);
            this.Controls.Add(this.lblKind);
            this.Controls.Add(this.panelKinds);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ITQForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ITQForm";
            this.Shown += new EventHandler(this.SignIn);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
