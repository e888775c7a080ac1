/*
 * Wraps an Excel data-validation rule so it can be compared with another rule and reported with
 * Korean labels. An instance either holds a live interop Validation object or holds none. With
 * one, each property reads Excel and maps its codes to labels through the static helpers at the
 * end; without one, each property reads a stored value through GetProperty. Check compares two
 * instances property by property and collects the differences in a CheckList. Type drives the
 * rest: most properties return null for the "모든 값" (any value) type, and InCellDropDown is null
 * for every type except "목록" (list).
 */
namespace MelvoVik.Excel2007 {
    using System;
    using Newtonsoft.Json;
    using Microsoft.Office.Interop.Excel;
    using CheckModel;

    #region 유효성 검사
    public class Validation : Jsonable, IDisposable, ICheckElement {
        /// <summary>
        /// The wrapped Excel object. It is null for instances built by the parameterless
        /// constructor and is set back to null once released, after which every property falls back
        /// to GetProperty.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Validation Reference = null;

        /// <summary>
        /// Leaves Reference null, so every property is served by GetProperty instead of Excel.
        /// </summary>
        public Validation() {
        }

        /// <summary>
        /// Rejects null, so an instance built here starts with a live COM object.
        /// </summary>
        internal Validation(Microsoft.Office.Interop.Excel.Validation _obj) {
            if (_obj == null) throw new ArgumentNullException("_value");

            Reference = _obj;
        }

        /// <summary>
        /// Covers instances that were never disposed by releasing the COM reference during
        /// finalization.
        /// </summary>
        ~Validation() {
            Disposing();
        }

        #region 해지
        public void Dispose() {
            Disposing();

            // The reference is already released, so finalization would only repeat a no-op.
            GC.SuppressFinalize(this);
        }

        private void Disposing() {
            // The null check and the reset mean the COM object is released only once, even if
            // Dispose runs twice or Dispose runs before the finalizer.
            if (Reference != null) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        #endregion

        public override void Deserialized() {
        }

        /// <summary>
        /// Only CheckOperation.Equal is handled. Each mismatch adds an entry with a Korean label,
        /// this instance's value first and the candidate's value second.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value) {
            CheckList _list = new CheckList("유효성 검사 규칙");

            Validation _item = _value as Validation;

            // Only Equal is supported; any other operation throws.
            switch (_op) {
                case CheckOperation.Equal:
                    // A null candidate produces a single presence/absence entry and returns at
                    // once.
                    if (_value == null) return _list.Add("유효성 검사 규칙", "있음", "없음", "비교 대상이 없습니다.");
                    // A candidate that is not a Validation produces an error entry naming both
                    // runtime types.
                    if (_item == null) return _list.AddError("유효성 검사 규칙", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // When the types differ, only the type entry is added. The other settings
                    // depend on type, so comparing "정수" with "목록" yields a one-entry list.
                    if (Type != _item.Type) _list.Add("제한 대상", Type, _item.Type, "정답과 다릅니다.");
                    else {
                        // Both rules are the any-value type, whose other properties are null, so
                        // the list returns empty.
                        if (Type == "모든 값") return _list;
                        if (Condition != _item.Condition) _list.Add("유효성 검사 규칙", Condition, _item.Condition, "정답과 다릅니다.");
                        if (IsValid != _item.IsValid) _list.Add("값 유효 여부", IsValid, _item.IsValid, "정답과 다릅니다.");
                        if (IgnoreBlank != _item.IgnoreBlank) _list.Add("공백 무시", IgnoreBlank, _item.IgnoreBlank, "정답과 다릅니다.");
                        if (InCellDropDown != _item.InCellDropDown) _list.Add("드롭다운 표시", InCellDropDown, _item.InCellDropDown, "정답과 다릅니다.");
                        if (ShowInput != _item.ShowInput) _list.Add("설명 메세지 표시", ShowInput, _item.ShowInput, "정답과 다릅니다.");
                        else if (ShowInput == true) {
                            if (InputTitle != _item.InputTitle) _list.Add("설명 메세지 제목", InputTitle, _item.InputTitle, "정답과 다릅니다.");
                            if (InputMessage != _item.InputMessage) _list.Add("설명 메세지", InputMessage, _item.InputMessage, "정답과 다릅니다.");
                        }
                        if (ShowError != _item.ShowError) _list.Add("오류 메세지 표시", ShowError, _item.ShowError, "정답과 다릅니다.");
                        else if (ShowError == true) {
                            if (AlertStyle != _item.AlertStyle) _list.Add("오류 메세지 스타일", AlertStyle, _item.AlertStyle, "정답과 다릅니다.");
                            if (ErrorTitle != _item.ErrorTitle) _list.Add("오류 메세지 제목", ErrorTitle, _item.ErrorTitle, "정답과 다릅니다.");
                            if (ErrorMessage != _item.ErrorMessage) _list.Add("오류 메세지", ErrorMessage, _item.ErrorMessage, "정답과 다릅니다.");
                        }
                        // IME mode is compared whatever the message flags are.
                        if (IMEMode != _item.IMEMode) _list.Add("IME 모드", IMEMode, _item.IMEMode, "정답과 다릅니다.");
                    }
                    break;
                default: throw new CheckErrorException(_op);
            }

            return _list;
        }

        /// <summary>
        /// With a reference, this returns "모든 값" whenever reading Excel's type throws.
        /// </summary>
        public string Type {
            get {
                if (Reference == null) return GetProperty("Type") as string;

                return GetValidationType(Reference);
            }
        }

        public string Condition {
            get {
                if (Reference == null) return GetProperty("Condition") as string;

                return GetCondition(Reference);
            }
        }
        
        /// <summary>
        /// With a reference, this is Excel's Validation.Value, which tells whether the range's
        /// current contents pass the rule. Unlike the properties below, it is not nulled for the
        /// any-value type.
        /// </summary>
        public bool IsValid {
            get {
                if (Reference == null) return GetPropertyAsBool("IsValid");

                return Reference.Value;
            }
        }

        /// <summary>
        /// Each of these getters evaluates Type first, which goes back to Excel when a reference is
        /// held. One Check call therefore reads the type from Excel many times.
        /// </summary>
        public bool? IgnoreBlank {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("IgnoreBlank") as bool?;

                return Reference.IgnoreBlank;
            }
        }

        /// <summary>
        /// Only list rules have a drop-down, so every other type, including the any-value type,
        /// yields null.
        /// </summary>
        public bool? InCellDropDown {
            get {
                if (Type != "목록") return null;
                if (Reference == null) return GetProperty("InCellDropDown") as bool?;

                return Reference.InCellDropdown;
            }
        }

        public bool? ShowInput {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("ShowInput") as bool?;

                return Reference.ShowInput;
            }
        }

        public string InputTitle {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("InputTitle") as string;

                return Reference.InputTitle;
            }
        }

        public string InputMessage {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("InputMessage") as string;

                return Reference.InputMessage;
            }
        }

        public bool? ShowError {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("ShowError") as bool?;

                return Reference.ShowError;
            }
        }

        public string AlertStyle {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("AlertStyle") as string;

                return GetAlertStyle(Reference.AlertStyle);
            }
        }

        public string ErrorTitle {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("ErrorTitle") as string;

                return Reference.ErrorTitle;
            }
        }
        
        public string ErrorMessage {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("ErrorMessage") as string;

                return Reference.ErrorMessage;
            }
        }

        public string IMEMode {
            get {
                if (Type == "모든 값") return null;
                if (Reference == null) return GetProperty("IMEMode") as string;

                // Excel exposes IMEMode as an int, so it is cast to XlIMEMode before mapping.
                return GetIMEMode((XlIMEMode)Reference.IMEMode);
            }
        }


        /// <summary>
        /// Maps Excel's XlDVType code to the Korean label that Check compares.
        /// </summary>
        private static string GetValidationType(Microsoft.Office.Interop.Excel.Validation _ref) {
            try {
                switch (_ref.Type) {
                    case (int)XlDVType.xlValidateWholeNumber: return "정수";
                    case (int)XlDVType.xlValidateDecimal: return "소수점";
                    case (int)XlDVType.xlValidateList: return "목록";
                    case (int)XlDVType.xlValidateDate: return "날짜";
                    case (int)XlDVType.xlValidateTime: return "시간";
                    case (int)XlDVType.xlValidateTextLength: return "텍스트 길이";
                    case (int)XlDVType.xlValidateCustom: return "사용자 지정";
                    // An unmapped code becomes its numeric text, so two rules with the same
                    // unknown code still compare equal.
                    default: return _ref.Type.ToString();
                }
            } catch (Exception) { return "모든 값"; }
        }

        /// <summary>
        /// Builds a one-line description of the rule's criteria. Numeric, date, time and
        /// text-length rules use the operator form, while list and custom rules show Formula1
        /// behind a Korean prefix.
        /// </summary>
        private static string GetCondition(Microsoft.Office.Interop.Excel.Validation _ref) {
            try {
                switch (_ref.Type) {
                    case (int)XlDVType.xlValidateWholeNumber:
                    case (int)XlDVType.xlValidateDecimal:
                    case (int)XlDVType.xlValidateDate:
                    case (int)XlDVType.xlValidateTime:
                    case (int)XlDVType.xlValidateTextLength: return GetOperator(_ref);
                    case (int)XlDVType.xlValidateList: return string.Format("원본: {0}", _ref.Formula1);
                    case (int)XlDVType.xlValidateCustom: return string.Format("수식: {0}", _ref.Formula1);
                    // The any-value type, or any unmapped one, has no condition. A throw while
                    // reading is also reported as null.
                    default: return null;
                }
            } catch (Exception) { return null; }
        }

        /// <summary>
        /// Between and NotBetween print both formulas and the other operators print only Formula1.
        /// For example, xlBetween with 1 and 10 gives "해당 범위: 1 ~ 10". An unmapped operator gives
        /// null.
        /// </summary>
        private static string GetOperator(Microsoft.Office.Interop.Excel.Validation _ref) {
            switch (_ref.Operator) {
                case (int)XlFormatConditionOperator.xlBetween: return string.Format("해당 범위: {0} ~ {1}", _ref.Formula1, _ref.Formula2);
                case (int)XlFormatConditionOperator.xlNotBetween: return string.Format("제외 범위: {0} ~ {1}", _ref.Formula1, _ref.Formula2);
                case (int)XlFormatConditionOperator.xlEqual: return string.Format("= {0}", _ref.Formula1);
                case (int)XlFormatConditionOperator.xlNotEqual: return string.Format("<> {0}", _ref.Formula1);
                case (int)XlFormatConditionOperator.xlGreater: return string.Format("> {0}", _ref.Formula1);
                case (int)XlFormatConditionOperator.xlGreaterEqual: return string.Format(">= {0}", _ref.Formula1);
                case (int)XlFormatConditionOperator.xlLess: return string.Format("< {0}", _ref.Formula1);
                case (int)XlFormatConditionOperator.xlLessEqual: return string.Format("<= {0}", _ref.Formula1);
                default: return null;
            }
        }

        /// <summary>
        /// An unmapped style falls back to its numeric text rather than null.
        /// </summary>
        private static string GetAlertStyle(int _style) {
            switch (_style) {
                case (int)XlDVAlertStyle.xlValidAlertStop: return "중지";
                case (int)XlDVAlertStyle.xlValidAlertWarning: return "경고";
                case (int)XlDVAlertStyle.xlValidAlertInformation: return "정보";
                default: return _style.ToString();
            }
        }

        /// <summary>
        /// Unmapped modes return null, so two rules with different unmapped modes compare as equal.
        /// </summary>
        private static string GetIMEMode(XlIMEMode _mode) {
            switch (_mode) {
                case XlIMEMode.xlIMEModeNoControl: return "현재 상태 유지";
                case XlIMEMode.xlIMEModeAlphaFull: return "영문 전자";
                case XlIMEMode.xlIMEModeAlpha: return "영문";
                case XlIMEMode.xlIMEModeHangulFull: return "한글 전자";
                case XlIMEMode.xlIMEModeHangul: return "한글";
                case XlIMEMode.xlIMEModeKatakanaHalf: return "카타카나 반자";
                case XlIMEMode.xlIMEModeKatakana: return "카타카나";
                case XlIMEMode.xlIMEModeHiragana: return "히라가나";
                default: return null;
            }
        }
    }
    #endregion




}
