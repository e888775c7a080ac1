/*
 * Wraps an Excel fill and reports it in Korean display terms, in one of two modes. While Reference
 * holds a live COM fill, each getter reads Excel and maps Office enumerations to Korean labels or
 * to SolidColorInfo, GradientInfo and TextureInfo values. When Reference is null, the getters
 * return stored values through GetProperty instead. Check compares the fill kind with an answer
 * IFillFormat and then hands off to the matching info object's own Check. Dispose or the finalizer
 * releases the COM object, and after that the getters read stored values.
 */
using System;
using Microsoft.Office.Core;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;
namespace MelvoVik.Excel2007 {
	//
	// 요약:
	//     IShapeBase 개체는 도형, 타원 또는 직사각형 같은 삽입된 그래픽 개체를 나타냅니다.
	public class FillFormat : Jsonable, System.IDisposable, IFillFormat, MelvoVik.CheckModel.ICheckElement {
		//
		// 요약:
		//     FillFormat속성에서 반환한 FillFormat 개체를 정리합니다.
		public void Dispose() {
			// Disposing is shared with the finalizer, and it sets Reference to null after the
			// release, so a second call does nothing.
			Disposing();
			System.GC.SuppressFinalize(this);
		}
		private void Disposing() {
			if (Reference != null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
				Reference = null;
			}
		}
		/// <summary>
		/// Nothing needs rebuilding after deserialization, because every getter falls back to
		/// GetProperty whenever Reference is null.
		/// </summary>
		public override void Deserialized() {
		}
		/// <summary>
		/// Equal checks the kind first and only then checks the details for that kind. Any
		/// operation other than Equal or NotEqual throws CheckErrorException.
		/// </summary>
		public CheckList Check(CheckOperation _op, object _value) {
			CheckList csRet = new CheckList(null);
			IFillFormat fill = _value as IFillFormat;
			switch (_op) {
			case CheckOperation.Equal:
				if (_value == null) return csRet.Add("채우기 서식", "있음", "없음", "비교 대상이 없습니다.");
				else if (fill == null) return csRet.AddError("채우기 서식", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

				// A kind mismatch returns at once with a single entry. For example, "단색" against
				// "그라데이션" reports only the kind and skips the colour and gradient checks.
				if (Type != fill.Type) return csRet.Add("종류", Type, fill.Type, "종류가 정답과 일치하지 않습니다.");
				// The kinds "무늬", "자동" and "채우기 없음" have no case here, so two fills of one of
				// these kinds add nothing beyond the kind match.
				switch (Type) {
				case "단색":
					csRet.Add(SolidColor.Check(_op, fill.SolidColor));
					break;
				case "그라데이션":
					// Gradient is null for gradient colour types other than one, two, multi or
					// preset, so the comparison is skipped in that case.
					if (Gradient != null) csRet.Add(Gradient.Check(_op, fill.Gradient));
					break;
				case "질감":
				case "그림":
					// Picture and texture fills share TextureInfo, which carries Type so that the
					// two stay distinct.
					csRet.Add(Texture.Check(_op, fill.Texture));
					break;
				}
				break;
			// NotEqual with no answer, or an answer that is not an IFillFormat, passes; otherwise it
			// returns an empty list with no checks.
			case CheckOperation.NotEqual:
				if (_value == null) {
					return CheckList.True;	// 표준 정답이 없으면 검사하지 않고 정상.
				}

				if (fill == null) return CheckList.True;	// 형식 호환이 안 되면 검사하지 않고 정상.
				break;
			default:
				throw new CheckErrorException(_op);
			}
			return csRet;
		}

		//
		// 요약:
		//     채우기 서식의 종류를 가져옵니다.
		//
		// 반환 값:
		//     채우기 서식의 종류를 지정하는 MsoFillType 값입니다. 다음 MsoFillType 값 중 하나: msoFillGradient, msoFillMixed,
		//     msoFillPatterned, msoFillPicture, msoFillSolid 또는 msoFillTextured.
		public string Type {
			get {
				if (Reference != null)
				{
					// Common.GetCOMProperty is given null as its fallback value for this lookup.
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new Common.ReturnCodeBlock(() => {
						switch (Reference.Type) {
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
						default:
							// This is reached only for fill types without a case above.
							// Transparency, converted to uint, decides between "자동" and "채우기 없음".
							if ((uint)Reference.Transparency == 0x80000000u) return "자동";
							else return "채우기 없음";
						}
					}), null);
				} else return GetProperty("Type") as string;
			}
		}
		//
		// 요약:
		//     채우기의 단색 앞면 색상을 나타내는 SolidColorInfo 개체를 가져옵니다.
		//
		// 반환 값:
		//     단색 앞면 색상를 지정합니다.
		public SolidColorInfo SolidColor {
			get {
				if (Reference != null) {
					// Any exception while reading the colour or the transparency is swallowed, and
					// the getter returns null.
					try {
						// 채우기 종류 검사
						if (Type == "채우기 없음") return null;
						// Transparency is a fraction scaled to a whole percent. 0.35 gives 35, and
						// because Math.Round rounds ties to even, 0.245 gives 24.
						int ret = Convert.ToInt32(System.Math.Round(Reference.Transparency * 100));
						return new SolidColorInfo(Excel.ColorFromColorFormat(Reference.ForeColor), ret);
					} catch (Exception) {
						// 단색 앞면 설정 안 되어 있으면 예외가 발생한다.
					}
					return null;
				} else return GetProperty("SolidColor") as SolidColorInfo;
			}
		}
		//
		// 요약:
		//     봉우리, 가로, 사선 중앙에서, 직선 그라디언트의 방향 등과 같은 그라디언트 설정을 반환합니다.
		//
		// 반환 값:
		//     읽기 전용.Variant입니다.
		public GradientInfo Gradient {
			get {
				if (Reference != null) {
					// Stop-based gradients list their stops, preset gradients use the preset's
					// name, and every other colour type yields null.
					switch (Reference.GradientColorType) {
					case Microsoft.Office.Core.MsoGradientColorType.msoGradientOneColor:
					case Microsoft.Office.Core.MsoGradientColorType.msoGradientTwoColors:
					case Microsoft.Office.Core.MsoGradientColorType.msoGradientMultiColor:
						// The array is sized from Count before the enumeration fills it in order,
						// so idx ends equal to Count.
						string[] stops = new string[Reference.GradientStops.Count];
						int idx = 0;
						foreach (Microsoft.Office.Core.GradientStop stop in Reference.GradientStops) {
							stops[idx] = GetGradientStop(stop);
							idx++;
						}
						return new GradientInfo(stops, GradientStyle);
					case Microsoft.Office.Core.MsoGradientColorType.msoGradientPresetColors:
						return new GradientInfo(GradientPresetColor, GradientStyle);
					default:
						return null;
					}
				}
				return GetProperty("Gradient") as GradientInfo;
			}
		}
		/// <summary>
		/// This reads Reference without a null check, so it is valid only in live mode; Gradient
		/// calls it only when Reference is non-null. Presets without a case return null.
		/// </summary>
		private string GradientPresetColor {
			get {
				switch (Reference.PresetGradientType) {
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
		/// The linear styles use GradientVariant to pick a direction. A variant of 1 gives the
		/// first arrow or word, and any other value gives the second.
		/// </summary>
		private string GradientStyle {
			get {
				string ret;
				switch (Reference.GradientStyle) {
				case MsoGradientStyle.msoGradientDiagonalUp:
					return "선형 대각선(" + (Reference.GradientVariant == 1 ? "↘" : "↖") + ")";
				case MsoGradientStyle.msoGradientDiagonalDown:
					return "선형 대각선(" + (Reference.GradientVariant == 1 ? "↙" : "↗") + ")";
				case MsoGradientStyle.msoGradientHorizontal:
					return "선형 " + (Reference.GradientVariant == 1 ? "아래쪽" : "위쪽");
				case MsoGradientStyle.msoGradientVertical:
					return "선형 " + (Reference.GradientVariant == 1 ? "오른쪽" : "왼쪽");
				case MsoGradientStyle.msoGradientFromTitle:
					return "타이틀에서";
				case MsoGradientStyle.msoGradientFromCenter:
					return "가운데에서";
				case MsoGradientStyle.msoGradientFromCorner:
					ret = string.Empty;
					// A variant outside 1–4 leaves ret empty, so the label is just "모서리에서".
					switch (Reference.GradientVariant) {
					case 1:
						ret = "(↘)";
						break;
					case 2:
						ret = "(↙)";
						break;
					case 3:
						ret = "(↗)";
						break;
					case 4:
						ret = "(↖)";
						break;
					}
					return "모서리에서" + ret;
				case MsoGradientStyle.msoGradientMixed:
					return "선형 임의의 각도";
				default:
					// Styles without a case fall back to the enum member's name.
					return Reference.GradientStyle.ToString();
				}
			}
		}
		public TextureInfo Texture {
			get {
				if (Reference != null) {
					// Texture is null for any fill that is neither a picture nor textured, even in
					// live mode.
					if (Reference.Type != MsoFillType.msoFillPicture && Reference.Type != MsoFillType.msoFillTextured) return null;
					// Preset textures use the Korean preset label. Other textures use TextureName,
					// which is null if reading it throws.
					string _info = Reference.TextureType == MsoTextureType.msoTexturePreset ? PresetTexture : TextureName;
					// Only tiled textures carry offsets, scales and alignment. An untiled texture
					// records just its kind and name.
					if (TextureTile) return new TextureInfo(Type, _info, TextureOffsetX, TextureOffsetY, TextureHorizontalScale, TextureVerticalScale, TextureAlignment);
					else return new TextureInfo(Type, _info);
				} else return GetProperty("Texture") as TextureInfo;
			}
		}
		private String PresetTexture {
			get {
				switch (Reference.PresetTexture) {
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
		private bool TextureTile {
			get {
				// If reading TextureTile fails, false is passed as the fallback, which selects the
				// untiled TextureInfo form.
				return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => {
					return Reference.TextureTile == Microsoft.Office.Core.MsoTriState.msoTrue;
				}), false);
			}
		}
		private string TextureName {
			get {
				try {
					return Reference.TextureName;
				} catch (Exception) {
				}
				return null;
			}
		}
		private string TextureAlignment {
			get {
				switch (Reference.TextureAlignment) {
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
		private string TextureOffsetX {
			get {
				return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => {
					// The offset is formatted with the current culture, so 5.5 comes out as "5.5
					// pt" or "5,5 pt" depending on the decimal separator.
					return Reference.TextureOffsetX + " pt";
				}), null);
			}
		}
		private string TextureOffsetY {
			get {
				return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => {
					return Reference.TextureOffsetY + " pt";
				}), null);
			}
		}
		private string TextureHorizontalScale {
			get {
				return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => {
					// The scale is a fraction turned into a whole percent, so 1.25 becomes "125%".
					return Convert.ToInt32(Reference.TextureHorizontalScale * 100) + "%";
				}), null);
			}
		}
		private string TextureVerticalScale {
			get {
				return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => {
					return Convert.ToInt32(Reference.TextureVerticalScale * 100) + "%";
				}), null);
			}
		}
		//
		// 요약:
		//     채우기가 도형 위치와 함께 회전되는지 여부를 true 또는 false로 지정합니다.읽기/쓰기가 가능합니다.
		public bool RotateWithObject {
			get {
				if (Reference != null) {
					return Common.GetCOMProperty(new Common.ReturnCodeBlock(() => {
						return Reference.RotateWithObject == MsoTriState.msoTrue;
					}), false);
				} else {
					// A stored value that is missing or not a bool becomes null here, and the
					// getter reports false.
					bool? _bValue = GetProperty("RotateWithObject") as System.Nullable<bool>;
					if (_bValue.HasValue) return _bValue.Value;
					return false;
				}
			}
		}
		/// <summary>
		/// Builds one label per stop: the colour name, a transparency part only when it is above
		/// 0%, and the position. For example, transparency 0.2 at position 0.5 gives
		/// "&lt;colour&gt;, 투명도: 20% (위치: 50%)".
		/// </summary>
		private string GetGradientStop(Microsoft.Office.Core.GradientStop _stop) {
			string Color = string.Empty;
			// A stop without a theme colour is named from its RGB alone; a stop with one is named
			// from RGB together with the theme index.
			if (_stop.Color.ObjectThemeColor == MsoThemeColorIndex.msoNotThemeColor) Color = MelvoVik.OfficeInterop.Color.DefaultColorName(_stop.Color.RGB);
			else Color = MelvoVik.OfficeInterop.Color.ThemeColorName(_stop.Color.RGB, _stop.Color.ObjectThemeColor);
			string Transparency = string.Empty;
			// If reading the stop's transparency fails, the transparency part is left empty and
			// the label is still built.
			try {
				int TransparencyValue = Convert.ToInt32(System.Math.Round(_stop.Transparency * 100));
				if (TransparencyValue > 0) Transparency = string.Format(", 투명도: {0}%", TransparencyValue);
			} catch (Exception) {
			}
			return string.Format("{0}{1} (위치: {2}%)", Color, Transparency, Convert.ToInt32(System.Math.Round(_stop.Position * 100)));
		}

		public override string ToString() {
			// Serialization runs the public getters, so in live mode it reads the current values
			// from Excel, and in stored mode it writes the stored ones.
			return Newtonsoft.Json.JsonConvert.SerializeObject(this);
		}

		public FillFormat() { }
		/// <summary>
		/// Rejecting null keeps live mode meaningful: a non-null Reference always points at a real
		/// fill.
		/// </summary>
		public FillFormat(Microsoft.Office.Interop.Excel.FillFormat _fill) {
			if (_fill == null) throw new System.ArgumentNullException("_fill");
			Reference = _fill;
		}
		/// <summary>
		/// Releases the COM object if Dispose was never called. Dispose suppresses this finalizer
		/// so the release is not repeated.
		/// </summary>
		~FillFormat() {
			Disposing();
		}
		/// <summary>
		/// A non-null Reference means the getters read live COM values, and null means they read
		/// stored values.
		/// </summary>
		private Microsoft.Office.Interop.Excel.FillFormat Reference = null;
	}
}
