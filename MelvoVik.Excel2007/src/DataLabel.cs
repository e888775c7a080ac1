/*
 * Exposes a chart data label's display settings in two modes: when Reference is null each getter
 * reads a stored property through the base class, and otherwise it reads the live Excel interop
 * DataLabel inside a code block passed to GetCOMProperty. Enumerated and separator values are
 * turned into display text before being returned. GetPropertyName supplies display names for
 * property keys from a static table and defers to the base class for keys the table lacks.
 */
using System.Collections.Generic;

namespace MelvoVik.Excel2007
{
	public class DataLabel : ChartElement
	{
		public override void Deserialized()
		{
		}
		public DataLabel()
		{
		}

		/// <summary>
		/// Used when wrapping a label taken from a running Excel chart; the interop object is
		/// handed to the base constructor.
		/// </summary>
		internal DataLabel(Microsoft.Office.Interop.Excel.DataLabel _label)
			: base(_label)
		{
		}

		/// <summary>
		/// Looks up the key in PropertyNames first, so "ShowValue" yields its table entry while
		/// "ShowBubbleSize", which is absent from the table, falls through to the base
		/// implementation.
		/// </summary>
		public override string GetPropertyName(string _property)
		{
			if (PropertyNames.ContainsKey(_property))
				return PropertyNames[_property];
			else
				return base.GetPropertyName(_property);
		}

		protected override string ElementName
		{
			get { return "데이터 레이블"; }
		}

		/// <summary>
		/// Keys are the same strings the stored-mode getters pass to GetProperty, including
		/// Seperator; lookup uses the default comparer, so it is exact and case-sensitive.
		/// </summary>
		private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
		{{"ShowSeriesName", "계열 이름"}, {"ShowCategoryName", "항목 이름"}, {"ShowValue", "값"}, {"ShowPercentage", "백분율"}, {"Position", "레이블 위치" }, {"ShowLegendKey", "레이블에 범례 표지 포함" } , {"Seperator" , "구분 기호" }, { "NumberFormat", "표시 형식" }};

		/// <summary>
		/// Pattern shared by every boolean getter below: with no Reference the value comes from the
		/// stored properties via GetPropertyAsBool, and with a Reference the Excel label's own
		/// property of the same name is read inside the lambda.
		/// </summary>
		public bool ShowSeriesName
		{
			get
			{
				if (Reference == null)
					return base.GetPropertyAsBool("ShowSeriesName", false);
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => { Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel; return s.ShowSeriesName; }), false);
			}
		}
		public bool ShowCategoryName
		{
			get
			{
				if (Reference == null)
					return base.GetPropertyAsBool("ShowCategoryName", false);
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => { Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel; return s.ShowCategoryName; }), false);
			}
		}
		public bool ShowValue
		{
			get
			{
				if (Reference == null)
					return base.GetPropertyAsBool("ShowValue", false);
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => { Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel; return s.ShowValue; }), false);
			}
		}
		public bool ShowPercentage
		{
			get
			{
				if (Reference == null)
					return base.GetPropertyAsBool("ShowPercentage", false);
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => { Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel; return s.ShowPercentage; }), false);
			}
		}
		/// <summary>
		/// Follows the same two-mode pattern, but has no PropertyNames entry, so its display name
		/// comes from the base class.
		/// </summary>
		public bool ShowBubbleSize
		{
			get
			{
				if (Reference == null)
					return base.GetPropertyAsBool("ShowBubbleSize", false);
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => { Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel; return s.ShowBubbleSize; }), false);
			}
		}
		/// <summary>
		/// In live mode the interop enum is mapped to display text. In stored mode the saved value
		/// is returned unconverted, or null if it is not a string.
		/// </summary>
		public string Position
		{
			get
			{
				if (Reference == null)
					return GetProperty("Position") as string;
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() =>
					{
						Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel;
						switch (s.Position)
						{
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionRight:
								return "오른쪽";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionLeft:
								return "왼쪽";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionCenter:
								return "가운데";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionAbove:
								return "위쪽";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionBelow:
								return "아래쪽";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionInsideBase:
								return "축에 가깝게";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionInsideEnd:
								return "안쪽 끝에";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionOutsideEnd:
								return "바깥쪽 끝에";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionBestFit:
								return "자동 맞춤";
							case Microsoft.Office.Interop.Excel.XlDataLabelPosition.xlLabelPositionCustom:
								return "임의의 위치";
						}
						// Any enum value not listed above yields null rather than a label.
						return null;
					}), false);
			}
		}
		public bool ShowLegendKey
		{
			get
			{
				if (Reference == null)
					return base.GetPropertyAsBool("ShowLegendKey", false);
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => { Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel; return s.ShowLegendKey; }), false);
			}
		}
		/// <summary>
		/// Stored mode returns the saved string. Live mode converts Excel's Separator, which is
		/// typed as an object, to display text.
		/// </summary>
		public string Seperator
		{
			get
			{
				if (Reference == null)
					return GetProperty("Seperator") as string;
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => 
					{
						Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel;
						string separator = s.Separator as string;
						// A null here also covers a non-string Separator, because the as cast
						// yields null; both cases are reported as the comma label.
						if (separator == null)
							return ", (쉼표)";
						else
						{
							switch (separator)
							{
								case ", ": return ", (쉼표)";
								case "; ": return "; (세미콜론)";
								case ". ": return ". (마침표)";
								case "\n": return " (줄 바꿈)";
								case " ": return "  (공백)";
							}
							// Any other separator, such as custom text, is returned unchanged.
							return separator;
						}
					}), false);
			}
		}

		/// <summary>
		/// Live mode passes the label's format code through Excel.NumberFormat before returning it;
		/// stored mode returns the saved string as-is.
		/// </summary>
		public string NumberFormat
		{
			get
			{
				if (Reference == null)
					return GetProperty("NumberFormat") as string;
				else
					return MelvoVik.OfficeInterop.Common.GetCOMProperty(new OfficeInterop.Common.ReturnCodeBlock(() => 
					{ Microsoft.Office.Interop.Excel.DataLabel s = Reference as Microsoft.Office.Interop.Excel.DataLabel; return Excel.NumberFormat(s.NumberFormat); }), false);
			}
		}
	}
}
