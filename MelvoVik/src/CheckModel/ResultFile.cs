/*
 * Reads and writes a check result as a binary file. The file holds a header string, a uint version
 * and a program string, followed by the ResultNode data handled by the base class. One constructor
 * wraps an existing node, taking the latest version and the CheckFile's program. The others start
 * from an empty node and load from a path, a stream or a byte array. Every load goes through Read,
 * which checks the header and turns any failure into an IOException.
 */
using System;
using System.Text;
using System.IO;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 채점 결과 파일 클래스.
    /// </summary>
    public class ResultFile : ResultNode
    {
        internal const string FILE_HEADER = "MELVOVIK_APPS_CHECK_MODEL_RESULT_2_0";

        internal const uint FILE_VERSION_2_0_0 = 0x02000000;
        internal const uint LATEST_VERSION = FILE_VERSION_2_0_0;

        public uint Version { get; set; }  // 버전 정보
        public string Program { get; set; }  // 정답 데이터 제작에 이용한 프로그램 버전 정보
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ResultFile(CheckFile _file, ResultNode _node)
            : base(_node)
        {
            Version = LATEST_VERSION;
            Program = _file.Program;
        }
        public ResultFile(string _filename)
            : base(String.Empty)
        {
            Load(_filename);
        }
        public class InvalidFileException : IOException
        {
            public InvalidFileException(string _message)
                : base(_message)
            { }
        }
        public ResultFile(Stream _stream)
            : base(String.Empty)
        {
            Load(_stream);
        }
        public ResultFile(byte[] _data)
            : base(String.Empty)
        {
            // With null data, the node stays empty, Version stays 0 and Program stays null.
            if (_data == null) return;
            MemoryStream stream = new MemoryStream(_data);
            Load(stream);
            stream.Close();
        }

        private void Write(BinaryWriter _stream)
        {
            _stream.Write(ResultFile.FILE_HEADER);
            // The latest version is written rather than the Version property, so a file loaded at
            // an older version is saved as the latest.
            _stream.Write(LATEST_VERSION);
            _stream.Write(Program);
            base.Write(_stream);
        }
        private void Read(BinaryReader _stream)
        {
            try
            {
                string szHeader = _stream.ReadString();
                if (szHeader != FILE_HEADER)
                    throw new InvalidFileException("채점 모델 2.0 형식의 정답 데이터 파일이 아닙니다.");
                Version = _stream.ReadUInt32();
                Program = _stream.ReadString();
                // Hands the version just read to the two-argument Read overload.
                Read(_stream, Version);
            }
            catch (Exception e)
            {
                // On failure, Load's own Close calls are skipped as the exception propagates, so
                // closing the reader here is what closes the underlying stream. A header mismatch
                // reaches callers as an IOException whose inner exception is InvalidFileException.
                _stream.Close();
                throw new IOException("채점 결과 파일을 읽는 중에 오류가 발생했습니다.", e);
            }
        }

        public void Save(string _filename)
        {
            FileStream stream = new FileStream(_filename, FileMode.Create, FileAccess.Write);
            BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);
            Write(writer);
            // Closing the writer flushes it and closes the FileStream.
            writer.Close();
        }
        private void Load(string _szFilename)
        {
            FileStream stream = new FileStream(_szFilename, FileMode.Open, FileAccess.Read);
            Load(stream);
            stream.Close();
        }
        private void Load(Stream _stream)
        {
            BinaryReader reader = new BinaryReader(_stream, Encoding.UTF8);
            Read(reader);
            reader.Close();
        }
    }
}
