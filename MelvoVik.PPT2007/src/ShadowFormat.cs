/*
 * Wraps a PowerPoint interop shadow format, turning its settings into display strings and
 * comparing two shadows for a checking model. An instance either holds a live COM reference or,
 * without one, reads each value by property name through GetProperty from the Jsonable base. Style
 * gates the other getters: when it is "그림자 없음" they return null. Check compares Style first and
 * compares the detailed attributes only for the "사용자 정의" style. Dispose or the finalizer releases
 * the COM object.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.OfficeInterop;
using System.Runtime.InteropServices;

namespace MelvoVik.PPT2007
{
    public class ShadowFormat : Jsonable, IDisposable, IShadowFormat, CheckModel.ICheckElement
    {
        /// <summary>
        /// 개체 참조
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.ShadowFormat Reference = null;

        #region ----- 초기화 및 해제 -----

        /// <summary>
        /// Leaves Reference null, so every getter reads stored values by name instead of querying
        /// PowerPoint.
        /// </summary>
        public ShadowFormat()
        {
        }

        /// <summary>
        /// Takes ownership of the COM object, which Disposing later releases; a null argument is
        /// rejected at once.
        /// </summary>
        public ShadowFormat(Microsoft.Office.Interop.PowerPoint.ShadowFormat _shadow)
        {
            if (_shadow == null)
                throw new ArgumentNullException(nameof(_shadow));

            Reference = _shadow;
        }

        /// <summary>
        /// Backup release for instances that were never disposed.
        /// </summary>
        ~ShadowFormat()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clearing Reference makes a second call a no-op. It also switches the getters to
        /// stored-value mode after disposal.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        /// <summary>
        /// JSON으로 변환된 개체가 복원될 때 호출됩니다.
        /// </summary>
        public override void Deserialized()
        {
           
        }

        #endregion

        #region ----- 검사 -----

        /// <summary>
        /// Compares this shadow with another IShadowFormat and collects the differences in a
        /// CheckList. Equal reports a null or wrongly typed value at once. NotEqual treats either
        /// case as a pass.
        /// </summary>
        public CheckModel.CheckList Check(
            CheckModel.CheckOperation _op, 
            object _value)
        {
            // Differences are appended to this list, so Equal can report several attribute
            // mismatches in one result.
            var info = new CheckModel.CheckList(null);

            var formatValue = _value as IShadowFormat;

            switch (_op)
            {
                case CheckModel.CheckOperation.Equal:
                    {
                        if (_value == null)
                            return info.Add("그림자 서식", "있음", "없음", 
                                                    "비교 대상이 없습니다.", false);

                        if (formatValue == null)
                            return info.AddError("그림자 서식", 
                                GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                        if (Style != formatValue.Style)
                            return info.Add("그림자 효과", Style, formatValue.Style, "정답과 다릅니다.", false);

                        // Preset styles are fully described by their name, so once the names match
                        // there is nothing further to compare.
                        if (Style != "사용자 정의")
                            return info;

                        // The colour comparison is delegated to Color.Check, and its result is
                        // merged into this list.
                        info.Add(Color.Check(_op, formatValue.Color));
                        
                        // These comparisons do not return early, so every mismatching attribute is
                        // recorded, not just the first.
                        if (Transparency != formatValue.Transparency)
                            info.Add("투명도", Transparency, formatValue.Transparency, "정답과 다릅니다.", false);

                        if (Size != formatValue.Size)
                            info.Add("크기", Size, formatValue.Size, "정답과 다릅니다.", false);

                        if (Blur != formatValue.Blur)
                            info.Add("흐리게", Blur, formatValue.Blur, "정답과 다릅니다.", false);

                        if (Angle != formatValue.Angle)
                            info.Add("각도", Angle, formatValue.Angle, "정답과 다릅니다.", false);

                        if (Distance != formatValue.Distance)
                            info.Add("거리", Distance, formatValue.Distance, "정답과 다릅니다.", false);
                    }
                    break;

                case CheckModel.CheckOperation.NotEqual:
                    {
                        // For NotEqual, a missing or mismatched-type value counts as a pass rather
                        // than an error. A shadow that the Equal check finds no difference in fails.
                        if (_value == null)
                            return CheckModel.CheckList.True;

                        if (formatValue == null)
                            return CheckModel.CheckList.True;

                        // Reuses the Equal branch; a result with no differences means the two
                        // shadows match, which fails NotEqual.
                        if (Check(CheckModel.CheckOperation.Equal, _value))
                            info.Add("그림자 효과", Style, formatValue.Style, "정답과 다르지 않습니다.", false);
                    }
                    break;

                default:
                    // Only Equal and NotEqual are supported; any other operation is a usage
                    // error.
                    throw new CheckModel.CheckErrorException(_op);
            }

            return info;
        }

        #endregion

        /// <summary>
        /// The style name is derived from both the COM Style and Type values; "그림자 없음" is passed
        /// alongside the COM read.
        /// </summary>
        public string Style
        {
            get
            {
                if (Reference == null)
                    return GetProperty(nameof(Style)) as string;

                return Common.GetCOMProperty(() =>
                {
                    return OfficeInterop.ShadowFormat.GetStyle(Reference.Style, Reference.Type);

                }, "그림자 없음");
            }
        }

        public Color Color
        {
            get
            {
                if (Reference == null)
                    return GetProperty(nameof(Color)) as Color;

                // Each getter below re-reads Style, so each access makes a fresh COM query.
                if (Style == "그림자 없음")
                    return null;

                return Common.GetCOMProperty(() =>
                {
                    return PowerPoint.ColorFromColorFormat(Reference.ForeColor);
                }, null);
            }
        }
            
        public string Transparency
        {
            get
            {
                if (Reference == null)
                    return GetProperty(nameof(Transparency)) as string;

                if (Style == "그림자 없음")
                    return null;

                return Common.GetCOMProperty(() =>
                {
                    // Transparency is a fraction; for example, 0.6 becomes "60%". Convert.ToInt32
                    // rounds half to even.
                    return string.Format("{0}%", Convert.ToInt32(Reference.Transparency * 100));
                }, null);
            }
        }

        public string Size
        {
            get
            {
                if (Reference == null)
                    return GetProperty(nameof(Size)) as string;

                // Size is not reported for styles whose name contains "안쪽", as well as for no
                // shadow.
                if (Style == "그림자 없음" ||
                    Style.Contains("안쪽"))
                    return null;

                return Common.GetCOMProperty(() =>
                {
                    return string.Format("{0}%", Reference.Size);
                }, null);
            }
        }

        public string Blur
        {
            get
            {
                if (Reference == null)
                    return GetProperty(nameof(Blur)) as string;

                if (Style == "그림자 없음")
                    return null;

                return Common.GetCOMProperty(() =>
                {
                    return string.Format("{0} pt", Convert.ToInt32(Reference.Blur));
                }, null);
            }
        }

        public string Angle
        {
            get
            {
                if (Reference == null)
                    return GetProperty(nameof(Angle)) as string;

                if (Style == "그림자 없음")
                    return null;

                return Common.GetCOMProperty(() =>
                {
                    // The angle comes from the offset vector in degrees; for example, OffsetX 3
                    // and OffsetY 4 give atan2 ≈ 53.13°, which is reported as "53". The result
                    // lies between -180 and 180.
                    var angle = Convert.ToInt32(Math.Atan2(Reference.OffsetY, Reference.OffsetX) / Math.PI * 180);

                    return string.Format("{0}", angle);
                }, null);
            }
        }

        public string Distance
        {
            get
            {
                if (Reference == null)
                    return GetProperty(nameof(Distance)) as string;

                if (Style == "그림자 없음")
                    return null;

                return Common.GetCOMProperty(() =>
                {
                    // The distance is the length of the offset vector; for example, offsets 3 and
                    // 4 give sqrt(9+16) = 5, which is reported as "5 pt".
                    var distance = Convert.ToInt32(Math.Round(Math.Sqrt(Reference.OffsetX * Reference.OffsetX +
                                                                        Reference.OffsetY * Reference.OffsetY)));

                    return string.Format("{0} pt", distance);
                }, null);
            }
        }

    }
}
