/*
 * Drives LoginForm.Certify's dialog the way a user would and checks its result, the remembered
 * e-mail and its refusal messages. SignIn starts a WinForms timer whose ticks run on the UI thread
 * while Certify waits on the dialog. The first tick fills and submits the form; later ticks copy
 * the message and click the close box if the form is still open and accepting input. The account
 * list is a text file beside the test assembly, passed where Certify takes its URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using LanmeRia;
using Microsoft.Win32;
using Xunit;

namespace Tests.Login
{
    public class LoginFormTests
    {
        private static readonly string Accounts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");

        [Fact]
        public void GoodAccountReturnsItsIdAndBooksAndRemembersTheEmail()
        {
            // A unique subkey under the current user keeps the remembered e-mail apart between
            // runs; the finally removes it without throwing if it was never made.
            string registry = @"Software\LoginFormTests\" + Guid.NewGuid().ToString("N");
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            List<Book> books;
            string message, enId, enPw;
            try
            {
                string id = SignIn(registry, Accounts, rsa.ToXmlString(false), "reader@example.com", "book1234", out message, out books, out enId, out enPw);

                Assert.Equal("reader@example.com", id);
                Assert.Equal(2, books.Count);
                Assert.Equal("reader@example.com", Registry.CurrentUser.OpenSubKey(registry).GetValue("Login_Email"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(registry, false);
            }
        }

        /// <summary>
        /// The last row points at a file that does not exist, and for that row only the start of
        /// the message is compared.
        /// </summary>
        [Theory]
        [InlineData("", "book1234", "이메일 주소를 입력해야 합니다.")]
        [InlineData("reader@example", "book1234", "이메일 주소 형식이 잘못됐습니다.")]
        [InlineData("reader@example.com", "", "비밀번호를 입력해야 합니다.")]
        [InlineData("nobody@example.com", "book1234", "인증 실패: 이메일 주소가 없습니다.")]
        [InlineData("reader@example.com", "wrong", "인증 실패: 비밀번호가 틀렸습니다.")]
        [InlineData("nobook@example.com", "book1234", "인증 실패: 등록되지 않은 도서입니다. 도서를 등록해주세요.")]
        [InlineData("reader@example.com", "book1234", "인증 실패: 알 수 없는 오류(", "missing.txt")]
        public void RefusalIsShownAndTheCloseBoxCancels(string email, string password, string expected, string url = null)
        {
            List<Book> books;
            string message = null, enId, enPw;
            string key = new RSACryptoServiceProvider().ToXmlString(false);

            // Certify ends in CertificationCancel once the close box is clicked; message is still
            // filled because SignIn sets it in a finally.
            Assert.Throws<CertificationCancel>(() => SignIn(null, url ?? Accounts, key, email, password, out message, out books, out enId, out enPw));
            Assert.StartsWith(expected, message);
        }

        /// <summary>
        /// Opens the dialog through Certify, types the e-mail and password, ticks "save" and
        /// presses the button. If the dialog is still open once it takes input again, the message
        /// it shows is kept and the close box is clicked.
        /// </summary>
        private static string SignIn(string registry, string url, string publicKey, string email, string password, out string message, out List<Book> books, out string enId, out string enPw)
        {
            string shown = null;
            bool pressed = false;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms["LoginForm"];
                    if (form == null)
                        return;
                    Func<string, Control> find = name => form.Controls.Find(name, true)[0];
                    if (!pressed)
                    {
                        find("txtEmail").Text = email;
                        find("txtPassword").Text = password;
                        ((CheckBox)find("chkSave")).Checked = true;
                        ((Button)find("btnLogin")).PerformClick();
                        pressed = true;
                    }
                    else if (find("txtEmail").Enabled)
                    {
                        // Input enabled again means the attempt finished with the dialog still
                        // open, that is, refused; a successful sign-in closes the form, so later
                        // ticks find nothing.
                        shown = find("lblDescription").Text;
                        // OnClick is protected, so reflection raises the close box's Click event
                        // as a user's click would.
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find("closeBox"), new object[] { EventArgs.Empty });
                    }
                };
                timer.Start();
                try
                {
                    return LoginForm.Certify(registry, url, null, publicKey, out books, out enId, out enPw);
                }
                finally
                {
                    // Runs whether Certify returns or throws, so the caller sees the shown text
                    // either way.
                    message = shown;
                }
            }
        }
    }
}
