using MelvoVik;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ppt = Microsoft.Office.Interop.PowerPoint;

namespace MelvoVik.PPT2007
{
	/// <summary>
	/// 개체가 그림인지 확인합니다.
	/// </summary>
	/// <remarks>
	/// 시각 개체의 '그림'을 나타냅니다.
	/// </remarks>
	public class PictureFormat : Jsonable, IDisposable, CheckModel.ICheckElement, CheckModel.IPropertyProvider
	{
		#region Reference
		Ppt.PictureFormat Reference = null;
		#endregion
		#region 생성자
		/// <summary>
		/// PictureFormat 클래스의 새 인스턴스를 초기화합니다.
		/// </summary>
		public PictureFormat()
		{
		}
		/// <summary>
		/// Microsoft.Office.Interop.PowerPoint.PictureFormat 개체로 PictureFormat 클래스의 새 인스턴스를 초기화합니다.
		/// </summary>
		/// <param name="_picture">이 클래스 내에서 Microsoft.Office.Interop.PowerPoint.PictureFormat 개체를 대신할 Microsoft.Office.Interop.PowerPoint.PictureFormat 개체입니다.</param>
		public PictureFormat(Ppt.PictureFormat _picture)
		{
			if (_picture == null) throw new System.ArgumentNullException("_picture");
			Reference = _picture;
		}
		#endregion
		#region 파괴자 및 Dispose()
		/// <summary>
		/// PictureFormat 클래스 인스턴스를 제거하기 전에 관리되지 않는 리소스를 해제합니다.
		/// </summary>
		~PictureFormat()
		{
			// The finalizer and Dispose share one release path, and a second call does nothing
			// because Reference is cleared.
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
			PictureFormat Value = _value as PictureFormat;

			switch (_op)
			{
				case CheckModel.CheckOperation.Equal:
					// A missing picture is reported as "있음" against "없음".
					if (_value == null) return Result.Add("그림 서식", "있음", "없음", "정답과 다릅니다.", false);
					if (Value == null) return Result.AddError("그림 서식", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
					// Brightness and contrast must match exactly as floats, so any difference at
					// all fails.
					if (!Brightness.Equals(Value.Brightness)) Result.Add("밝기", Brightness, Value.Brightness, "정답과 다릅니다.", false);
					if (!Contrast.Equals(Value.Contrast)) Result.Add("대비", Contrast, Value.Contrast, "정답과 다릅니다.", false);
					// Cropping is graded with a tolerance, unlike brightness: each edge may differ
					// by up to 30, and only one report is added for all four edges. For example,
					// CropTop values of 10 and 35 differ by 25 and pass.
					float CTDifference = Math.Abs(CropTop - Value.CropTop);
					float CLDifference = Math.Abs(CropLeft - Value.CropLeft);
					float CRDifference = Math.Abs(CropRight - Value.CropRight);
					float CBDifference = Math.Abs(CropBottom - Value.CropBottom);
					// The message names no edge and gives no values, so the expected and actual
					// values are passed as null.
					if (CTDifference > 30 || CLDifference > 30 || CRDifference > 30 || CBDifference > 30) Result.Add("자르기 영역", null, null, "자르기 영역이 정답과 많이 다릅니다.", false);
					// TransparencyColor is compared only when the expected color is present, and its
					// result is relabelled from "색" to "투명색".
					MelvoVik.OfficeInterop.Color ExpectedTransparencyColor = TransparencyColor;
					if (ExpectedTransparencyColor != null) Result.Add(ExpectedTransparencyColor.Check(_op, Value.TransparencyColor).ReplaceName("색", "투명색"));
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
		#region Brightness
		/// <summary>
		/// 그림의 밝기를 가져옵니다.
		/// </summary>
		public float Brightness
		{
			get {
				if (Reference == null) return GetPropertyAsFloat("Brightness", 0f);
				// When the COM read fails, 0 is returned, which cannot be told apart from a real
				// value of 0.
				return (float)OfficeInterop.Common.GetCOMProperty(() => Reference.Brightness, 0f); // 기본값은 0입니다.
			}
		}
		#endregion
		#region Contrast
		/// <summary>
		/// 그림의 대비를 가져옵니다.
		/// </summary>
		public float Contrast
		{
			get {
				if (Reference == null) return GetPropertyAsFloat("Contrast", 0f);
				return (float)OfficeInterop.Common.GetCOMProperty(() => Reference.Contrast, 0f); // 기본값은 0입니다.
			}
		}
		#endregion
		#region CropTop
		/// <summary>
		/// 잘려 나간 그림의 위쪽 가장자리와 원래 그림의 위쪽 가장자리 간의 거리를 가져옵니다.
		/// </summary>
		public float CropTop
		{
			get {
				if (Reference == null) return GetPropertyAsFloat("CropTop", 0f);
				return (float)OfficeInterop.Common.GetCOMProperty(() => Reference.CropTop, 0f); // 기본값은 0입니다.
			}
		}
		#endregion
		#region CropLeft
		/// <summary>
		/// 잘려 나간 그림의 왼쪽 가장자리와 원래 그림의 왼쪽 가장자리 간의 거리를 가져옵니다.
		/// </summary>
		public float CropLeft
		{
			get {
				if (Reference == null) return GetPropertyAsFloat("CropLeft", 0f);
				return (float)OfficeInterop.Common.GetCOMProperty(() => Reference.CropLeft, 0f); // 기본값은 0입니다.
			}
		}
		#endregion
		#region CropRight
		/// <summary>
		/// 잘려 나간 그림의 오른쪽 가장자리와 원래 그림의 오른쪽 가장자리 간의 거리를 가져옵니다.
		/// </summary>
		public float CropRight
		{
			get {
				if (Reference == null) return GetPropertyAsFloat("CropRight", 0f);
				return (float)OfficeInterop.Common.GetCOMProperty(() => Reference.CropRight, 0f); // 기본값은 0입니다.
			}
		}
		#endregion
		#region CropBottom
		/// <summary>
		/// 잘려 나간 그림의 아래쪽 가장자리와 원래 그림의 아래쪽 가장자리 간의 거리를 가져옵니다.
		/// </summary>
		public float CropBottom
		{
			get {
				if (Reference == null) return GetPropertyAsFloat("CropBottom", 0f);
				return (float)OfficeInterop.Common.GetCOMProperty(() => Reference.CropBottom, 0f); // 기본값은 0입니다.
			}
		}
		#endregion
		#region TransparencyColor
		/// <summary>
		/// 선택한 그림의 투명색을 가져옵니다.
		/// </summary>
		public MelvoVik.OfficeInterop.Color TransparencyColor
		{
			get {
				if (Reference == null) return GetProperty("TransparencyColor") as MelvoVik.OfficeInterop.Color;
				return (MelvoVik.OfficeInterop.Color)OfficeInterop.Common.GetCOMProperty((() => {
					// int.MinValue from PowerPoint is turned into Color.None instead of being
					// converted as an RGB value.
					if (Reference.TransparencyColor == int.MinValue) return MelvoVik.OfficeInterop.Color.None;
					return MelvoVik.OfficeInterop.Color.CreateFrom(Reference.TransparencyColor, Microsoft.Office.Core.MsoThemeColorIndex.msoNotThemeColor);
				}), null); // 기본값은 null입니다.
			}
		}
		#endregion
		#region TranparentBackground
		/// <summary>
		/// 지정한 그림의 배경을 투명하게 설정했는지를 가져옵니다.
		/// </summary>
		public bool? TranparentBackground
		{
			get {
				// This property is read but never compared in Check.
				if (Reference == null) return GetProperty("TranparentBackground") as bool?;
				return (bool?)OfficeInterop.Common.GetCOMProperty((() => {
					// msoTriStateMixed maps to null, so a mixed state and a failed read look the
					// same.
					if (Reference.TransparentBackground == Microsoft.Office.Core.MsoTriState.msoTriStateMixed) return null;
					return Reference.TransparentBackground == Microsoft.Office.Core.MsoTriState.msoTrue;
				}), null); // 기본값은 null입니다.
			}
		}
		#endregion

		#region PropertyNames
		/// <summary>
		/// Only a "Type" entry exists here, so every picture property name is returned unchanged.
		/// </summary>
		private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
		{
			{ "Type", "개체 틀 종류" }
		};
		#endregion
	}
}
