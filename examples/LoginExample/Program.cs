// Example: signs a user in through LanmeRia.LoginForm.Certify against the account list of the
// sign-in stand-in (stubs/Brirovel/accounts.txt, copied beside this program) and prints what comes
// back. An account list of your own can be given as the first argument.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using LanmeRia;

namespace LoginExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string accounts = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt");
            string publicKey = new RSACryptoServiceProvider().ToXmlString(false);
            try
            {
                List<Book> books;
                string encodedId, encodedPassword;
                string id = LoginForm.Certify(@"Software\LoginExample", accounts, null, publicKey, out books, out encodedId, out encodedPassword);
                Console.WriteLine("LoginID: " + id);
                Console.WriteLine("Books: " + books.Count);
                Console.WriteLine("Encoded ID: " + encodedId);
                Console.WriteLine("Encoded password: " + encodedPassword);
            }
            catch (CertificationCancel)
            {
                Console.WriteLine("Cancelled");
            }
        }
    }
}
