/*
 * Wraps an Excel interop font and reports its settings as IFont values for checking answers. When
 * Reference is set, each property getter reads the live COM object and turns DBNull results into
 * null, Auto or a default label. Otherwise it falls back to values stored through GetProperty.
 * Join copies another Font's values into that store and then releases the COM object, so later
 * reads come from the store. Check compares name, size, style and underline with another IFont.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using MelvoVik.CheckModel;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace MelvoVik.Excel2007
{
	public class Font : Jsonable, IDisposable, IFont, ICheckElement, IPropertyProvider
	{
		/// <summary>
		/// Maps property names to display labels; GetPropertyName reads PropertyNames, not this
		/// table.
		/// </summary>
		private static Dictionary<string, string> PropertyName = new Dictionary<string, string>
		{
			{
				"Name",
				"글꼴"
			},
			{
				"Size",
				"크기"
			},
			{
				"Color",
				"색"
			},
			{
				"FillFormat",
				"배경"
			},
			{
				"FontStyle",
				"글꼴 스타일"
			},
			{
				"Bold",
				"굵게"
			},
			{
				"Italic",
				"기울임"
			},
			{
				"Underline",
				"밑줄"
			},
			{
				"UnderlineColor",
				"밑줄 색"
			},
			{
				"StrikeThrough",
				"취소선"
			},
			{
				"DoubleStrikeThrough",
				"이중 취소선"
			},
			{
				"Superscript",
				"위첨자"
			},
			{
				"Subscript",
				"아래첨자"
			},
			{
				"BaselineOffset",
				"기준선 오프셋"
			},
			{
				"Smallcaps",
				"소문자를 작은 대문자로"
			},
			{
				"Allcaps",
				"모두 대문자로"
			},
			{
				"HeightEqualize",
				"문자 높이 일치"
			},
			{
				"Spacing",
				"간격"
			},
			{
				"Kerning",
				"커닝"
			}
		};

		private static string[] DefaultProperty = new string[11]
		{
			"Name", "Size", "Color", "FillFormat", "FontStyle", "Underline", "UnderlineColor", "StrikeThrough", "DoubleStrikeThrough", "Superscript",
			"Subscript"
		};

		/// <summary>
		/// Lookup table for GetPropertyName; a key not listed here comes back unchanged.
		/// </summary>
		private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
		{
			{
				"Name",
				"글꼴"
			},
			{
				"Size",
				"크기"
			},
			{
				"Color",
				"색"
			},
			{
				"FontStyle",
				"스타일"
			},
			{
				"Bold",
				"굵게"
			},
			{
				"Italic",
				"기울임"
			},
			{
				"Underline",
				"밑줄"
			},
			{
				"UnderlineColor",
				"밑줄 색"
			},
			{
				"StrikeThrough",
				"취소선"
			},
			{
				"DoubleStrikeThrough",
				"이중 취소선"
			},
			{
				"Superscript",
				"위 첨자"
			},
			{
				"Subscript",
				"아래 첨자"
			},
			{
				"BaselineOffset",
				"기준선 위치"
			},
			{
				"Smallcaps",
				"소문자를 작은 대문자로 표시"
			},
			{
				"Allcaps",
				"대문자로 표시"
			},
			{
				"HeigtEqualize",
				"높이 일치"
			},
			{
				"Spacing",
				"간격"
			},
			{
				"Kerning",
				"커닝"
			},
			{
				"FillFormat",
				"채우기 서식"
			},
			{
				"LineFormat",
				"선/테두리 서식"
			},
			{
				"ShadowFormat",
				"그림자 서식"
			},
			{
				"GlowFormat",
				"네온 서식"
			},
			{
				"Reflection",
				"반사 효과"
			},
			{
				"SoftEdge",
				"부드러운 가장자리"
			}
		};

		/// <summary>
		/// Live COM font. It is null for instances built with the parameterless constructor and
		/// after Disposing runs, and then every getter reads the stored values instead.
		/// </summary>
		private Microsoft.Office.Interop.Excel.Font Reference = null;

		public FontName Name
		{
			get
			{
				if (Reference != null)
				{
					return Common.GetCOMProperty(() =>
					{
						if (Reference.Name is DBNull)
						{
							return null;
						}
						return new FontName(MelvoVik.OfficeInterop.Font.GetReplaceFontName(Reference.Name));
					}, null);
				}
				return GetProperty("Name") as FontName;
			}
		}

		public FontSize Size
		{
			get
			{
				if (Reference != null)
				{
					return Common.GetCOMProperty(() =>
					{
						if (Reference.Size is DBNull)
						{
							return null;
						}
						return new FontSize(Reference.Size);
					}, null);
				}
				return GetProperty("Size") as FontSize;
			}
		}

		public Color Color
		{
			get
			{
				if (Reference != null)
				{
					// A DBNull colour index is reported as Auto, the same as the automatic index
					// below.
					if (Reference.ColorIndex is DBNull)
					{
						return Color.Auto;
					}
					XlColorIndex colorIndex = (XlColorIndex)Reference.ColorIndex;
					if (colorIndex == XlColorIndex.xlColorIndexNone)
					{
						return Color.None;
					}
					if (colorIndex == XlColorIndex.xlColorIndexAutomatic)
					{
						return Color.Auto;
					}
					try
					{
						// If reading or converting the theme color throws, the catch builds the
						// color from the RGB value alone, marked msoNotThemeColor.
						XlThemeColor themeColor = (XlThemeColor)Reference.ThemeColor;
						return Color.CreateFrom((int)Reference.Color, Excel.ConvertThemeTo(themeColor));
					}
					catch (Exception)
					{
						return Color.CreateFrom((int)Reference.Color, MsoThemeColorIndex.msoNotThemeColor);
					}
				}
				return GetProperty("Color") as Color;
			}
		}

		public string FontStyle
		{
			get
			{
				if (Reference != null)
				{
					if (Reference.FontStyle is DBNull)
					{
						// A DBNull style is reported with the same label as the "Regular" case.
						return "보통";
					}
					// The four English style names map to labels; any other string is returned
					// unchanged.
					switch (Reference.FontStyle as string)
					{
					case "Regular":
						return "보통";
					case "Bold":
						return "굵게";
					case "Italic":
						return "기울임꼴";
					case "Bold Italic":
						return "굵은 기울임꼴";
					}
					return Reference.FontStyle;
				}
				return GetProperty("FontStyle") as string;
			}
		}

		public bool? Bold
		{
			get
			{
				if (Reference != null)
				{
					if (Reference.Bold is DBNull)
					{
						return null;
					}
					return Reference.Bold;
				}
				return GetProperty("Bold") as bool?;
			}
		}

		public bool? Italic
		{
			get
			{
				if (Reference != null)
				{
					if (Reference.Italic is DBNull)
					{
						return null;
					}
					return Reference.Italic;
				}
				return GetProperty("Italic") as bool?;
			}
		}

		public string Underline
		{
			get
			{
				if (Reference != null)
				{
					if (Reference.Underline is DBNull)
					{
						return "자동";
					}
					// The double style breaks out of the switch to reach the double-line label
					// below it. Any style not named in the cases returns the raw COM value's
					// ToString.
					XlUnderlineStyle underline = (XlUnderlineStyle)Reference.Underline;
					if (underline != XlUnderlineStyle.xlUnderlineStyleNone)
					{
						switch (underline)
						{
						case XlUnderlineStyle.xlUnderlineStyleDouble:
							break;
						case XlUnderlineStyle.xlUnderlineStyleSingleAccounting:
							return "실선(회계용)";
						case XlUnderlineStyle.xlUnderlineStyleDoubleAccounting:
							return "이중 실선(회계용)";
						case XlUnderlineStyle.xlUnderlineStyleSingle:
							return "실선";
						default:
							return Reference.Underline.ToString();
						}
						return "이중 실선";
					}
					return "없음";
				}
				return GetProperty("Underline") as string;
			}
		}

		/// <summary>
		/// UnderlineColor and the members below are constants, not read from Excel, so they never
		/// depend on Reference.
		/// </summary>
		public Color UnderlineColor => Color.Auto;

		public bool? StrikeThrough
		{
			get
			{
				if (Reference != null)
				{
					if (Reference.Strikethrough is DBNull)
					{
						return null;
					}
					return Reference.Strikethrough;
				}
				return GetProperty("StrikeThrough") as bool?;
			}
		}

		public bool? DoubleStrikeThrough => null;

		public bool? Superscript
		{
			get
			{
				if (Reference != null)
				{
					if (Reference.Superscript is DBNull)
					{
						return null;
					}
					return Reference.Superscript;
				}
				return GetProperty("Superscript") as bool?;
			}
		}

		public bool? Subscript
		{
			get
			{
				if (Reference != null)
				{
					if (Reference.Subscript is DBNull)
					{
						return null;
					}
					return Reference.Subscript;
				}
				return GetProperty("Subscript") as bool?;
			}
		}

		public int? BaselineOffset => null;

		public bool? Smallcaps => null;

		public bool? Allcaps => null;

		public bool? HeightEqualize => null;

		public string Spacing => "보통";

		public double? Kerning => null;

		public IFillFormat FillFormat => null;

		public ILineFormat LineFormat => null;

		public IShadowFormat ShadowFormat => null;

		public IGlowFormat GlowFormat => null;

		public IReflectionFormat Reflection => null;

		public ISoftEdgeFormat SoftEdge => null;

		public string WordArt => null;

		/// <summary>
		/// Leaves Reference null, so every getter answers from the stored property values.
		/// </summary>
		public Font()
		{
		}

		/// <summary>
		/// Takes ownership of the COM font, which Disposing later releases.
		/// </summary>
		internal Font(Microsoft.Office.Interop.Excel.Font _font)
		{
			if (_font == null)
			{
				throw new ArgumentNullException("_font");
			}
			Reference = _font;
		}

		~Font()
		{
			// Disposing nulls Reference after releasing it, so running it after Dispose does
			// nothing further.
			Disposing();
		}

		public void Dispose()
		{
			Disposing();
			GC.SuppressFinalize(this);
		}

		private void Disposing()
		{
			if (Reference != null)
			{
				Marshal.ReleaseComObject(Reference);
				Reference = null;
			}
		}

		public override void Deserialized()
		{
		}

		/// <summary>
		/// Only Equal is supported; any other operation throws CheckErrorException. Differences in
		/// style and underline are added with _text: false, while name and size checks are
		/// delegated to their own Check methods.
		/// </summary>
		public CheckList Check(CheckOperation _op, object _value)
		{
			// The as-cast yields null for a non-IFont value, which lets the checks below tell a
			// missing value apart from one of the wrong type.
			IFont font = _value as IFont;
			CheckList checkList = new CheckList("글꼴");
			switch (_op)
			{
			case CheckOperation.Equal:
				if (_value == null)
				{
					return checkList.AddError("글꼴", "있음", "없음", "비교 대상이 없습니다.");
				}
				if (font == null)
				{
					return checkList.AddError("글꼴", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
				}
				// Name or Size can be null when the cells are mixed or the COM read fails; that
				// case is reported as a difference when the other side has a value.
				FontName name = Name;
				FontSize size = Size;
				if (name != null)
				{
					checkList.Add(name.Check(_op, font.Name));
				}
				else if (font.Name != null)
				{
					checkList.AddError("글꼴", "없음", font.Name.Names, "정답과 다릅니다.");
				}
				if (size != null)
				{
					checkList.Add(size.Check(_op, font.Size));
				}
				else if (font.Size != null)
				{
					checkList.AddError("크기", "없음", font.Size.Sizes, "정답과 다릅니다.");
				}
				// Plain string inequality, so the labels must match exactly; with a live Reference
				// each side is read again from COM at this point.
				if (FontStyle != font.FontStyle)
				{
					checkList.Add("스타일", FontStyle, font.FontStyle, "정답과 다릅니다.", _text: false);
				}
				if (Underline != font.Underline)
				{
					checkList.Add("밑줄", Underline, font.Underline, "정답과 다릅니다.", _text: false);
				}
				break;
			default:
				throw new CheckErrorException(_op);
			}
			return checkList;
		}

		/// <summary>
		/// Returns the display label when one is listed, e.g. "Size" gives its label, while an
		/// unlisted key such as "WordArt" is returned as is.
		/// </summary>
		public string GetPropertyName(string _property)
		{
			if (PropertyNames.ContainsKey(_property))
			{
				return PropertyNames[_property];
			}
			return _property;
		}

		/// <summary>
		/// Merges _font into this instance's stored values, letting _font win wherever it has a
		/// real value, and then drops the COM link so the getters switch to the merged store.
		/// </summary>
		internal void Join(Font _font)
		{
			// Every public property is visited, including the constant ones. For those the merged
			// value equals the constant, because _font either has the same constant or is null or
			// Auto.
			PropertyInfo[] properties = typeof(Font).GetProperties();
			foreach (PropertyInfo propertyInfo in properties)
			{
				// This instance's value is read before Disposing, so with a live Reference it
				// still comes from Excel.
				object value = propertyInfo.GetValue(this, null);
				object value2 = propertyInfo.GetValue(_font, null);
				if (value is Color)
				{
					// Colors count Auto as "no value": a red this with an Auto _font keeps red,
					// while a blue _font replaces it.
					SetProperty(propertyInfo.Name, value2.Equals(Color.Auto) ? value : value2);
				}
				else
				{
					// Other properties treat null as "no value": this Bold true with _font Bold
					// null stays true, but _font Bold false overrides it.
					SetProperty(propertyInfo.Name, (value2 == null) ? value : value2);
				}
			}
			// Must come after the loop. Releasing first would make the reads above fall back to
			// the store, and keeping Reference would make later reads ignore the merged values.
			Disposing();
		}
	}
}
