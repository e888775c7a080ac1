/*
 * Opens a file through an XOR-decoding stream, parses it as a DotNetZip archive, and exposes entry
 * names, entry count, entry lookup and image extraction. The constructor decodes the file with one
 * password and sets a second one, csStr, as the archive password used when entries are extracted.
 * Every accessor checks for a cleared archive, and both Dispose and the finalizer run clear, which
 * drops the archive reference and forces a garbage collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Ionic.Zip;

namespace AboutBox
{
    internal class EncryptedZipReader : IDisposable
    {
        private ZipFile _zip = null;
        public EncryptedZipReader(string APC, string password, string csStr)
        {
            FileStream fs = new FileStream(APC, FileMode.Open, FileAccess.Read);
            MelvoVik.Encryption Encryption = new MelvoVik.Encryption(fs, password);
            // ZipFile.Read pulls its data through Encryption, so each byte is XOR-decoded before
            // the zip parser sees it.
            _zip = ZipFile.Read(Encryption);
            _zip.Password = csStr;
        }

        public IEnumerable<string> EntryNames
        {
            get
            {
                if (_zip == null)
                {
                    yield break;
                }

                foreach (ZipEntry e in _zip.Entries)
                    yield return e.FileName;
            }
        }

        public int EntryCount
        {
            get
            {
                if (_zip == null) return 0;
                return _zip.Count;
            }
        }


        ~EncryptedZipReader()
        {
            clear();
        }


        public void Dispose()
        {
            clear();
            GC.SuppressFinalize(this);
        }

        private void clear()
        {
            if (_zip != null)
                _zip = null;

            //GC 컬렉터 호출 을 해줘야지 zip이 반환 된다.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public bool HasEntry(string fileName)
        {
            if (_zip == null) return false;
            return _zip.ContainsEntry(fileName);
        }

        public Image GetImage(string fileName)
        {
            if (_zip == null) throw new NullReferenceException("License is not loaded.");
            if (!_zip.ContainsEntry(fileName)) throw new FileNotFoundException(string.Format("This license does not contain {0}.", fileName));
            ZipEntry e = _zip[fileName];
            // The entry is extracted into a buffer sized from UncompressedSize; closing ms leaves
            // buf readable, so the image is built from a fresh stream over it.
            byte[] buf = new byte[e.UncompressedSize];
            MemoryStream ms = new MemoryStream(buf, true);
            e.Extract(ms);

            ms.Close();
            return Image.FromStream(new MemoryStream(buf));
        }
    }
}
