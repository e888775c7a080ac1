/*
 * Wraps one Excel cell so that its address, value, layout and formatting can be read in two ways:
 * live from an Excel interop Range, or, when no Range is held, from values looked up by property
 * name through GetProperty. Every getter first checks the private Reference field. A non-null
 * Range means live COM reads, and null means the stored lookup, so a Cell built with the
 * parameterless constructor or already disposed always takes the stored path. Serialize always
 * adds Address, IsMerged and MergeArea to the requested properties, and GetPropertyName supplies
 * Korean display labels. The getters whose names end in OnFormatConditions layer the conditional
 * formats the cell meets over its base format. The modifying methods do nothing without a Range,
 * and Dispose or the finalizer releases that Range once.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using ExcelInterop = Microsoft.Office.Interop.Excel;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// Excel 셀의 속성과 메소드를 정의합니다.
    /// </summary>
    public class Cell : Jsonable, IDisposable, CheckModel.IPropertyProvider
    {
        /// <summary>
        /// 나누는 값이 0일때 발생하는 오류를 알려줍니다.
        /// </summary>
        private const int ErrDIV0 = -2146826281;
        /// <summary>
        /// 데이터를 사용할 수 없습니다.
        /// </summary>
        private const int ErrNA = -2146826246;
        /// <summary>
        /// 이름이 잘못되었습니다.
        /// </summary>
        private const int ErrName = -2146826259;
        /// <summary>
        /// 참조하고 있는 데이터에 교차점이 없을때 발생하는 오류를 알려줍니다.
        /// </summary>
        private const int ErrNull = -2146826288;
        /// <summary>
        /// 숫자가 유효하지 않습니다.
        /// 
        /// 수식 결과값이 Excel의 허용 범위를 넘어설때 발생하는 오류를 알려줍니다.
        /// </summary>
        private const int ErrNum = -2146826252;
        /// <summary>
        /// 유효하지 않은 셀 참조위치입니다. 삭제되거나 붙여넣은 셀을 참조하고 있을때 발생합니다.
        /// </summary>
        private const int ErrRef = -2146826265;
        /// <summary>
        /// 값의 종류가 잘못되었습니다.
        /// </summary>
        private const int ErrValue = -2146826273;

        /// <summary>
        /// Serialize always merges these names into the property list, so the output carries the
        /// cell's position and merge state even when the caller does not ask for them.
        /// </summary>
        private static string[] RequiredProperties = new string[] { "Address", "IsMerged", "MergeArea" };

        /// <summary>
        /// Leaves Reference null, so every getter reads through GetProperty, and SetValue, Clear,
        /// ClearFormats, ClearOutline, ClearComment and Select return without doing anything.
        /// </summary>
        public Cell()
        {
        }
        /// <summary>
        /// 셀을 Excel 범위의 참조값으로 초기화합니다.
        /// </summary>
        /// <param name="_range">Excel의 <see cref="Microsoft.Office.Interop.Excel.Range"/> 개체</param>
        internal Cell(ExcelInterop.Range _range)
        {
            // Rejecting null here means a Cell built from a Range always starts in live mode; a
            // null Reference is kept for the stored-value path.
            if (_range == null)
            {
                throw new ArgumentNullException(nameof(_range));
            }

            // The Cell takes over this Range: Dispose or the finalizer calls
            // Marshal.ReleaseComObject on it, so another holder of the same runtime wrapper may
            // find it released afterwards.
            this.Reference = _range;
        }
        ~Cell()
        {
            // Runs only if Dispose was not called, because Dispose suppresses finalization; the
            // null check in Disposing prevents a second release either way.
            this.Disposing();
        }

        /// <summary>
        /// Cell 객체에 의해 사용된 모든 리소스를 해제합니다.
        /// </summary>
        public void Dispose()
        {
            this.Disposing();

            // Suppressing finalization after the release stops the finalizer from running
            // Disposing again for an object already cleaned up.
            System.GC.SuppressFinalize(this);
        }
        private void Disposing()
        {
            // The null check makes Disposing idempotent: the first call releases the COM Range and
            // clears the field, and later calls find null and return.
            if (this.Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Reference);
                // Clearing the field switches the Cell to the stored-value path, so getters called
                // after Dispose no longer touch COM and read through GetProperty instead.
                this.Reference = null;
            }
        }

        /// <summary>
        /// Null marks stored-value mode and non-null marks a live Excel Range; every property
        /// getter and every modifying method branches on this field.
        /// </summary>
        private ExcelInterop.Range Reference = null;

        /// <summary>
        /// 지정한 속성 중 속성 값을 사용할 수 없는 것은 제외하고 JSON 문자열로 변환합니다.
        /// </summary>
        public override string Serialize(params string[] _properties)
        {
            // Example: Serialize("Value", "Address") concatenates to Value, Address, Address,
            // IsMerged, MergeArea, and Distinct reduces that to Value, Address, IsMerged,
            // MergeArea before the base class serializes.
            return base.Serialize(_properties.Concat(Cell.RequiredProperties).Distinct().ToArray());
        }
        public override void Deserialized()
        {
        }

        /// <summary>
        /// Maps property names, the same strings the getters pass with nameof, to Korean display
        /// labels; each key ending in OnFormatConditions shares the label of its base property.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "ColumnWidth", "열 너비" },
            { "RowHeight", "행 높이" },
            { "Address", "주소" },
            { "Value", "값" },
            { "HasFormula", "수식 사용" },
            { "Formula", "수식" },
            { "HasFormulaArray", "배열 수식 사용" },
            { "HorizontalAlignment", "텍스트 가로 맞춤" },
            { "VerticalAlignment", "텍스트 세로 맞춤" },
            { "IndentLevel", "들여쓰기" },
            { "IsWrapText", "줄 바꿈" },
            { "IsShrinkToFit", "셀에 맞춤" },
            { "IsMerged", "셀 병합" },
            { "MergeArea", "셀 병합 영역" },
            { "ReadingOrder", "읽는 방향" },
            { "TextOrientation", "텍스트 방향" },
            { "NumberFormat", "표시 형식" },
            { "NumberFormatOnFormatConditions", "표시 형식" },
            { "Font", "글꼴" },
            { "FontOnFormatConditions", "글꼴" },
            { "Borders", "테두리" },
            { "BordersOnFormatConditions", "테두리" },
            { "Interior", "채우기" },
            { "InteriorOnFormatConditions", "채우기" },
            { "IsLocked", "잠금" },
            { "IsHidden", "숨김" },
            { "Style", "셀 스타일" },
            { "Hyperlink", "하이퍼링크" },
            { "Validation", "데이터 유효성" },
            { "Comment", "메모" },
            { "CurrentRegion", "사용 범위" }
        };

        /// <summary>
        /// Lookup with a pass-through fallback: "Font" gives its Korean label, while a name missing
        /// from PropertyNames, such as "Column" or "Row", comes back unchanged.
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (Cell.PropertyNames.ContainsKey(_property))
            {
                return Cell.PropertyNames[_property];
            }
            else
            {
                return _property;
            }
        }

        #region (외) Reference 경로
        /// <summary>
        /// 셀의 열 너비.
        /// </summary>
        /// <remarks>
        /// Excel 데이터 원본의 경우 <see cref="Microsoft.Office.Interop.Excel.Range.ColumnWidth"/> 속성과 같습니다.
        /// </remarks>
        public double? ColumnWidth
        {
            get
            {
                if (this.Reference != null)
                {
                    // In live mode the COM value is returned as the Range reports it, with no
                    // conversion or caching.
                    return this.Reference.ColumnWidth;
                }
                else
                {
                    // The "as double?" conversion yields null when the stored object is not a
                    // boxed double, so a stored boxed int or a string reads as null rather than
                    // being converted.
                    return this.GetProperty(nameof(this.ColumnWidth)) as double?;
                }
            }
        }
        /// <summary>
        /// 셀의 행 높이.
        /// </summary>
        /// <remarks>
        /// Excel 데이터 원본의 경우 <see cref="Microsoft.Office.Interop.Excel.Range.RowHeight"/> 속성과 같습니다.
        /// </remarks>
        public double? RowHeight
        {
            get
            {
                if (this.Reference != null)
                {
                    return this.Reference.RowHeight;
                }
                else
                {
                    return this.GetProperty(nameof(this.RowHeight)) as double?;
                }
            }
        }
        /// <summary>
        /// 셀의 주소. (A1 Notation)
        /// </summary>
        public string Address
        {
            get
            {
                if (this.Reference != null)
                {
                    // get_Address returns an absolute A1 reference such as "$B$3"; removing every
                    // dollar sign gives "B3", the form that MergeArea and CurrentRegion produce
                    // and compare against.
                    return this.Reference.get_Address(
                        Type.Missing,
                        Type.Missing,
                        ExcelInterop.XlReferenceStyle.xlA1,
                        Type.Missing,
                        Type.Missing
                    ).Replace("$", string.Empty);
                }
                else
                {
                    return this.GetProperty(nameof(this.Address)) as string;
                }
            }
        }
        /// <summary>
        /// 셀의 열 번호.
        /// </summary>
        public int? Column
        {
            get
            {
                if (this.Reference == null)
                {
                    // Stored values go through GetPropertyAsIntWithNull so that an absent column
                    // can come back as null, while live mode always has a number from the Range.
                    return this.GetPropertyAsIntWithNull(nameof(this.Column));
                }
                else
                {
                    return this.Reference.Column;
                }
            }
        }
        /// <summary>
        /// 셀의 행 번호.
        /// </summary>
        public int? Row
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetPropertyAsIntWithNull(nameof(this.Row));
                }
                else
                {
                    return this.Reference.Row;
                }
            }
        }
        /// <summary>
        /// 셀의 값.
        /// </summary>
        /// <remarks>
        /// Excel 데이터 원본의 경우 <see cref="Microsoft.Office.Interop.Excel.Range.Value"/> 속성과 같습니다. 단, 오류 코드는 다음과 같이 변환됩니다.
        /// <para>-2146826265 (0x800A07E7) => #REF!</para>
        /// </remarks>
        public object Value
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Value));
                }

                // The raw value is cast to int only when Excel reports that the cell evaluates to
                // an error, because only in that case is it expected to be one of the error codes
                // above rather than ordinary data.
                if (this.Reference.Errors[ExcelInterop.XlErrorChecks.xlEvaluateToError].Value)
                {
                    int errorCode = (int)this.Reference.get_Value(Type.Missing);
                    switch (errorCode)
                    {
                        case ErrNull:
                            return "#NULL!";
                        case ErrDIV0:
                            return "#DIV/0!";
                        case ErrValue:
                            return "#VALUE!";
                        case ErrRef:
                            return "#REF!";
                        case ErrName:
                            return "#NAME?";
                        case ErrNum:
                            return "#NUM!";
                        case ErrNA:
                            return "#N/A";
                        default:
                            // An error code that is not one of the seven constants yields an empty
                            // string rather than an error label.
                            return string.Empty;
                    }
                }

                // For a cell that is not an error, the raw value comes back unchanged; if reading
                // it throws, the getter returns a run of hash marks instead of passing the
                // exception on.
                try
                {
                    return this.Reference.get_Value(Type.Missing);
                }
                catch
                {
                    return "############";
                }
            }
        }
        /// <summary>
        /// 수식이 있으면 true, 없으면 false를 리턴.
        /// </summary>
        public bool HasFormula
        {
            get
            {
                if (this.Reference == null)
                {
                    // In stored mode an absent flag reads as false; IsWrapText, IsShrinkToFit,
                    // IsMerged, IsLocked and IsHidden use the same default.
                    return this.GetPropertyAsBool(nameof(this.HasFormula), false);
                }
                else
                {
                    return this.Reference.HasFormula;
                }
            }
        }
        /// <summary>
        /// 수식.
        /// </summary>
        public string Formula
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Formula)) as string;
                }
                else
                {
                    return this.Reference.Formula;
                }
            }
        }
        /// <summary>
        /// 배열 수식이 있으면 true, 없으면 false를 리턴.
        /// </summary>
        public bool HasFormulaArray
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetPropertyAsBool(nameof(this.HasFormulaArray), false);
                }
                else
                {
                    // Maps to Range.HasArray, which tells whether the cell belongs to an array
                    // formula.
                    return this.Reference.HasArray;
                }
            }
        }
        /// <summary>
        /// 텍스트 가로 맞춤 방법.
        /// 
        /// <see cref="HorizontalAlignment"/>을 참고하세요.
        /// </summary>
        public string HorizontalAlignment
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.HorizontalAlignment)) as string;
                }
                else
                {
                    // The COM value is cast to XlHAlign and handed to
                    // Excel.GetHorizontalAlignment, so both modes expose the alignment as a
                    // string.
                    return Excel.GetHorizontalAlignment(
                        (ExcelInterop.XlHAlign)this.Reference.HorizontalAlignment
                    );
                }
            }
        }
        /// <summary>
        /// 텍스트 세로 맞춤 방법.
        /// 
        /// <see cref="VerticalAlignment"/>을 참고하세요.
        /// </summary>
        public string VerticalAlignment
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.VerticalAlignment)) as string;
                }
                else
                {
                    return Excel.GetVerticalAlignment(
                        (ExcelInterop.XlVAlign)this.Reference.VerticalAlignment
                    );
                }
            }
        }
        /// <summary>
        /// 셀의 텍스트 들여쓰기 수준을 정수값으로 나타낸 값.
        /// 
        /// 기본값은 0입니다.
        /// </summary>
        public int IndentLevel
        {
            get
            {
                if (this.Reference != null)
                {
                    return this.Reference.IndentLevel;
                }
                else
                {
                    return this.GetPropertyAsInt(nameof(this.IndentLevel), 0);
                }
            }
        }
        /// <summary>
        /// 텍스트 줄 바꿈 유무.
        /// 
        /// 강제 개행 문자를 텍스트 안에 포함하지 않아도 텍스트가 범위를 넘어서면 텍스트는 다음 줄로 자동으로 넘어갑니다.
        /// </summary>
        public bool IsWrapText
        {
            get
            {
                if (this.Reference == null)
                {
                    // Stored mode returns only the saved flag; the alignment-based rule below
                    // applies in live mode only.
                    return this.GetPropertyAsBool(nameof(this.IsWrapText), false);
                }
                else
                {
                    // 양쪽 맞춤, 균등 분할 맞춤에서는 텍스트 줄 바꿈을 무조건 사용합니다.                    
                    return this.Reference.WrapText == true ||
                           this.Reference.HorizontalAlignment == (int)ExcelInterop.XlHAlign.xlHAlignJustify ||
                           this.Reference.HorizontalAlignment == (int)ExcelInterop.XlHAlign.xlHAlignDistributed ||
                           this.Reference.VerticalAlignment == (int)ExcelInterop.XlVAlign.xlVAlignJustify ||
                           this.Reference.VerticalAlignment == (int)ExcelInterop.XlVAlign.xlVAlignDistributed;
                }
            }
        }
        /// <summary>
        /// 셀에 맞추어 텍스트 축소.
        /// 
        /// true 이면 현재 열 너비에 맞도록 텍스트 글꼴 크기가 자동으로 줄어듭니다. 
        /// 열 너비를 늘리면 글꼴 크기도 다시 커집니다.
        /// </summary>
        public bool IsShrinkToFit
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetPropertyAsBool(nameof(this.IsShrinkToFit), false);
                }
                else
                {
                    return this.Reference.ShrinkToFit;
                }
            }
        }
        /// <summary>
        /// 셀 병합 여부.
        /// </summary>
        public bool IsMerged
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetPropertyAsBool(nameof(this.IsMerged), false);
                }
                else
                {
                    // Derived from MergeArea rather than read directly: a merged area such as
                    // "A1:B2" contains a colon and gives true, while an unmerged cell's MergeArea
                    // is just its own address, such as "C5", and gives false.
                    return this.MergeArea.Contains(":");
                }
            }
        }
        /// <summary>
        /// 병합된 셀의 범위.
        /// 
        /// 셀이 병합되지 않았으면 어드레스가 그대로 리턴됩니다.
        /// </summary>
        public string MergeArea
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.MergeArea)) as string;
                }
                else
                {
                    // Stripping the dollar signs makes this string directly comparable with
                    // Address; for a cell outside any merge, both return the same text.
                    return this.Reference.MergeArea.get_Address(
                        Type.Missing,
                        Type.Missing,
                        ExcelInterop.XlReferenceStyle.xlA1,
                        Type.Missing,
                        Type.Missing
                    ).Replace("$", string.Empty);
                }
            }
        }
        /// <summary>
        /// 읽는 방향.
        /// 
        /// <see cref="ReadingOrder"/>을 참고하세요.
        /// </summary>
        public string ReadingOrder
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.ReadingOrder)) as string;
                }
                else
                {
                    return Excel.GetReadingOrder(this.Reference.ReadingOrder);
                }
            }
        }
        /// <summary>
        /// 텍스트 방향.
        /// </summary>
        public string TextOrientation
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.TextOrientation)) as string;
                }
                else
                {
                    // Orientation comes from COM as an object and is cast to XlOrientation before
                    // Excel.GetTextOrientation turns it into a string.
                    return Excel.GetTextOrientation((ExcelInterop.XlOrientation)this.Reference.Orientation);
                }
            }
        }
        /// <summary>
        /// 표시 형식.
        /// </summary>
        /// <remarks>
        /// Excel 데이터 원본의 경우 <see cref="Microsoft.Office.Interop.Excel.Range.NumberFormat"/> 속성과 같습니다.
        /// </remarks>
        public string NumberFormat
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.NumberFormat)) as string;
                }
                else
                {
                    // Excel.NumberFormat receives the raw COM NumberFormat object;
                    // NumberFormatOnFormatConditions falls back to the same call.
                    return Excel.NumberFormat(this.Reference.NumberFormat);
                }
            }
        }
        /// <summary>
        /// Resolves the number format the cell shows once its conditional formats are taken into
        /// account.
        /// </summary>
        public string NumberFormatOnFormatConditions
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.NumberFormatOnFormatConditions)) as string;
                }
                else
                {
                    // Conditions are visited in ascending order from index 1, since COM
                    // collections start at 1; the first condition that CheckCondition accepts for
                    // this cell and that carries a NumberFormat wins, and later ones are not
                    // examined.
                    if (this.Reference.FormatConditions.Count > 0)
                    {
                        for (int f = 1; f <= this.Reference.FormatConditions.Count; f++)
                        {
                            FormatCondition condition = FormatCondition.CreateFrom(this.Reference.FormatConditions[f]);
                            // Example: condition 1 applies but has no NumberFormat, and condition
                            // 2 applies with "0.00"; condition 1 is passed over and "0.00" is
                            // returned.
                            if (condition.CheckCondition(this.Reference) && condition.NumberFormat != null)
                            {
                                return condition.NumberFormat;
                            }
                        }
                    }

                    // Reached when there are no conditions, or when no condition both applies and
                    // sets a number format.
                    return Excel.NumberFormat(this.Reference.NumberFormat);
                }
            }
        }
        /// <summary>
        /// 글꼴.
        /// 
        /// <see cref="IFont"/>를 참고하세요.
        /// </summary>
        public IFont Font
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Font)) as IFont;
                }
                else
                {
                    return new Font(this.Reference.Font);
                }
            }
        }
        /// <summary>
        /// Builds a combined font: it starts from the cell's base font, and the font of every
        /// condition that CheckCondition accepts is merged in through Join.
        /// </summary>
        public IFont FontOnFormatConditions
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.FontOnFormatConditions)) as IFont;
                }
                else
                {
                    Font font = new Font(this.Reference.Font);

                    if (this.Reference.FormatConditions.Count > 0)
                    {
                        // Unlike the number-format lookup, this loop runs from the highest index
                        // down to 1 and never stops early, so every applying condition is joined;
                        // with three applying conditions the Join order is 3, 2, 1.
                        for (int f = this.Reference.FormatConditions.Count; f > 0; f--)
                        {
                            // The using block disposes each FormatCondition after its font has
                            // been examined.
                            using (FormatCondition condition = FormatCondition.CreateFrom(this.Reference.FormatConditions[f]))
                            {
                                if (condition.CheckCondition(this.Reference) == true)
                                {
                                    // Only a condition font that is a concrete Font is joined;
                                    // null or any other IFont implementation is skipped.
                                    Font cellFont = condition.Font as Font;
                                    if (cellFont != null)
                                        font.Join(cellFont);
                                }
                            }
                        }
                    }

                    return font;
                }
            }
        }
        /// <summary>
        /// 셀의 테두리.
        /// 
        /// <see cref="Borders"/>을 참고하세요.
        /// </summary>
        public Borders Borders
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Borders)) as Borders;
                }
                else
                {
                    // Excel COM를 이용하면 병합 영역의 좌측, 상단 이외의 위치에서 테두리를 가져오지 못하는 이슈가 있습니다. 
                    // 따라서, 테두리를 가져오고자 할 때는 MergeArea 개체로 가져와야 합니다.
                    if (this.Reference.MergeArea.Count > 1)
                    {
                        return new Borders(this.Reference.MergeArea.Borders);
                    }
                    else
                    {
                        return new Borders(this.Reference.Borders);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same descending, never-stopping Join as FontOnFormatConditions, applied to
        /// borders; the starting point is the cell's own Borders, not the merge-area borders the
        /// Borders property uses for merged cells.
        /// </summary>
        public Borders BordersOnFormatConditions
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.BordersOnFormatConditions)) as Borders;
                }
                else
                {
                    Borders font = new Borders(this.Reference.Borders);

                    if (this.Reference.FormatConditions.Count > 0)
                    {
                        for (int f = this.Reference.FormatConditions.Count; f > 0; f--)
                        {
                            using (FormatCondition condition = FormatCondition.CreateFrom(this.Reference.FormatConditions[f]))
                            {
                                if (condition.CheckCondition(this.Reference) == true)
                                {
                                    Borders cellBorders = condition.Borders;
                                    if (cellBorders != null)
                                        font.Join(cellBorders);
                                }
                            }
                        }
                    }

                    return font;
                }
            }
        }
        /// <summary>
        /// 셀의 채우기.
        /// 
        /// <see cref="Interior"/>을 참고하세요.
        /// </summary>
        public Interior Interior
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Interior)) as Interior;
                }
                else
                {
                    return new Interior(this.Reference.Interior);
                }
            }
        }
        /// <summary>
        /// Unlike the font and border variants, conditional fills are not joined: the first
        /// applying condition, in ascending order, whose Interior is non-null and whose Type is not
        /// "색 없음" replaces the base fill outright.
        /// </summary>
        public Interior InteriorOnFormatConditions
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.InteriorOnFormatConditions)) as Interior;
                }
                else
                {
                    Interior font = new Interior(this.Reference.Interior);

                    if (this.Reference.FormatConditions.Count > 0)
                    {
                        for (int f = 1; f <= this.Reference.FormatConditions.Count; f++)
                        {
                            using (FormatCondition condition = FormatCondition.CreateFrom(this.Reference.FormatConditions[f]))
                            {
                                if (condition.CheckCondition(this.Reference) == true)
                                {
                                    Interior cellInterior = condition.Interior;
                                    // Example: condition 1 applies but its fill type is "색 없음",
                                    // and condition 2 applies with a solid fill; condition 1 is
                                    // passed over and condition 2's Interior is returned.
                                    if (cellInterior != null && cellInterior.Type != "색 없음")
                                    {
                                        font = cellInterior;
                                        // The using block still disposes the condition when break
                                        // leaves the loop from inside it.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    return font;
                }
            }
        }
        /// <summary>
        /// 잠금 여부.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetPropertyAsBool(nameof(this.IsLocked), false);
                }
                else
                {
                    return this.Reference.Locked;
                }
            }
        }
        /// <summary>
        /// 숨김 여부.
        /// 
        /// 열 이나 행이 숨겨져 있으면 true, 아니면 false.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetPropertyAsBool(nameof(this.IsHidden), false);
                }
                else
                {
                    // True when either the cell's column or its row is hidden; either one alone is
                    // enough.
                    return (this.Reference.Columns.Hidden == true || this.Reference.Rows.Hidden == true);
                }
            }
        }
        /// <summary>
        /// 셀 스타일 이름.
        /// </summary>
        /// <remarks>
        /// Excel에서 제공 되는 스타일 모음은 <see cref="Style"/>을 참고하세요.
        /// </remarks>
        public string Style
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Style)) as string;
                }
                else
                {
                    return Excel.Style(this.Reference.Style);
                }
            }
        }
        /// <summary>
        /// 하이퍼링크.
        /// 
        /// <see cref="Hyperlink"/>을 참고하세요.
        /// </summary>
        public Hyperlink Hyperlink
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Hyperlink)) as Hyperlink;
                }
                else
                {
                    // Only the first hyperlink is wrapped, since COM collections start at index 1;
                    // a cell without hyperlinks yields null rather than an empty Hyperlink.
                    if (this.Reference.Hyperlinks.Count == 0)
                        return null;
                    return new Hyperlink(this.Reference.Hyperlinks[1]);
                }
            }
        }
        /// <summary>
        /// 데이터 유효성.
        /// 
        /// <see cref="Validation"/>을 참고하세요.
        /// </summary>
        public Validation Validation
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Validation)) as Validation;
                }
                else
                {
                    // Always wrapped, even when the cell has no validation rule, unlike Hyperlink
                    // and Comment, which yield null when absent.
                    return new Validation(this.Reference.Validation);
                }
            }
        }
        /// <summary>
        /// 메모.
        /// 
        /// <see cref="Comment"/>을 참고하세요.
        /// </summary>
        public Comment Comment
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.Comment)) as Comment;
                }
                else
                {
                    // In live mode Comment is null whenever the cell has no note attached.
                    if (this.Reference.Comment == null)
                        return null;
                    return new Comment(this.Reference.Comment);
                }
            }
        }
        /// <summary>
        /// 이 셀을 포함하고 있는 사용 범위.
        /// 
        /// <see cref="Range"/>을 참고하세요.
        /// </summary>
        public Range CurrentRegion
        {
            get
            {
                if (this.Reference == null)
                {
                    return this.GetProperty(nameof(this.CurrentRegion)) as Range;
                }
                else
                {
                    // The region's address is normalised the same way as Address, so "$A$1:$D$10"
                    // becomes "A1:D10" and its parts can be compared with this cell's address.
                    string addr = this.Reference.CurrentRegion
                        .get_Address(
                            Type.Missing,
                            Type.Missing,
                            ExcelInterop.XlReferenceStyle.xlA1,
                            Type.Missing,
                            Type.Missing
                        )
                        .Replace("$", string.Empty);

                    string[] tmpArr = addr.Split(':');
                    // A single address with no colon means the region is one cell, so a Range over
                    // this cell alone is returned.
                    if (tmpArr.Length == 1)
                        return new Range(this.Reference);
                    else
                    {
                        // fRow holds the region's top-left address, for example "A1" from
                        // "A1:D10".
                        string fRow = tmpArr[0];
                        string lRow = tmpArr[1];
                        // If this cell is not the region's top-left corner, the whole
                        // CurrentRegion is returned; for example, cell B3 in region A1:D10 gets
                        // A1:D10.
                        if (fRow != this.Address)
                            return new Range(this.Reference.CurrentRegion);
                        else
                        {
                            // When this cell is the top-left corner, Cells[2, 2] picks the cell
                            // one row down and one column right of it, since Cells is relative to
                            // the range and starts at 1; for A1 that is B2, and its own
                            // CurrentRegion is looked up.
                            ExcelInterop.Range tmpa = this.Reference.Cells[2, 2];
                            string addrtmp = tmpa.CurrentRegion
                                .get_Address(
                                    Type.Missing,
                                    Type.Missing,
                                    ExcelInterop.XlReferenceStyle.xlA1,
                                    Type.Missing,
                                    Type.Missing
                                )
                                .Replace("$", string.Empty);

                            string[] tmpArrtmp = addrtmp.Split(':');
                            string fRowtmp = tmpArrtmp[0];

                            // If the diagonal neighbour's region starts at the same corner, for
                            // example when B2's region is also A1:D10, the whole region is
                            // returned; if it starts elsewhere, only this single cell is wrapped.
                            if (fRow == fRowtmp)
                                return new Range(this.Reference.CurrentRegion);
                            else
                                return new Range(this.Reference);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes through the live Range only; in stored mode the call does nothing, and the same
        /// guard applies to each Clear method and to Select.
        /// </summary>
        public void SetValue(object _value)
        {
            if (this.Reference == null)
                return;
            this.Reference.set_Value(Type.Missing, _value);
        }
        public void Clear()
        {
            if (this.Reference == null)
                return;
            // Range.Clear removes both contents and formatting, while ClearFormats below leaves
            // the contents in place.
            this.Reference.Clear();
        }
        public void ClearFormats()
        {
            if (this.Reference == null)
                return;
            this.Reference.ClearFormats();
        }
        public void ClearOutline()
        {
            if (this.Reference == null)
                return;
            this.Reference.ClearOutline();
        }
        public void ClearComment()
        {
            if (this.Reference == null)
                return;
            this.Reference.ClearComments();
        }
        /// <summary>
        /// 셀을 선택합니다.
        /// </summary>
        public void Select()
        {
            if (this.Reference == null)
                return;
            // The worksheet is selected before the cell, because Excel's Range.Select fails when
            // the range's sheet is not the active one.
            this.Reference.Worksheet.Select();
            this.Reference.Select();
        }
    }
}
