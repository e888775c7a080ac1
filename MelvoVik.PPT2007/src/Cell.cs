/*
 * Holds one table cell as a property bag: the constructor copies address, text, text frame,
 * position and visibility from a PowerPoint shape, and the getters read them back by the same
 * keys. Merge widens the stored address into a range, Serialize always includes Address and Text,
 * GetPropertyName supplies Korean labels, and Check compares the cell with an expected one.
 */
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel;
using MelvoVik.CheckModel.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelvoVik.PPT2007
{
    public class Cell : Jsonable, IPropertyProvider, ICheckElement
    {
        /// <summary>
        /// Adds Address and Text to whatever properties the caller asks for and drops duplicates,
        /// so a cell serialized with no arguments still carries both.
        /// </summary>
        public override string Serialize(params string[] _properties)
        {
            return base.Serialize(_properties.Concat(RequiredProperties).Distinct().ToArray());
        }

        public override void Deserialized()
        {
        }

        #region implementation : IPropertyProvider
        /// <summary>
        /// Returns the Korean label for a known key, or the key itself when there is none; for
        /// example "Position" comes back unchanged.
        /// </summary>
        public string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            return _property;
        }
        private static string[] RequiredProperties = new string[] { "Address", "Text" };
        private static Dictionary<string, string> PropertyNames =
            new Dictionary<string, string>
            {
                {"Address", "주소"},
                {"Text", "값"},
                {"TextFrame", "글상자"}
            };
        #endregion

        #region implementation : ICheckElement
        /// <summary>
        /// _value is expected to be a Cell, since its members are read right after the cast. Equal
        /// is the only operation handled; any other throws CheckErrorException.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList lst = new CheckList(Address);

            Cell compareTo = _value as Cell;

            switch (_op)
            {
                case CheckOperation.Equal:
                    // A different address ends the check at once with a single entry, so the text
                    // of a cell in the wrong place is not compared.
                    if (compareTo.Address != Address)
                        return lst.Add("주소", Address, compareTo.Address, "정답과 다릅니다.", false);
                    // Differing text is recorded with the last flag set to true, unlike the
                    // address entry, and the list is still returned after the switch.
                    if (compareTo.Text != Text)
                        lst.Add("값", Text, compareTo.Text, "정답과 다릅니다.", true);
                    break;
                default:
                    throw new CheckErrorException(_op);
            }
            return lst;
        }
        #endregion

        #region shape properties
        public string Address
        {
            get
            {
                return GetProperty("Address") as string;
            }
            set
            {
                SetProperty("Address", value);
            }
        }
        [InputAttirbute]
        public string Text
        {
            get
            {
                return GetProperty("Text") as string;
            }
        }
        public ITextFrame TextFrame
        {
            get
            {
                return GetProperty("TextFrame") as ITextFrame;
            }
        }
        public ShapePosition Position
        {
            get
            {
                return GetProperty("Position") as ShapePosition;
            }
        }
        public bool? Visible
        {
            get
            {
                return GetProperty("Visible") as bool?;
            }
        }
        #endregion

        public Cell() { }

        public Cell(int _row, int _col, Shape _shape)
        {
            string address = MakeAddress(_row, _col);
            SetProperty("Address", address);
            SetProperty("Text", _shape.Text);
            SetProperty("TextFrame", _shape.TextFrame);
            SetProperty("Position", _shape.ShapePosition);
            SetProperty("Visible", _shape.Visible);
        }

        /// <summary>
        /// 주소를 대상 범위까지 넓힘
        /// </summary>
        /// <param name="_address"></param>
        public void Merge(string _address)
        {
            //우선 a:b 구조에서 b의 주소부터 변경하고 나중에 a:b를 start와 end로 잘라주어 같은 줄에서만 변경 가능하도록.
            string[] arrAddress = Address.Split(new char[] { ':' });
            string start = arrAddress.Length == 2 ? arrAddress[0] : arrAddress[0];//:을 제거해주려고 위에 넣은 것.
            string end = arrAddress.Length == 2 ? arrAddress[1] : arrAddress[0];//없으면 Address가 자동 변경되어서 위에 넣어준 것.

            //셀의 주소를 하나로 연결
            Regex reg = new Regex(@"([a-zA-Z]+)([0-9]+)");
            // Only the end of the range is widened. Each address must hold letters followed by
            // digits, because an empty digit group makes Convert.ToInt32 throw.
            Match mt = reg.Match(end);
            string ch = mt.Groups[1].Value;
            int num = Convert.ToInt32(mt.Groups[2].Value);

            Match matchNew = reg.Match(_address);
            string chNew = matchNew.Groups[1].Value;
            int numNew = Convert.ToInt32(matchNew.Groups[2].Value);

            // Column letters are chosen by length first, then by string comparison. For example,
            // with Address "A1:B2" and _address "C1", "C" is kept because "B" sorts lower, and the
            // row becomes Math.Max(2, 1) = 2, giving "A1:C2".
            if (ch.Length > chNew.Length)
                chNew = ch;
            else if (ch.CompareTo(chNew) > 0)
                chNew = ch;
            // Row and column are widened separately, so "A1:A1" merged with "B3" becomes "A1:B3".
            // The start part is kept.
            numNew = Math.Max(num, numNew);

            // A single address such as "A1" has no colon, so start and end are both "A1", and the
            // result always takes the colon form.
            Address = start + ":" + chNew + numNew;
        }

        /// <summary>
        /// Column 1 maps to 'A' because 64 + 1 is the code of 'A', so row 3, column 2 gives "B3".
        /// Only columns 1 to 26 land on a capital letter.
        /// </summary>
        internal static string MakeAddress(int _row, int _col)
        {
            return Convert.ToChar(64 + _col) + _row.ToString();
        }
    }
}
