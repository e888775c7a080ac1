using MelvoVik;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace MelvoVik.PPT2007
{
	/// <summary>
	/// 개체가 개체 틀인지 확인하고, 개체 틀의 개체 틀 종류를 확인하고, 설정합니다.
	/// </summary>
	/// <remarks>
	/// 시각 개체의 '개체 틀'을 나타냅니다.
	/// </remarks>
	public class PlaceholderFormat : Jsonable, IDisposable, CheckModel.ICheckElement, CheckModel.IPropertyProvider
	{
		#region Reference
		Ppt.PlaceholderFormat Reference = null;
		#endregion
		#region 생성자
		/// <summary>
		/// PlaceholderFormat 클래스의 새 인스턴스를 초기화합니다.
		/// </summary>
		public PlaceholderFormat()
		{
		}
		/// <summary>
		/// Microsoft.Office.Interop.PowerPoint.PlaceholderFormat 개체로 PlaceholderFormat 클래스의 새 인스턴스를 초기화합니다.
		/// </summary>
		/// <param name="_placeholder">이 클래스 내에서 Microsoft.Office.Interop.PowerPoint.PlaceholderFormat 개체를 대신할 Microsoft.Office.Interop.PowerPoint.PlaceholderFormat 개체입니다.</param>
		public PlaceholderFormat(Ppt.PlaceholderFormat _placeholder)
		{
			// Rejecting null here keeps the JSON path reachable only through the parameterless
			// constructor.
			if (_placeholder == null) throw new System.ArgumentNullException("_placeholder");
			Reference = _placeholder;
		}
		#endregion
		#region 파괴자 및 Dispose()
		/// <summary>
		/// PlaceholderFormat 클래스 인스턴스를 제거하기 전에 관리되지 않는 리소스를 해제합니다.
		/// </summary>
		~PlaceholderFormat()
		{
			// The finalizer and Dispose share one release path, and because Reference is cleared
			// after release, a second call does nothing.
			Disposing();
		}
		/// <summary>
		/// 이 클래스가 사용하는 모든 관리되지 않는 리소스를 해제하며 관리되지 않는 리소스 해제와 관련된 응용 프로그램 정의 작업을 실행합니다.
		/// </summary>
		public void Dispose()
		{
			Disposing();
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// 모든 리소스를 해제합니다.
		/// </summary>
		private void Disposing()
		{
			if (Reference != null)
			{
				// The COM wrapper is released, not just dropped, so that PowerPoint can exit while
				// this object waits for collection.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
				Reference = null;
			}
		}
		#endregion
		#region Deserialized()
		/// <summary>
		/// JSON 문자열에서 역직렬화를 수행한 직후에 호출됩니다.
		/// </summary>
		public override void Deserialized()
		{
			/// 특별히 어떤 작업도 필요하지 않습니다.
		}
		#endregion
		#region Check(CheckOperation _op, object _value)
		/// <summary>
		/// 현재 인스턴스와 다른 개체를 확인합니다.
		/// </summary>
		/// <param name="_op">비교에 사용할 연산식입니다.</param>
		/// <param name="_value">확인할 대상 개체입니다.</param>
		/// <returns>확인 결과를 반환합니다.</returns>
		public CheckModel.CheckList Check(CheckModel.CheckOperation _op, object _value)
		{
			CheckModel.CheckList Result = new CheckModel.CheckList();
			PlaceholderFormat Value = _value as PlaceholderFormat;

			switch (_op)
			{
				case CheckModel.CheckOperation.Equal:
					// An Equal check with no submitted placeholder fails as an ordinary wrong
					// answer, reporting the expected type against "없음".
					if (_value == null) return Result.Add("개체 틀", Type, "없음", "정답과 다릅니다.", false);
					// A non-null value of another class is recorded as an error rather than a
					// wrong answer.
					if (Value == null) return Result.AddError("개체 틀", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
					// Only Type is compared; ContainedType never takes part in grading.
					if (Type != Value.Type) Result.Add("개체 틀", Type, Value.Type, "정답과 다릅니다.", false);


					break;
				case CheckModel.CheckOperation.NotEqual:
					// For NotEqual, a missing placeholder satisfies the check at once.
					if (_value == null) return CheckModel.CheckList.True;
					if (Value == null) return Result.AddError("개체 틀", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
					if (Type == Value.Type) Result.Add("개체 틀", Type, Value.Type, "정답과 다르지 않습니다.", false);
					break;
				default: throw new CheckModel.CheckErrorException(_op);
			}
			return Result;
		}
		#endregion
		#region GetPropertyName(string _property)
		/// <summary>
		/// Json에 등록한 속성의 이름을 반환합니다.
		/// </summary>
		/// <param name="_property">속성의 이름입니다.</param>
		/// <returns>속성에 대해 현재 설정한 이름을 반환합니다.</returns>
		public string GetPropertyName(string _property)
		{
			if (PropertyNames.ContainsKey(_property)) return PropertyNames[_property];
			return _property;
		}
		#endregion
		#region Type
		/// <summary>
		/// 개체 틀 종류를 가져옵니다.
		/// </summary>
		public string Type
		{
			get {
				if (Reference == null) return GetProperty("Type") as string;
				// A failed COM read yields null, so Type can be null on either side, and the !=
				// comparison then treats two nulls as equal.
				return OfficeInterop.Common.GetCOMProperty((() => GetPlaceholderType(Reference.Type)), null); // 기본값은 null입니다.
			}
		}
		#endregion
		#region ContainedType
		/// <summary>
		/// 현재 개체 틀에 들어 있는 도형의 종류를 가져옵니다.
		/// </summary>
		public string ContainedType
		{
			get {
				if (Reference == null) return GetProperty("ContainedType") as string;
				return OfficeInterop.Common.GetCOMProperty((() => OfficeInterop.Shape.GetShapeType(Reference.ContainedType)), null); // 기본값은 null입니다.
			}
		}
		#endregion
		#region ToString()
		/// <summary>
		/// 이 인스턴스를 나타내는 문자열을 반환합니다.
		/// </summary>
		public override string ToString()
		{
			return Type;
		}
		#endregion

		/// <summary>
		/// 지정한 값에 해당하는 개체 틀 종류를 반환합니다.
		/// </summary>
		/// <param name="_type">개체 틀 종류를 가져옵니다.</param>
		/// <returns>지정한 값에 해당하는 개체 틀 종류의 이름을 반환합니다. 찾을 수 없는 이름이라면 값 그대로 반환합니다.</returns>
		public static string GetPlaceholderType(Microsoft.Office.Interop.PowerPoint.PpPlaceholderType _type)
		{
			switch (_type)
			{
				case Ppt.PpPlaceholderType.ppPlaceholderTitle: return "제목";
				case Ppt.PpPlaceholderType.ppPlaceholderSubtitle: return "부제목";
				case Ppt.PpPlaceholderType.ppPlaceholderBody: return "텍스트";
				case Ppt.PpPlaceholderType.ppPlaceholderObject: return "콘텐츠";
				case Ppt.PpPlaceholderType.ppPlaceholderVerticalTitle: return "세로 제목";
				case Ppt.PpPlaceholderType.ppPlaceholderVerticalBody: return "텍스트(세로)";
				case Ppt.PpPlaceholderType.ppPlaceholderVerticalObject: return "콘텐츠(세로)";
				case Ppt.PpPlaceholderType.ppPlaceholderDate: return "날짜";
				case Ppt.PpPlaceholderType.ppPlaceholderHeader: return "머리글";
				case Ppt.PpPlaceholderType.ppPlaceholderFooter: return "바닥글";
				case Ppt.PpPlaceholderType.ppPlaceholderMediaClip: return "미디어 클립";
				case Ppt.PpPlaceholderType.ppPlaceholderBitmap: return "비트맵";
				case Ppt.PpPlaceholderType.ppPlaceholderTable: return "표";
				case Ppt.PpPlaceholderType.ppPlaceholderChart: return "차트";
				// Org charts and charts both map to "차트", so the two kinds count as the same
				// answer.
				case Ppt.PpPlaceholderType.ppPlaceholderOrgChart: return "차트";
				case Ppt.PpPlaceholderType.ppPlaceholderPicture: return "그림";
				case Ppt.PpPlaceholderType.ppPlaceholderSlideNumber: return "슬라이드 번호";
				case Ppt.PpPlaceholderType.ppPlaceholderCenterTitle: return "중앙 제목";
				// A mixed type has no single name and maps to null, the same as a failed read.
				case Ppt.PpPlaceholderType.ppPlaceholderMixed: return null;
				// Unlisted values fall back to the enum member name, so the result is always a
				// string except for Mixed.
				default: return _type.ToString();
			}
		}

		#region PropertyNames
		/// <summary>
		/// Keys are the JSON property names and values are the display names used in messages;
		/// unknown keys come back unchanged.
		/// </summary>
		private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
		{
			{ "Type", "개체 틀 종류" },
			{ "ContainedType", "포함한 도형 종류" }
		};
		#endregion
	}
}
