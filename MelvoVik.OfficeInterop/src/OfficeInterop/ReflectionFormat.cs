/*
 * Wraps an Office reflection format so that its reflection kind can be read as a Korean label and
 * compared with an expected answer. An instance either holds a COM reference, given to the second
 * constructor and released by Dispose or the finalizer, or holds none, in which case Type is read
 * through GetProperty. Check compares only the Type strings of this object and the answer.
 */
using System;

using MelvoVik.CheckModel;

namespace MelvoVik.OfficeInterop
{
    /// <summary>
    /// 반사 효과 서식 파일
    /// </summary>
    public class ReflectionFormat
        : Jsonable
        , IReflectionFormat
        , IDisposable
        , ICheckElement
    {
        /// <summary>
        /// 참조 변수
        /// </summary>
        private Microsoft.Office.Core.ReflectionFormat Reference = null;

        /// <summary>
        /// 개체 생성
        /// </summary>
        public ReflectionFormat() { }

        /// <summary>
        /// 개체 생성
        /// </summary>
        /// <param name="_reflection">COM</param>
        public ReflectionFormat( Microsoft.Office.Core.ReflectionFormat _reflection )
            : base()
        {
            // A null COM object is rejected here, so a null Reference can only come from the
            // parameterless constructor or from disposal.
            if ( _reflection == null ) throw new ArgumentNullException( "_reflection" );

            this.Reference = _reflection;
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        ~ReflectionFormat() { Disposing(); }

        /// <summary>
        /// 자원 해제
        /// </summary>
        public void Dispose( )
        {
            Disposing();

            // The COM reference is already released at this point, so the finalizer would have
            // nothing left to do and is taken off the finalization queue.
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// 자원 해제
        /// </summary>
        private void Disposing()
        {
            // Setting Reference to null after the release makes a second call harmless. It also
            // means that after disposal Type switches to the GetProperty branch instead of reading
            // COM.
            if ( this.Reference != null )
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject( this.Reference );
                this.Reference = null;
            }
        }

        /// <summary>
        /// JSON 타입을 파싱한 후 호출 됩니다.
        /// </summary>
        public override void Deserialized() { }

        /// <summary>
        /// 정답 확인
        /// </summary>
        /// <param name="_op">비교 형식</param>
        /// <param name="_value">정답</param>
        /// <returns>비교 결과</returns>
        public CheckList Check( CheckOperation _op, object _value )
        {
            var _result = new CheckList();

            // The answer may be any IReflectionFormat, not only this class; a value of any other
            // type leaves _value_to null.
            var _value_to = _value as IReflectionFormat;

            switch ( _op )
            {
                case CheckOperation.Equal :
                    if ( _value == null   ) return _result.Add( "반사 효과", "있음", "없음", "비교 대상이 없습니다.", false );
                    // GetType() here is the parameterless object.GetType, not the static overload
                    // below. A wrong answer type is reported as an error entry, apart from the
                    // missing-answer case above.
                    if ( _value_to == null) return _result.AddError( "반사 효과", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다." );
                    
                    if ( this.Type != _value_to.Type ) return _result.Add( "반사 효과", this.Type, _value_to.Type, "정답과 다릅니다.", false );

                    break;

                case CheckOperation.NotEqual :
                    // NotEqual treats a missing or differently typed answer as a pass, and fails
                    // only when both Type labels are the same string.
                    if ( _value == null    ) return CheckList.True;
                    if ( _value_to == null ) return CheckList.True;
                    
                    if ( this.Type == _value_to.Type ) return _result.Add( "반사 효과", this.Type, _value_to.Type, "정답과 다르지 않습니다.", false );

                    break;

                default :
                    throw new CheckErrorException( _op );
            }

            // When no difference is found, the list is returned with no entries added.
            return _result;
        }

        /// <summary>
        /// 반사 종류.
        /// </summary>
        public string Type
        {
            get
            {
                if ( this.Reference == null ) return GetProperty( "Type" ) as string;
                else return Common.GetCOMProperty( () =>
                        {
                            var _type = this.Reference.Type;
                            // The enum is turned into a label here, so Check compares these
                            // strings rather than enum values; null is passed as the second
                            // argument of Common.GetCOMProperty.
                            return GetType( _type );
                        }, null );
            }
        }

        /// <summary>
        /// 반사 종류 타입 얻기
        /// </summary>
        /// <param name="_type">COM 타입</param>
        /// <returns>타입 이름</returns>
        public static string GetType( Microsoft.Office.Core.MsoReflectionType _type )
        {
            // Maps the nine preset reflection kinds plus None and Mixed to fixed Korean labels;
            // any other value falls through to its enum member name via ToString().
            switch ( _type )
            {
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType1 : return "근접 반사, 터치";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType2 : return "1/2 반사, 터치";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType3 : return "전체 반사, 터치";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType4 : return "근접 반사, 4 pt 오프셋";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType5 : return "1/2 반사, 4 pt 오프셋";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType6 : return "전체 반사, 4 pt 오프셋";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType7 : return "근접 반사, 8 pt 오프셋";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType8 : return "1/2 반사, 8 pt 오프셋";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionType9 : return "전체 반사, 8 pt 오프셋";

                case Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeNone : return "반사 없음";
                case Microsoft.Office.Core.MsoReflectionType.msoReflectionTypeMixed : return "일부 반사 있음";
            }
            return _type.ToString();
        }
    }
}
