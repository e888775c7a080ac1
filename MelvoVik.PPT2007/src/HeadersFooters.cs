using System.Linq;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using RT = Microsoft.Office.Core;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// HeadersFooters class wrapping Microsoft HeadersFooters object.
    /// </summary>
    public class HeadersFooters : Jsonable, System.IDisposable, MelvoVik.CheckModel.IPropertyProvider
    {

        /// <summary>
        /// 파워포인트 원본 HeaderFooter 개체
        /// </summary>
        private Ppt.HeadersFooters Reference = null;

        #region Constructor

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public HeadersFooters() { }

        /// <summary>
        /// 파워포인트 원본 HeaderFooter 개체를 바탕으로 새로운 HeadersFooters 개체를 생성합니다.
        /// </summary>
        /// <param name="_headerfooter">파워포인트 원본 HeaderFooter 개체</param>
        internal HeadersFooters(Ppt.HeadersFooters _headerfooter)
        {
            // Null is rejected so a live wrapper never falls back to JSON values.
            if (_headerfooter == null) throw new System.ArgumentNullException("_headerfooter");
            this.Reference = _headerfooter;
        }

        /// <summary>
        /// MelvoVik.PPT2007.HeadersFooters 시그널 소멸자
        /// </summary>
        ~HeadersFooters()
        {
            // This releases the COM reference if Dispose was not called. Reference is cleared, so
            // a repeat call does nothing.
            this.Disposing();
        }

        #endregion

        #region Public, Protected, Private Method

        #region IDispose Method

        /// <summary>
        /// 원본 파워포인트 개체 메모리를 해제합니다.
        /// </summary>
        public void Dispose()
        {
            this.Disposing();
            // The release is already done, so the finalizer is not needed.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 원본 파워포인트 개체 메모리를 해제합니다.
        /// </summary>
        private void Disposing()
        {
            if (this.Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Reference);
                this.Reference = null;
            }
        }

        #endregion

        #region IJsonSerializable Method

        private static string[] RequiredProperties = { "Index" };

        /// <summary>
        /// HeadersFooters 개체를 JSON 문자열로 직렬화 후 출력합니다.
        /// </summary>
        /// <param name="_properties">JSON에 출력하고자 하는 프로퍼티</param>
        /// <returns>HeadersFooters 개체의 JSON 형식 문자열</returns>
        public override string Serialize(params string[] _properties)
        {
            // "Index" is always serialized. Distinct removes the duplicate if it was requested.
            return base.Serialize(_properties.Concat(RequiredProperties).Distinct().ToArray());
        }

        /// <summary>
        /// HeadersFooters 개체의 JSON 역직렬화가 완료된 후 콜백 메서드입니다.
        /// </summary>
        public override void Deserialized()
        {
            // NOTHING
        }

        #endregion

        /// <summary>
        /// JSON 프로퍼티 이름을 UI 프로퍼티 이름으로 변환합니다.
        /// </summary>
        /// <param name="_property">JSON 프로퍼티</param>
        /// <returns>변환된 UI 표현 프로퍼티 이름</returns>
        public string GetPropertyName(string _property)
        {
            // Properties with no Korean label are shown under their JSON name.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        private static System.Collections.Generic.Dictionary<string, string> PropertyNames = new System.Collections.Generic.Dictionary<string, string>()
        {
            { "DateAndTime", "날짜 및 시간" },
            { "Header", "머리글" },
            { "Footer", "바닥글" },
            { "SlideNumber", "슬라이드 번호" },
            { "IsNotDisplayOnTitleSlide", "제목 슬라이드에는 표시 안 함" }
        };

        #endregion

        #region IPropertyProvider Method

        /// <summary>
        /// 원본 파워포인트 개체의 날짜 및 시간 정보
        /// </summary>
        public string DateAndTime
        {
            get
            {
                if (this.Reference == null) return GetProperty("DateAndTime") as string;

                return MelvoVik.OfficeInterop.Common.GetCOMProperty(delegate
                {
                    // A hidden or absent date gives null, not its text, so saved JSON and checks
                    // see "not shown" rather than stale text.
                    if (this.Reference.DateAndTime == null || this.Reference.DateAndTime.Visible == RT.MsoTriState.msoFalse) return null;

                    // When UseFormat is on, the text is derived from the format setting. Otherwise
                    // the fixed text is used.
                    if (this.Reference.DateAndTime.UseFormat == RT.MsoTriState.msoTrue)
                        return PPT2007.PowerPoint.GetDateTimeFormat(this.Reference.DateAndTime.Format);
                    else
                        return this.Reference.DateAndTime.Text;
                }, null);
            }
        }

        /// <summary>
        /// 원본 파워포인트 개체의 머리글
        /// </summary>
        public string Header
        {
            get
            {
                if (this.Reference == null) return GetProperty("Header") as string;

                return MelvoVik.OfficeInterop.Common.GetCOMProperty(delegate
                {
                    // Hidden headers read as null, like the date.
                    if (this.Reference.Header == null || this.Reference.Header.Visible == RT.MsoTriState.msoFalse) return null;
                    return this.Reference.Header.Text;
                }, null);
            }
        }

        /// <summary>
        /// 원본 파워포인트 개체의 바닥글
        /// </summary>
        public string Footer
        {
            get
            {
                if (this.Reference == null) return GetProperty("Footer") as string;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(delegate
                {
                    // Hidden footers read as null, like the date.
                    if (this.Reference.Footer == null || this.Reference.Footer.Visible == RT.MsoTriState.msoFalse) return null;
                    return this.Reference.Footer.Text;
                }, null);
            }
        }

        /// <summary>
        /// 원본 파워포인트 개체의 슬라이드 번호
        /// </summary>
        public bool SlideNumber
        {
            get
            {
                // If the saved JSON lacks the value, it reads as false.
                if (this.Reference == null) return base.GetPropertyAsBool("SlideNumber", false);

                return MelvoVik.OfficeInterop.Common.GetCOMProperty(delegate
                {
                    // A missing placeholder counts as not shown. Only msoTrue counts as visible,
                    // so msoTriStateMixed reads as false.
                    if (this.Reference.SlideNumber == null) return false;
                    return this.Reference.SlideNumber.Visible == RT.MsoTriState.msoTrue;
                }, false);
            }
        }

        /// <summary>
        /// 제목 슬라이드에 표시 여부
        /// </summary>
        public bool? IsNotDisplayOnTitleSlide
        {
            get
            {
                if (this.Reference == null) return GetProperty("IsNotDisplayOnTitleSlide") as bool?;

                return MelvoVik.OfficeInterop.Common.GetCOMProperty(delegate
                {
                    // Mixed means there is no single answer, so this gives null rather than
                    // guessing.
                    if (this.Reference.DisplayOnTitleSlide == RT.MsoTriState.msoTriStateMixed) return null;

                    // The property is inverted: true means the footer is hidden on title slides.
                    return this.Reference.DisplayOnTitleSlide == RT.MsoTriState.msoFalse;
                }, null);
            }
        }
        #endregion
    }
}
