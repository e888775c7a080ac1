/*
 * Checks the report writer, the prefix lookup, the Encryption cipher and RSA helpers, and the
 * reader for a password zip that is itself run through that cipher. Expected report lines are
 * looked up through MessageStrings rather than written out.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using AboutBox;
using Ionic.Zip;
using MelvoVik;
using MelvoVik.CheckModel;
using Xunit;

namespace Tests.Main
{
    public class MainProgramTests
    {
        [Fact]
        public void ReportHasOneSectionLinePerResultNode()
        {
            // Four nodes sit below the root (G, A, B, C) and the test expects four separator
            // lines, so the root adds none, and the failed node B counts the same as the passed
            // ones.
            var root = new ResultNode("_ROOT") { Caption = "시험" };
            var group = new ResultNode("G") { Caption = "그룹", IsCorrect = true };
            group.AddNode(new ResultNode("A") { Caption = "A", IsCorrect = true });
            group.AddNode(new ResultNode("B") { Caption = "B", IsCorrect = false });
            root.AddNode(group);
            root.AddNode(new ResultNode("C") { Caption = "C", IsCorrect = true });
            var config = new CheckConfig(typeof(object), null, "Excel", null, null, null, null, (Image)null, (Image)null) { AssociatedName = "답안.xlsx" };

            var lines = ReportWriter.BuildReport(config, "user@example.com", root).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            Assert.Equal(MessageStrings.Get(12363), lines.First());
            Assert.Equal(MessageStrings.Get(12773), lines.Last());
            Assert.Equal(4, lines.Count(l => l == MessageStrings.Get(12792)));
        }

        [Fact]
        public void PrefixIsPutInFrontOfKnownKeysOnly()
        {
            // A known key maps to a prefix placed before the value; an unknown or null key leaves
            // the value as it is.
            Assert.Equal(MessageStrings.Get(12120) + "x", CheckConfig.ResolvePrefix(MessageStrings.Get(12133), "x"));
            Assert.Equal("x", CheckConfig.ResolvePrefix("unknown", "x"));
            Assert.Equal("x", CheckConfig.ResolvePrefix(null, "x"));
        }

        [Fact]
        public void EncryptionRoundTrips()
        {
            // The 300 bytes run through every byte value and wrap past 255.
            var data = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            var buffer = new MemoryStream();
            new Encryption(buffer, "key").Write(data, 0, data.Length);
            var encrypted = buffer.ToArray();
            Assert.NotEqual(data, encrypted);
            // Writing through the stream and calling the one-shot Encrypt must give the same
            // bytes, and the file overload below must match them too.
            Assert.Equal(encrypted, Encryption.Encrypt(data, "key"));

            var read = new byte[data.Length];
            // Reading through Encryption over the ciphertext with the same key yields the plain
            // bytes.
            Assert.Equal(data.Length, new Encryption(new MemoryStream(encrypted), "key").Read(read, 0, read.Length));
            Assert.Equal(data, read);

            var source = Path.GetTempFileName();
            var output = Path.GetTempFileName();
            File.WriteAllBytes(source, data);
            Encryption.Encrypt(source, output, "key");
            Assert.Equal(encrypted, File.ReadAllBytes(output));

            var key = Encryption.GenerateRSAKey(true);
            Assert.Equal("user@mail.com", Encryption.RSADecrypt(Encryption.RSAEncrypt("user@mail.com", key), key));
        }

        [Fact]
        public void ZipReaderHandsOutImagesOfTheEncryptedZip()
        {
            var png = new MemoryStream();
            using (var bitmap = new Bitmap(3, 2)) bitmap.Save(png, ImageFormat.Png);
            var zipPath = Path.GetTempFileName();
            using (var zip = new ZipFile())
            {
                zip.Password = "zip-password";
                zip.AddEntry("icon.png", png.ToArray());
                zip.Save(zipPath);
            }
            var licence = Path.GetTempFileName();
            // The zip has its own password, and the whole file is then encrypted with a second
            // one, so the reader needs both.
            Encryption.Encrypt(zipPath, licence, "xor-password");

            var reader = new EncryptedZipReader(licence, "xor-password", "zip-password");

            Assert.Equal(new[] { "icon.png" }, reader.EntryNames);
            Assert.Equal(new Size(3, 2), reader.GetImage("icon.png").Size);
            Assert.Throws<FileNotFoundException>(() => reader.GetImage("missing.png"));
        }
    }
}
