using System.Runtime.InteropServices;

using CheckModel = MelvoVik.CheckModel;

using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// Excel 통합 문서의 워크시트 기능을 나타냅니다.
    /// <para>(<see cref="http://msdn.microsoft.com/ko-kr/library/microsoft.office.interop.excel.autofilter.aspx"/>)</para>
    /// </summary>
    public class AutoFilter : Jsonable, System.IDisposable, CheckModel.ICheckElement
    {
        /// <summary>
        /// Microsoft.Office.Interop.Excel.AutoFilter에 대한 주소
        /// </summary>
        private Microsoft.Office.Interop.Excel.AutoFilter Reference = null;
        /// <summary>
        /// 생성자
        /// </summary>
        public AutoFilter() { }
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="_obj">Microsoft.Office.Interop.Excel.AutoFilter 인스턴스</param>
        internal AutoFilter(Microsoft.Office.Interop.Excel.AutoFilter _obj)
        {
            if (_obj == null)
                throw new System.ArgumentNullException("_value");
            Reference = _obj;
        }
        /// <summary>
        /// 소멸자
        /// </summary>
        ~AutoFilter() { Disposing(); }
        /// <summary>
        /// 참조한 Microsoft.Office.Interop.Excel.AutoFilter 객체를 메모리에서 해제합니다.
        /// </summary>
        public void Dispose()
        {
            Disposing();
            // The COM object is released and cleared before the finalizer is suppressed, so it is
            // never released twice.
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 사용한 자원 해제
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        public override void Deserialized() { }

        public CheckModel.CheckList Check(CheckModel.CheckOperation _op, object _value)
        {
            CheckModel.CheckList output = new CheckModel.CheckList("자동 필터");
            AutoFilter answer = _value as AutoFilter;
            switch (_op)
            {
                case CheckModel.CheckOperation.Equal:
                    {
                        // A missing answer yields one "없음" entry. A different type is recorded as
                        // an error instead of being compared.
                        if (_value == null)
                            return output.Add("자동 필터", "있음", "없음", "비교 대상이 없습니다.");
                        else if (answer == null)
                            return output.AddError("자동 필터", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                        else
                        {
                            if (FilterMode != answer.FilterMode)
                                output.Add("필터 사용 여부", FilterMode, answer.FilterMode, "정답과 다릅니다.");
                            // This is plain string equality, so "A1:C10" and "a1:c10" count as
                            // different ranges.
                            if (Range != answer.Range)
                                output.Add("자동 필터 범위", Range, answer.Range, "정답과 다릅니다.");
                            // Only the Equal operation leads to the final return. Any other
                            // operation throws from default.
                            break;
                        }
                    }
                default:
                    throw new CheckModel.CheckErrorException(_op);
            }
            return output;
        }
        /// <summary>
        /// 범위 내에 화살표를 표시할 수 있도록 자동 필터의 상태를 표시하는 값을 가져옵니다.
        /// </summary>
        public bool FilterMode
        {
            // False is returned both when the COM read fails and when the saved key is absent, so
            // a missing value looks the same as filtering being off.
            get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => { return Reference.FilterMode; }, false) : base.GetPropertyAsBool("FilterMode", false); }
        }
        /// <summary>
        /// 자동 필터가 있는 범위를 가져옵니다.
        /// </summary>
        public string Range
        {
            get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(GetRangeAddress, null) : GetProperty("Range") as string; }
        }

        private object GetRangeAddress()
        {
            // The "$" markers are stripped, e.g. "$A$1:$C$10" becomes "A1:C10". Answer data must
            // store the range without them for the string comparison in Check to match.
            return Reference.Range.Address[System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing].Replace("$", string.Empty);
        }
    }
}
