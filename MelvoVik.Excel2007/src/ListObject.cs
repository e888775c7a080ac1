/*
 * Wraps an Excel table (ListObject) so its name, address, style, display options and data source
 * can be read and compared. A live instance reads from the COM table, while an instance built
 * without one answers through GetProperty and GetPropertyAsBool. Check compares six display
 * toggles and the table style in fixed order, one CheckList entry per difference, and supports
 * only the Equal operation. GetPropertyName turns property names into Korean labels for display,
 * and table style names are rewritten into Korean form before comparison.
 */
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MelvoVik.Excel2007
{
    public class ListObject : Jsonable, IDisposable, MelvoVik.CheckModel.ICheckElement, MelvoVik.CheckModel.IPropertyProvider
    {
        /// <summary>
        /// The live COM table. It is null in the parameterless mode and after Disposing.
        /// </summary>
        private Microsoft.Office.Interop.Excel.ListObject Reference = null;

        #region Constructors and Deinitializers
        public ListObject()
        {
        }
        /// <summary>
        /// The constructor is internal, so live instances are created only inside this assembly. A
        /// null table is rejected.
        /// </summary>
        internal ListObject(Microsoft.Office.Interop.Excel.ListObject _obj)
        {
            if (_obj == null)
                throw new ArgumentNullException("_value");

            Reference = _obj;
        }
        ~ListObject()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releasing and nulling the reference makes Dispose and the finalizer safe to reach in any
        /// order, and only one release happens.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        #endregion

        public override void Deserialized()
        {
        }
        /// <summary>
        /// Name, Range and Source are not compared, only the six show flags and TableStyle.
        /// Operations other than Equal throw CheckErrorException.
        /// </summary>
        public MelvoVik.CheckModel.CheckList Check(MelvoVik.CheckModel.CheckOperation _op, object _value)
        {
            MelvoVik.CheckModel.CheckList checkList = new MelvoVik.CheckModel.CheckList("표 객체");
            ListObject _that = _value as ListObject;
            switch (_op)
            {
                case MelvoVik.CheckModel.CheckOperation.Equal:
                    {
                        // A missing target and a target of another type each end the comparison
                        // with a single entry.
                        if (_value == null)
                        {
                            return checkList.Add("표 객체", "있음", "없음", "비교 대상이 없습니다.", false);
                        }
                        if (_that == null)
                        {
                            return checkList.AddError("표 객체", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                        }
                        if (ShowHeaders != _that.ShowHeaders)
                            checkList.Add("머리글 행 표시", ShowHeaders, _that.ShowHeaders, "정답과 다릅니다.", false);
                        if (ShowTotals != _that.ShowTotals)
                            checkList.Add("요약 행 표시", ShowTotals, _that.ShowTotals, "정답과 다릅니다.", false);
                        if (ShowTableStyleRowStripes != _that.ShowTableStyleRowStripes)
                            checkList.Add("줄무늬 행 표시", ShowTableStyleRowStripes, _that.ShowTableStyleRowStripes, "정답과 다릅니다.", false);
                        if (ShowTableStyleFirstColumn != _that.ShowTableStyleFirstColumn)
                            checkList.Add("첫 열 표시", ShowTableStyleFirstColumn, _that.ShowTableStyleFirstColumn, "정답과 다릅니다.", false);
                        if (ShowTableStyleLastColumn != _that.ShowTableStyleLastColumn)
                            checkList.Add("마지막 열 표시", ShowTableStyleLastColumn, _that.ShowTableStyleLastColumn, "정답과 다릅니다.", false);
                        if (ShowTableStyleColumnStripes != _that.ShowTableStyleColumnStripes)
                            checkList.Add("줄무늬 열 표시", ShowTableStyleColumnStripes, _that.ShowTableStyleColumnStripes, "정답과 다릅니다.", false);
                        // Both sides have already gone through GetTableStyleName, so localized
                        // names are compared with each other.
                        if (TableStyle != _that.TableStyle)
                            checkList.Add("표 스타일", TableStyle, _that.TableStyle, "정답과 다릅니다.", false);
                        break;
                    }
                default:
                    throw new MelvoVik.CheckModel.CheckErrorException(_op);
            }
            return checkList;
        }

        /// <summary>
        /// Unknown names pass through unchanged, so "Foo" returns "Foo" while "ShowTotals" returns
        /// "요약 행 표시".
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            return _property;
        }
        /// <summary>
        /// Static and shared by all instances; keys are the public property names of this class.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            { "Name", "이름" },
            { "Range", "범위" },
            { "TableStyle", "표 스타일" },
            { "ShowHeaders", "머리글 행 표시" },
            { "ShowTotals", "요약 행 표시" },
            { "ShowTableStyleRowStripes", "줄무늬 행 표시" },
            { "ShowTableStyleFirstColumn", "첫째 열 표시" },
            { "ShowTableStyleLastColumn", "마지막 열 표시" },
            { "ShowTableStyleColumnStripes", "줄무늬 열 표시" },
            { "Source", "원본" }
        };

        public string Name
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Name") as string;
                }
                return Common.GetCOMProperty(() => Reference.Name, null);
            }
        }
        public string Range
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Range") as string;
                }
                // The address is produced by _ReferenceRange, which is passed as a method group
                // rather than a lambda.
                return Common.GetCOMProperty(_ReferenceRange, null);
            }
        }
        public string TableStyle
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("TableStyle") as string;
                }
                // A table with no style object is reported as "없음" rather than null.
                return Common.GetCOMProperty(() =>
                {
                    Microsoft.Office.Interop.Excel.TableStyle s = Reference.TableStyle as Microsoft.Office.Interop.Excel.TableStyle;
                    return s == null ? "없음" : GetTableStyleName(s.Name);
                }, null);
            }
        }
        /// <summary>
        /// Only the three built-in prefixes are rewritten, so "TableStyleMedium2" becomes "표 스타일 보통
        /// 2". Custom style names are returned as they are.
        /// </summary>
        private static string GetTableStyleName(string _name)
        {
            if (_name.StartsWith("TableStyleLight"))
                return _name.Replace("TableStyleLight", "표 스타일 밝게 ");
            if (_name.StartsWith("TableStyleMedium"))
                return _name.Replace("TableStyleMedium", "표 스타일 보통 ");
            if (_name.StartsWith("TableStyleDark"))
                return _name.Replace("TableStyleDark", "표 스타일 어둡게 ");
            return _name;
        }
        /// <summary>
        /// Both modes fall back to false: GetPropertyAsBool gets false as its default and
        /// GetCOMProperty gets false as its second argument. The other show flags follow the same
        /// pattern.
        /// </summary>
        public bool ShowHeaders
        {
            get
            {
                if (Reference == null)
                {
                    return GetPropertyAsBool("ShowHeaders", false);
                }
                return Common.GetCOMProperty(() => Reference.ShowHeaders, false);
            }
        }
        public bool ShowTotals
        {
            get
            {
                if (Reference == null)
                {
                    return GetPropertyAsBool("ShowTotals", false);
                }
                return Common.GetCOMProperty(() => Reference.ShowTotals, false);
            }
        }
        public bool ShowTableStyleRowStripes
        {
            get
            {
                if (Reference == null)
                {
                    return GetPropertyAsBool("ShowTableStyleRowStripes", false);
                }
                return Common.GetCOMProperty(() => Reference.ShowTableStyleRowStripes, false);
            }
        }
        public bool ShowTableStyleFirstColumn
        {
            get
            {
                if (Reference == null)
                {
                    return GetPropertyAsBool("ShowTableStyleFirstColumn", false);
                }
                return Common.GetCOMProperty(() => Reference.ShowTableStyleFirstColumn, false);
            }
        }
        public bool ShowTableStyleLastColumn
        {
            get
            {
                if (Reference == null)
                {
                    return GetPropertyAsBool("ShowTableStyleLastColumn", false);
                }
                return Common.GetCOMProperty(() => Reference.ShowTableStyleLastColumn, false);

            }
        }
        public bool ShowTableStyleColumnStripes
        {
            get
            {
                if (Reference == null)
                {
                    return GetPropertyAsBool("ShowTableStyleColumnStripes", false);
                }
                return Common.GetCOMProperty(() => Reference.ShowTableStyleColumnStripes, false);
            }
        }
        /// <summary>
        /// The source description depends on the table's source type. External and query tables
        /// give the query's source file, range tables give their own A1 address, and XML tables
        /// give the map name. Any other type gives the enum member's name.
        /// </summary>
        public string Source
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Source") as string;
                }

                return Common.GetCOMProperty(() =>
                {
                    switch (Reference.SourceType)
                    {
                        case Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcExternal:
                        case Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcQuery:
                            return Reference.QueryTable.SourceDataFile;
                        case Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcRange:
                            // This reuses the Range property, so the result has the same form
                            // without dollar signs.
                            return Range;
                        case Microsoft.Office.Interop.Excel.XlListObjectSourceType.xlSrcXml:
                            return Reference.XmlMap.Name;
                        default:
                            return Reference.SourceType.ToString();
                    }
                }, null);
            }
        }

        /// <summary>
        /// This requests the A1-style address and strips the absolute markers, so "$A$1:$C$10"
        /// becomes "A1:C10". It reads Reference without a null check, so it needs a live table.
        /// </summary>
        private object _ReferenceRange()
        {
            return Reference.Range.Address[System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing].Replace("$", string.Empty);
        }
    }
}
