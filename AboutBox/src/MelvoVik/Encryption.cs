/*
 * Wraps another stream and XORs each byte read or written with the ASCII bytes of a password,
 * repeating the key cyclically. The key index comes from the inner stream's position modulo the
 * key length, so a byte's mask depends only on its absolute offset, and reads after any seek still
 * decode correctly. Encoding and decoding are the same operation. Static helpers apply the same
 * XOR to byte arrays or whole files, and wrap RSACryptoServiceProvider for key generation and
 * string encryption.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MelvoVik
{
    public class Encryption : Stream
    {
        private Stream _stream = null;
        private byte[] _key = null;

        public Encryption(Stream source, string password)
        {
            if (source == null) throw new System.ArgumentNullException("파라미터가 제대로 입력되지 않았습니다.");
            if (string.IsNullOrEmpty(password)) throw new System.ArgumentException("password가 입력되지 않았습니다.");
            this._stream = source;
            // Encoding.ASCII turns any non-ASCII character into '?', and a three-character
            // password gives a three-byte key that repeats every three stream offsets.
            _key = Encoding.ASCII.GetBytes(password);
        }

        public override void WriteByte(byte value)
        {
            // The key index is the absolute offset; at position 7 with a three-byte key, index 7 %
            // 3 = 1 is used.
            long position = this._stream.Position % this._key.Length;
            byte b = (byte)(value ^ this._key[position]);
            this._stream.WriteByte(b);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The index starts at the current offset and advances once per byte written, and the
            // loop stops at the end of buffer even if count runs past it.
            long position = this._stream.Position % this._key.Length;
            for (int i = offset; i < offset + count && i < buffer.Length; i++)
            {
                byte b = (byte)(buffer[i] ^ this._key[position]);
                this._stream.WriteByte(b);
                position = (position + 1) % this._key.Length;
            }
        }

        public override void Flush()
        {
            this._stream.Flush();
        }

        public override void Close()
        {
            if (this._stream != null)
            {
                this._stream.Close();
                this._stream = null;
            }

            base.Close();
        }

        public override int ReadByte()
        {
            long position = this._stream.Position % this._key.Length;
            int b = this._stream.ReadByte();
            // End of stream is passed through as -1 without masking.
            if (b == -1) return -1;
            return b ^ this._key[position];
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Position is taken before the inner Read, so the index lines up with the first byte
            // returned.
            long position = this._stream.Position % this._key.Length;
            // The temporary has the length of buffer, so bytes land at the same offset and only
            // the length bytes actually read are decoded.
            byte[] data = new byte[buffer.Length];
            int length = this._stream.Read(data, offset, count);
            for (int i = offset; i < offset + length; i++)
            {
                buffer[i] = (byte)(data[i] ^ this._key[position]);
                position = (position + 1) % this._key.Length;
            }

            return length;
        }

        public override void SetLength(long value)
        {
            this._stream.SetLength(value);
        }

        /// <summary>
        /// Seek passes straight through, and later reads recompute the key index from the new
        /// position.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return this._stream.Seek(offset, origin);
        }

        public override bool CanRead
        {
            get
            {
                return this._stream.CanRead;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return this._stream.CanSeek;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return this._stream.CanWrite;
            }
        }

        public override long Length
        {
            get
            {
                return this._stream.Length;
            }
        }

        public override long Position
        {
            get
            {
                return this._stream.Position;
            }
            set
            {
                this._stream.Position = value;
            }
        }

        /// <summary>
        /// This in-memory variant always starts at key index 0, so four data bytes with a two-byte
        /// key use indices 0, 1, 0, 1.
        /// </summary>
        public static byte[] Encrypt(byte[] data, string password)
        {
            if (data == null) throw new System.ArgumentNullException();
            if (string.IsNullOrEmpty(password)) throw new System.ArgumentException("password가 입력되지 않았습니다.");

            byte[] b = new byte[data.Length];
            byte[] k = Encoding.ASCII.GetBytes(password);
            int j = 0;
            for (int i = 0; i < data.Length; i++)
            {
                b[i] = (byte)(data[i] ^ k[j]);
                j = (j + 1) % k.Length;
            }

            return b;
        }

        /// <summary>
        /// Reads the whole source file into memory and writes it XORed into a newly created output
        /// file. The output starts at position 0, so the file matches Encrypt(byte[]) with the same
        /// password.
        /// </summary>
        public static void Encrypt(string szSourceFile, string szOutputFile, string szPassword)
        {
            if (string.IsNullOrEmpty(szSourceFile)) throw new System.ArgumentNullException(szSourceFile);
            if (string.IsNullOrEmpty(szOutputFile)) throw new System.ArgumentNullException(szOutputFile);
            if (string.IsNullOrEmpty(szPassword)) throw new System.ArgumentNullException(szPassword);
            if (!System.IO.File.Exists(szSourceFile)) throw new System.IO.FileNotFoundException(szSourceFile);

            FileStream fsInput = new FileStream(szSourceFile, FileMode.Open, FileAccess.Read);
            FileStream fsOutput = new FileStream(szOutputFile, FileMode.Create, FileAccess.Write);
            BinaryReader reader = new BinaryReader(fsInput);
            Encryption plm = new Encryption(fsOutput, szPassword);
            plm.Write(reader.ReadBytes((int)fsInput.Length), 0, (int)fsInput.Length);
            plm.Close();
            reader.Close();
        }

        public static string RSAEncrypt(string szValue, string szPublicKey)
        {
            RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
            csp.FromXmlString(szPublicKey);
            byte[] value = Encoding.Unicode.GetBytes(szValue);
            // Passing false selects PKCS#1 v1.5 padding rather than OAEP. The plaintext is UTF-16
            // (Encoding.Unicode) and the result is Base64, so RSADecrypt has to use the same
            // encoding.
            byte[] output = csp.Encrypt(value, false);
            return System.Convert.ToBase64String(output);
        }

        public static string RSADecrypt(string szValue, string szPrivateKey)
        {
            RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
            csp.FromXmlString(szPrivateKey);
            byte[] input = System.Convert.FromBase64String(szValue);
            // Expects Base64 text from RSAEncrypt and an XML key that contains the private
            // parameters.
            byte[] output = csp.Decrypt(input, false);
            return System.Text.Encoding.Unicode.GetString(output);
        }

        public static string GenerateRSAKey(bool hasPrivateKey)
        {
            RSACryptoServiceProvider csp = new RSACryptoServiceProvider();
            // Each new provider generates a fresh random key pair. True exports the private
            // parameters as well, false only the public key, so separate calls for each give
            // unrelated keys.
            return csp.ToXmlString(hasPrivateKey);
        }

        public static void GenerateRSAKeyToFile(string szFilename, bool hasPrivateKey)
        {
            FileStream fs = new FileStream(szFilename, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            // Closing the StreamWriter also closes fs.
            sw.Write(GenerateRSAKey(hasPrivateKey));
            sw.Close();
        }
    }
}
