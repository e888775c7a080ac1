/*
 * Wraps an Excel scenario so that its name, changing-cell address, comment, flags and values can
 * be read and compared with an answer scenario. When built around a live COM object, each getter
 * reads from Excel through OfficeInterop.Common.GetCOMProperty. When built by the parameterless
 * constructor, or once Reference has been released, each getter reads the stored Jsonable property
 * of the same name instead. Check only supports the Equal operation and collects every difference
 * into one CheckList.
 */
using System.Runtime.InteropServices;

using MelvoVik.OfficeInterop;
using CheckModel = MelvoVik.CheckModel;
using Newtonsoft.Json.Linq;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// MS Excel 통합 문서의 현재 활성 워크시트 변범위에 대한 엑셀 시나리오를 나타냅니다.
    /// <para>(<see cref="http://msdn.microsoft.com/ko-kr/library/microsoft.office.interop.excel.scenario.aspx"/>)</para>
    /// </summary>
    public class Scenario : Jsonable, System.IDisposable, CheckModel.ICheckElement
    {
        /// <summary>
        /// Microsoft.Office.Interop.Excel.Scenario에 대한 주소
        /// </summary>
        private Microsoft.Office.Interop.Excel.Scenario Reference = null;
        /// <summary>
        /// 생성자
        /// </summary>
        public Scenario() { }
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="_obj">Microsoft.Office.Interop.Excel.Scenario 인스턴스</param>
        internal Scenario(Microsoft.Office.Interop.Excel.Scenario _obj)
        {
            if (_obj == null)
                throw new System.ArgumentNullException("_value");
            Reference = _obj;
        }
        /// <summary>
        /// 소멸자
        /// </summary>
        ~Scenario() { Disposing(); }
        /// <summary>
        /// 참조한 Microsoft.Office.Interop.Excel.Scenario 객체를 메모리에서 해제합니다.
        /// </summary>
        public void Dispose()
        {
            // Disposing clears Reference, so a second Dispose or the later finalizer does nothing,
            // and SuppressFinalize skips the finalizer entirely.
            Disposing();
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 사용한 자원 해제
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                // After release, Reference is null, so every getter falls back to the stored
                // properties rather than touching the freed COM object.
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        public override void Deserialized() { }

        public CheckModel.CheckList Check(CheckModel.CheckOperation _op, object _value)
        {
            CheckModel.CheckList output = new CheckModel.CheckList("시나리오");
            Scenario answer = _value as Scenario;
            switch (_op)
            {
                case CheckModel.CheckOperation.Equal:
                    {
                        // A null target adds a single entry and returns at once, so no field
                        // comparisons are made.
                        if (_value == null)
                            return output.Add("시나리오", "있음", "없음", "비교 대상이 없습니다.");
                        else if (answer == null)
                            return output.AddError("시나리오", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                        else
                        {
                            // Differences are added one by one without returning, so a name
                            // mismatch and an address mismatch both appear in the same list.
                            if (Name != answer.Name)
                                output.Add("이름", Name, answer.Name, "정답과 다릅니다.");
                            // Addresses are compared as plain text with their "$" signs kept, so
                            // "$B$2:$B$4" and "B2:B4" count as different.
                            if (ChangingCells != answer.ChangingCells)
                                output.Add("변경 범위", ChangingCells, answer.ChangingCells, "정답과 다릅니다.");
                            // If either side has no values, the values are not compared and no
                            // entry is added for them.
                            if (Values != null && answer.Values != null)
                            {
                                string[] arr = Values;
                                string[] ans = answer.Values;
                                // A count mismatch returns early with the two counts, such as 3
                                // and 2, and the element comparisons are skipped. Name and address
                                // entries added earlier stay in the list.
                                if (arr.Length != ans.Length)
                                    return output.Add("변경 값", arr.Length, ans.Length, "변경하는 값의 개수가 정답과 다릅니다.");
                                for (int i = 0; i < arr.Length; i++)
                                {
                                    // Entries are numbered from 1, so index 0 is reported as "1번째
                                    // 변경 값".
                                    if (arr[i] != ans[i])
                                        output.Add(string.Format("{0}번째 변경 값", i + 1), arr[i], ans[i], "정답과 다릅니다.");
                                }
                            }
                            // Only the Equal operation reaches the final return. Every other
                            // operation falls through to default and throws.
                            break;
                        }
                    }
                default:
                    throw new CheckModel.CheckErrorException(_op);
            }
            return output;
        }
        /// <summary>
        /// 시나리오의 이름을 가져옵니다.
        /// </summary>
        public string Name
        {
            // The second argument of GetCOMProperty is the value used for this property on the
            // live path. The stored path yields null when "Name" is missing or is not a string.
            get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => { return Reference.Name; }, null) : GetProperty("Name") as string; }
        }
        /// <summary>
        /// 시나리오가 변경한 범위를 가져옵니다.
        /// </summary>
        public string ChangingCells
        {
            get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(GetChangingCellsAddress, null) : GetProperty("ChangingCells") as string; }
        }
        /// <summary>
        /// 시나리오에 대한 설명을 가져옵니다.
        /// </summary>
        public string Comment
        {
            get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => { return Reference.Comment; }, null) : GetProperty("Comment") as string; }
        }
        /// <summary>
        /// 시나리오가 숨겨져 있는지 여부를 나타내는 값을 가져옵니다.
        /// </summary>
        public bool Hidden
        {
            get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => { return Reference.Hidden; }, false) : base.GetPropertyAsBool("Hidden", false); }
        }
        /// <summary>
        /// 시나리오를 변경하지 못하도록 잠겨 있는지 여부를 나타내는 값을 가져옵니다.
        /// </summary>
        public bool Locked
        {
            get { return Reference != null ? OfficeInterop.Common.GetCOMProperty(() => { return Reference.Locked; }, false) : base.GetPropertyAsBool("Locked", false); }
        }
        /// <summary>
        /// 시나리오가 지정한 변경 범위에 삽입할 값을 가져옵니다.
        /// </summary>
        public string[] Values
        {
            get
            {
                if (Reference != null)
                    return OfficeInterop.Common.GetCOMProperty(GetValueTexts, null);
                else
                {
                    // A missing stored value, or one that is not an array, makes Values null.
                    System.Array arr = GetProperty("Values") as System.Array;
                    if (arr == null)
                        return null;
                    string[] output = new string[arr.Length];
                    int i = 0;
                    // foreach casts each element to string, so the stored array must hold only
                    // strings or nulls.
                    foreach (string item in arr)
                        output[i++] = item;
                    return output;
                }
            }
        }

        private object GetChangingCellsAddress()
        {
            // The xlA1 style with the other arguments left Missing gives Excel's default absolute
            // form, and the "$" signs are not removed here.
            return Reference.ChangingCells.Address[System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing];
        }

        private object GetValueTexts()
        {
            // Values is read with Missing for its optional index, and the result is treated as an
            // array.
            System.Array arr = Reference.Values[System.Type.Missing] as System.Array;
            string[] output = new string[arr.Length];
            int i = 0;
            // foreach visits every element of a multi-dimensional array in row-major order, which
            // flattens it into one list. Convert.ToString uses the current culture and turns a
            // null element into an empty string.
            foreach (object item in arr)
                output[i++] = System.Convert.ToString(item);
            return output;
        }
    }
}
