/*
 * Wraps an Office shadow format, turning its COM properties into display strings and checking them
 * against an expected answer. Style combines the COM Style and Type through GetStyle and GetPreset
 * into a Korean label, and each getter after it consults Style first, returning null when it is
 * TYPE_NONE. Without a COM reference, whether from the parameterless constructor or after
 * disposal, every getter reads its value through GetProperty instead. Check compares Style first
 * and goes on to color, transparency, size, blur, angle and distance only for the user-defined
 * style.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelvoVik.CheckModel;

namespace MelvoVik.OfficeInterop
{
    /// <summary>
    /// 그림자 서식 파일
    /// </summary>
    public class ShadowFormat
        : Jsonable
        , IDisposable
        , IShadowFormat
        , ICheckElement
    {
        /// <summary>
        /// 그림자 없음
        /// </summary>
        public const string TYPE_NONE           = "그림자 없음";
        /// <summary>
        /// 오프셋
        /// </summary>
        public const string TYPE_OUTER          = "오프셋";
        /// <summary>
        /// 안쪽
        /// </summary>
        public const string TYPE_INNER          = "안쪽";
        /// <summary>
        /// 사용자 정의
        /// </summary>
        public const string TYPE_USER_DEFINED   = "사용자 정의";

        /// <summary>
        /// 참조 변수
        /// </summary>
        private Microsoft.Office.Core.ShadowFormat Reference = null;

        /// <summary>
        /// 개체 생성
        /// </summary>
        public ShadowFormat() { }

        /// <summary>
        /// 개체 생성
        /// </summary>
        /// <param name="_shadow">COM</param>
        public ShadowFormat( Microsoft.Office.Core.ShadowFormat _shadow )
            : base()
        {
            if ( _shadow == null ) throw new ArgumentNullException( "_shadow" );

            this.Reference = _shadow;
        }

        /// <summary>
        /// 소멸자
        /// </summary>
        ~ShadowFormat() { Disposing(); }

        /// <summary>
        /// 자원 해제
        /// </summary>
        public void Dispose()
        {
            Disposing();

            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// 자원 해제
        /// </summary>
        private void Disposing()
        {
            // Nulling Reference after the release makes repeated calls harmless and sends every
            // getter to the GetProperty branch afterwards.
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

            // Any IShadowFormat implementation is accepted as the answer; any other type leaves
            // _value_to null.
            var _value_to = _value as IShadowFormat;

            switch ( _op )
            {
                case CheckOperation.Equal :
                    if ( _value == null   ) return _result.Add( "그림자 서식", "있음", "없음", "비교 대상이 없습니다.", false );
                    if ( _value_to == null) return _result.AddError( "그림자 서식", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다." );

                    // A style mismatch ends the check with a single entry, since the finer
                    // properties are not compared across different styles.
                    if ( this.Style != _value_to.Style ) return _result.Add( "그림자 효과", this.Style, _value_to.Style, "정답과 다릅니다.", false );
                    // Matching preset styles count as equal without comparing details. Only the
                    // text TYPE_USER_DEFINED, which GetPreset yields for key -2, goes on to the
                    // detailed comparison.
                    if ( this.Style != TYPE_USER_DEFINED ) return _result;

                    // The color check's own entries are merged into this list.
                    _result.Add( this.Color.Check( _op, _value_to.Color ) );

                    // Unlike the style test, these checks do not return early, so each differing
                    // property adds its own entry. They compare the formatted strings, so values
                    // that round to the same text match; for example, blur 4.2 and 3.8 both give
                    // "4 pt".
                    if ( this.Transparency != _value_to.Transparency ) _result.Add( "투명도", this.Transparency, _value_to.Transparency, "정답과 다릅니다.", false );
                    if ( this.Size != _value_to.Size ) _result.Add( "크기", this.Size, _value_to.Size, "정답과 다릅니다.", false );
                    if ( this.Blur != _value_to.Blur ) _result.Add( "흐리게", this.Blur, _value_to.Blur, "정답과 다릅니다.", false );
                    if ( this.Angle != _value_to.Angle ) _result.Add( "각도", this.Angle, _value_to.Angle, "정답과 다릅니다.", false );
                    if ( this.Distance != _value_to.Distance ) _result.Add( "거리", this.Distance, _value_to.Distance, "정답과 다릅니다.", false );

                    break;

                case CheckOperation.NotEqual :
                    // NotEqual passes when there is nothing comparable, and fails when the Equal
                    // check finds no difference.
                    if ( _value == null    ) return CheckList.True;
                    if ( _value_to == null ) return CheckList.True;
                    // The single entry added here reports the two Style labels, whichever
                    // properties the Equal check actually compared.
                    if ( this.Check( CheckOperation.Equal, _value ) ) _result.Add( "그림자 효과", this.Style, _value_to.Style, "정답과 다르지 않습니다.", false );

                    break;

                default :
                    throw new CheckErrorException( _op );
            }

            return _result;
        }

        /// <summary>
        /// 그림자 스타일을 문자열 형식으로 반환 한다.
        /// </summary>
        public string Style
        {
            get
            {
                // Both COM Style and Type are read because Style decides whether a preset applies,
                // while Type selects the preset label; TYPE_NONE is passed as the second argument
                // of Common.GetCOMProperty.
                if ( this.Reference == null ) return GetProperty( "Style" ) as string;
                else return Common.GetCOMProperty( () =>
                        {
                            var _style = Reference.Style;
                            var _type  = Reference.Type;

                            return GetStyle( _style, _type );
                        }, TYPE_NONE );
            }
        }

        /// <summary>
        /// 그림자 색.
        /// </summary>
        public Color Color
        {
            get
            {
                // Each getter from here on reads Style first, which makes its own COM calls, and
                // returns null for TYPE_NONE, so a shadowless shape reports no color or metrics.
                if ( this.Reference == null ) return GetProperty( "Color" ) as Color;
                else if ( this.Style == TYPE_NONE ) return null;
                else return Common.GetCOMProperty( () =>
                        {
                            var _color = Reference.ForeColor;
                            // The COM ForeColor object is handed to the Color wrapper, whose Check
                            // is used by the Equal comparison.
                            return new Color( _color );
                        }, null );
            }
        }

        /// <summary>
        /// 투명도
        /// </summary>
        public string Transparency
        {
            get
            {
                if ( this.Reference == null ) return GetProperty( "Transparency" ) as string;
                else if ( this.Style == TYPE_NONE ) return null;
                else return Common.GetCOMProperty( () =>
                        {
                            var _transparency = Reference.Transparency;
                            // Transparency is a fraction scaled to a whole percent, so 0.6 becomes
                            // "60%"; Convert.ToInt32 rounds to the nearest integer with ties going
                            // to even.
                            return string.Format( "{0}%", System.Convert.ToInt32( _transparency * 100.0f ) );
                        }, null );
            }
        }

        /// <summary>
        /// 그림자 크기
        /// </summary>
        public string Size
        {
            get
            {
                // Size is also null for inner styles, detected by the label containing TYPE_INNER,
                // which every preset label for keys 30 to 38 contains.
                if ( this.Reference == null ) return GetProperty( "Size" ) as string;
                else if ( this.Style == TYPE_NONE || this.Style.Contains( TYPE_INNER ) ) return null;
                else return Common.GetCOMProperty( () =>
                        {
                            var _size = Reference.Size;
                            // Unlike the other metrics, Size is formatted without rounding, so a
                            // fractional value keeps its decimals in the text.
                            return string.Format( "{0}%", _size );
                        }, null );
            }
        }

        /// <summary>
        /// 흐리게
        /// </summary>
        public string Blur
        {
            get
            {
                if ( this.Reference == null ) return GetProperty( "Blur" ) as string;
                else if ( this.Style == TYPE_NONE ) return null;
                else return Common.GetCOMProperty( () =>
                        {
                            var _blur = Reference.Blur;
                            // Blur is rounded to whole points, so 4.6 becomes "5 pt" and 4.5
                            // becomes "4 pt" under ties-to-even rounding.
                            return string.Format( "{0} pt", System.Convert.ToInt32( _blur ) );
                        }, null );
            }
        }

        /// <summary>
        /// 각도
        /// </summary>
        public string Angle
        {
            get
            {
                if ( this.Reference == null ) return GetProperty( "Angle" ) as string;
                else if ( this.Style == TYPE_NONE ) return null;
                else return Common.GetCOMProperty( () =>
                        {
                            var _positionX  = Reference.OffsetX;
                            var _positionY  = Reference.OffsetY;
                            // The angle is the direction of the offset vector in degrees from
                            // Atan2(y, x), ranging from -180 to 180. For example, OffsetX 3 and
                            // OffsetY 3 give 45, while OffsetX -3 and OffsetY 0 give 180.
                            var _angle      = System.Convert.ToInt32( System.Math.Atan2( _positionY, _positionX ) / System.Math.PI * 180.0 );

                            return string.Format( "{0}", _angle );
                        }, null );
            }
        }

        /// <summary>
        /// 거리
        /// </summary>
        public string Distance
        {
            get
            {
                if ( this.Reference == null ) return GetProperty( "Distance" ) as string;
                else if ( this.Style == TYPE_NONE ) return null;
                else return Common.GetCOMProperty( () =>
                        {
                            var _positionX  = Reference.OffsetX;
                            var _positionY  = Reference.OffsetY;
                            // Distance is the length of the same offset vector rounded to whole
                            // points, so offsets 3 and 4 give sqrt(25) = 5, or "5 pt". Together
                            // with Angle, this expresses the offset in polar form.
                            var _distance   = System.Convert.ToInt32( System.Math.Round( System.Math.Sqrt( _positionX * _positionX + _positionY * _positionY ) ) );
                            
                            return string.Format( "{0} pt", _distance );
                        }, null );
            }
        }

        /// <summary>
        /// 그림자 프로퍼티로 그림자 문자열 얻기
        /// </summary>
        /// <param name="_style">그림자 스타일</param>
        /// <param name="_type">그림자 종류</param>
        /// <returns>스타일 문자열</returns>
        public static string GetStyle( Microsoft.Office.Core.MsoShadowStyle _style, Microsoft.Office.Core.MsoShadowType _type )
        {
            // Only the outer and inner styles get a preset label from the type; any other style
            // value is reported as TYPE_NONE whatever the type is.
            switch ( _style )
            {
                case     Microsoft.Office.Core.MsoShadowStyle.msoShadowStyleOuterShadow    
                    :   
                case     Microsoft.Office.Core.MsoShadowStyle.msoShadowStyleInnerShadow :
                    return GetPreset( _type );
            }
            return TYPE_NONE;
        }

        /// <summary>
        /// Microsoft.Office.Core.MsoShadowType 프로퍼티의 스타일 문자열 얻기
        /// </summary>
        /// <param name="_type">그림자 스타일</param>
        /// <returns>프로퍼티의 문자열</returns>
        public static string GetPreset( Microsoft.Office.Core.MsoShadowType _type )
        {
            // The lookup is keyed by the enum's integer value; a type not in the table falls back
            // to its enum member name.
            if ( Presets.ContainsKey( ( int )_type ) ) return Presets[ ( int )_type ];
            return _type.ToString();
        }

        /// <summary>
        /// Maps shadow type integers to Korean labels: 21 to 29 are the offset presets, 30 to 38
        /// the inner ones and 39 to 43 the perspective ones. Key -2 gives the same text as
        /// TYPE_USER_DEFINED, which is what lets Check reach its detailed comparison.
        /// </summary>
        private static Dictionary<int, string> Presets = new Dictionary<int, string>()
        {
            {  21, "오프셋 대각선 오른쪽 아래" },
            {  22, "오프셋 아래쪽" },
            {  23, "오프셋 대각선 왼쪽 아래" },
            {  24, "오프셋 오른쪽" },
            {  25, "오프셋 가운데" },
            {  26, "오프셋 왼쪽" },
            {  27, "오프셋 대각선 오른쪽 위" },
            {  28, "오프셋 위쪽" },
            {  29, "오프셋 대각선 왼쪽 위" },
            {  30, "안쪽 대각선 왼쪽 위" },
            {  31, "안쪽 위쪽" },
            {  32, "안쪽 대각선 오른쪽 위" },
            {  33, "안쪽 왼쪽" },
            {  34, "안쪽 가운데" },
            {  35, "안쪽 오른쪽" },
            {  36, "안쪽 대각선 왼쪽 아래" },
            {  37, "안쪽 아래쪽" },
            {  38, "안쪽 대각선 오른쪽 아래" },
            {  39, "원근감 대각선 왼쪽 위" },
            {  40, "원근감 대각선 오른쪽 위" },
            {  41, "아래쪽" },
            {  42, "원근감 대각선 왼쪽 아래" },
            {  43, "원근감 대각선 오른쪽 아래" },

            { -2 , "사용자 정의" },
        };
    }
}
