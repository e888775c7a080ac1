/*
 * Shows a borderless modal login dialog that checks an email and password against a server and
 * passes the outcome back to the caller. Certify builds the form and shows it modally, then either
 * throws CertificationCancel or returns the login ID and copies out the book list and encoded
 * credentials. Inside the dialog, DoLogin validates the input, may save the email under a
 * current-user registry key, and starts LoginWorker. DoLoginOnBackground calls Brirovel.CheckLogin
 * and turns each exception into a message stored as the worker result; LoginCompleted closes with
 * OK when that result is null and otherwise hands the message to DoFailed. Dragging the title
 * label moves the form and its owner together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Media;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using LanmeRia.Properties;

namespace LanmeRia
{
    public class LoginForm : Form
    {
        /// <summary>
        /// Name of the registry value, under the ProgramRegistry key, that holds the remembered
        /// email.
        /// </summary>
        private const string LOGIN_SAVE_EMAIL = "Login_Email";

        private string ProgramRegistry = null;
        private string ServerURL = null;
        private string LogServerURL = null;
        private string PublicKey = null;
        /// <summary>
        /// Email last read from or written to the registry, so DoSaveEmail can skip rewriting an
        /// unchanged value.
        /// </summary>
        private string SavedEmail = null;

        private bool IsMouseDown = false;
        private bool Dragable = true;
        /// <summary>
        /// Cursor offset inside lblTitle at the moment of the press; StartPoint and OwnerStartPoint
        /// record where the form and its owner were at that moment.
        /// </summary>
        private Point MouseDeltaPoint = Point.Empty;
        private Point StartPoint = Point.Empty;
        private Point OwnerStartPoint = Point.Empty;

        private IContainer components = null;
        private Panel panel;
        private Label lblTitle;
        private TextBox txtPassword;
        private Label label2;
        private Label label1;
        private TextBox txtEmail;
        private Button btnLogin;
        private Label lblDescription;
        private LinkLabel linkFindPassword;
        private LinkLabel linkSignIn;
        private Label label3;
        private CheckBox chkSave;
        private PictureBox Waiting;
        private PictureBox closeBox;
        private BackgroundWorker LoginWorker;

        /// <summary>
        /// Visibility of the Waiting picture doubles as the busy flag; setting it true disables
        /// every input, link, the button and the close box, so no second login can start while the
        /// worker runs.
        /// </summary>
        private bool IsWorking
        {
            get { return Waiting.Visible; }
            set
            {
                bool isEnabled = !value;
                Waiting.Visible = value;
                closeBox.Enabled = isEnabled;
                txtEmail.Enabled = isEnabled;
                txtPassword.Enabled = isEnabled;
                btnLogin.Enabled = isEnabled;
                chkSave.Enabled = isEnabled;
                linkSignIn.Enabled = isEnabled;
                linkFindPassword.Enabled = isEnabled;
            }
        }

        private bool IsDragable
        {
            get { return this.Dragable; }
            set { this.Dragable = value; }
        }

        public string LoginID { get; private set; }

        public string EncodedUserAccount { get; private set; }
        public string EncodedUserPassword { get; private set; }

        public List<Book> Booklist { get; private set; }
        public string LogResult { get; private set; }

        /// <summary>
        /// Private, so Certify is the only way to create and show the dialog.
        /// </summary>
        private LoginForm(string _registry, string _url, string _logurl, string _publickey)
        {
            InitializeComponent();
            
            ProgramRegistry = _registry;
            ServerURL = _url;
            LogServerURL = _logurl;
            PublicKey = _publickey;
        }

        /// <summary>
        /// Load handler: when a registry path is set and its key exists, the saved email fills the
        /// box and ticks chkSave; without a key the checkbox keeps its designer default.
        /// </summary>
        private void InitializeForm(object sender, EventArgs e) 
        {
            if (!string.IsNullOrEmpty(ProgramRegistry))
            {
                RegistryKey myKey = Registry.CurrentUser.OpenSubKey(ProgramRegistry);
                if (myKey != null)
                {
                    string email = myKey.GetValue(LOGIN_SAVE_EMAIL, null) as string;
                    if (email != null)
                    {
                        this.txtEmail.Text = this.SavedEmail = email;
                        this.chkSave.Checked = true;
                    }
                    else
                        this.chkSave.Checked = false;
                }
            }
        }

        /// <summary>
        /// Enter in either text box starts the same login as the button.
        /// </summary>
        private void DoLoginByKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                DoLogin();
        }

        private void DoLoginByButton(object sender, EventArgs e)
        {
            DoLogin();
        }

        /// <summary>
        /// Chooses the page by the sender's Name; any exception from Process.Start is discarded, so
        /// a failed browser launch leaves the dialog as it was.
        /// </summary>
        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                switch ((sender as Control).Name)
                {
                    case "linkSignIn":
                        Process.Start("http://cafe.publisher.example/member/joinAgreement.aspx");
                        break;

                    case "linkFindPassword":
                        Process.Start("http://cafe.publisher.example/member/pwSearch.aspx");
                        break;

                    case "linkRegisterBook":
                        Process.Start("http://cafe.publisher.example/it/mypage/myBook.aspx");
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only a left-button press starts a drag; owner positions are captured only when an owner
        /// exists.
        /// </summary>
        private void FormMouseDown(object sender, MouseEventArgs e)
        {
            if (!this.Dragable)
                return;
            if (e.Button != MouseButtons.Left)
                return;

            this.IsMouseDown = true;
            this.MouseDeltaPoint = e.Location;
            if (this.Owner != null) {
                this.StartPoint = DesktopLocation;
                this.OwnerStartPoint = Owner.DesktopLocation;
            }
        }

        private void FormMouseUp(object sender, MouseEventArgs e)
        {
            if (!this.Dragable)
                return;
            if (e.Button != MouseButtons.Left)
                return;

            this.IsMouseDown = false;
        }

        private void FormMouseMove(object sender, MouseEventArgs e)
        {
            if (!this.Dragable)
                return;
            if (!this.IsMouseDown)
                return;

            // e.Location is relative to lblTitle, so it is converted to screen coordinates and the
            // press offset is subtracted; pressing at (30,10) with the cursor now at screen
            // (530,310) puts the form at (500,300).
            Point pt = this.lblTitle.PointToScreen(e.Location);
            this.Location = new Point(pt.X - this.MouseDeltaPoint.X, pt.Y - this.MouseDeltaPoint.Y);

            if (this.Owner != null) {
                // The owner moves by the same delta as the form since the press: if the form has
                // moved by (+40,-5), an owner that started at (100,100) goes to (140,95).
                Point delta = new Point(this.Location.X - this.StartPoint.X, this.Location.Y - this.StartPoint.Y);
                this.Owner.Location = new Point(this.OwnerStartPoint.X + delta.X, this.OwnerStartPoint.Y + delta.Y);
            }
        }

        private void closeBoxOver(object sender, MouseEventArgs e)
        {
            this.closeBox.Image = Resources.login_close_over;
        }

        private void closeBoxLeave(object sender, EventArgs e)
        {
            this.closeBox.Image = Resources.login_close_default;
        }

        private void closeBoxClick(object sender, EventArgs e)
        {
            // A Cancel result makes Certify throw CertificationCancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The checks run in order (empty email, email format, empty password); the first failure
        /// shows a message, focuses that field and returns before anything reaches the server.
        /// </summary>
        private void DoLogin()
        {
            if (string.IsNullOrEmpty(this.txtEmail.Text))
            {
                this.lblDescription.Text = string.Format("이메일 주소를 입력해야 합니다.");
                this.txtEmail.Focus();
                return;
            }

            Regex regex = new Regex(@"^([\.0-9a-zA-Z_-]+)@([0-9a-zA-Z_-]+)(\.[0-9a-zA-Z_-]+){1,2}$", RegexOptions.Singleline);
            if (!regex.IsMatch(this.txtEmail.Text))
            {
                this.lblDescription.Text = string.Format("이메일 주소 형식이 잘못됐습니다.");
                this.txtEmail.Focus();
                return;
            }

            if (string.IsNullOrEmpty(this.txtPassword.Text))
            {
                this.lblDescription.Text = string.Format("비밀번호를 입력해야 합니다.");
                this.txtPassword.Focus();
                return;
            }
            
            // The email is saved before the server answers, so it is remembered even when the
            // login then fails.
            if(this.chkSave.Checked)
                DoSaveEmail(this.txtEmail.Text);
            
            this.lblDescription.Text = string.Empty;
            this.IsWorking = true;
            this.LoginWorker.RunWorkerAsync();
        }

        private void DoLoginOnBackground(object sender, DoWorkEventArgs args)
        {
            try
            {
                string en_id, en_pw;
                // Booklist and both encoded values are set here only when CheckLogin returns
                // without throwing.
                this.Booklist = Brirovel.CheckLogin(ServerURL, this.txtEmail.Text, this.txtPassword.Text, PublicKey, out en_id, out en_pw);

                EncodedUserAccount = en_id;
                EncodedUserPassword = en_pw;

                // A null result is the success signal that LoginCompleted tests for; every catch
                // below stores a string instead.
                args.Result = null;
            }
            catch (LoginInvalidID)
            {
                args.Result = "인증 실패: 이메일 주소가 없습니다.";
            }
            catch (LoginInvalidPassword)
            {
                args.Result = "인증 실패: 비밀번호가 틀렸습니다.";
            }
            catch (LoginNoRegisterBook)
            {
                args.Result = "인증 실패: 등록되지 않은 도서입니다. 도서를 등록해주세요.";
            }
            catch (LoginUnknownError le)
            {
                args.Result = string.Format("인증 실패: 알 수 없는 오류({0})", le.Message);
            }
            catch (Exception e)
            {
                // Must stay after the specific login exceptions; any other failure is reported
                // with its own message.
                args.Result = "인증 실패: " + e.Message;
            }
            this.LogResult = null;
        }

        private void LoginCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any result that is not a string, null included, counts as success.
            string description = e.Result as String;
            if (description == null)
            {
                SystemSounds.Asterisk.Play();
                this.DialogResult = DialogResult.OK;
                // LoginID is taken from the email box only after a successful check.
                this.LoginID = this.txtEmail.Text;
                this.Close();
                return;
            }
            
            this.IsWorking = false;
            DoFailed(description);
        }

        /// <summary>
        /// Does nothing when the email is unchanged or no registry path is set; otherwise it opens
        /// the key writable, creating it if missing, and records the new value.
        /// </summary>
        private void DoSaveEmail(string email)
        {
            if (this.SavedEmail == email)
                return;
            if (string.IsNullOrEmpty(ProgramRegistry))
                return;

            RegistryKey myKey = Registry.CurrentUser.OpenSubKey(ProgramRegistry, true);
            if (myKey == null)
            {
                myKey = Registry.CurrentUser.CreateSubKey(ProgramRegistry);
                if (myKey == null)
                    return;
            }

            myKey.SetValue(LOGIN_SAVE_EMAIL, email, RegistryValueKind.String);
            this.SavedEmail = email;
        }

        /// <summary>
        /// Always clears the password; when saving is off it also clears the email, and since that
        /// Focus call runs last the cursor lands in the email box.
        /// </summary>
        private void DoFailed(string description)
        {
            this.lblDescription.Text = description;
            this.txtPassword.Text = string.Empty;
            this.txtPassword.Focus();
            if (!this.chkSave.Checked)
            {
                this.txtEmail.Text = string.Empty;
                this.txtEmail.Focus();
            }
        }

        /// <summary>
        /// With no parent the dialog centers on screen, otherwise it keeps the designer's
        /// CenterParent. The out values and the returned ID are read from the form after any
        /// non-Cancel close.
        /// </summary>
        public static string Certify(string _registry, string _url, string _logurl, string _publickey, out List<Book> _books, out string _enID, out string _enPW, IWin32Window _parent = null, bool _dragable = true)
        {
            LoginForm form = new LoginForm(_registry, _url, _logurl, _publickey);
            form.IsDragable = _dragable;
            if (_parent == null)
                form.StartPosition = FormStartPosition.CenterScreen;
            
            if (form.ShowDialog(_parent) == DialogResult.Cancel)
                throw new CertificationCancel();

            _books = form.Booklist;
            _enID = form.EncodedUserAccount;
            _enPW = form.EncodedUserPassword;
            return form.LoginID;
        }

        /// <summary>
        /// Releases the designer component container before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring: the title label carries the drag handlers, Load runs
        /// InitializeForm, and LoginWorker's DoWork and RunWorkerCompleted point to the background
        /// login and its completion handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel = new Panel();
            this.closeBox = new PictureBox();
            this.Waiting = new PictureBox();
            this.chkSave = new CheckBox();
            this.label3 = new Label();
            this.linkFindPassword = new LinkLabel();
            this.linkSignIn = new LinkLabel();
            this.lblDescription = new Label();
            this.btnLogin = new Button();
            this.txtEmail = new TextBox();
            this.txtPassword = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lblTitle = new Label();
            this.LoginWorker = new BackgroundWorker();
            this.panel.SuspendLayout();
            ((ISupportInitialize)(this.closeBox)).BeginInit();
            ((ISupportInitialize)(this.Waiting)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.BorderStyle = BorderStyle.FixedSingle;
            this.panel.Controls.Add(this.closeBox);
            this.panel.Controls.Add(this.Waiting);
            this.panel.Controls.Add(this.chkSave);
            this.panel.Controls.Add(this.label3);
            this.panel.Controls.Add(this.linkFindPassword);
            this.panel.Controls.Add(this.linkSignIn);
            this.panel.Controls.Add(this.lblDescription);
            this.panel.Controls.Add(this.btnLogin);
            this.panel.Controls.Add(this.txtEmail);
            this.panel.Controls.Add(this.txtPassword);
            this.panel.Controls.Add(this.label2);
            this.panel.Controls.Add(this.label1);
            this.panel.Controls.Add(this.lblTitle);
            this.panel.Dock = DockStyle.Fill;
            this.panel.Location = new Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new Size(348, 129);
            this.panel.TabIndex = 0;
            // 
            // closeBox
            // 
            this.closeBox.Image = Resources.login_close_default;
            this.closeBox.Location = new Point(327, 3);
            this.closeBox.Name = "closeBox";
            this.closeBox.Size = new Size(16, 16);
            this.closeBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.closeBox.TabIndex = 15;
            this.closeBox.TabStop = false;
            this.closeBox.Click += new EventHandler(this.closeBoxClick);
            this.closeBox.MouseLeave += new EventHandler(this.closeBoxLeave);
            this.closeBox.MouseMove += new MouseEventHandler(this.closeBoxOver);
            // 
            // Waiting
            // 
            this.Waiting.Image = Resources.login_wait;
            this.Waiting.Location = new Point(2, 2);
            this.Waiting.Margin = new Padding(2);
            this.Waiting.Name = "Waiting";
            this.Waiting.Size = new Size(20, 20);
            this.Waiting.SizeMode = PictureBoxSizeMode.StretchImage;
            this.Waiting.TabIndex = 14;
            this.Waiting.TabStop = false;
            this.Waiting.Visible = false;
            // 
            // chkSave
            // 
            this.chkSave.AutoSize = true;
            this.chkSave.FlatStyle = FlatStyle.Flat;
            this.chkSave.Font = new Font("굴림", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.chkSave.ForeColor = Color.FromArgb(64, 64, 64);
            this.chkSave.Location = new Point(11, 86);
            this.chkSave.Name = "chkSave";
            this.chkSave.Size = new Size(106, 15);
            this.chkSave.TabIndex = 3;
            this.chkSave.TabStop = false;
            this.chkSave.Text = "이메일 주소 저장";
            this.chkSave.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.DimGray;
            this.label3.Location = new Point(249, 87);
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(11, 12);
            this.label3.TabIndex = 12;
            this.label3.Text = "|";
            // 
            // linkFindPassword
            // 
            this.linkFindPassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkFindPassword.AutoSize = true;
            this.linkFindPassword.Cursor = Cursors.Hand;
            this.linkFindPassword.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkFindPassword.LinkColor = Color.SteelBlue;
            this.linkFindPassword.Location = new Point(260, 87);
            this.linkFindPassword.Margin = new Padding(0, 0, 3, 0);
            this.linkFindPassword.Name = "linkFindPassword";
            this.linkFindPassword.Size = new Size(81, 12);
            this.linkFindPassword.TabIndex = 6;
            this.linkFindPassword.TabStop = true;
            this.linkFindPassword.Text = "비밀번호 찾기";
            this.linkFindPassword.TextAlign = ContentAlignment.MiddleCenter;
            this.linkFindPassword.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClicked);
            // 
            // linkSignIn
            // 
            this.linkSignIn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkSignIn.AutoSize = true;
            this.linkSignIn.Cursor = Cursors.Hand;
            this.linkSignIn.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkSignIn.LinkColor = Color.SteelBlue;
            this.linkSignIn.Location = new Point(196, 87);
            this.linkSignIn.Margin = new Padding(3, 0, 0, 0);
            this.linkSignIn.Name = "linkSignIn";
            this.linkSignIn.Size = new Size(53, 12);
            this.linkSignIn.TabIndex = 5;
            this.linkSignIn.TabStop = true;
            this.linkSignIn.Text = "회원가입";
            this.linkSignIn.TextAlign = ContentAlignment.MiddleCenter;
            this.linkSignIn.VisitedLinkColor = Color.SteelBlue;
            this.linkSignIn.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkClicked);
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = Color.FromArgb(240, 240, 240);
            this.lblDescription.Dock = DockStyle.Bottom;
            this.lblDescription.ForeColor = Color.Red;
            this.lblDescription.Location = new Point(0, 107);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Padding = new Padding(2);
            this.lblDescription.Size = new Size(346, 20);
            this.lblDescription.TabIndex = 7;
            this.lblDescription.Text = "북누리 계정이 없으면 <회원가입>을 클릭하여 가입하세요.";
            this.lblDescription.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLogin.BackgroundImageLayout = ImageLayout.None;
            this.btnLogin.FlatAppearance.BorderColor = Color.DimGray;
            this.btnLogin.FlatAppearance.MouseOverBackColor = Color.LightSkyBlue;
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.Font = new Font("굴림", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.btnLogin.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnLogin.Location = new Point(283, 32);
            this.btnLogin.Margin = new Padding(4, 8, 8, 4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(55, 48);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "확인";
            this.btnLogin.UseMnemonic = false;
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new EventHandler(this.DoLoginByButton);
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtEmail.BorderStyle = BorderStyle.FixedSingle;
            this.txtEmail.Font = new Font("굴림", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.txtEmail.Location = new Point(97, 32);
            this.txtEmail.Margin = new Padding(4, 8, 4, 2);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(178, 22);
            this.txtEmail.TabIndex = 1;
            this.txtEmail.KeyDown += new KeyEventHandler(this.DoLoginByKey);
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtPassword.Font = new Font("굴림", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.txtPassword.Location = new Point(97, 58);
            this.txtPassword.Margin = new Padding(4, 2, 4, 8);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(177, 22);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.KeyDown += new KeyEventHandler(this.DoLoginByKey);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("굴림", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label2.ForeColor = Color.DimGray;
            this.label2.Location = new Point(8, 62);
            this.label2.Margin = new Padding(8, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(63, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "비밀번호";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("굴림", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.label1.ForeColor = Color.DimGray;
            this.label1.Location = new Point(8, 36);
            this.label1.Margin = new Padding(8, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(82, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "이메일 주소";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.LightSkyBlue;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("굴림", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.lblTitle.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(4, 4, 4, 2);
            this.lblTitle.Size = new Size(346, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "북누리 로그인 인증";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new MouseEventHandler(this.FormMouseDown);
            this.lblTitle.MouseMove += new MouseEventHandler(this.FormMouseMove);
            this.lblTitle.MouseUp += new MouseEventHandler(this.FormMouseUp);
            // 
            // LoginWorker
            // 
            this.LoginWorker.DoWork += new DoWorkEventHandler(this.DoLoginOnBackground);
            this.LoginWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.LoginCompleted);
            // 
            // LoginForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(348, 129);
            this.ControlBox = false;
            this.Controls.Add(this.panel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LoginForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LoginForm";
            this.Load += new EventHandler(this.InitializeForm);
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((ISupportInitialize)(this.closeBox)).EndInit();
            ((ISupportInitialize)(this.Waiting)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Thrown by Certify when the dialog ends with Cancel, as the close box does.
    /// </summary>
    public class CertificationCancel : System.Exception
    {
        public CertificationCancel() : base() { }
    }
}
