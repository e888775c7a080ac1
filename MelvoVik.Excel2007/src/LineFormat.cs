/*
 * Wraps one Excel line format so it can be compared against another line format and its settings
 * read as Korean display strings. There are two modes. An instance built over a live COM
 * LineFormat reads each property from Excel. An instance built with the parameterless constructor
 * has no COM reference and answers every property through GetProperty under the property's own
 * name. Most getters first check Type, so a line of type "선 없음" or "자동" reports null for its
 * width, style, dash and arrows. Check compares these strings one by one and collects each
 * difference in a CheckList.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using MelvoVik.CheckModel;
using System;
using System.Runtime.InteropServices;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    public class LineFormat : Jsonable, IDisposable, ILineFormat, MelvoVik.CheckModel.ICheckElement
    {
        /// <summary>
        /// The live COM object. It is null for instances made by the parameterless constructor and
        /// also after Disposing has run, and in both cases every getter switches to the GetProperty
        /// path.
        /// </summary>
        private Microsoft.Office.Interop.Excel.LineFormat Reference = null;
        public LineFormat()
        {
        }
        /// <summary>
        /// Rejects a null COM object so that the live-reading mode always has a reference to read
        /// from.
        /// </summary>
        public LineFormat(Microsoft.Office.Interop.Excel.LineFormat _line)
        {
            if (_line == null)
                throw new ArgumentNullException("_line");
            Reference = _line;
        }
        /// <summary>
        /// Releases the COM reference if Dispose was never called.
        /// </summary>
        ~LineFormat()
        {
            Disposing();
        }
        /// <summary>
        /// Suppressing finalization after the release stops the finalizer from running Disposing a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Clearing Reference after ReleaseComObject makes repeated calls do nothing. Later
        /// property reads then go through GetProperty instead of touching the released object.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        public override void Deserialized()
        {
        }
        /// <summary>
        /// Only Equal and Include are handled, and any other operation throws CheckErrorException.
        /// Under Equal, a missing, mistyped or differently typed line returns at once with a single
        /// entry. Otherwise each differing detail adds one entry, and an empty list means no
        /// differences were found.
        /// </summary>
        public MelvoVik.CheckModel.CheckList Check(MelvoVik.CheckModel.CheckOperation _op, object _value)
        {
            MelvoVik.CheckModel.CheckList checkList = new MelvoVik.CheckModel.CheckList(null);
            MelvoVik.OfficeInterop.ILineFormat _that = _value as MelvoVik.OfficeInterop.ILineFormat;
            switch (_op)
            {
                case MelvoVik.CheckModel.CheckOperation.Equal:
                    {
                        // A null comparison target is reported as "있음" versus "없음" rather than
                        // thrown.
                        if (_value == null)
                        {
                            return checkList.Add("선/테두리", "있음", "없음", "비교 대상이 없습니다.", false);
                        }
                        // The target must implement ILineFormat; any other object is recorded
                        // through AddError with both type names.
                        if (_that == null)
                        {
                            return checkList.AddError("선/테두리", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                        }
                        // When the line types differ, the other details are not compared, since
                        // most of them are null for some types.
                        if (Type != _that.Type)
                        {
                            return checkList.Add("종류", Type, _that.Type, "정답과 다릅니다.", false);
                        }
                        // A "선 없음" line has no further details to compare. A "실선" line also
                        // compares its colour when this side has one. Other types fall through to
                        // the detail comparisons.
                        switch (Type)
                        {
                            case "선 없음":
                                return checkList;
                            case "실선":
                                if (SolidColor != null)
                                {
                                    checkList.Add(SolidColor.Check(_op, _that.SolidColor));
                                }
                                break;
                        }
                        // String comparison by value. When both sides are "자동", all of these
                        // getters return null on a live object, so they match.
                        if (Weight != _that.Weight)
                        {
                            checkList.Add("선 너비", Weight, _that.Weight, "정답과 다릅니다.", false);
                        }
                        if (LineStyle != _that.LineStyle)
                        {
                            checkList.Add("겹선 종류", LineStyle, _that.LineStyle, "정답과 다릅니다.", false);
                        }
                        if (DashStyle != _that.DashStyle)
                        {
                            checkList.Add("대시 종류", DashStyle, _that.DashStyle, "정답과 다릅니다.", false);
                        }
                        if (BeginArrowType != _that.BeginArrowType)
                        {
                            checkList.Add("시작 화살표 종류", BeginArrowType, _that.BeginArrowType, "정답과 다릅니다.", false);
                        }
                        if (BeginArrowSize != _that.BeginArrowSize)
                        {
                            checkList.Add("시작 화살표 크기", BeginArrowSize, _that.BeginArrowSize, "정답과 다릅니다.", false);
                        }
                        if (EndArrowType != _that.EndArrowType)
                        {
                            checkList.Add("끝 화살표 종류", EndArrowType, _that.EndArrowType, "정답과 다릅니다.", false);
                        }
                        if (EndArrowSize != _that.EndArrowSize)
                        {
                            checkList.Add("끝 화살표 크기", EndArrowSize, _that.EndArrowSize, "정답과 다릅니다.", false);
                        }
                        break;
                    }
                // Under Include, a null or non-ILineFormat target yields CheckList.True. Any other
                // target reaches the final return with the still-empty list.
                case MelvoVik.CheckModel.CheckOperation.Include:
                    {
                        if (_value == null)
                        {
                            return MelvoVik.CheckModel.CheckList.True;
                        }
                        if (_that == null)
                        {
                            return MelvoVik.CheckModel.CheckList.True;
                        }
                        break;
                    }
                default:
                    throw new MelvoVik.CheckModel.CheckErrorException(_op);
            }
            return checkList;
        }
        /// <summary>
        /// The type is derived from two COM reads. When Visible is msoFalse the result is "선 없음".
        /// When Transparency equals -2147483647 the result is "자동". Every other case gives "실선".
        /// </summary>
        public string Type
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Type") as string;
                }
                try
                {
                    if (Reference.Visible == MsoTriState.msoFalse)
                        return "선 없음";
                    else if (Reference.Transparency == -2147483647)
                        return "자동";
                    else
                        return "실선";
                }
                catch (Exception )
                {
                    // Any exception while reading Visible or Transparency is reported as "그라데이션 선"
                    // rather than propagated.
                    return "그라데이션 선";
                }
            }
        }
        /// <summary>
        /// The colour is available only for a visible line whose Transparency is not -2147483647.
        /// In every other case, including a failed COM read, the result is null.
        /// </summary>
        public MelvoVik.OfficeInterop.SolidColorInfo SolidColor
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("SolidColor") as MelvoVik.OfficeInterop.SolidColorInfo;
                }
                try
                {
                    // Transparency is scaled to a whole percentage with Math.Round, which by
                    // default rounds halves to even. For example, 0.25 gives 25 and 0.125 gives
                    // 12.
                    if (Reference.Visible != Microsoft.Office.Core.MsoTriState.msoTrue)
                        return null;
                    else if (Reference.Transparency == -2147483647)
                        return null;
                    else
                        return new MelvoVik.OfficeInterop.SolidColorInfo(Excel.ColorFromColorFormat(Reference.ForeColor), Convert.ToInt32(Math.Round(Reference.Transparency * 100)));
                }
                catch (Exception )
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// The width is the COM Weight with " pt" appended, so 1.5 becomes "1.5 pt". Each Type
        /// check here is a fresh COM read.
        /// </summary>
        public string Weight
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Weight") as string;
                }
                // Lines with no line or with an automatic format report no width. The style, dash
                // and arrow getters below follow the same rule.
                if (Type == "선 없음")
                    return null;
                if (Type == "자동")
                    return null;
                // The COM read goes through GetCOMProperty with null as the second argument.
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => Reference.Weight + " pt", null);
            }
        }
        /// <summary>
        /// Style and dash values are turned into display strings by the shared
        /// OfficeInterop.LineFormat helpers.
        /// </summary>
        public string LineStyle
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("LineStyle") as string;
                }
                if (Type == "선 없음")
                    return null;
                if (Type == "자동")
                    return null;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetLineStyle(Reference.Style), null);
            }
        }
        public string DashStyle
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("DashStyle") as string;
                }
                if (Type == "선 없음")
                    return null;
                if (Type == "자동")
                    return null;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetDashStyle(Reference.DashStyle), null);
            }
        }
        /// <summary>
        /// The arrow-type getters map the COM arrowhead style through GetArrowHeadStyle.
        /// </summary>
        public string BeginArrowType
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("BeginArrowType") as string;
                }
                if (Type == "선 없음")
                    return null;
                if (Type == "자동")
                    return null;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowHeadStyle(Reference.BeginArrowheadStyle), null);
            }
        }
        /// <summary>
        /// The size string is built from both the width and the length of the start arrowhead.
        /// </summary>
        public string BeginArrowSize
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("BeginArrowSize") as string;
                }
                if (Type == "선 없음")
                    return null;
                if (Type == "자동")
                    return null;
                // The size is null whenever the arrow type is null or "없음", so a line without a
                // start arrow never reports a size.
                if (BeginArrowType == null)
                    return null;
                if (BeginArrowType == "없음")
                    return null;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowSize(Reference.BeginArrowheadWidth, Reference.BeginArrowheadLength), null);
            }
        }
        public string EndArrowType
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("EndArrowType") as string;
                }
                if (Type == "선 없음")
                    return null;
                if (Type == "자동")
                    return null;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowHeadStyle(Reference.EndArrowheadStyle), null);
            }
        }
        /// <summary>
        /// Mirrors BeginArrowSize for the end arrowhead. It returns null unless EndArrowType names
        /// an actual arrow.
        /// </summary>
        public string EndArrowSize
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("EndArrowSize") as string;
                }
                if (Type == "선 없음")
                    return null;
                if (Type == "자동")
                    return null;
                if (EndArrowType == null)
                    return null;
                if (EndArrowType == "없음")
                    return null;
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.LineFormat.GetArrowSize(Reference.EndArrowheadWidth, Reference.EndArrowheadLength), null);
            }
        }
        /// <summary>
        /// These helpers read Reference without a null check or Type check, so they need a live COM
        /// object.
        /// </summary>
        private object _ReferenceLineStyle()
        {
            return MelvoVik.OfficeInterop.LineFormat.GetLineStyle(Reference.Style);
        }
        private object _ReferenceDashStyle()
        {
            return MelvoVik.OfficeInterop.LineFormat.GetDashStyle(Reference.DashStyle);
        }
        private object _ReferenceBeginArrowType()
        {
            return MelvoVik.OfficeInterop.LineFormat.GetArrowHeadStyle(Reference.BeginArrowheadStyle);
        }
        private object _ReferenceBeginArrowSize()
        {
            return MelvoVik.OfficeInterop.LineFormat.GetArrowSize(Reference.BeginArrowheadWidth, Reference.BeginArrowheadLength);
        }
        private object _ReferenceEndArrowType()
        {
            return MelvoVik.OfficeInterop.LineFormat.GetArrowHeadStyle(Reference.EndArrowheadStyle);
        }
        private object _ReferenceEndArrowSize()
        {
            return MelvoVik.OfficeInterop.LineFormat.GetArrowSize(Reference.EndArrowheadWidth, Reference.EndArrowheadLength);
        }
    }
}
