/*
 * Exposes a chart's value-axis settings as caption strings and flags. Each property reads stored
 * values through GetProperty when there is no live Reference. Otherwise it reads the COM axis
 * inside Common.GetCOMProperty, passing null or false as the fallback. When an axis reports a
 * scale or unit as automatic, the auto label is returned in place of the number. GetPropertyName
 * looks up captions in the static PropertyNames table before deferring to the base class.
 */
using MelvoVik.OfficeInterop;
using System.Collections.Generic;

namespace MelvoVik.PPT2007 {
	public class ValueAxis : Axis {
		#region Constructors
		public ValueAxis() {}
		/// <summary>
		/// Wraps an existing COM axis object by handing it to the base Axis constructor.
		/// </summary>
		internal ValueAxis(object _axis) : base(_axis) {}
		#endregion

		#region Overrides
		/// <summary>
		/// Left empty, so nothing is rebuilt after deserialization.
		/// </summary>
		public override void Deserialized() {
			
		}
		/// <summary>
		/// Checks the local table first, so MinimumScale gets its caption here, while names not in
		/// the table fall through to Axis.GetPropertyName.
		/// </summary>
		public override string GetPropertyName(string _property) {
			if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property]; else return base.GetPropertyName(_property);
		}
		#endregion
		#region Properties
		protected override string ElementName { get { return "세로(값) 축"; } }
		/// <summary>
		/// If MinimumScaleIsAuto is set, the numeric value is ignored and the auto label is
		/// returned. Otherwise the number is formatted with ToString under the current culture.
		/// </summary>
		public string MinimumScale { get { return Reference == null ? GetProperty("MinimumScale") as string : OfficeInterop.Common.GetCOMProperty(() => (Reference.MinimumScaleIsAuto ? "자동" : Reference.MinimumScale.ToString()), null) as string; } }
		public string MaximumScale { get { return Reference == null ? GetProperty("MaximumScale") as string : OfficeInterop.Common.GetCOMProperty(() => (Reference.MaximumScaleIsAuto ? "자동" : Reference.MaximumScale.ToString()), null) as string; } }
		public string MajorUnit { get { return Reference == null ? GetProperty("MajorUnit") as string : OfficeInterop.Common.GetCOMProperty(() => (Reference.MajorUnitIsAuto ? "자동" : Reference.MajorUnit.ToString()), null) as string; } }
		public string MinorUnit { get { return Reference == null ? GetProperty("MinorUnit") as string : OfficeInterop.Common.GetCOMProperty(() => (Reference.MinorUnitIsAuto ? "자동" : Reference.MinorUnit.ToString()), null) as string; } }
		/// <summary>
		/// The cast assumes GetCOMProperty returns a boxed bool, either the COM value or the false
		/// fallback.
		/// </summary>
		public bool ReversePlotOrder { get { return Reference == null ? GetPropertyAsBool("ReversePlotOrder", false) : (bool)OfficeInterop.Common.GetCOMProperty(() => Reference.ReversePlotOrder, false); } }
		public string LogBase { get { return Reference == null ? GetProperty("LogBase") as string : OfficeInterop.Common.GetCOMProperty(() => Reference.LogBase.ToString(), null) as string; } }
		/// <summary>
		/// Maps the DisplayUnit code to a caption, with codes -2 through -10 each getting their own
		/// label and any other code giving the final label; for example, -6 returns 백만.
		/// </summary>
		public string DisplayUnit { get { return Reference == null ? GetProperty("DisplayUnit") as string : OfficeInterop.Common.GetCOMProperty(() => Reference.DisplayUnit == -2 ? "백" : (Reference.DisplayUnit == -3 ? "천" : (Reference.DisplayUnit == -4 ? "10000" : (Reference.DisplayUnit == -5 ? "100000" : (Reference.DisplayUnit == -6 ? "백만" : (Reference.DisplayUnit == -7 ? "10000000" : (Reference.DisplayUnit == -8 ? "100000000" : (Reference.DisplayUnit == -9 ? "10억" : (Reference.DisplayUnit == -10 ? "조" : "없음")))))))), null) as string; } }
		public bool HasDisplayUnitLabel { get { return Reference == null ? GetPropertyAsBool("HasDisplayUnitLabel", false) : (bool)OfficeInterop.Common.GetCOMProperty(() => Reference.HasDisplayUnitLabel, false); } }
		/// <summary>
		/// HasDisplayUnitLabel is checked first, so a live axis without a label yields null without
		/// touching Reference.DisplayUnitLabel. A new DisplayUnitLabel wrapper is created on each
		/// read.
		/// </summary>
		public DisplayUnitLabel DisplayUnitLabel { get { return Reference == null ? GetProperty("DisplayUnitLabel") as DisplayUnitLabel : (!this.HasDisplayUnitLabel ? null : OfficeInterop.Common.GetCOMProperty(() => new DisplayUnitLabel((dynamic)Reference.DisplayUnitLabel), null)) as DisplayUnitLabel; } }
		#endregion
		#region Properties - Values.
		/// <summary>
		/// Captions returned by GetPropertyName, keyed by the same names the properties pass to
		/// GetProperty.
		/// </summary>
		private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>() {
			{ "MinimumScale", "최소값" },
			{ "MaximumScale", "최대값" },
			{ "MajorUnit", "주 단위" },
			{ "MinorUnit", "보조 단위" },
			{ "ReversePlotOrder", "값을 거꾸로" },
			{ "LogBase", "로그 눈금 간격" },
			{ "DisplayUnit", "표시 단위" },
			{ "HasDisplayUnitLabel", "차트에 단위 레이블 표시" },
			{ "DisplayUnitLabel", "단위 레이블" },
			{ "AxisCross", "가로 축 교차" }, // Incorporating both the 'Crosses' & 'CrossesAt' properties.
		};
		/// <summary>
		/// Only the -4114 case reads CrossesAt and formats it into the caption, so a CrossesAt of
		/// 50 gives "축 값: 50". Unrecognized Crosses codes fall to the default label.
		/// </summary>
		public string AxisCross { get { return Reference == null ? GetProperty("AxisCross") as string : OfficeInterop.Common.GetCOMProperty(() => {
			switch ((int)Reference.Crosses) {
				case 2: return "축의 최대값";
				case 4: return "축의 최소값";
				case -4105: return "자동";
				case -4114: return string.Format("축 값: {0}", Reference.CrossesAt);
				default: return "없음";
			}
		}, null) as string; } }
		#endregion
	}
}
