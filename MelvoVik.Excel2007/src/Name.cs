/*
 * Wraps one Excel defined name, reading its full name, reference, scope and comment from the live
 * COM object when one is attached and from stored properties otherwise. Check compares this name
 * with another Name field by field and records each difference in a CheckList. Dispose or the
 * finalizer releases the COM object.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007
{
    public class Name : Jsonable, IDisposable, ICheckElement, IPropertyProvider
    {
        private Microsoft.Office.Interop.Excel.Name Reference = null;

        public Name() {
        }

        internal Name(Microsoft.Office.Interop.Excel.Name _obj) {
            if (_obj == null)
                throw new ArgumentNullException("_value");

            Reference = _obj;
        }

        ~Name() {
            Disposing();
        }

        public void Dispose() {
            Disposing();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the COM reference and clears the field, so a second Dispose, or the finalizer
        /// after Dispose, does nothing further.
        /// </summary>
        private void Disposing() {
            if (Reference != null) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        public override void Deserialized() {
        }

        /// <summary>
        /// Only CheckOperation.Equal is supported, and any other operation throws
        /// CheckErrorException. A null value returns at once with a missing-target entry, and a
        /// value of another type returns an error entry. Otherwise LocalName, RefersTo and Category
        /// are compared as strings, and each one that differs adds an entry.
        /// </summary>
        public CheckModel.CheckList Check(CheckOperation _op, object _value) {
            CheckList _chkList = new CheckList("이름");

            Name _rhs = _value as Name;

            switch (_op) {
                case CheckOperation.Equal: {
                        if (_value == null)
                            return _chkList.Add("이름", "있음", "없음", "비교 대상이 없습니다.", false);

                        if (_rhs == null)
                            return _chkList.AddError("이름", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                        if (this.LocalName != _rhs.LocalName)
                            _chkList.Add("이름", this.LocalName, _rhs.LocalName, "정답과 다릅니다.", false);

                        if (this.RefersTo != _rhs.RefersTo)
                            _chkList.Add("참조 대상", this.RefersTo, _rhs.RefersTo, "정답과 다릅니다.", false);

                        if (this.Category != _rhs.Category)
                            _chkList.Add("범위", this.Category, _rhs.Category, "정답과 다릅니다.", false);
                    }
                    break;

                default:
                    throw new CheckErrorException(_op);
            }

            return _chkList;
        }

        /// <summary>
        /// Maps property names to Korean display labels, with LocalName and FullName sharing one
        /// label. GetPropertyName returns unknown names unchanged.
        /// </summary>
        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() {
            { "LocalName", "이름" },
            { "FullName", "이름" },
            { "RefersTo", "참조 대상" },
            { "Category", "범위" },
            { "Comment", "설명" },
        };

        public string GetPropertyName(string _property) {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];

            return _property;
        }

        [Newtonsoft.Json.JsonIgnore]
        public string LocalName {
            get {
                // Keeps the text after the last '!', so "Sheet1!Total" gives "Total" and "Total"
                // stays as is. Because it is derived from FullName, it is excluded from JSON.
                string[] _values = FullName.Split(new char[] { '!' });
                return _values.Length > 0 ? _values[_values.Length - 1] : FullName;
            }
        }

        public string FullName {
            get {
                if (Reference != null)
                    return Reference.Name;

                return GetProperty("FullName") as string;
            }
        }

        public string RefersTo {
            get {
                if (Reference != null)
                    return Reference.RefersTo;

                return GetProperty("RefersTo") as string;
            }
        }

        public string Category {
            get {
                if (Reference != null) {
                    // The text before the first '!' is the sheet scope, such as "Sheet1" for
                    // "Sheet1!Total". A name without '!' is workbook-level and gets the fixed
                    // label instead.
                    int _index = Reference.Name.IndexOf('!');
                    if (_index == -1)
                        return "통합";
                    return Reference.Name.Substring(0, _index);
                }

                return GetProperty("Category") as string;
            }
        }

        public string Comment {
            get {
                if (Reference != null)
                    return Reference.Comment;

                return GetProperty("Comment") as string;
            }
        }
    }
}
