/*
 * Wraps a PowerPoint table shape and exposes its style name, header and banding flags, dimensions,
 * cells and combined text. A table built from a live shape caches its Ppt.Table in TableRef. When
 * TableRef is null, as after the parameterless constructor, every property falls back to the
 * stored property set through GetProperty, GetPropertyAsBool or GetPropertyAsInt. Live reads go
 * through Common.GetCOMProperty with a fallback value. Cells walks the grid row by row, and Text
 * is built from Cells, so both depend on Rows and Columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using MelvoVik.OfficeInterop;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// 표 도형
    /// </summary>
    public class Table : Shape, ICheckElement, IPropertyProvider
    {
        /// <summary>
        /// 프로퍼티 이름
        /// </summary>
        private static Dictionary<string, string> PropertyNames = 
            new Dictionary<string, string>()
            {
                { "TableStyle", "표 스타일" },
                { "FirstRow", "머리글 행" },
                { "LastRow", "요약 행" },
                { "FirstCol", "첫째 열" },
                { "LastCol", "마지막 열" },
                { "HorizBanding", "줄무늬 행" },
                { "VertBanding", "줄무늬 열" },
                { "Columns", "열 수" },
                { "Rows", "행 수" },
            };
        /// <summary>
        /// 도형 참조
        /// </summary>
        private Ppt.Table TableRef = null;
        /// <summary>
        /// 생성자
        /// </summary>
        public Table()
            : base()
        {
        }
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="_slide">슬라이드</param>
        /// <param name="_shape">도형</param>
        internal Table(IShapeFinder _slide, Ppt.Shape _shape)
            : base(_slide, _shape)
        {
            // Only shapes that report HasTable as msoTrue are accepted; msoFalse or a mixed state
            // throws before TableRef is set.
            if (_shape.HasTable != MsoTriState.msoTrue) throw new ArgumentException("표가 아닙니다.");
            // Caching the table here is what switches every property below from stored values to
            // live COM reads.
            TableRef = _shape.Table;
        }
        /// <summary>
        /// 표 스타일 이름
        /// </summary>
        internal static string GetTableStyle(Ppt.TableStyle _style)
        {
            // A table style is identified by its Name alone, so two styles with equal names read
            // the same.
            return _style.Name;
        }
        /// <summary>
        /// 무효화
        /// </summary>
        ~Table()
        {
            Dispose();
        }
        /// <summary>
        /// 프로퍼티 이름 가져오기
        /// </summary>
        /// <param name="_property">프로퍼티</param>
        /// <returns>이름</returns>
        public override string GetPropertyName(string _property)
        {
            // Unlike MediaClip, an unknown name is returned unchanged instead of being passed on
            // to the base Shape.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        #region ICheckElement 멤버

        /// <summary>
        /// 처리 방식에 따라 다른 검사를 수행
        /// </summary>
        /// <param name="_op">실행할 작업</param>
        /// <param name="_value">정답 (확인은 NULL)</param>
        /// <returns>검사 결과</returns>
        public CheckList Check(CheckOperation _op, object _value)
        {
CheckList s = new CheckList("표");
Table t = _value as Table;
            return s;
        }

        #endregion

        /// <summary>
        /// 스타일
        /// </summary>
        public String TableStyle
        {
            get 
            {
                // The style read is wrapped in a lambda, with null as the fallback value given to
                // Common.GetCOMProperty.
                if (TableRef == null)
                    return GetProperty("TableStyle") as String;
                else
                    return Common.GetCOMProperty(() => GetTableStyle(TableRef.Style), null);
            }
        }

        /// <summary>
        /// 첫째 행
        /// </summary>
        public bool FirstRow
        {
            get
            {
                // Both paths use false as their default, so a missing stored flag reads as the
                // option being off; the other banding and header flags follow the same pattern.
                if (TableRef == null)
                    return GetPropertyAsBool("FirstRow", false);
                else
                    return Common.GetCOMProperty(() => TableRef.FirstRow, false);
            }
        }

        /// <summary>
        /// 마지막 행
        /// </summary>
        public bool LastRow
        {
            get
            {
                if (TableRef == null)
                    return GetPropertyAsBool("LastRow", false);
                else
                    return Common.GetCOMProperty(() => TableRef.LastRow, false);
            }
        }

        /// <summary>
        /// 첫째 열
        /// </summary>
        public bool FirstCol
        {
            get
            {
                if (TableRef == null)
                    return GetPropertyAsBool("FirstCol", false);
                else
                    return Common.GetCOMProperty(() => TableRef.FirstCol, false);
            }
        }

        /// <summary>
        /// 마지막 열
        /// </summary>
        public bool LastCol
        {
            get
            {
                if (TableRef == null)
                    return GetPropertyAsBool("LastCol", false);
                else
                    return Common.GetCOMProperty(() => TableRef.LastCol, false);
            }
        }

        /// <summary>
        /// 줄무늬 행
        /// </summary>
        public bool HorizBanding
        {
            get
            {
                if (TableRef == null)
                    return GetPropertyAsBool("HorizBanding", false);
                else
                    return Common.GetCOMProperty(() => TableRef.HorizBanding, false);
            }
        }

        /// <summary>
        /// 줄무늬 열
        /// </summary>
        public bool VertBanding
        {
            get
            {
                if (TableRef == null)
                    return GetPropertyAsBool("VertBanding", false);
                else
                    return Common.GetCOMProperty(() => TableRef.VertBanding, false);
            }
        }

        /// <summary>
        /// 열의 개수
        /// </summary>
        public int Columns
        {
            get
            {
                // A missing stored count defaults to 0; the live count is the size of the table's
                // Columns collection.
                if (TableRef == null)
                    return GetPropertyAsInt("Columns", 0);
                else
                    return Common.GetCOMProperty(() => TableRef.Columns.Count, null);
            }
        }

        /// <summary>
        /// 행의 개수
        /// </summary>
        public int Rows
        {
            get
            {
                if (TableRef == null)
                    return GetPropertyAsInt("Rows", 0);
                else
                    return Common.GetCOMProperty(() => TableRef.Rows.Count, null);
            }
        }

        /// <summary>
        /// 셀 반복자
        /// </summary>
        public IEnumerable<Cell> Cells
        {
            get
            {
                // Stored cells are read back as an Array, and each element is cast to Cell and
                // yielded in the stored order.
                if (TableRef == null)
                    foreach (Cell _cell in GetProperty("Cells") as Array)
                        yield return _cell;
                else
                    for (var i = 1; i <= Rows; ++i)
                        for (var j = 1; j <= Columns; ++j)
                        {
                            // Indices are 1-based as in PowerPoint, and Rows and Columns are read
                            // again on each loop test. For a 2 by 3 table the order is (1,1),
                            // (1,2), (1,3), (2,1), (2,2), (2,3).
                            var c = TableRef.Cell(i, j);
                            // Each cell becomes a plain Shape over the cell's own shape on this
                            // table's Slide, tagged with its row and column. Because this is an
                            // iterator, cells are created only as the caller enumerates.
                            yield return new Cell(i, j, new Shape(Slide, c.Shape));
                        }
            }
        }

        /// <summary>
        /// 텍스트 가져오기
        /// </summary>
        [CheckModel.Attributes.InputAttirbute()]
        public override string Text
        {
            get
            {
                if (TableRef == null)
                    return GetProperty("Text") as string;
                else
                {
                    // Cells are joined in row-major order as address, full-width colon, text and
                    // full-width comma, so two cells with addresses a and b and texts x and y give
                    // a：x，b：y，before the last character is cut.
                    var e = new StringBuilder();
                    foreach (Cell c in Cells)
                        e.Append(c.Address + "：" + c.Text + "，");
                    // Dropping the final character removes the trailing full-width comma left by
                    // the last cell.
                    e.Remove(e.Length - 1, 1);
                    return e.ToString();
                }
            }
        }
    }
}
