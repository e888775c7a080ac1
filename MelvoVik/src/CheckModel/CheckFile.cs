using System;
using System.Linq;
using System.Text;
using System.IO;


namespace MelvoVik.CheckModel
{
  public class CheckFile : CheckNode
  {
    #region # 열거형 (Enum) #
    /// <summary>
    /// 채점 모델 파일 형식의 검사 값
    /// </summary>
    internal const string FILE_HEADER = "MELVOVIK_APPS_CHECK_MODEL_2_0";

    /// <summary>
    /// 채점 모델 파일 형식의 2.0.0 버전 값
    /// </summary>
    internal const uint FILE_VERSION_2_0_0 = 0x02000000;

    /// <summary>
    /// 채점 모델 파일 형식의 2.0.1 버전 값
    /// </summary>
    internal const uint FILE_VERSION_2_0_1 = 0x02000100;

    /// <summary>
    /// 채점 모델 파일 형식의 최근 버전 값
    /// </summary>
    internal const uint LATEST_VERSION = CheckFile.FILE_VERSION_2_0_1;
    #endregion

    #region # 변수 (Variable) #
    private const string CHECKFILE_ID = "_ROOT";
    private const string UNKNOWN_PROGRAM = "UNKNOWN";
    #endregion

    #region # 속성 (Property) #
    /// <summary>
    /// 채점 파일의 버전
    /// </summary>
    public uint Version
    {
      get;
      set;
    }


    /// <summary>
    /// 채점 파일을 생성하는 채점 프로그램의 이름
    /// </summary>
    public string Program
    {
      get;
      set;
    }
    #endregion

    #region # 생성자 / 소멸자 (Constructor / Destructor) #
    /// <summary>
    /// 기본 생성함수
    /// </summary>
    public CheckFile( )
      : base( CheckFile.CHECKFILE_ID )
    {
      // A newly built file is always tagged with the latest version. Loaded files keep the version
      // read from the stream.
      this.Version = CheckFile.LATEST_VERSION;
      this.Program = CheckFile.UNKNOWN_PROGRAM;
    }
    #endregion

    #region # 생성함수 (CheckFile) #
    /// <summary>
    /// 파일로부터 데이터를 읽어오는 생성함수
    /// </summary>
    /// <param name="_filename">파일 경로</param>
    public CheckFile( string _filename )
      : base( CheckFile.CHECKFILE_ID )
    {
      this.Load( _filename );
    }


    /// <summary>
    /// 스트림으로 데이터를 읽어오는 생성함수
    /// </summary>
    /// <param name="_stream">스트림</param>
    public CheckFile( Stream _stream )
      : base( CheckFile.CHECKFILE_ID )
    {
      this.Load( _stream );
    }


    /// <summary>
    /// 버퍼에서 데이터를 읽어오는 생성함수
    /// </summary>
    /// <param name="_data">채점 모델 버퍼</param>
    public CheckFile( byte[] _data )
      : base( CheckFile.CHECKFILE_ID )
    {
      // A null buffer leaves an empty root with Version 0 and a null Program, because the default
      // constructor is not chained.
      if ( _data == null ) { return; }

      MemoryStream stream = new MemoryStream( _data );
      this.Load( stream );
      stream.Close( );
    }
    #endregion

    #region # 기록하기 (Write) #
    /// <summary>
    /// 채점 모델 파일 형식을 기록하기
    /// </summary>
    /// <param name="_stream">BinaryWriter</param>
    private void Write( BinaryWriter _stream )
    {
      // 파일 시작 명시
      _stream.Write( CheckFile.FILE_HEADER );

      // 파일 버전
      _stream.Write( CheckFile.LATEST_VERSION );

      // 채점 프로그램
      _stream.Write( this.Program );

      // The field order here (header, version, program, then the tree) must match Read.
      base.Write( _stream );
    }
    #endregion

    #region # 읽기 (Read) #
    /// <summary>
    /// 채점 모델 파일 형식을 읽어오기
    /// </summary>
    /// <param name="_stream">BinaryReader</param>
    private void Read( BinaryReader _stream )
    {
      try
      {
        // 파일 시작 명시 검사
        string szCheck = _stream.ReadString( );
        if ( szCheck != CheckFile.FILE_HEADER )
        {
          throw ( new CheckFile.InvalidFileException( "채점 모델 2.0 형식의 파일이 아닙니다." ) );
        }

        // 파일 버전
        this.Version = _stream.ReadUInt32( );

        // 채점 프로그램
        this.Program = _stream.ReadString( );

        // The version read from the stream is passed down so the tree can be decoded according to
        // that version.
        base.Read( _stream, this.Version );
      }
      catch ( Exception e )
      {
        _stream.Close( );
        throw ( new IOException( "채점 파일을 읽는 중에 오류가 발생했습니다.", e ) );
      }
    }
    #endregion

    #region # 파일 입출력 하기 (Save / Load) #
    public void Save( string _filename )
    {
      // 새로운 파일을 생성
      FileStream stream = new FileStream( _filename, FileMode.Create, FileAccess.Write );
      BinaryWriter writer = new BinaryWriter( stream, Encoding.UTF8 );
      this.Write( writer );
      writer.Close( );
    }


    public byte[] Save( )
    {
      // 버퍼를 생성하여 스트림을 만든 다음 버퍼에 스트림을 기록
      using ( MemoryStream stream = new MemoryStream( ) )
      using ( BinaryWriter writer = new BinaryWriter( stream, Encoding.UTF8 ) )
      {
        this.Write( writer );
        // ToArray is called inside the using block, so it runs before the writer and stream are
        // disposed.
        return ( stream.ToArray( ) );
      }
    }
    #endregion

    #region # 읽어들이기 (Load) #
    private void Load( string _szFilename )
    {
      // 채점 모델 파일을 가져오기
      FileStream stream = new FileStream( _szFilename, FileMode.Open, FileAccess.Read );
      this.Load( stream );
      stream.Close( );
    }


    private void Load( Stream _stream )
    {
      // 채점 모델 포맷에 맞추어 파일 읽어오기
      BinaryReader reader = new BinaryReader( _stream, Encoding.UTF8 );
      this.Read( reader );
      // Closing the reader also closes the caller's stream.
      reader.Close( );
    }
    #endregion


    #region Exception
    public class InvalidFileException : IOException
    {
      public InvalidFileException( string _message )
        : base( _message )
      { }
    }
    #endregion
  }
}
