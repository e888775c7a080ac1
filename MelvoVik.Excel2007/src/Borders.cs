/*
 * Borders wraps an Excel interop Borders collection, or, when it holds none, serves stored JSON
 * properties. While the collection is held, each edge property builds a new Border from it on
 * every get, so values reflect the sheet at that moment. Check compares eight edges in a fixed
 * order. Join copies the merged edges into stored properties and then releases the COM collection,
 * after which all getters return the stored values. Dispose or the finalizer also releases the
 * collection.
 */
using System;
using System.Linq;

using Microsoft.Office.Interop.Excel;

using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// 셀 테두리를 표시하는 클래스입니다.
    /// </summary>
    public class Borders : Jsonable, IDisposable, ICheckElement
    {
        /// <summary>
        /// 참조 개체입니다.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Borders Reference = null;

        /// <summary>
        /// 왼쪽 테두리입니다.
        /// </summary>
        public Border EdgeLeft
        {
            get
            {
                // A null Reference means the object was deserialized, joined or disposed, so the
                // stored property is used instead.
                if (Reference == null)
                    return GetProperty("EdgeLeft") as Border;

                // A new Border is built on each get, reading COM properties every time.
                return new Border("왼쪽", Reference[XlBordersIndex.xlEdgeLeft]);
            }
        }

        /// <summary>
        /// 오른쪽 테두리입니다.
        /// </summary>
        public Border EdgeRight
        {
            get
            {
                if (Reference == null)
                    return GetProperty("EdgeRight") as Border;

                return new Border("오른쪽", Reference[XlBordersIndex.xlEdgeRight]);
            }
        }

        /// <summary>
        /// 위쪽 테두리입니다.
        /// </summary>
        public Border EdgeTop
        {
            get
            {
                if (Reference == null)
                    return GetProperty("EdgeTop") as Border;

                return new Border("위쪽", Reference[XlBordersIndex.xlEdgeTop]);
            }
        }

        /// <summary>
        /// 아래쪽 테두리입니다.
        /// </summary>
        public Border EdgeBottom
        {
            get
            {
                if (Reference == null)
                    return GetProperty("EdgeBottom") as Border;

                return new Border("아래쪽", Reference[XlBordersIndex.xlEdgeBottom]);
            }
        }

        /// <summary>
        /// 대각선.
        /// </summary>
        public Border DiagonalUp
        {
            get
            {
                if (Reference == null)
                    return GetProperty("DiagonalUp") as Border;

                // When the collection reports four or fewer members, no diagonal is read and the
                // shared static Border.Empty is returned instead.
                if (Reference.Count <= 4)
                    return Border.Empty;

                return new Border("대각선(／)", Reference[XlBordersIndex.xlDiagonalUp]);
            }
        }

        /// <summary>
        /// 대각선.
        /// </summary>
        public Border DiagonalDown
        {
            get
            {
                if (Reference == null)
                    return GetProperty("DiagonalDown") as Border;

                if (Reference.Count <= 4)
                    return Border.Empty;

                return new Border("대각선(＼)", Reference[XlBordersIndex.xlDiagonalDown]);
            }
        }

        /// <summary>
        /// 안쪽 수평선입니다.
        /// </summary>
        public Border InsideHorizontal
        {
            get
            {
                if (Reference == null)
                    return GetProperty("InsideHorizontal") as Border;

                // The inside lines need more than six members in the collection.
                if (Reference.Count <= 6)
                    return Border.Empty;

                return new Border("안쪽 수평선", Reference[XlBordersIndex.xlInsideHorizontal]);
            }
        }

        /// <summary>
        /// 안쪽 수직선입니다.
        /// </summary>
        public Border InsideVertical
        {
            get
            {
                if (Reference == null)
                    return GetProperty("InsideVertical") as Border;

                if (Reference.Count <= 6)
                    return Border.Empty;

                return new Border("안쪽 수직선", Reference[XlBordersIndex.xlInsideVertical]);
            }
        }

        /// <summary>
        /// 새 <see cref="Borders"/> 인스턴스를 초기화합니다.
        /// </summary>
        public Borders()
        {
        }

        /// <summary>
        /// 새 <see cref="Borders"/> 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="_borders">참조 개체입니다.</param>
        internal Borders(Microsoft.Office.Interop.Excel.Borders _borders)
        {
            if (_borders == null)
                throw new ArgumentNullException("_borders");

            // The instance now owns the COM reference until Dispose, Join or finalization releases
            // it.
            Reference = _borders;
        }

        ~Borders()
        {
            // The finalizer releases the COM reference when Dispose was never called.
            Disposing();
        }

        /// <summary>
        /// 이 개체가 사용하는 모든 리소스의 연결을 끊습니다.
        /// </summary>
        public void Dispose()
        {
            Disposing();
            // The finalizer is suppressed because the release has already happened.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 이 개체가 사용하는 모든 리소스의 연결을 끊습니다.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                // Setting Reference to null makes repeated calls do nothing and switches the
                // getters to stored properties.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        /// <summary>
        /// 위치가 지정된 후 호출되는 메서드입니다.
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// 정해진 조건대로 비교합니다.
        /// </summary>
        /// <param name="_op">충족시켜야 하는 조건입니다.</param>
        /// <param name="_value">비교할 대상입니다.</param>
        /// <returns>체크 결과입니다.</returns>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList retval = new CheckList("테두리 서식");

            Borders _borders = _value as Borders;
            switch (_op)
            {
                case CheckOperation.Equal:
                    if (_value == null)
                        return retval.AddError("테두리 서식", "있음", "없음", "비교 대상이 없습니다.");

                    if (_borders == null)
                        return retval.AddError("테두리 서식", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                    // Both sides go through their getters, so live objects are read from the sheet
                    // here. This side supplies the expected values, including which line styles
                    // get compared.
                    retval.Add(EdgeLeft.Check(_op, _borders.EdgeLeft));
                    retval.Add(EdgeRight.Check(_op, _borders.EdgeRight));
                    retval.Add(EdgeTop.Check(_op, _borders.EdgeTop));
                    retval.Add(EdgeBottom.Check(_op, _borders.EdgeBottom));

                    // Diagonal and inside edges may be the shared Border.Empty, which has Name
                    // "없음", color None and no line style.
                    retval.Add(DiagonalUp.Check(_op, _borders.DiagonalUp));
                    retval.Add(DiagonalDown.Check(_op, _borders.DiagonalDown));
                    retval.Add(InsideHorizontal.Check(_op, _borders.InsideHorizontal));
                    retval.Add(InsideVertical.Check(_op, _borders.InsideVertical));
                    break;

                default:
                    throw new CheckErrorException(_op);
            }

            return retval;
        }

        /// <summary>
        /// 개체를 다른 개체로 합칩니다.
        /// </summary>
        /// <param name="_borders">합칠 개체입니다.</param>
        internal void Join(Borders _borders)
        {
            Type type = typeof(Borders);
            // The getters run while Reference is still live, so the values come from the sheet
            // before the release below.
            foreach (var pi in type.GetProperties())
            {
                Border current = pi.GetValue(this, null) as Border;
                Border merging = pi.GetValue(_borders, null) as Border;

                // The other object's edge wins unless its color is None. For example, if this left
                // edge is red and the merging one has color None, red is kept.
                SetProperty(pi.Name, merging.Color.Equals(MelvoVik.OfficeInterop.Color.None) ? current : merging);
            }

            // Releasing comes after the loop. From then on the getters return the properties just
            // stored.
            Disposing();
        }
    }
}
