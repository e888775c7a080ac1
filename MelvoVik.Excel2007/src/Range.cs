/*
 * Wraps an Excel cell range, reading address, size, table membership and contents from the live
 * COM object when one is attached and from stored properties otherwise. Serialize always adds
 * Address to the requested properties. StartCell and EndCell are derived from Address, and Size
 * from the row and column counts. Select and Ungroup act only on a live range and select its
 * worksheet first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MelvoVik.Excel2007
{
    public class Range : Jsonable, IDisposable, MelvoVik.CheckModel.IPropertyProvider
    {
        private Microsoft.Office.Interop.Excel.Range Reference = null;

        public Range() {
        }

        internal Range(Microsoft.Office.Interop.Excel.Range _range) {
            if (_range == null)
                throw new ArgumentNullException("_range");

            Reference = _range;
        }

        ~Range() {
            Disposing();
        }

        public void Dispose() {
            Disposing();
            GC.SuppressFinalize(this);
        }

        private void Disposing() {
            if (Reference != null) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        private static string[] RequiredProperties = new string[] {
            "Address"
        };

        public override string Serialize(params string[] _properties) {
            // Appends Address and removes duplicates, so a request for Count and Address
            // serializes each of them once.
            return base.Serialize(_properties.Concat(RequiredProperties).Distinct().ToArray());
        }

        public override void Deserialized() {
        }

        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() {
            { "Address", "주소" },
            { "ListObject", "표 객체" },
            { "HasValue", "값 존재 여부" },
            { "StartCell", "시작 셀" },
            { "EndCell", "마지막 셀" },
            { "RowCount", "행 수" },
            { "ColumnCount", "열 수" },
            { "Count", "셀 수" },
            { "Size", "범위 크기" },
        };

        public string GetPropertyName(string _property) {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return _property;
        }

        /// <summary>
        /// Strips the absolute-reference dollar signs, so $A$1:$B$3 becomes A1:B3, the form that
        /// StartCell and EndCell split.
        /// </summary>
        public string Address {
            get {
                if (Reference != null)
                    return Reference.get_Address(Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing).Replace("$", String.Empty);

                return GetProperty("Address") as string;
            }
        }

        public ListObject ListObject {
            get {
                // A range outside any table gives null; otherwise each read creates a new
                // ListObject wrapper.
                if (Reference != null) {
                    if (Reference.ListObject == null)
                        return null;

                    return new ListObject(Reference.ListObject);
                }

                return GetProperty("ListObject") as ListObject;
            }
        }

        /// <summary>
        /// For one cell, the result is true when its value is non-null. For several cells,
        /// get_Value returns an array and any non-null element gives true. In stored mode, false is
        /// passed as the default.
        /// </summary>
        public bool HasValue {
            get {
                if (Reference != null) {
                    if (Reference.Count == 1)
                        return Reference.get_Value(Type.Missing) != null;

                    var _value = Reference.get_Value(Type.Missing) as Array;
                    if (_value == null)
                        return false;

                    foreach (var _item in _value) {
                        if (_item != null)
                            return true;
                    }
                    return false;
                }

                return (bool)GetPropertyAsBool("HasValue", false);
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<Cell> Cells {
            get {
                if (Reference == null) {
                    var _values = GetProperty("Cells") as Array;
                    foreach (Cell _cell in _values)
                        yield return _cell;
                    yield break;
                }

                foreach (Microsoft.Office.Interop.Excel.Range _cell in Reference.Cells)
                    yield return new Cell(_cell);
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string StartCell {
            get {
                // Takes the part before ':', such as A1 for A1:B3, or the whole address for a
                // single cell.
                string[] _values = Address.Split(new char[] { ':' });
                if (_values.Length == 0)
                    return null;

                return _values[0];
            }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string EndCell {
            get {
                // Takes the part after ':', such as B3 for A1:B3, so a single-cell address such as
                // A1 is both start and end.
                string[] _values = Address.Split(new char[] { ':' });
                if (_values.Length == 0)
                    return null;
                else if (_values.Length == 1)
                    return _values[0];
                else
                    return _values[1];
            }
        }

        /// <summary>
        /// Live counts come from the COM Rows and Columns collections. Stored values are read back
        /// as nullable longs, which gives null when a value is absent or of another type.
        /// </summary>
        public long? RowCount {
            get {
                if (Reference != null)
                    return Reference.Rows.Count;

                return GetProperty("RowCount") as long?;
            }
        }

        public long? ColumnCount {
            get {
                if (Reference != null)
                    return Reference.Columns.Count;

                return GetProperty("ColumnCount") as long?;
            }
        }

        public long? Count {
            get {
                if (Reference != null)
                    return Reference.Count;

                return GetProperty("Count") as long?;
            }
        }

        public string Size {
            get {
                // Formats the live row and column counts as rows x columns, so A1:B3 gives 3x2.
                if (Reference != null)
                    return string.Format("{0}x{1}", RowCount, ColumnCount);

                return GetProperty("Size") as string;
            }
        }

        /// <summary>
        /// Excel's Range.Select fails unless the range's sheet is active, so the worksheet is
        /// selected before the range. Ungroup below follows the same order.
        /// </summary>
        public void Select() {
            if (Reference == null)
                return;

            (Reference.Worksheet as Microsoft.Office.Interop.Excel._Worksheet).Select();
            Reference.Select();
        }

        public void Ungroup() {
            if (Reference == null)
                return;

            (Reference.Worksheet as Microsoft.Office.Interop.Excel._Worksheet).Select();
            Reference.Ungroup();
        }
    }
}
