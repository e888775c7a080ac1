/*
 * Wraps an Office FillFormat COM object and exposes its fill as Korean display strings and info
 * objects for answer checking, or does the same from values held through the Jsonable base when no
 * COM object is bound. Each public property reads the live object when Reference is set, and
 * otherwise calls GetProperty with the same property name. Check compares this fill with another
 * IFillFormat by Type first, then only by the detail property that belongs to that type. Dispose
 * or the finalizer releases the COM reference once and clears it, after which every public
 * property takes the GetProperty path.
 */
using System;
using System.Collections.Generic;
using Office = Microsoft.Office.Core;
using MelvoVik.CheckModel;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace MelvoVik.OfficeInterop
{
    /// <summary>
    /// Microsoft.Office.Core.FillFormat 인터페이스의 래퍼(wrapper) 클래스입니다.
    /// </summary>
    /// <remarks>
    /// Microsoft.Office.Core.FillFormat를 참조하려면 IDisposable 패턴을 준수해야 합니다.<br/>
    /// IDisposable.Dispose()를 호출하지 않거나 using 문을 사용하지 않으면, OfficeUtility의 실행 목록 중의 한 개가 끝나지 않을 수 있으므로 주의바랍니다.<br/>
    /// COM 참조 해제는 GC.Finalize 내부에서 처리되며, 소멸자가 호출되면 (이미 Dispose가 호출되었으면 아무 일도 일어나지 않는) Disposing()을 호출합니다.
    /// </remarks>
    public class FillFormat : Jsonable, IDisposable, IFillFormat, ICheckElement, IPropertyProvider
    {
        #region 상수
        /// <summary>
        /// Display strings returned by Type and matched by string equality in Check's switch, so a
        /// value read through GetProperty must match these exact strings to select a detail
        /// comparison.
        /// </summary>
        public const string TYPE_NONE = "채우기 없음";
        public const string TYPE_SOLID = "단색";
        public const string TYPE_PATTERNED = "무늬";
        public const string TYPE_GRADIENT = "그라데이션";
        public const string TYPE_PICTURE = "그림";
        public const string TYPE_TEXTURED = "질감";
        public const string TYPE_AUTO = "자동";
        #endregion
        #region 변수
        /// <summary>
        /// Static table shared by all instances that maps property names to Korean labels for
        /// GetPropertyName.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() {
            {"Type", "종류"},
            {"SolidColor", "단색"},
            {"Gradient", "그라데이션"},
            {"Texture", "질감/그림"},
            {"RotateWithObject", "도형과 함께 회전"},
        };
        /// <summary>
        /// Live COM object. It is null after the parameterless constructor and after disposal, and
        /// in that state every public property reads through GetProperty.
        /// </summary>
        private Office.FillFormat Reference = null;
        #endregion
        #region 생성자 / 소멸자
        /// <summary>
        /// Leaves Reference null, so all public properties answer from GetProperty instead of COM.
        /// </summary>
        public FillFormat() { }
        /// <summary>
        /// FillFormat 클래스의 새 인스턴스를 초기화합니다.
        /// <param name="_fill">Microsoft.Office.Core.FillFormat</param>
        /// </summary>
        /// <remarks><c>null</c>을 인수로 전달하여 호출하지 마십시오.</remarks>
        /// <example>
        /// <code>
        /// var fill = new FillFormat(textRange.Font.Fill);
        /// </code>
        /// </example>
        public FillFormat(Office.FillFormat _fill)
        {
            if (_fill == null) throw new ArgumentNullException("_fill");

            Reference = _fill;
        }
        /// <summary>
        /// FillFormat 클래스의 소멸자입니다. Disposing()을 호출합니다.
        /// </summary>
        ~FillFormat() { Disposing(); }
        #endregion
        #region IDisposable 구현
        /// <summary>
        /// 소멸자가 하는 일과 같습니다. Disposing() 후 GC.SuppressFinalize()까지 호출합니다.
        /// </summary>
        public void Dispose()
        {
            // Disposing runs before SuppressFinalize, so the finalizer does not repeat the
            // release.
            Disposing();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// COM 참조를 해제합니다. 소멸된 이후 Reference 필드는 null이 됩니다.
        /// </summary>
        private void Disposing()
        {
            // The null check makes repeated calls harmless: the first call releases and clears
            // Reference, and later calls do nothing.
            if (Reference != null)
            {
                // ReleaseComObject decrements the runtime callable wrapper's reference count.
                // Clearing the field right after it stops the properties from touching the
                // released object.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        #endregion
        #region Jsonable 구현
        /// <summary>
        /// Nothing is rebuilt after deserialization, because values are read on demand through
        /// GetProperty.
        /// </summary>
        public override void Deserialized()
        {
            return;
        }
        #endregion
        #region ICheckElement 구현
        /// <summary>
        /// Equal compares the fill type first and then only the details that belong to that
        /// type. NotEqual passes when the value is null or is not an IFillFormat, and otherwise
        /// returns an empty list. Any other operation throws.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            // Collects the results. For Equal with matching types it receives the detail entries;
            // for NotEqual with a compatible value it stays empty.
            CheckList _list = new CheckList();
            // The as cast yields null both for a null value and for a value of another type, which
            // is why _value is tested for null first to tell the two apart.
            IFillFormat target = _value as IFillFormat;
            switch (_op)
            {
                case CheckOperation.Equal:
                    // A missing value fails Equal as one ordinary entry (expected 있음, actual 없음)
                    // rather than as an error.
                    if (_value == null) return _list.Add("채우기 서식", "있음", "없음", "비교 대상이 없습니다.", false);
                    // A value of another type becomes an error entry that names both runtime type
                    // names.
                    if (target == null) return _list.AddError("채우기 서식", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // Different types return at once with a single failing entry and no detail
                    // comparison. Example: 단색 against 그라데이션 yields only this 종류 entry.
                    if (Type != target.Type) return _list.Add("종류", Type, target.Type, "종류가 정답과 일치하지 않습니다.", false);
                    // Both Types are equal at this point, so switching on this instance's Type
                    // also selects the target's kind.
                    switch (Type)
                    {
                        // No fill, patterned fills and any unlisted type add no detail entries, so
                        // a matching Type alone passes.
                        case TYPE_NONE: break;
                        case TYPE_SOLID:
                            // The solid color comparison, including transparency, is delegated to
                            // SolidColorInfo.Check.
                            _list.Add(SolidColor.Check(_op, target.SolidColor));
                            break;
                        case TYPE_PATTERNED: break;
                        case TYPE_GRADIENT:
                            // Only this instance's Gradient is tested for null; target.Gradient is
                            // passed unchanged to GradientInfo.Check.
                            if (Gradient != null) _list.Add(Gradient.Check(_op, target.Gradient));
                            break;
                        // Picture and textured fills share one comparison through TextureInfo,
                        // which was built with the Type string.
                        case TYPE_PICTURE:
                        case TYPE_TEXTURED:
                            _list.Add(Texture.Check(_op, target.Texture));
                            break;
                        default: break;
                    }
                    break;
                case CheckOperation.NotEqual:
                    // Under NotEqual, a missing value or one of another type passes.
                    if (_value == null) return CheckList.True;
                    if (target == null) return CheckList.True;
                    // Same type: falls through to return the empty list, so detail differences are
                    // not evaluated under NotEqual.
                    break;
                // Only Equal and NotEqual are handled; any other operation throws
                // CheckErrorException.
                default: throw new CheckErrorException(_op);
            };
            return _list;
        }
        public string GetPropertyName(string _property)
        {
            // Unknown names pass through unchanged. For example, "Type" returns 종류 and "Foo"
            // returns "Foo".
            if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
            else return _property;
        }
        #endregion
        #region 속성
        /// <summary>
        /// Microsoft.Office.Core.MsoFillType 열거형을 문자열로 변환합니다.
        /// <seealso cref="Microsoft.Office.Core.MsoFillType"/>
        /// </summary>
        public string Type
        {
            get
            {
                // Without a COM object the stored value is returned if it is a string, and null
                // otherwise.
                if (Reference == null) return GetProperty("Type") as string;
                // The mapping runs inside Common.GetCOMProperty, with null as the fallback
                // argument.
                return Common.GetCOMProperty(() =>
                {
                    // Any fill type without a case here falls through to the transparency test
                    // below.
                    switch (Reference.Type)
                    {
                        case Office.MsoFillType.msoFillSolid: return TYPE_SOLID;
                        case Office.MsoFillType.msoFillPatterned: return TYPE_PATTERNED;
                        case Office.MsoFillType.msoFillGradient: return TYPE_GRADIENT;
                        case Office.MsoFillType.msoFillPicture: return TYPE_PICTURE;
                        case Office.MsoFillType.msoFillTextured: return TYPE_TEXTURED;
                    }
                    // The Transparency value converted to uint is compared with a fixed constant.
                    // Only an exact match yields TYPE_AUTO, and every other value yields
                    // TYPE_NONE.
                    if ((uint)Reference.Transparency == 0x80000000)
                        return TYPE_AUTO;
                    else return TYPE_NONE;
                }, null);
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.FillFormat.ForeColor에 접근해 색상코드로 변환해 반환합니다.
        /// <seealso cref="MelvoVik.OfficeInterop.Color"/>
        /// </summary>
        public SolidColorInfo SolidColor
        {
            get
            {
                // The as cast gives null when the stored value is missing or is not a
                // SolidColorInfo.
                if (Reference == null) return GetProperty("SolidColor") as SolidColorInfo;
                // Any exception from the COM reads below yields null instead of propagating.
                try
                {
                    // Type is read again through COM here. A fill of type none has no color, but
                    // TYPE_AUTO is not excluded and still produces a color.
                    if (Type == TYPE_NONE) return null;
                    // Transparency is a 0 to 1 fraction; multiplying by 100 and rounding gives a
                    // percent. Example: 0.254 becomes 25.4, then 25.
                    int transparency = Convert.ToInt32(Math.Round(Reference.Transparency * 100));
                    return new SolidColorInfo(new Color(Reference.ForeColor), transparency);
                }
                catch (Exception) { return null; }
            }
        }
        /// <summary>
        /// <para>Microsoft.Office.Core.FillFormat.GradientColorType 열거형을 문자열로 출력합니다.</para>
        /// <para>Microsoft.Office.Core.MsoGradientColorType.msoGradientColorMixed 이면 null을 반환합니다.</para>
        /// <seealso cref="Microsoft.Office.Core.MsoGradientColorType"/>
        /// </summary>
        public GradientInfo Gradient
        {
            get
            {
                if (Reference == null) return GetProperty("Gradient") as GradientInfo;
                // The color type decides the form of GradientInfo: a list of stop descriptions or
                // a preset name, each paired with the style string.
                switch (Reference.GradientColorType)
                {
                    case Office.MsoGradientColorType.msoGradientOneColor:
                    case Office.MsoGradientColorType.msoGradientTwoColors:
                    case Office.MsoGradientColorType.msoGradientMultiColor:
                        // The array is sized from GradientStops.Count before enumeration, and idx
                        // fills it in enumeration order. Example: three stops fill info[0] to
                        // info[2].
                        string[] info = new string[Reference.GradientStops.Count];
                        int idx = 0;
                        foreach (Office.GradientStop _stop in Reference.GradientStops)
                        {
                            info[idx] = GetGradientStop(_stop);
                            ++idx;
                        }
                        // Each entry is a text line from GetGradientStop, so two gradients match
                        // only if their stop texts match in count and order.
                        return new GradientInfo(info, GradientStyle);
                    case Office.MsoGradientColorType.msoGradientPresetColors:
                        // Preset gradients are described by name only; GradientPresetColor may be
                        // null for an unlisted preset.
                        return new GradientInfo(GradientPresetColor, GradientStyle);
                    case Office.MsoGradientColorType.msoGradientColorMixed:
                    // A mixed or unrecognised color type gives null. Check then compares no
                    // gradient details.
                    default: return null;
                }
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.MsoPresetGradientType 열거형을 문자열로 출력합니다.
        /// 참고로 Microsoft.Office.Core.MsoPresetGradientType.msoPresetGradientMixed 이면 null을 반환합니다.
        /// <seealso cref="Microsoft.Office.Core.MsoPresetGradientType"/>
        /// </summary>
        private string GradientPresetColor
        {
            get
            {
                // Maps each listed preset to a Korean display name; mixed or any value without a
                // case returns null.
                switch (Reference.PresetGradientType)
                {
                    case Office.MsoPresetGradientType.msoGradientEarlySunset:
                        return "이른 해질녘";
                    case Office.MsoPresetGradientType.msoGradientLateSunset:
                        return "늦은 해질녘";
                    case Office.MsoPresetGradientType.msoGradientNightfall:
                        return "밤의 어둠";
                    case Office.MsoPresetGradientType.msoGradientDaybreak:
                        return "새벽";
                    case Office.MsoPresetGradientType.msoGradientHorizon:
                        return "가로";
                    case Office.MsoPresetGradientType.msoGradientDesert:
                        return "사막";
                    case Office.MsoPresetGradientType.msoGradientOcean:
                        return "해양";
                    case Office.MsoPresetGradientType.msoGradientCalmWater:
                        return "잔잔한 물";
                    case Office.MsoPresetGradientType.msoGradientFire:
                        return "불";
                    case Office.MsoPresetGradientType.msoGradientFog:
                        return "안개";
                    case Office.MsoPresetGradientType.msoGradientMoss:
                        return "이끼";
                    case Office.MsoPresetGradientType.msoGradientPeacock:
                        return "광택";
                    case Office.MsoPresetGradientType.msoGradientWheat:
                        return "밀";
                    case Office.MsoPresetGradientType.msoGradientParchment:
                        return "양피지";
                    case Office.MsoPresetGradientType.msoGradientMahogany:
                        return "마호가니";
                    case Office.MsoPresetGradientType.msoGradientRainbow:
                        return "무지개";
                    case Office.MsoPresetGradientType.msoGradientRainbowII:
                        return "무지개 Ⅱ";
                    case Office.MsoPresetGradientType.msoGradientGold:
                        return "황금색";
                    case Office.MsoPresetGradientType.msoGradientGoldII:
                        return "황금색 Ⅱ";
                    case Office.MsoPresetGradientType.msoGradientBrass:
                        return "황동";
                    case Office.MsoPresetGradientType.msoGradientChrome:
                        return "크롬";
                    case Office.MsoPresetGradientType.msoGradientChromeII:
                        return "크롬 ";
                    case Office.MsoPresetGradientType.msoGradientSilver:
                        return "은색 Ⅱ";
                    case Office.MsoPresetGradientType.msoGradientSapphire:
                        return "사파이어";
                    case Office.MsoPresetGradientType.msoPresetGradientMixed:
                    default: return null;
                }
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.MsoGradientStyle 열거형을 문자열로 출력합니다.
        /// <seealso cref="Microsoft.Office.Core.MsoGradientStyle"/>
        /// </summary>
        private string GradientStyle
        {
            get
            {
                // For linear styles, GradientVariant 1 picks the first arrow or side and any other
                // value the opposite one. Example: DiagonalUp with variant 1 gives "선형 대각선(↘)",
                // and with variant 2 gives "선형 대각선(↖)".
                switch (Reference.GradientStyle)
                {
                    case Office.MsoGradientStyle.msoGradientDiagonalUp:
                        return "선형 " + "대각선" + "(" + ((Reference.GradientVariant == 1) ? "↘" : "↖") + ")";
                    case Office.MsoGradientStyle.msoGradientDiagonalDown:
                        return "선형 " + "대각선" + "(" + ((Reference.GradientVariant == 1) ? "↙" : "↗") + ")";
                    case Office.MsoGradientStyle.msoGradientHorizontal:
                        return "선형 " + ((Reference.GradientVariant == 1) ? "아래쪽" : "위쪽");
                    case Office.MsoGradientStyle.msoGradientVertical:
                        return "선형 " + ((Reference.GradientVariant == 1) ? "오른쪽" : "왼쪽");
                    case Office.MsoGradientStyle.msoGradientFromTitle:
                        return "타이틀에서";
                    case Office.MsoGradientStyle.msoGradientFromCenter:
                        return "가운데에서";
                    case Office.MsoGradientStyle.msoGradientFromCorner:
                        // varInfo stays empty for variants outside 1 to 4, which gives plain
                        // 모서리에서.
                        string varInfo = string.Empty;
                        switch (Reference.GradientVariant)
                        {
                            case 1: varInfo = "(↘)"; break;
                            case 2: varInfo = "(↙)"; break;
                            case 3: varInfo = "(↗)"; break;
                            case 4: varInfo = "(↖)"; break;
                        }
                        return "모서리에서" + varInfo;
                    case Office.MsoGradientStyle.msoGradientMixed:
                        return "선형 임의의 각도";
                    // Unlisted styles fall back to the enum member name from ToString.
                    default: return Reference.GradientStyle.ToString();
                }
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.FillFormat.PresetTexture 값을 문자열로 출력합니다.
        /// <seealso cref="Microsoft.Office.Core.MsoPresetTexture"/><seealso cref="Microsoft.Office.Core.MsoFillType"/>
        /// </summary>
        public TextureInfo Texture
        {
            get
            {
                // Without a COM object the stored TextureInfo is used. With one, only picture and
                // textured fills have texture info and other types give null.
                if (Reference == null) return GetProperty("Texture") as TextureInfo;
                else if (Reference.Type != Office.MsoFillType.msoFillPicture && Reference.Type != Office.MsoFillType.msoFillTextured)
                    return null;
                // Preset textures use the Korean preset name; other textures use TextureName,
                // which is null if reading it throws.
                string _texture = (Reference.TextureType == Office.MsoTextureType.msoTexturePreset ? PresetTexture : TextureName);
                //타일 처리
                if (TextureTile)
                    return new TextureInfo(Type, _texture, TextureOffsetX, TextureOffsetY, TextureHorizontalScale, TextureVerticalScale, TextureAlignment);
                // An untiled fill carries only the type and name; offsets, scales and alignment
                // are included only when TextureTile is true.
                return new TextureInfo(Type, _texture);
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.FillFormat.PresetTexture 속성을 문자열로 출력합니다.
        /// <seealso cref="Microsoft.Office.Core.MsoPresetTexture"/>
        /// </summary>
        private string PresetTexture
        {
            get
            {
                // Any preset without a case, including mixed, returns null.
                switch (Reference.PresetTexture)
                {
                    case Office.MsoPresetTexture.msoTexturePapyrus:
                        return "파피루스";
                    case Office.MsoPresetTexture.msoTextureCanvas:
                        return "캔버스";
                    case Office.MsoPresetTexture.msoTextureDenim:
                        return "데님";
                    case Office.MsoPresetTexture.msoTextureWovenMat:
                        return "돗자리";
                    case Office.MsoPresetTexture.msoTextureWaterDroplets:
                        return "작은 물방울";
                    case Office.MsoPresetTexture.msoTexturePaperBag:
                        return "종이 가방";
                    case Office.MsoPresetTexture.msoTextureFishFossil:
                        return "물고기 화석";
                    case Office.MsoPresetTexture.msoTextureSand:
                        return "모래";
                    case Office.MsoPresetTexture.msoTextureGreenMarble:
                        return "녹색 대리석";
                    case Office.MsoPresetTexture.msoTextureWhiteMarble:
                        return "흰색 대리석";
                    case Office.MsoPresetTexture.msoTextureBrownMarble:
                        return "갈색 대리석";
                    case Office.MsoPresetTexture.msoTextureGranite:
                        return "화강암";
                    case Office.MsoPresetTexture.msoTextureNewsprint:
                        return "신문 용지";
                    case Office.MsoPresetTexture.msoTextureRecycledPaper:
                        return "재생지";
                    case Office.MsoPresetTexture.msoTextureParchment:
                        return "양피지";
                    case Office.MsoPresetTexture.msoTextureStationery:
                        return "편지지";
                    case Office.MsoPresetTexture.msoTextureBlueTissuePaper:
                        return "파랑 박엽지";
                    case Office.MsoPresetTexture.msoTexturePinkTissuePaper:
                        return "분홍 박엽지";
                    case Office.MsoPresetTexture.msoTexturePurpleMesh:
                        return "자주 편물";
                    case Office.MsoPresetTexture.msoTextureBouquet:
                        return "꽃다발";
                    case Office.MsoPresetTexture.msoTextureCork:
                        return "코르크";
                    case Office.MsoPresetTexture.msoTextureWalnut:
                        return "월넛";
                    case Office.MsoPresetTexture.msoTextureOak:
                        return "오크";
                    case Office.MsoPresetTexture.msoTextureMediumWood:
                        return "일반 목재";
                    case Office.MsoPresetTexture.msoPresetTextureMixed:
                    default: return null;
                }
            }
        }
        private bool TextureTile
        {
            get
            {
                // True only when TextureTile is exactly msoTrue; false is passed as
                // GetCOMProperty's fallback argument.
                return Common.GetCOMProperty(() =>
                {
                    return Reference.TextureTile == Office.MsoTriState.msoTrue;
                }, false);
            }
        }
        private string TextureName
        {
            get
            {
                // Exceptions from reading TextureName are swallowed, and the property returns
                // null.
                try
                {
                    return Reference.TextureName;
                }
                catch (Exception) { return null; }
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.MsoTextureAlignment 열거형을 문자열로 출력합니다.
        /// <seealso cref="Microsoft.Office.Core.MsoTextureAlignment"/>
        /// </summary>
        private string TextureAlignment
        {
            get
            {
                // Maps the nine tile anchors to Korean labels; mixed or unlisted values return
                // null.
                switch (Reference.TextureAlignment)
                {
                    case Office.MsoTextureAlignment.msoTextureTopLeft:
                        return "왼쪽 위";
                    case Office.MsoTextureAlignment.msoTextureTop:
                        return "위쪽";
                    case Office.MsoTextureAlignment.msoTextureTopRight:
                        return "오른쪽 위";
                    case Office.MsoTextureAlignment.msoTextureLeft:
                        return "왼쪽";
                    case Office.MsoTextureAlignment.msoTextureCenter:
                        return "가운데";
                    case Office.MsoTextureAlignment.msoTextureRight:
                        return "오른쪽";
                    case Office.MsoTextureAlignment.msoTextureBottomLeft:
                        return "왼쪽 아래";
                    case Office.MsoTextureAlignment.msoTextureBottom:
                        return "아래쪽";
                    case Office.MsoTextureAlignment.msoTextureBottomRight:
                        return "오른쪽 아래";
                    case Office.MsoTextureAlignment.msoTextureAlignmentMixed:
                    default: return null;
                }
            }
        }
        private string TextureOffsetX
        {
            get
            {
                return Common.GetCOMProperty(() =>
                {
                    // The offset is formatted in points. Example: 12.5 becomes "12.5 pt".
                    return Reference.TextureOffsetX.ToString() + " pt";
                }, null);
            }
        }
        private string TextureOffsetY
        {
            get
            {
                return Common.GetCOMProperty(() =>
                {
                    return Reference.TextureOffsetY.ToString() + " pt";
                }, null);
            }
        }
        private string TextureHorizontalScale
        {
            get
            {
                return Common.GetCOMProperty(() =>
                {
                    // The scale is a ratio; multiplying by 100 and calling Convert.ToInt32 rounds
                    // to the nearest integer, with halves going to even. Example: 1.5 gives
                    // "150%", and 0.125 gives 12.5, then "12%".
                    return Convert.ToInt32(Reference.TextureHorizontalScale * 100).ToString() + "%";
                }, null);
            }
        }
        private string TextureVerticalScale
        {
            get
            {
                return Common.GetCOMProperty(() =>
                {
                    // Same conversion as the horizontal scale. Example: 0.75 gives "75%".
                    return Convert.ToInt32(Reference.TextureVerticalScale * 100).ToString() + "%";
                }, null);
            }
        }
        /// <summary>
        /// Microsoft.Office.Core.MsoTriState 열거형을 bool로 반환합니다.
        /// <seealso cref="Microsoft.Office.Core.MsoTriState"/>
        /// </summary>
        public bool RotateWithObject
        {
            get
            {
                if (Reference != null)
                {
                    // With a live object only msoTrue counts as true, and false is passed as the
                    // fallback argument.
                    return Common.GetCOMProperty(() =>
                    {
                        return Reference.RotateWithObject == Office.MsoTriState.msoTrue;
                    }, false);
                }
                else
                {
                    // For a stored value, a missing or non-bool value counts as false.
                    bool? _rotateWithObject = GetProperty("RotateWithObject") as bool?;
                    return (_rotateWithObject.HasValue && _rotateWithObject.Value == true);
                }
            }
        } 
        #endregion
        #region 도움 메서드
        /// <summary>
        /// GrdientStop 인터페이스의 색상, 위치 값을 이용해 출력 문자열을 반환합니다.
        /// <seealso cref="Microsoft.Office.Core.GradientStop"/>
        /// </summary>
        /// <param name="_stop"></param>
        /// <returns></returns>
        private string GetGradientStop(Office.GradientStop _stop)
        {
            string color = string.Empty;
            // Non-theme colors are named from RGB alone; theme colors are named from RGB together
            // with the theme index.
            if (_stop.Color.ObjectThemeColor == Office.MsoThemeColorIndex.msoNotThemeColor)
                color = Color.DefaultColorName(_stop.Color.RGB);
            else color = Color.ThemeColorName(_stop.Color.RGB, _stop.Color.ObjectThemeColor);

            string transparency = string.Empty;
            // Transparency is shown only when the rounded percent is above zero. A failing read
            // leaves that part empty instead of failing the whole stop.
            try
            {
                int _transp = Convert.ToInt32(Math.Round(_stop.Transparency * 100));
                if (_transp > 0)
                    transparency = string.Format(", 투명도: {0}%", _transp);
            }
            catch (Exception) { }
            // Example: color name N, transparency 0.3 and position 0.5 give "N, 투명도: 30% (위치:
            // 50%)".
            return string.Format("{0}{1} (위치: {2}%)", color, transparency, Convert.ToInt32(Math.Round(_stop.Position * 100)));
        }

        public override string ToString()
        {
            // Serializes with JsonConvert's default settings, so the public getters run during
            // serialization and each reads from COM or GetProperty as described above.
            return JsonConvert.SerializeObject(this);
        }
        #endregion
    }
}
