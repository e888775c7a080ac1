/*
 * Holds the cell range a shape covers (top-left and bottom-right row and column numbers plus an
 * address string) and compares two such ranges for the check framework. Deserialized restores the
 * fields from stored properties, with 0 for any missing number. Check compares positions with a
 * tolerance of one cell on each edge.
 */
using System;
using Newtonsoft.Json.Linq;
using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007
{
    partial class Shape
    {
        public class ShapePosition : Jsonable,
            ICheckElement
        {
            public int TopLeftRow { get; set; }
            public int TopLeftColumn { get; set; }
            public int BottomRightRow { get; set; }
            public int BottomRightColumn { get; set; }

            public string Address { get; set; }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="rhs"></param>
            /// <returns></returns>
            public bool IsSimilarPosition(ShapePosition rhs)
            {
                // Each of the four edges may differ by at most one row or column. For example,
                // rows 3–7 and columns 2–4 match rows 4–8 and columns 2–5, but not rows 5–7,
                // because the top rows differ by two.
                if (Math.Abs(TopLeftRow - rhs.TopLeftRow) > 1)
                    return false;
                if (Math.Abs(TopLeftColumn - rhs.TopLeftColumn) > 1)
                    return false;
                if (Math.Abs(BottomRightRow - rhs.BottomRightRow) > 1)
                    return false;
                if (Math.Abs(BottomRightColumn - rhs.BottomRightColumn) > 1)
                    return false;

                return true;
            }

            public override void Deserialized()
            {
                TopLeftRow = GetPropertyAsInt("TopLeftRow", 0);
                TopLeftColumn = GetPropertyAsInt("TopLeftColumn", 0);
                BottomRightRow = GetPropertyAsInt("BottomRightRow", 0);
                BottomRightColumn = GetPropertyAsInt("BottomRightColumn", 0);
                Address = GetProperty("Address") as string;
            }

            /// <summary>
            /// 
            /// </summary>
            /// <param name="_op"></param>
            /// <param name="_value"></param>
            /// <returns></returns>
            public CheckList Check(CheckOperation _op, object _value)
            {
                var check = new CheckList("위치");

                var rhs = _value as ShapePosition;
                // Only Equal is supported; any other operation throws. A null value, a value that
                // is not a ShapePosition, or a dissimilar position each add one error and return
                // at once. A similar position returns the list with no error added.
                switch (_op)
                {
                    case CheckOperation.Equal:
                        {
                            if (_value == null)
                                return check.AddError("위치", "있음", "없음", "비교 대상이 없습니다.");

                            if (rhs == null)
                                return check.AddError("위치", this.GetType().Name,
                                    _value.GetType().Name, "형식이 일치하지 않습니다.");

                            if (!IsSimilarPosition(rhs))
                                return check.AddError("위치", Address, rhs.Address, "위치가 일치하지 않습니다.");
                        }
                        break;

                    default:
                        throw new CheckErrorException(_op);
                }

                return check;
            }
        }
    }
}
