using System;
using System.Collections;
using System.Collections.Generic;

namespace MelvoVik.OfficeInterop {
	using MelvoVik.CheckModel;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Microsoft.Office.Core;

	/// <summary>
	/// 글꼴 크기를 저장합니다. 목록 내에 값이 있을 경우 동일하다 판단합니다.
	/// </summary>
	public class FontSize : Jsonable, MelvoVik.CheckModel.ICheckElement {
		private List<double> lstSize = new List<double>();

		/// <summary>
		/// 초기값을 비운 인스턴스를 생성합니다.
		/// </summary>
		public FontSize() { }

		/// <summary>
		/// 한 개 크기로 인스턴스를 생성합니다.
		/// </summary>
		/// <param name="_size">글꼴 크기</param>
		public FontSize(double _size) {
			this.lstSize.Add(_size);
		}

		/// <summary>
		/// JSON 객체로부터 글꼴 크기 목록을 가져옵니다.
		/// </summary>
		public override void Deserialized() {
			// This adds to the list already held rather than replacing it, so deserializing twice
			// duplicates the entries. It throws if "Sizes" is missing or is not an array.
			foreach (double _size in base.GetProperty("Sizes") as Array) this.lstSize.Add(_size);
		}

		/// <summary>
		/// '크기' 항목을 점검합니다.
		/// </summary>
		/// <param name="_op">점검 방식</param>
		/// <param name="_value">대상</param>
		/// <returns>점검 결과</returns>
		public CheckList Check(CheckOperation _op, object _value) {
			FontSize _comp = _value as FontSize;

			CheckList _ret = new CheckList("크기");
			switch(_op) {
			case CheckOperation.Equal:
				if(_value == null) return _ret.AddError("크기", "있음", "없음", "비교 대상이 없습니다.");
				if(_comp == null) return _ret.AddError("크기", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

				// The check passes when the two lists share at least one value, not when they are
				// equal. An empty list on either side never matches and always reports a
				// difference.
				bool _isEqual = false;
				foreach(double _size in lstSize) {
					// Find is used only for its side effect: the delegate records the last
					// comparison in _isEqual, and the outer loop breaks as soon as any size of
					// this list appears in the other list. Sizes are compared with exact double
					// equality, so 10.5 and 10.50001 differ.
					_comp.lstSize.Find(delegate(double x){
						_isEqual = x.Equals(_size);
						return _isEqual;
					});
					if(_isEqual) break;
				}
				if(!_isEqual) _ret.Add("크기", this.lstSize, _comp.Sizes, "정답과 다릅니다.", false);

				break;
			default:
				throw new CheckErrorException(_op);
			}
			return _ret;
		}

		/// <summary>
		/// 글꼴의 크기를 가져옵니다.
		/// </summary>
		/// <param name="_index">중첩 인덱스 번호</param>
		/// <returns>글꼴 크기</returns>
		[Newtonsoft.Json.JsonIgnore]
		public double this[int _index] {
			get { return this.lstSize[_index]; }
		}

		/// <summary>
		/// 크기 목록을 가져옵니다.
		/// </summary>
		public List<double> Sizes {
			get { return this.lstSize; }
		}

		/// <summary>
		/// 글꼴 크기를 추가합니다.
		/// </summary>
		/// <param name="_name">글꼴 크기</param>
		public void Add(double _name) {
			this.lstSize.Add(_name);
		}
		/// <summary>
		/// 글꼴 크기 목록을 추가합니다.
		/// </summary>
		/// <param name="_range">글꼴 크기 목록</param>
		public void Add(IEnumerable<double> _range) {
			this.lstSize.AddRange(_range);
		}
	}

	/// <summary>
	/// 글꼴 목록을 저장합니다. 목록 내에 값이 있을 경우 동일하다 판단합니다.
	/// </summary>
	public class FontName : Jsonable, MelvoVik.CheckModel.ICheckElement {
		private List<string> lstNames = new List<string>();

		/// <summary>
		/// 초기값을 비운 인스턴스를 생성합니다.
		/// </summary>
		public FontName() { }

		/// <summary>
		/// 목록 중 한 개만 갖는 인스턴스를 생성합니다.
		/// </summary>
		/// <param name="_name">글꼴 이름</param>
		public FontName(string _name) {
			this.lstNames.Add(_name);
		}

		/// <summary>
		/// JSON 객체로부터 글꼴 목록을 가져옵니다.
		/// </summary>
		public override void Deserialized() {
			// This adds to the names already held. It throws if "Names" is missing or is not an
			// array.
			foreach (string _name in base.GetProperty("Names") as Array) this.lstNames.Add(_name);
		}

		/// <summary>
		/// '글꼴' 항목을 점검합니다.
		/// </summary>
		/// <param name="_op">점검 방식</param>
		/// <param name="_value">대상</param>
		/// <returns>점검 결과</returns>
		public CheckList Check(CheckOperation _op, object _value) {
			FontName _comp = _value as FontName;

			CheckList _ret = new CheckList("글꼴");
			switch(_op) {
			case CheckOperation.Equal:
				if(_value == null) return _ret.AddError("글꼴", "있음", "없음", "비교 대상이 없습니다.");
				if(_comp == null) return _ret.AddError("글꼴", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

				// As with sizes, one shared name is enough to pass. Names are compared with the
				// current culture and ignoring case, so "Arial" matches "arial".
				bool _isEqual = false;
				foreach(string _font in lstNames) {
					var _result = _comp.lstNames.Find(delegate(string x){
						return x.Equals(_font, StringComparison.CurrentCultureIgnoreCase);
					});
					if(_result != null) {
						_isEqual = true;
						break;
					}
				}
				if(!_isEqual) _ret.Add("글꼴", this.lstNames, _comp.Names, "정답과 다릅니다.", false);

				break;
			default:
				throw new CheckErrorException(_op);
			}
			return _ret;
		}

		/// <summary>
		/// 글꼴의 이름을 가져옵니다.
		/// </summary>
		/// <param name="_index">중첩 인덱스 번호</param>
		/// <returns>글꼴 이름</returns>
		[Newtonsoft.Json.JsonIgnore]
		public string this[int _index] {
			get { return this.lstNames[_index]; }
		}

		/// <summary>
		/// 글꼴 이름 목록을 가져옵니다.
		/// </summary>
		public List<string> Names {
			get { return this.lstNames; }
		}

		/// <summary>
		/// 글꼴 이름을 추가합니다.
		/// </summary>
		/// <param name="_name">글꼴 이름</param>
		public void Add(string _name) {
			this.lstNames.Add(_name);
		}
		/// <summary>
		/// 글꼴 목록을 추가합니다.
		/// </summary>
		/// <param name="_range">글꼴 이름 목록</param>
		public void Add(IEnumerable<string> _range) {
			this.lstNames.AddRange(_range);
		}
	}

	/// <summary>
	/// 도형 내 광원 효과에 대한 서식 정보를 표현합니다.
	/// ! 단, 효과의 그림자/광원/면 깊이는 설정하는 기능은 미구현되었으므로 미리 설정은 불가합니다.
	/// </summary>
	public class GlowFormat : Jsonable, IGlowFormat, IDisposable, MelvoVik.CheckModel.ICheckElement {
		/// <summary>
		/// 네온 없음을 표시합니다.
		/// </summary>
		public const string TYPE_NONE = "네온 없음";

		// 인스턴스에서 이어지는 네온 서식
		private Microsoft.Office.Core.GlowFormat Reference = null;

		/// <summary>
		/// 서식이 없는 <code>GlowFormat</code> 클래스를 초기화합니다.
		/// </summary>
		public GlowFormat() { }

		/// <summary>
		/// INTEROP 라이브러리의 네온 서식 클래스 인스턴스를 이어받는 <code>GlowFormat</code> 클래스를 초기화합니다.
		/// </summary>
		/// <param name="_glow">이어받을 인스턴스</param>
		public GlowFormat(Microsoft.Office.Core.GlowFormat _glow) {
			if(_glow == null) throw new ArgumentNullException("_glow");

			this.Reference = _glow;
		}

		/// <summary>
		/// The finalizer releases the COM reference if Dispose was not called. Dispose suppresses
		/// the finalizer so the reference is released only once.
		/// </summary>
		~GlowFormat() {
			Disposing();
		}
		/// <summary>
		/// 본 인스턴스를 소멸시킵니다.
		/// </summary>
		public void Dispose() {
			Disposing();
			GC.SuppressFinalize(this);
		}
		// 인스턴스 소멸 시에 적용되는 공통 함수
		private void Disposing() {
			if(this.Reference != null) {
				// The Office object is released here, so this instance must not be used to read
				// live values after disposal. Once Reference is null, properties fall back to the
				// stored answer data.
				Marshal.ReleaseComObject(this.Reference);
				this.Reference = null;
			}
		}

		public override void Deserialized() { }

		/// <summary>
		/// 네온 서식을 점검합니다.
		/// </summary>
		/// <param name="_op">점검 방식</param>
		/// <param name="_value">대상</param>
		public CheckList Check(CheckOperation _op, object _value) {
			CheckList _ret = new CheckList(null);
			var _comp = _value as IGlowFormat;

			switch(_op) {
			case CheckOperation.Equal:
				// A missing target is a failed item here, but a target of the wrong type is an
				// error.
				if(_value == null) return _ret.Add("네온 서식", "있음", "없음", "비교 대상이 없습니다.", false);
				if(_comp == null) return _ret.AddError("네온 서식", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

				if(this.Style != _comp.Style) return _ret.Add("네온 스타일", this.Style, _comp.Style, "정답과 다릅니다.", false);

				break;
			case CheckOperation.NotEqual:
				if(_value == null) return CheckList.True;
				if(_comp == null) return CheckList.True;

				// NotEqual fails only when both styles are the same. A missing target or one of
				// the wrong type always passes.
				if(this.Style == _comp.Style) return _ret.Add("네온 스타일", this.Style, _comp.Style, "정답과 다르지 않습니다.", false);

				break;
			default:
				throw new CheckErrorException(_op);
			}
			return _ret;
		}

		/// <summary>
		/// 네온 효과의 스타일을 가져옵니다.
		/// (COM, BSON) Style만 가져오는 기능은 <code>GlowFormat.Radius</code>만 참조할 수 있습니다.
		/// </summary>
		public string Style {
			get {
				// With no live reference, the value comes from the stored answer data.
				if(this.Reference == null) return base.GetProperty("Style") as string;

				return Common.GetCOMProperty(delegate{
					// A zero radius means there is no glow. GetStyle then reads Color and Radius
					// back through this same object.
					return (this.Reference.Radius == 0.0f) ? TYPE_NONE : GlowFormat.GetStyle(this);
				});
			}
		}
		/// <summary>
		/// 네온 효과의 색상을 가져옵니다.
		/// </summary>
		public Color Color {
			get {
				if(this.Reference == null) return base.GetProperty("Color") as Color;
				// This Radius access is not wrapped in GetCOMProperty, unlike the return below, so
				// a COM failure here is not handled by that helper.
				if(this.Reference.Radius == 0.0f) return null;

				return Common.GetCOMProperty(delegate{
					return new Color(this.Reference.Color);
				});
			}
		}
		/// <summary>
		/// 네온 효과의 radius를 가져옵니다.
		/// </summary>
		public string Radius {
			get {
				if(this.Reference == null) return base.GetProperty("Radius") as string;
				if(this.Reference.Radius == 0.0f) return null;
				
				return Common.GetCOMProperty(delegate{
					// The radius is rounded to whole points for display, so 7.6 pt becomes "8 pt"
					// and 7.4 pt becomes "7 pt".
					return string.Format("{0} pt", Convert.ToInt32(this.Reference.Radius));
				});
			}
		}

		public static string GetStyle(IGlowFormat _glow) {
			// Either part missing counts as no glow, which gives the same label as a zero radius.
			if(_glow.Color == null || _glow.Radius == null) return TYPE_NONE;

			// When there is no theme name the text "다른 색" is used. Otherwise "강조" is replaced with
			// "강조색" in the theme name, and the radius text follows.
			return string.Format("{0}, {1} 네온", (_glow.Color.Theme == null)? "다른 색" : _glow.Color.Theme.Replace("강조", "강조색"), _glow.Radius);
		}
	}

	/// <summary>
	/// 도형의 선에 대한 서식 정보를 표현합니다.
	/// ! 단, 이 클래스 내의 속성을 설정하는 기능은 미구현되었습니다.
	/// </summary>
	public class LineFormat : Jsonable, IDisposable, ILineFormat, MelvoVik.CheckModel.ICheckElement {
		/// <summary>
		/// 선 없음을 표시합니다.
		/// </summary>
		public const string TYPE_NONE = "선 없음";
		/// <summary>
		/// 실선을 표시합니다.
		/// </summary>
		public const string TYPE_SOLID_LINE = "실선";
		/// <summary>
		/// 그라데이션 선을 표시합니다.
		/// </summary>
		public const string TYPE_GRADIENT_LINE = "그라데이션 선";
		/// <summary>
		/// 자동 적용을 표시합니다.
		/// </summary>
		public const string TYPE_AUTO = "자동";
		/// <summary>
		/// 화살표 머리 미설치를 표시합니다.
		/// </summary>
		public const string TYPE_ARROWHEAD_NONE = "없음";
		/// <summary>
		/// 역삼각형 모양 화살표 머리를 표시합니다.
		/// </summary>
		public const string TYPE_ARROWHEAD_TRIANGLE = "화살표";
		/// <summary>
		/// V자 모양 화살표 머리를 표시합니다.
		/// </summary>
		public const string TYPE_ARROWHEAD_OPEN = "열린 화살표";
		/// <summary>
		/// 날카로운 화살 모양 화살표 머리를 표시합니다.
		/// </summary>
		public const string TYPE_ARROWHEAD_STEALTH = "날카로운 화살표";
		/// <summary>
		/// 마름모꼴 화살표 머리를 표시합니다.
		/// </summary>
		public const string TYPE_ARROWHEAD_DIAMOND = "다이아몬드 화살표";
		/// <summary>
		/// 원형 화살표 머리를 표시합니다.
		/// </summary>
		public const string TYPE_ARROWHEAD_OVAL = "타원 화살표";

		// 인스턴스에서 이어지는 서식
		private Microsoft.Office.Core.LineFormat Reference = null;

		/// <summary>
		/// 서식이 없는 <code>LineFormat</code> 클래스를 초기화합니다.
		/// </summary>
		public LineFormat() { }

		/// <summary>
		/// INTEROP 라이브러리의 도형 선 서식 클래스 인스턴스를 이어받는 <code>LineFormat</code> 클래스를 초기화합니다.
		/// </summary>
		/// <param name="_line">이어받을 인스턴스</param>
		public LineFormat(Microsoft.Office.Core.LineFormat _line) {
			if(_line == null) throw new ArgumentNullException("_line");

			this.Reference = _line;
		}

		/// <summary>
		/// The finalizer releases the COM line reference if Dispose was not called, the same as in
		/// GlowFormat.
		/// </summary>
		~LineFormat() {
			Disposing();
		}
		/// <summary>
		/// 본 인스턴스를 소멸시킵니다.
		/// </summary>
		public void Dispose() {
			Disposing();
			GC.SuppressFinalize(this);
		}
		// 인스턴스 소멸 시에 적용되는 공통 함수
		private void Disposing() {
			if(this.Reference != null) {
				Marshal.ReleaseComObject(this.Reference);
				this.Reference = null;
			}
		}

		public override void Deserialized() { }

		/// <summary>
		/// 선/테두리 서식을 점검합니다.
		/// </summary>
		/// <param name="_op">점검 방식</param>
		/// <param name="_value">대상</param>
		public CheckList Check(CheckOperation _op, object _value) {
			CheckList _ret = new CheckList(null);
			var _comp = _value as ILineFormat;

			switch(_op) {
			case CheckOperation.Equal:
				// A missing target is a plain failed item, not an error, and the expected value
				// shown to the user is the arrowhead-none label.
				if(_value == null) return _ret.Add("선/테두리", "있음", TYPE_ARROWHEAD_NONE, "비교 대상이 없습니다.", false);
				if(_comp == null) return _ret.AddError("선/테두리", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

				// 선 자체의 점검 작업
				if(this.Type != _comp.Type) return _ret.Add("종류", this.Type, _comp.Type, "정답과 다릅니다.", false);
				// Once the types match, a line with no type stops here with no further
				// differences. Only a solid line compares its color, and only when the answer has
				// a color. Gradient and automatic lines go on to the width, style and arrow checks
				// below.
				switch(this.Type) {
				case LineFormat.TYPE_NONE:
					return _ret;
				case LineFormat.TYPE_SOLID_LINE:
					if(this.SolidColor != null)_ret.Add(this.SolidColor.Check(_op, _comp.SolidColor));
					break;
				}
				// Each property below only adds an entry, unlike the type check above, so a single
				// pass reports every difference. Values are compared as their display strings, and
				// null equals null.
				if(this.Weight != _comp.Weight) _ret.Add("선 너비", this.Weight, _comp.Weight, "정답과 다릅니다.", false);
				if(this.LineStyle != _comp.LineStyle) _ret.Add("겹선 종류", this.LineStyle, _comp.LineStyle, "정답과 다릅니다.", false);
				if(this.DashStyle != _comp.DashStyle) _ret.Add("대시 종류", this.DashStyle, _comp.DashStyle, "정답과 다릅니다.", false);

				// 화살표(BeginArrow/EndArrow)에 대한 점검 작업
				if(this.BeginArrowType != _comp.BeginArrowType) _ret.Add("시작 화살표 종류", this.BeginArrowType, _comp.BeginArrowType, "정답과 다릅니다.", false);
				if(this.BeginArrowSize != _comp.BeginArrowSize) _ret.Add("시작 화살표 크기", this.BeginArrowSize, _comp.BeginArrowSize, "정답과 다릅니다.", false);
				if(this.EndArrowType != _comp.EndArrowType) _ret.Add("끝 화살표 종류", this.EndArrowType, _comp.EndArrowType, "정답과 다릅니다.", false);
				if(this.EndArrowSize != _comp.EndArrowSize) _ret.Add("끝 화살표 크기", this.EndArrowSize, _comp.EndArrowSize, "정답과 다릅니다.", false);
				
				break;
			case CheckOperation.NotEqual:
				// NotEqual never compares any property. It returns an empty result for every
				// target of the right type.
				if(_value == null) return CheckList.True;
				if(_comp == null) return CheckList.True;

				break;
			default:
				throw new CheckErrorException(_op);
			}
			return _ret;
		}

		/// <summary>
		/// 도형 선의 종류 정보를 가져옵니다.
		/// </summary>
		public string Type {
			get {
				// With no live reference, the type comes from the stored answer data and is
				// compared as it stands.
				if(this.Reference == null) return base.GetProperty("Type") as string;

				try {
					if(this.Reference.Visible == MsoTriState.msoFalse) return LineFormat.TYPE_NONE;
					// A transparency whose bit pattern as uint is 2147483648 is read as the
					// automatic line. Reading Visible or Transparency can throw, and a throw is
					// taken to mean a gradient line.
					if((uint)this.Reference.Transparency == 2147483648u) return LineFormat.TYPE_AUTO;
				}
				catch(Exception) {
					return LineFormat.TYPE_GRADIENT_LINE;
				}

				return LineFormat.TYPE_SOLID_LINE;
			}
		}

		/// <summary>
        /// 실선인 경우 해당 서식에 대한 정보를 가져옵니다.
		/// </summary>
		public SolidColorInfo SolidColor {
			get {
				if(this.Reference == null) return base.GetProperty("SolidColor") as SolidColorInfo;

				try {
					if(this.Reference.Visible != MsoTriState.msoTrue) return null;
					// This is the same transparency value that Type reads as automatic; it has no
					// solid color, so null is returned rather than a color with a meaningless
					// percentage.
					if(this.Reference.Transparency == -2.1474836E+09f) return null;

					// Transparency runs from 0 to 1 and is stored as a rounded percent: 0.254
					// becomes 25.
					return new SolidColorInfo(new Color(this.Reference.ForeColor), Convert.ToInt32(Math.Round(this.Reference.Transparency * 100f)));
				} catch(Exception) {
					return null;
				}
			}
		}

		/// <summary>
		/// 도형 선의 너비 정보를 가져옵니다.
		/// </summary>
		public string Weight {
			get {
				if(this.Reference == null) return base.GetProperty("Weight") as string;
				// Weight, style and arrow properties are left null for none and automatic lines,
				// which matches the null the answer data gives for them, so they compare equal.
				if(this.Type == LineFormat.TYPE_NONE || this.Type == LineFormat.TYPE_AUTO) return null;

				return Common.GetCOMProperty(delegate{
					return this.Reference.Weight + " pt";
				});
			}
		}

		/// <summary>
		/// 도형 선의 겹선 종류 정보를 가져옵니다.
		/// </summary>
		public string LineStyle {
			get {
				if(this.Reference == null) return base.GetProperty("LineStyle") as string;
				if(this.Type == LineFormat.TYPE_NONE || this.Type == LineFormat.TYPE_AUTO) return null;

				return Common.GetCOMProperty(delegate{
					return LineFormat.GetLineStyle(this.Reference.Style);
				});
			}
		}

		/// <summary>
		/// 도형 선의 대시 종류 정보를 가져옵니다.
		/// </summary>
		public string DashStyle {
			get {
				if(this.Reference == null) return base.GetProperty("DashStyle") as string;
				if(this.Type == LineFormat.TYPE_NONE || this.Type == LineFormat.TYPE_AUTO) return null;

				return Common.GetCOMProperty(delegate{
					return LineFormat.GetDashStyle(this.Reference.DashStyle);
				});
			}
		}

		/// <summary>
		/// 도형 선의 시작 화살표 머리 종류 정보를 가져옵니다.
		/// </summary>
		public string BeginArrowType {
			get {
				if(this.Reference == null) return base.GetProperty("BeginArrowType") as string;
				if(this.Type == LineFormat.TYPE_NONE || this.Type == LineFormat.TYPE_AUTO) return null;

				return Common.GetCOMProperty(delegate{
					return LineFormat.GetArrowHeadStyle(this.Reference.BeginArrowheadStyle);
				});
			}
		}

		/// <summary>
		/// 도형 선의 시작 화살표 머리 크기 정보를 가져옵니다.
		/// </summary>
		public string BeginArrowSize {
			get {
				if(this.Reference == null) return base.GetProperty("BeginArrowSize") as string;
				if(this.Type == LineFormat.TYPE_NONE || this.Type == LineFormat.TYPE_AUTO) return null;
				// The size is reported only when an arrowhead is actually set; otherwise the width
				// and length settings are ignored.
				if(this.BeginArrowType == null || this.BeginArrowType == LineFormat.TYPE_ARROWHEAD_NONE) return null;

				return Common.GetCOMProperty(delegate{
					return LineFormat.GetArrowSize(this.Reference.BeginArrowheadWidth, this.Reference.BeginArrowheadLength);
				});
			}
		}

		/// <summary>
		/// 도형 선의 끝 화살표 머리 종류 정보를 가져옵니다.
		/// </summary>
		public string EndArrowType {
			get {
				if(this.Reference == null) return base.GetProperty("EndArrowType") as string;
				if(this.Type == LineFormat.TYPE_NONE || this.Type == LineFormat.TYPE_AUTO) return null;

				return Common.GetCOMProperty(delegate{
					return LineFormat.GetArrowHeadStyle(this.Reference.EndArrowheadStyle);
				});
			}
		}

		/// <summary>
		/// 도형 선의 끝 화살표 머리 크기 정보를 가져옵니다.
		/// </summary>
		public string EndArrowSize {
			get {
				if(this.Reference == null) return base.GetProperty("EndArrowSize") as string;
				if(this.Type == LineFormat.TYPE_NONE || this.Type == LineFormat.TYPE_AUTO) return null;
				if(this.EndArrowType == null || this.EndArrowType == LineFormat.TYPE_ARROWHEAD_NONE) return null;

				return Common.GetCOMProperty(delegate{
					return LineFormat.GetArrowSize(this.Reference.EndArrowheadWidth, this.Reference.EndArrowheadLength);
				});
			}
		}


		/// <summary>
		/// Interop에서 도형 선의 겹선 종류를 가져옵니다.
		/// </summary>
		/// <param name="_style">도형 선의 겹선 스타일</param>
		public static string GetLineStyle(MsoLineStyle _style) {
			switch(_style) {
			case MsoLineStyle.msoLineSingle:
				return "단순형";
			case MsoLineStyle.msoLineThinThin:
				return "이중";
			case MsoLineStyle.msoLineThinThick:
				return "얇고 굵음";
			case MsoLineStyle.msoLineThickThin:
				return "굵고 얇음";
			case MsoLineStyle.msoLineThickBetweenThin:
				return "삼중";
			case MsoLineStyle.msoLineStyleMixed:
				// A mixed style has no single name and gives null. Values not listed here fall
				// back to their enum name.
				return null;
			default:
				return _style.ToString();
			}
		}

		/// <summary>
		/// Interop에서 도형 선의 대시 종류를 가져옵니다.
		/// </summary>
		/// <param name="_style">도형 선의 대시 스타일</param>
		public static string GetDashStyle(MsoLineDashStyle _style) {
			switch(_style) {
			case MsoLineDashStyle.msoLineSolid:
				return LineFormat.TYPE_SOLID_LINE;
			case MsoLineDashStyle.msoLineRoundDot:
				return "둥근 점선";
			case MsoLineDashStyle.msoLineSquareDot:
				return "사각 점선";
			case MsoLineDashStyle.msoLineDash:
				return "파선";
			case MsoLineDashStyle.msoLineDashDot:
				return "파선-점선";
			case MsoLineDashStyle.msoLineDashDotDot:
				return "파선-점선-점선";
			case MsoLineDashStyle.msoLineLongDash:
				return "긴 파선";
			case MsoLineDashStyle.msoLineLongDashDot:
				return "긴 파선-점선";
			case MsoLineDashStyle.msoLineLongDashDotDot:
				return "긴 파선-점선-점선";
			case MsoLineDashStyle.msoLineDashStyleMixed:
				return null;
			// The system dash styles share display names with the regular ones above, so they
			// grade as equal.
			case MsoLineDashStyle.msoLineSysDash:
				return "파선";
			case MsoLineDashStyle.msoLineSysDashDot:
				return "파선-점선";
			case MsoLineDashStyle.msoLineSysDot:
				return "점선";
			default:
				return _style.ToString();
			}
		}

		/// <summary>
		/// Interop에서 도형 선의 화살표 머리 종류를 가져옵니다.
		/// </summary>
		/// <param name="_style">화살표 머리 타입</param>
		public static string GetArrowHeadStyle(MsoArrowheadStyle _style) {
			switch(_style) {
			case MsoArrowheadStyle.msoArrowheadNone:
				return LineFormat.TYPE_ARROWHEAD_NONE;
			case MsoArrowheadStyle.msoArrowheadTriangle:
				return LineFormat.TYPE_ARROWHEAD_TRIANGLE;
			case MsoArrowheadStyle.msoArrowheadOpen:
				return LineFormat.TYPE_ARROWHEAD_OPEN;
			case MsoArrowheadStyle.msoArrowheadStealth:
				return LineFormat.TYPE_ARROWHEAD_STEALTH;
			case MsoArrowheadStyle.msoArrowheadDiamond:
				return LineFormat.TYPE_ARROWHEAD_DIAMOND;
			case MsoArrowheadStyle.msoArrowheadOval:
				return LineFormat.TYPE_ARROWHEAD_OVAL;
			// A mixed arrowhead style gives null, which BeginArrowSize and EndArrowSize treat like
			// no arrowhead.
			case MsoArrowheadStyle.msoArrowheadStyleMixed:
				return null;
			default:
				return _style.ToString();
			}
		}

		/// <summary>
		/// Interop 값을 조합하여 화살표 머리 크기 정보를 가져옵니다.
		/// </summary>
		/// <param name="_width">화살표 머리 너비 타입</param>
		/// <param name="_length">화살표 머리 길이 타입</param>
		public static string GetArrowSize(MsoArrowheadWidth _width, MsoArrowheadLength _length) {
			int _basewidth = 0, _baselength = 0;

			switch(_width) {
			case MsoArrowheadWidth.msoArrowheadNarrow:
				_basewidth = 1;
				break;
			case MsoArrowheadWidth.msoArrowheadWidthMedium:
				_basewidth = 2;
				break;
			case MsoArrowheadWidth.msoArrowheadWide:
				_basewidth = 3;
				break;
			}

			switch(_length) {
			case MsoArrowheadLength.msoArrowheadShort:
				_baselength = 1;
				break;
			case MsoArrowheadLength.msoArrowheadLengthMedium:
				_baselength = 2;
				break;
			case MsoArrowheadLength.msoArrowheadLong:
				_baselength = 3;
				break;
			}

			if(_basewidth == 0 || _baselength == 0) return null;
			// Width and length each map to 1..3, so the result runs 1..9 row by row: narrow/short
			// is 1, medium width with long length is (2-1)*3+3 = 6, wide/long is 9. Any other
			// width or length value leaves a base at 0 and gives null.
			return string.Format("화살표 크기 {0}" , (_basewidth - 1) * 3 + _baselength);
		}
	}
}
