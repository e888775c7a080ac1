// Stand-in for the sign-in service that LanmeRia.LoginForm calls (Brirovel.CheckLogin, the books
// it returns and the exceptions it throws). The service itself is not rebuilt: this one answers
// from an account list at the address it is given, a file on this machine (a path or a file://
// URL), one account a line: e-mail, password and number of registered books, split by tabs or
// spaces. Lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LanmeRia
{
    public static class Brirovel
    {
        public static List<Book> CheckLogin(string url, string email, string password, string publicKey, out string encodedId, out string encodedPassword)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url);
            }
            catch (IOException e)
            {
                throw new LoginUnknownError(e.Message);
            }

            foreach (string line in lines)
            {
                string[] fields = line.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length < 3 || fields[0].StartsWith("#") || fields[0] != email)
                    continue;
                if (fields[1] != password)
                    throw new LoginInvalidPassword();
                int count = int.Parse(fields[2]);
                if (count == 0)
                    throw new LoginNoRegisterBook();

                encodedId = Encode(email, publicKey);
                encodedPassword = Encode(password, publicKey);
                List<Book> books = new List<Book>();
                for (int i = 0; i < count; i++)
                    books.Add(new Book());
                return books;
            }
            throw new LoginInvalidID();
        }

        // RSA with the XML public key, UTF-16 text and Base64 output, as MelvoVik.Encryption.RSAEncrypt.
        private static string Encode(string value, string publicKey)
        {
            using (RSACryptoServiceProvider csp = new RSACryptoServiceProvider())
            {
                csp.FromXmlString(publicKey);
                return Convert.ToBase64String(csp.Encrypt(Encoding.Unicode.GetBytes(value), false));
            }
        }
    }

    /// <summary>
    /// A book registered to the account. Its callers only hold it in a list.
    /// </summary>
    public class Book
    {
    }

    public class LoginInvalidID : Exception
    {
    }

    public class LoginInvalidPassword : Exception
    {
    }

    public class LoginNoRegisterBook : Exception
    {
    }

    public class LoginUnknownError : Exception
    {
        public LoginUnknownError(string message) : base(message) { }
    }
}
