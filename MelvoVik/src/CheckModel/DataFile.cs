using System;
using System.Text;

using System.IO;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 정답 데이터 파일을 표현하는 클래스.
    /// </summary>
    public class DataFile : DataNode
    {
        /// <summary>
        /// 정답 데이터 파일의 파일 헤더.
        /// </summary>
        internal const string FILE_HEADER = "MELVOVIK_APPS_CHECK_MODEL_DATA_2_0";

        /// <summary>
        /// 2.0 버전을 나타내는 파일 버전 정보.
        /// </summary>
        internal const uint FILE_VERSION_2_0_0 = 0x02000000;
        
        /// <summary>
        /// 최신 버전을 나타내는 파일 버전 정보.
        /// </summary>
        internal const uint LATEST_VERSION = FILE_VERSION_2_0_0;



        /// <summary>
        /// 정답 데이터 파일의 버전.
        /// </summary>
        public uint Version { get; set; }


        /// <summary>
        /// 정답 데이터를 생성한 채점 프로그램의 이름.
        /// </summary>
        public string Program { get; set; }


        /// <summary>
        /// 채점 항목.
        /// </summary>
        public string Caption { get; set; }


        /// <summary>
        /// 정답 데이터가 생성된 일자.
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// DataFile를 생성합니다.
        /// </summary>
        /// <param name="_file"><See cref="CheckFile"/> 채점 정보가 포함된 Check 파일.</param>
        /// <param name="_node"><See cref="DataNode"/> 정답 데이터 DataNode.</param>
        public DataFile(CheckFile _file, DataNode _node) : base(_node)
        {
            // The version is set to the latest constant, but Write writes that constant no matter
            // what this holds.
            this.Version = DataFile.LATEST_VERSION;
            this.Program = _file.Program;
            this.Caption = _file.Caption;
        }

        /// <summary>
        /// 파일에서 데이터 파일을 읽습니다.
        /// </summary>
        /// <param name="_filename">읽을 파일명.</param>
        public DataFile(string _filename) : base(string.Empty)
        {
            Load(_filename);
        }

        /// <summary>
        /// 스트림에서 데이터 파일을 읽습니다.
        /// </summary>
        /// <param name="_stream">읽을 스트림.</param>
        public DataFile(Stream _stream) : base(string.Empty)
        {
            Load(_stream);
        }

        /// <summary>
        /// 바이트 데이터에서 정답 데이터 파일을 읽습니다.
        /// </summary>
        /// <param name="_data">정답 데이터 파일의 바이트 데이터.</param>
        public DataFile(byte[] _data) : base(string.Empty)
        {
            // With null input the object is left empty, with an empty ID and no data, so Verify
            // fails for any non-empty tree.
            if (_data == null) return;

            MemoryStream stream = new MemoryStream(_data);
            Load(stream);
            stream.Close();
        }

        private void Write(BinaryWriter _stream)
        {
            _stream.Write(FILE_HEADER);
            _stream.Write(LATEST_VERSION);
            _stream.Write(Program);
            _stream.Write(Caption);
            // The write time is saved as the creation time, so every save sets Created anew.
            _stream.Write(DateTime.Now.ToBinary());

            base.Write(_stream); // Node Writer
        }

        private void Read(BinaryReader _stream)
        {
            try
            {
                string szHeader = _stream.ReadString();
                if (szHeader != FILE_HEADER) throw new DataFile.InvalidFileException("채점 모델 2.0 형식의 정답 데이터 파일이 아닙니다.");

                Version = _stream.ReadUInt32();
                Program = _stream.ReadString();
                Caption = _stream.ReadString();

                long lTemp = _stream.ReadInt64();
                Created = DateTime.FromBinary(lTemp);

                // Version is passed to the node reader, which currently ignores it.
                base.Read(_stream, Version); // Node Reader
            }
            catch(Exception exception)
            {
                // The stream is closed before the wrapped exception is thrown, so the caller must
                // not use it again.
                _stream.Close();
                throw new IOException("채점 데이터 파일을 읽는 중에 오류가 발생했습니다.", exception);
            }
        }

        /// <summary>
        /// 파일로 저장합니다.
        /// </summary>
        /// <param name="_filename">저장할 파일명.</param>
        public void Save(string _filename)
        {
            FileStream stream = new FileStream(_filename, FileMode.Create, FileAccess.Write);
            BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8);

            Write(writer);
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

        /// <summary>
        /// 채점 데이터 파일을 읽는 과정에서 발생하는 오류.
        /// </summary>
        public class InvalidFileException : IOException
        {
            /// <summary>
            /// InvalidFileException을 생성합니다.
            /// </summary>
            /// <param name="_message">사용자에게 표시될 메시지.</param>
            public InvalidFileException(string _message) : base(_message)
            {

            }
        }
    }
}
