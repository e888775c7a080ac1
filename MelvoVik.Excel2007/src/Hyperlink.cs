/*
 * Wraps one Excel hyperlink for answer checking. An instance built from Excel holds the COM
 * hyperlink; otherwise Text, Address and ScreenTip come from stored properties via GetProperty.
 * Check compares those three fields against another Hyperlink and records each mismatch in a
 * CheckList. Dispose or the finalizer releases the COM reference, after which the getters fall
 * back to stored values.
 */
using System;
using System.Runtime.InteropServices;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;

using ExcelInterop = Microsoft.Office.Interop.Excel;

namespace MelvoVik.Excel2007
{
    public class Hyperlink : Jsonable, IDisposable, ICheckElement
    {
        #region Constructor/Destructor
        public Hyperlink()
        {
        }
        internal Hyperlink(ExcelInterop.Hyperlink _obj)
        {
            if (_obj == null) throw new ArgumentNullException("_value");
            this.Reference = _obj;
        }

        ~Hyperlink()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            // After an explicit release, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        private void Disposing()
        {
            // Nulling Reference after release makes a second call a no-op, so Dispose followed by
            // finalization releases the COM object only once.
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        #endregion

        /// <summary>
        /// Nothing needs rebuilding after deserialization, because the getters read stored
        /// properties directly when Reference is null.
        /// </summary>
        public override void Deserialized()
        {
        }

        #region Member variables
        /// <summary>
        /// Stays null for instances made by the public constructor; it holds the live hyperlink
        /// only when built from Excel.
        /// </summary>
        private ExcelInterop.Hyperlink Reference = null;
        #endregion
        #region Check method
        public CheckList Check(CheckModel.CheckOperation _op, object _value)
        {
            CheckList list = new CheckList("하이퍼링크");
            // model is null both for a null _value and for a value of another type; the next two
            // checks tell these cases apart.
            Hyperlink model = _value as Hyperlink;

            switch (_op)
            {
                case CheckModel.CheckOperation.Equal:
                    // A missing comparison target is recorded as a failed item, not an error.
                    if (_value == null) return list.Add("하이퍼링크", "있음", "없음", "비교 대상이 없습니다.", false);
                    if (model == null) return list.AddError("하이퍼링크", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                    // Each of the three fields is compared with ordinal string equality, and each
                    // difference adds one failed entry. When all three match, no entry is added.
                    if (Text != model.Text) list.Add("표시할 텍스트", Text, model.Text, "정답과 다릅니다.", false);
                    if (Address != model.Address) list.Add("연결 대상", Address, model.Address, "정답과 다릅니다.", false);
                    if (ScreenTip != model.ScreenTip) list.Add("스크린 팁", ScreenTip, model.ScreenTip, "정답과 다릅니다.", false);
                    break;

                default:
                    // Equal is the only operation this element supports.
                    throw new CheckErrorException(_op);
            }
            return list;
        }
        #endregion
        #region Property
        public string Text
        {
            get
            {
                if (Reference == null) return GetProperty("Text") as string;
                // COM reads go through Common.GetCOMProperty with a lambda, as in the other
                // getters.
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.TextToDisplay;
                    });
            }
        }
        public string Address
        {
            get
            {
                if (Reference == null) return GetProperty("Address") as string;
                return Common.GetCOMProperty(() =>
                    {
                        // Links within the same workbook have an empty Address, so SubAddress (for
                        // example a sheet and cell reference) is returned behind a fixed
                        // current-document label.
                        if (string.IsNullOrEmpty(Reference.Address)) return "현재 문서: " + Reference.SubAddress;
                        return Reference.Address;
                    });
            }
        }
        public string ScreenTip
        {
            get
            {
                if (Reference == null) return GetProperty("ScreenTip") as string;
                return Common.GetCOMProperty(() =>
                    {
                        return Reference.ScreenTip;
                    });
            }
        }
        #endregion
    }
}
