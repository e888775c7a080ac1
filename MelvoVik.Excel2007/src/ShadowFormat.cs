/*
 * Describes a shadow in one of two forms: live, from an Excel interop ShadowFormat COM object, or
 * as a snapshot restored from JSON through Jsonable. When no COM reference is held, each getter
 * reads the stored property. Otherwise it builds a display string from the COM values, and returns
 * null for most fields when Style is the no-shadow label "그림자 없음". Check treats this object as the
 * answer and compares it field by field with another IShadowFormat. Dispose or the finalizer
 * releases the COM reference once.
 */
using System;
using System.Linq;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;

namespace MelvoVik.Excel2007
{
    public class ShadowFormat : Jsonable, IDisposable, IShadowFormat, ICheckElement
    {
        /// <summary>
        /// This stays null under the parameterless constructor used when loading from JSON, so
        /// every getter then reads stored values.
        /// </summary>
        private Microsoft.Office.Interop.Excel.ShadowFormat Reference = null;

        public ShadowFormat() { }
        public ShadowFormat(Microsoft.Office.Interop.Excel.ShadowFormat _shadow)
        {
            if(_shadow == null) throw new ArgumentNullException("_shadow");

            Reference = _shadow;
        }
        ~ShadowFormat()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();

            // Dispose has already released the COM object, so finalization is skipped.
            GC.SuppressFinalize(this);
        }
        private void Disposing()
        {
            if(Reference != null) {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference); 
                
                // Cleared so that a second Dispose, or the finalizer, does not release the same
                // COM object again.
                Reference = null;
            }
        }

        /// <summary>
        /// Nothing needs rebuilding after loading, because the getters read stored properties
        /// directly when Reference is null.
        /// </summary>
        public override void Deserialized() { }

        /// <summary>
        /// In Equal mode this object is the answer and _value the user's shadow. In NotEqual mode a
        /// shadow that Equal finds no difference in fails.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList result = new CheckList();

            // This is null when _value is null or is not an IShadowFormat, and each case below
            // deals with those first.
            IShadowFormat shadow = _value as IShadowFormat;

            switch(_op) {
            case CheckOperation.Equal:
                if(_value == null) return result.Add("그림자 서식", "있음", "없음", "비교 대상이 없습니다.");

                if(shadow == null) return result.AddError("그림자 서식", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                if(Style != shadow.Style) return result.Add("미리 설정", Style, shadow.Style, "정답과 다릅니다.");
                if(Style != "사용자 정의") return result; //그림자 없음, 사용자가 미리 정의한 그림자만 동일하면 나머지는 검사할 필요 없음

                // Only a matching custom ("사용자 정의") style gets here. Each mismatching field adds
                // an entry and comparison goes on, so one result can list several differences.
                result.Add(Color.Check(_op, shadow.Color));
                if(Transparency != shadow.Transparency) result.Add("투명도", Transparency, shadow.Transparency, "정답과 다릅니다.");
                if(Size != shadow.Size) result.Add("크기", Size, shadow.Size, "정답과 다릅니다.");
                if(Blur != shadow.Blur) result.Add("흐리게", Blur, shadow.Blur, "정답과 다릅니다.");
                if(Angle != shadow.Angle) result.Add("각도", Angle, shadow.Angle, "정답과 다릅니다.");
                if(Distance != shadow.Distance) result.Add("거리", Distance, shadow.Distance, "정답과 다릅니다.");

                break;

            case CheckOperation.NotEqual:
                if(_value == null) return CheckList.True;

                if(shadow == null) return CheckList.True;

                if(Check(CheckOperation.Equal, _value)) result.Add("미리 설정", Style, shadow.Style, "정답과 다르지 않습니다.");

                break;

            default:
                // Any operation other than Equal and NotEqual throws.
                throw new CheckErrorException(_op);
            }

            return result;
        }
        public string Style
        {
            get
            {
                if(Reference == null) return GetProperty("Style") as string;
                // Maps the COM Style and Type pair to a label through
                // OfficeInterop.ShadowFormat.GetStyle. The no-shadow label is passed to
                // Common.GetCOMProperty as its second argument.
                return Common.GetCOMProperty(() => OfficeInterop.ShadowFormat.GetStyle(Reference.Style, Reference.Type), "그림자 없음");
            }
        }
        public OfficeInterop.Color Color
        {
            get
            {
                if(Reference == null) return GetProperty("Color") as OfficeInterop.Color;
                if(Style == "그림자 없음") return null;

                return Common.GetCOMProperty(() => Excel.ColorFromColorFormat(Reference.ForeColor));
            }
        }
        public string Transparency
        {
            get
            {
                if(Reference == null) return GetProperty("Transparency") as string;
                if(Style == "그림자 없음") return null;

                // COM gives transparency as a fraction: 0.6 becomes "60%" once Convert.ToInt32
                // rounds the product.
                return Common.GetCOMProperty(() => string.Format("{0}%", Convert.ToInt32(Reference.Transparency * 100f)));
            }
        }
        public string Size
        {
            get
            {
                if(Reference == null) return GetProperty("Size") as string;
                // Styles whose label contains "안쪽" report no size. Otherwise the raw COM size is
                // shown unrounded, with a percent sign.
                if(Style == "그림자 없음" || Style.Contains("안쪽")) return null;

                return Common.GetCOMProperty(() => string.Format("{0}%", Reference.Size));
            }
        }
        public string Blur
        {
            get
            {
                if(Reference == null) return GetProperty("Blur") as string;
                if(Style == "그림자 없음") return null;

                // Blur is rounded to whole points, so 4.3 gives "4 pt".
                return Common.GetCOMProperty(() => string.Format("{0} pt", Convert.ToInt32(Reference.Blur)));
            }
        }
        public string Angle
        {
            get
            {
                if(Reference == null) return GetProperty("Angle") as string;
                if(Style == "그림자 없음") return null;

                return Common.GetCOMProperty(() =>
                {
                    // This is the angle of the offset vector in degrees, rounded, in the range
                    // -180 to 180. OffsetX 3 and OffsetY 3 give "45".
                    int angle = Convert.ToInt32(Math.Atan2(Reference.OffsetY, Reference.OffsetX) / Math.PI * 180);

                    return string.Format("{0}", angle);
                });
            }
        }
        public string Distance
        {
            get
            {
                if(Reference == null) return GetProperty("Distance") as string;
                if(Style == "그림자 없음") return null;

                return Common.GetCOMProperty(() =>
                {
                    // This is the length of the offset vector rounded to whole points. OffsetX 3
                    // and OffsetY 4 give "5 pt".
                    int distance = Convert.ToInt32(Math.Round(Math.Sqrt(Reference.OffsetX * Reference.OffsetX + Reference.OffsetY * Reference.OffsetY)));

                    return string.Format("{0} pt", distance);
                });
            }
        }
    }
}
