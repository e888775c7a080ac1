/*
 * Wraps a PowerPoint COM fill format. It turns the fill type, solid color, gradient, texture and
 * rotation settings into Korean display strings and info objects, and compares two fills for the
 * checking model. Each public getter reads the live COM object when Reference is set. Otherwise it
 * reads the same value by property name through GetProperty, so an instance built with the default
 * constructor, or one already disposed, serves stored values. The private helpers read Reference
 * without a null check, so they are only called from the live branches. Dispose or the finalizer
 * releases the COM object once.
 */
using System;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// 채우기 서식 클래스
    /// </summary>
    public class FillFormat : Jsonable, IDisposable, IFillFormat, ICheckElement
    {
        /// <summary>
        /// Live COM fill object. It is null when the instance was built with the default
        /// constructor or after Disposing has released it, and then every public getter switches to
        /// GetProperty.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.FillFormat Reference = null;

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public FillFormat()
        {

        }
        /// <summary>
        /// 채우기 서식을 생성한다.
        /// </summary>
        public FillFormat(Microsoft.Office.Interop.PowerPoint.FillFormat _fill)
        {
            // Rejects null so this constructor always leaves Reference set; only the parameterless
            // constructor produces an instance without one.
            if (_fill == null) throw new ArgumentNullException("_fill");
            Reference = _fill;
        }
        /// <summary>
        /// 소멸자
        /// </summary>
        ~FillFormat()
        {
            // Runs when the instance is collected without Dispose having been called, so the COM
            // object is still released.
            Disposing();
        }
        /// <summary>
        /// 현재 개체 소거
        /// <para>.NET Framework가 자동으로 COM 개체까지 해제해준다고 하나, 실제로는 해제해주지 않는다.</para>
        /// </summary>
        public void Dispose()
        {
            Disposing();
            // Once Disposing has released the COM object the finalizer has nothing left to do, so
            // it is suppressed.
            GC.SuppressFinalize(this);
        }
        private void Disposing()
        {
            // The null check plus the reset below make repeated calls harmless: a second Dispose,
            // or the finalizer after a missed Dispose, finds Reference null and does nothing.
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        /// <summary>
        /// 역직렬화 완료 시 호출
        /// </summary>
        public override void Deserialized()
        {

        }

        /// <summary>
        /// 채우기 서식 비교
        /// </summary>
        /// <param name="_op">비교 접근자</param>
        /// <param name="_value">비교 대상</param>
        public CheckList Check(CheckOperation _op, object _value)
        {
            // Result list that the Equal branch fills. It is returned empty when no entry is
            // added, for example for two matching pattern fills.
            CheckList cr = new CheckList();
            // ff is null both when _value is null and when _value does not implement IFillFormat,
            // so the branches test _value first to tell the two cases apart.
            IFillFormat ff = _value as IFillFormat;
            switch (_op)
            {
                case CheckOperation.Equal:
                    // A missing comparison target yields one failed entry, expected 있음 against
                    // actual 없음, and the check stops there.
                    if (_value == null) return cr.Add("채우기 서식", "있음", "없음", "비교 대상이 없습니다.", false);
                    if (ff == null) return cr.AddError("채우기 서식", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // The fill types must match before any detail is compared. A mismatch returns
                    // a single failing entry carrying both type strings.
                    if (this.Type != ff.Type) return cr.Add("종류", this.Type, ff.Type, "종류가 정답과 일치하지 않습니다.", false);
                    // Detail comparison follows this instance's type. Pattern fills and the 자동 and
                    // 채우기 없음 cases add nothing beyond the type match, and texture and picture
                    // fills share the Texture check.
                    switch (this.Type)
                    {
                        case "단색":
                            cr.Add(SolidColor.Check(_op, ff.SolidColor));
                            break;
                        case "무늬":
                            break;
                        case "그라데이션":
                            // Gradient returns null for mixed or unknown gradient color types, and
                            // in that case the gradient check is skipped.
                            if (Gradient != null) cr.Add(Gradient.Check(_op, ff.Gradient));
                            break;
                        case "질감":
                        case "그림":
                            cr.Add(Texture.Check(_op, ff.Texture));
                            break;
                    }
                    break;
                case CheckOperation.NotEqual:
                    // NotEqual never fails on a missing or wrongly typed value, and for a real
                    // fill value it adds no entries, so cr stays empty.
                    if (_value == null) return CheckList.True;
                    if (ff == null) return CheckList.True;
                    break;

                default:
                    // Only Equal and NotEqual are supported. Any other operation throws.
                    throw new CheckErrorException(_op);
            }


            return cr;
        }

        /// <summary>
        /// 개체 종류
        /// </summary>
        public string Type
        {
            get
            {
                // On the live path the enum is mapped inside the block handed to
                // Common.GetCOMProperty, with null as its second argument. Without a reference the
                // stored string is returned.
                if (Reference != null) 
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    // Maps the five fill kinds to Korean names; for example msoFillGradient gives
                    // 그라데이션, which Check and the other getters then use as a key. Any other fill
                    // type falls through to a transparency test that picks 자동 or 채우기 없음.
                    switch (Reference.Type)
                    {
                        case Microsoft.Office.Core.MsoFillType.msoFillSolid:
                            return "단색";
                        case Microsoft.Office.Core.MsoFillType.msoFillPatterned:
                            return "무늬";
                        case Microsoft.Office.Core.MsoFillType.msoFillGradient:
                            return "그라데이션";
                        case Microsoft.Office.Core.MsoFillType.msoFillPicture:
                            return "그림";
                        case Microsoft.Office.Core.MsoFillType.msoFillTextured:
                            return "질감";
                    }
                    //색상이 없으면
                    if ((uint)Reference.Transparency == 0x80000000u) return "자동";
                    else return "채우기 없음";
                }), null);
                else return GetProperty("Type") as string;
            }
        }
        /// <summary>
        /// 단색 채우기 정보
        /// <para>개체의 종류가 단색(SOLID)이 아니면, 모두 null이다.</para>
        /// </summary>
        public SolidColorInfo SolidColor
        {
            get
            {
                if (Reference != null)
                {
                    try
                    {
                        // No color is produced when the fill is 채우기 없음. Every other type,
                        // including gradients and textures, yields an info built from ForeColor.
                        if (this.Type == "채우기 없음") return null;
                        // Transparency is a fraction scaled to a whole percent. For example, 0.3
                        // gives Math.Round(30.0) = 30, and 0.125 gives 12 because Math.Round
                        // rounds the midpoint 12.5 to even.
                        Int32 t = Convert.ToInt32(Math.Round(Reference.Transparency * 100));
                        return new SolidColorInfo(PowerPoint.ColorFromColorFormat(Reference.ForeColor), t);
                    }
                    catch (Exception)
                    {
                        // Any COM or conversion failure, including one from the Type lookup above,
                        // yields null rather than an exception.
                        return null;
                    }
                }
                else return GetProperty("SolidColor") as SolidColorInfo;
            }
        }
        /// <summary>
        /// 그라데이션 채우기 정보
        /// <para>개체의 종류가 그라데이션(GRADIENT)이 아니면, 모두 null이다.</para>
        /// </summary>
        public GradientInfo Gradient
        {
            get
            {
                if (Reference != null)
                {
                    // Only the gradient color type is inspected here, not Type, so this getter
                    // builds a result whatever the fill kind is.
                    switch (Reference.GradientColorType)
                    {
                        case MsoGradientColorType.msoGradientOneColor:
                        case MsoGradientColorType.msoGradientTwoColors:
                        case MsoGradientColorType.msoGradientMultiColor:
                            // The array is sized from the stop count and filled in enumeration
                            // order, so entry i describes the i-th stop as formatted by
                            // GetGradientStop.
                            string[] stops = new string[Reference.GradientStops.Count];
                            int i = 0;
                            foreach (GradientStop stop in Reference.GradientStops)
                            {
                                stops[i] = GetGradientStop(stop);
                                i++;
                            }
                            return new GradientInfo(stops, GradientStyle);
                        case MsoGradientColorType.msoGradientPresetColors:
                            // Preset gradients are described by their Korean preset name instead
                            // of per-stop strings. Both forms carry the same GradientStyle text.
                            return new GradientInfo(GradientPresetColor, GradientStyle);
                        case MsoGradientColorType.msoGradientColorMixed:
                        default:
                            // Mixed color types and values not listed give null.
                            return null;
                    }
                }
                else return GetProperty("Gradient") as GradientInfo;
            }
        }
        /// <summary>
        /// Korean name of the preset gradient, or null for any preset not listed. It reads
        /// Reference directly, so it is only used from the live branch of Gradient.
        /// </summary>
        private string GradientPresetColor
        {
            get
            {
                switch (Reference.PresetGradientType)
                {
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientEarlySunset:
                        return "이른 해질녘";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientLateSunset:
                        return "늦은 해질녘";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientNightfall:
                        return "밤의 어둠";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientDaybreak:
                        return "새벽";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientHorizon:
                        return "가로";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientDesert:
                        return "사막";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientOcean:
                        return "해양";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientCalmWater:
                        return "잔잔한 물";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientFire:
                        return "불";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientFog:
                        return "안개";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientMoss:
                        return "이끼";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientPeacock:
                        return "광택";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientWheat:
                        return "밀";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientParchment:
                        return "양피지";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientMahogany:
                        return "마호가니";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientRainbow:
                        return "무지개";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientRainbowII:
                        return "무지개 Ⅱ";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientGold:
                        return "황금색";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientGoldII:
                        return "황금색 Ⅱ";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientBrass:
                        return "황동";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientChrome:
                        return "크롬";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientChromeII:
                        return "크롬 ";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientSilver:
                        return "은색 Ⅱ";
                    case Microsoft.Office.Core.MsoPresetGradientType.msoGradientSapphire:
                        return "사파이어";
                }
                return null;
            }
        }
        /// <summary>
        /// Describes the gradient shape and adds a direction derived from GradientVariant. It reads
        /// Reference directly and is only reached from the live branch of Gradient.
        /// </summary>
        private string GradientStyle
        {
            get
            {
                switch (Reference.GradientStyle)
                {
                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientDiagonalUp:
                        // For linear styles, variant 1 picks the first arrow or side and every
                        // other variant picks the opposite one; for example, DiagonalUp with
                        // variant 2 gives 선형 대각선(↖).
                        return "선형 대각선(" + (Reference.GradientVariant == 1 ? "↘" : "↖") + ")";
                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientDiagonalDown:
                        return "선형 대각선(" + (Reference.GradientVariant == 1 ? "↙" : "↗") + ")";
                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientHorizontal:
                        return "선형 " + (Reference.GradientVariant == 1 ? "아래쪽" : "위쪽");
                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientVertical:
                        return "선형 " + (Reference.GradientVariant == 1 ? "오른쪽" : "왼쪽");
                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientFromTitle:
                        return "타이틀에서";
                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientFromCenter:
                        return "가운데에서";
                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientFromCorner:
                        // Corner gradients map variants 1 to 4 to four arrows, so variant 3 gives
                        // 모서리에서(↗). Any other variant leaves direction empty, and the text is just
                        // 모서리에서.
                        string direction = string.Empty;
                        switch (Reference.GradientVariant)
                        {
                            case 1:
                                direction = "(↘)";
                                break;
                            case 2:
                                direction = "(↙)";
                                break;
                            case 3:
                                direction = "(↗)";
                                break;
                            case 4:
                                direction = "(↖)";
                                break;
                        }
                        return "모서리에서" + direction;

                    case Microsoft.Office.Core.MsoGradientStyle.msoGradientMixed:
                        return "선형 임의의 각도";
                    default:
                        // Styles not listed fall back to the enum member name.
                        return Reference.GradientStyle.ToString();
                }
            }
        }

        /// <summary>
        /// 질감 또는 그림 채우기
        /// <para>개체의 종류가 질감(TEXTURED) 또는 그림(PICTURE)이 아니면, null이다.</para>
        /// </summary>
        public TextureInfo Texture
        {
            get
            {
                if (Reference != null)
                {
                    // Returns null for any fill that is not a picture or a texture, even on the
                    // live path.
                    if (Reference.Type != MsoFillType.msoFillPicture && Reference.Type != MsoFillType.msoFillTextured) return null;
                    // Preset textures are named through PresetTexture. Custom textures and
                    // pictures use TextureName, which is null if the COM read throws.
                    var pTexture = Reference.TextureType == Microsoft.Office.Core.MsoTextureType.msoTexturePreset ? PresetTexture : TextureName;
                    // Tiled fills also carry offsets, scales and alignment as formatted strings;
                    // untiled fills carry only the type and the name.
                    if (TextureTile) return new TextureInfo(this.Type, pTexture, TextureOffsetX, TextureOffsetY, TextureHorizontalScale, TextureVerticalScale, TextureAlignment);
                    else return new TextureInfo(this.Type, pTexture);
                }
                // Reached only when there is no live reference, since every path of the live
                // branch returns.
                TextureInfo ti = GetProperty("Texture") as TextureInfo;
                return ti;
            }
        }
        /// <summary>
        /// Korean name of the preset texture, or null for values not listed. Like the other private
        /// helpers, it assumes Reference is set.
        /// </summary>
        private string PresetTexture
        {
            get
            {
                switch (Reference.PresetTexture)
                {
                    case Microsoft.Office.Core.MsoPresetTexture.msoTexturePapyrus:
                        return "파피루스";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureCanvas:
                        return "캔버스";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureDenim:
                        return "데님";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureWovenMat:
                        return "돗자리";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureWaterDroplets:
                        return "작은 물방울";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTexturePaperBag:
                        return "종이 가방";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureFishFossil:
                        return "물고기 화석";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureSand:
                        return "모래";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureGreenMarble:
                        return "녹색 대리석";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureWhiteMarble:
                        return "흰색 대리석";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureBrownMarble:
                        return "갈색 대리석";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureGranite:
                        return "화강암";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureNewsprint:
                        return "신문 용지";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureRecycledPaper:
                        return "재생지";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureParchment:
                        return "양피지";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureStationery:
                        return "편지지";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureBlueTissuePaper:
                        return "파랑 박엽지";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTexturePinkTissuePaper:
                        return "분홍 박엽지";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTexturePurpleMesh:
                        return "자주 편물";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureBouquet:
                        return "꽃다발";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureCork:
                        return "코르크";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureWalnut:
                        return "월넛";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureOak:
                        return "오크";
                    case Microsoft.Office.Core.MsoPresetTexture.msoTextureMediumWood:
                        return "일반 목재";
                }
                return null;
            }
        }
        /// <summary>
        /// True only when the COM tri-state is msoTrue. false is passed as the second argument to
        /// Common.GetCOMProperty.
        /// </summary>
        private bool TextureTile
        {
            get
            {
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    return Reference.TextureTile == MsoTriState.msoTrue;
                }), false);
            }
        }
        private string TextureName
        {
            get
            {
                // The try makes a failing COM read return null instead of propagating.
                try
                {
                    return Reference.TextureName;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Maps the nine alignment positions to Korean; any other value gives null.
        /// </summary>
        private string TextureAlignment
        {
            get
            {
                switch (Reference.TextureAlignment)
                {
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureTopLeft:
                        return "왼쪽 위";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureTop:
                        return "위쪽";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureTopRight:
                        return "오른쪽 위";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureLeft:
                        return "왼쪽";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureCenter:
                        return "가운데";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureRight:
                        return "오른쪽";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureBottomLeft:
                        return "왼쪽 아래";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureBottom:
                        return "아래쪽";
                    case Microsoft.Office.Core.MsoTextureAlignment.msoTextureBottomRight:
                        return "오른쪽 아래";
                }
                return null;
            }
        }
        private string TextureOffsetX
        {
            get
            {
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    // Offset in points formatted with float.ToString, so 12.5 becomes 12.5 pt.
                    return Reference.TextureOffsetX.ToString() + " pt";
                }), null);
            }
        }
        private string TextureOffsetY
        {
            get
            {
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    return Reference.TextureOffsetY.ToString() + " pt";
                }), null);
            }
        }
        private string TextureHorizontalScale
        {
            get
            {
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    // Scale is a fraction turned into a percent: 1.5 gives Convert.ToInt32(150.0)
                    // = 150 and the text 150%.
                    return Convert.ToInt32(Reference.TextureHorizontalScale * 100) + "%";
                }), null);
            }
        }
        private string TextureVerticalScale
        {
            get
            {
                return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                {
                    // Same conversion as the horizontal scale; 0.75 gives 75%.
                    return Convert.ToInt32(Reference.TextureVerticalScale * 100) + "%";
                }), null);
            }
        }

        /// <summary>
        /// 개체와 함께 회전
        /// </summary>
        public bool RotateWithObject
        {
            get
            {
                if (Reference != null)
                    return Common.GetCOMProperty(new Common.ReturnCodeBlock(() =>
                    {
                        // Only msoTrue counts as true; every other tri-state value reads as false.
                        return Reference.RotateWithObject == Microsoft.Office.Core.MsoTriState.msoTrue;
                    }), false);
                else
                {
                    // Without a reference, a stored value that is missing or is not a bool reads
                    // as false.
                    bool? boolean = GetProperty("RotateWithObject") as bool?;
                    return boolean != null && (bool)boolean;
                }
            }
        }

        /// <summary>
        /// 그라데이션 종류 문자열을 가져온다.
        /// </summary>
        /// <param name="_stop">그라데이션 정지점</param>
        /// <returns>예: "xxx색, 투명도: 30% (위치: 50%)"</returns>
        private string GetGradientStop(GradientStop _stop)
        {
            string color = string.Empty;
            // Stops with no theme color are named from their RGB value alone. Themed stops are
            // named from the RGB value together with the theme index.
            if (_stop.Color.ObjectThemeColor == Microsoft.Office.Core.MsoThemeColorIndex.msoNotThemeColor)
                color = Color.DefaultColorName(_stop.Color.RGB);
            else
                color = Color.ThemeColorName(_stop.Color.RGB, _stop.Color.ObjectThemeColor);
            string transparent = string.Empty;
            // A failure reading or converting the transparency is swallowed and leaves the
            // transparency part empty, so the stop string is still produced.
            try
            {
                // A transparency of 0.25 becomes 25 and adds the text , 투명도: 25%. A stop with 0
                // transparency gets no transparency part.
                Int32 tp = Convert.ToInt32(Math.Round(_stop.Transparency * 100));
                if (tp > 0) transparent = string.Format(", 투명도: {0}%", tp);
            }
            catch (Exception)
            {
            }
            // For example, a stop at Position 0.5 with 25% transparency formats as the color name,
            // then , 투명도: 25%, then (위치: 50%).
            return
                string.Format("{0}{1} (위치: {2}%)",
                    color,
                    transparent,
                    Convert.ToInt32(Math.Round(_stop.Position * 100)));
        }

        /// <summary>
        /// JSON 문자열로 변환
        /// </summary>
        public override string ToString()
        {
            // Newtonsoft.Json reads the public getters, so a live instance is serialized from its
            // current COM values.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
    }
}
