/*
 * Wraps one PowerPoint 3-D format in one of two modes: live, where each property reads the COM
 * object in Reference, or detached, where Reference is null and each property returns the value
 * stored under its own name through GetProperty. Every setting is exposed as a display string, a
 * color or a nullable bool. Check compares these values with another IThreeDFormat and records
 * each mismatch in a CheckList. Dispose and the finalizer release the COM object, after which the
 * instance reads stored values.
 */
namespace MelvoVik.PPT2007
{
	public class ThreeDFormat : Jsonable, System.IDisposable, MelvoVik.OfficeInterop.IThreeDFormat
	{
		/// <summary>
		/// Null selects detached mode. Only the second constructor sets it, and Disposing clears
		/// it.
		/// </summary>
		Microsoft.Office.Interop.PowerPoint.ThreeDFormat Reference = null;

		/// <summary>
		/// Leaves Reference null, so every getter reads through GetProperty rather than COM.
		/// </summary>
		public ThreeDFormat()
		{

		}

		public ThreeDFormat(Microsoft.Office.Interop.PowerPoint.ThreeDFormat _threeD)
		{
			// Rejecting null here means live mode always has a COM object to read.
			if (_threeD == null) throw new System.ArgumentNullException(nameof(_threeD));
			this.Reference = _threeD;
		}

		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization.
		/// </summary>
		~ThreeDFormat()
		{
			this.Disposing();
		}

		public void Dispose()
		{
			this.Disposing();
			// Disposing has already released the COM object, so the finalizer has nothing left to
			// do.
			System.GC.SuppressFinalize(this);
		}

		private void Disposing()
		{
			if (this.Reference != null)
			{
				System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Reference);
				// Clearing the field makes a repeated call a no-op. Later property reads fall back
				// to GetProperty.
				this.Reference = null;
			}
		}

		/// <summary>
		/// Left empty because the getters read stored values on demand, so there is nothing to
		/// rebuild after loading.
		/// </summary>
		public override void Deserialized()
		{

		}

		/// <summary>
		/// For Equal, every mismatch is collected rather than stopping at the first. A null target
		/// yields one entry, and a target that is not an IThreeDFormat yields an error entry. For
		/// NotEqual, either of those cases returns True; otherwise the empty list is returned. Any
		/// other operation throws.
		/// </summary>
		public CheckModel.CheckList Check(CheckModel.CheckOperation _op, object _value)
		{
			CheckModel.CheckList r = new MelvoVik.CheckModel.CheckList((string)null);
			// This cast yields null both for a null argument and for a wrong type, so the two
			// checks below test _value and value separately.
			var value = _value as OfficeInterop.IThreeDFormat;

			switch(_op)
			{
				case CheckModel.CheckOperation.Equal:
					if (_value == null) return r.Add("3차원 서식", "있음", "없음", "비교 대상이 없습니다.", false);
					if (value == null) return r.AddError("3차원 서식", this.GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
					// Width and height are compared only when both bevel types match and are not
					// "없음". For example, two shapes with type "없음" and different insets produce no
					// entry.
					if (this.BevelTopType != value.BevelTopType) r.Add("위쪽 입체 효과", this.BevelTopType, value.BevelTopType, "정답과 다릅니다.", false);
					else if (this.BevelTopType != "없음")
					{
						if (this.BevelTopInset != value.BevelTopInset) r.Add("위쪽 입체 효과 너비", this.BevelTopInset, value.BevelTopInset, "정답과 다릅니다.", false);
						if (this.BevelTopDepth != value.BevelTopDepth) r.Add("위쪽 입체 효과 높이", this.BevelTopDepth, value.BevelTopDepth, "정답과 다릅니다.", false);
					}
					if (this.BevelBottomType != value.BevelBottomType) r.Add("아래쪽 입체 효과", this.BevelBottomType, value.BevelBottomType, "정답과 다릅니다.", false);
					else if (this.BevelBottomType != "없음")
					{
						if (this.BevelBottomInset != value.BevelBottomInset) r.Add("아래쪽 입체 효과 너비", this.BevelBottomInset, value.BevelBottomInset, "정답과 다릅니다.", false);
						if (this.BevelBottomDepth != value.BevelBottomDepth) r.Add("아래쪽 입체 효과 높이", this.BevelBottomDepth, value.BevelBottomDepth, "정답과 다릅니다.", false);
					}
					// Read into a local once, because each property access goes through COM in
					// live mode.
					var extrusionColor = this.ExtrusionColor;
					// Reuses the color's own Check and relabels its "색" entries. If only the other
					// side has a color, a single mismatch is recorded. If both are null, nothing
					// is recorded.
					if (extrusionColor != null) r.Add(extrusionColor.Check(_op, value.ExtrusionColor).ReplaceName("색", "깊이 색"));
					else if (value.ExtrusionColor != null) r.Add("깊이 색", "없음", "있음", "정답과 다릅니다.", false);
					if (this.Depth != value.Depth) r.Add("깊이", this.Depth, value.Depth, "정답과 다릅니다.", false);
					var contourColor = this.ContourColor;
					if (contourColor != null) r.Add(contourColor.Check(_op, value.ContourColor).ReplaceName("색", "외형선 색"));
					else if (value.ContourColor != null) r.Add("외형선 색", "없음", "있음", "정답과 다릅니다.", false);
					if (this.ContourWidth != value.ContourWidth) r.Add("외형선 크기", this.ContourWidth, value.ContourWidth, "정답과 다릅니다.", false);
					if (this.MaterialPreset != value.MaterialPreset) r.Add("표면 재질", this.MaterialPreset, value.MaterialPreset, "정답과 다릅니다.", false);
					if (this.LightingPreset != value.LightingPreset) r.Add("조명", this.LightingPreset, value.LightingPreset, "정답과 다릅니다.", false);
					if (this.LightAngle != value.LightAngle) r.Add("조명 각도", this.LightAngle, value.LightAngle, "정답과 다릅니다.", false);
					// X, Y and Z rotation and field of view matter only when both presets are
					// equal and are "사용자 정의". With a named preset, differing angles are not
					// reported.
					if (this.CameraPreset != value.CameraPreset) r.Add("3차원 회전 미리 설정", this.CameraPreset, value.CameraPreset, "정답과 다릅니다.", false);
					else if (this.CameraPreset == "사용자 정의")
					{
						if (this.RotationX != value.RotationX) r.Add("X 회전", this.RotationX, value.RotationX, "정답과 다릅니다.", false);
						if (this.RotationY != value.RotationY) r.Add("Y 회전", this.RotationY, value.RotationY, "정답과 다릅니다.", false);
						if (this.RotationZ != value.RotationZ) r.Add("Z 회전", this.RotationZ, value.RotationZ, "정답과 다릅니다.", false);
						if (this.FieldOfView != value.FieldOfView) r.Add("원근감", this.FieldOfView, value.FieldOfView, "정답과 다릅니다.", false);
					}
					if (this.ProjectText != value.ProjectText) r.Add("텍스트 3차원 회전 안 함", this.ProjectText, value.ProjectText, "정답과 다릅니다.", false);
					break;
				case CheckModel.CheckOperation.NotEqual:
					// A missing target or one of another type counts as unequal.
					if (_value == null) return CheckModel.CheckList.True;
					if (value == null) return CheckModel.CheckList.True;
					break;
				default:
					// Unsupported operations are reported by exception rather than by an entry in
					// the list.
					throw new CheckModel.CheckErrorException(_op);
			}

			return r;
		}

		public string BevelTopType
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("BevelTopType") as string;
				// The COM bevel enum is turned into a label by GetBevelType, which Check compares
				// against "없음".
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetBevelType(this.Reference.BevelTopType), null);
			}
		}

		public string BevelTopInset
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("BevelTopInset") as string;
				// Point values are formatted as "{0} pt", so 6 becomes "6 pt". Check compares
				// these strings, so stored values must use the same text.
				return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelTopInset), null);
			}
		}

		public string BevelTopDepth
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("BevelTopDepth") as string;
				return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelTopDepth), null);
			}
		}

		public string BevelBottomType
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("BevelBottomType") as string;
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetBevelType(this.Reference.BevelBottomType), null);
			}
		}

		public string BevelBottomInset
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("BevelBottomInset") as string;
				return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelBottomInset), null);
			}
		}

		public string BevelBottomDepth
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("BevelBottomDepth") as string;
				return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.BevelBottomDepth), null);
			}
		}

		public OfficeInterop.Color ContourColor
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("ContourColor") as OfficeInterop.Color;
				// The COM color format is converted by ColorFromColorFormat, so Check compares
				// Color objects.
				return OfficeInterop.Common.GetCOMProperty(() => PowerPoint.ColorFromColorFormat(this.Reference.ContourColor), null);
			}
		}

		public string ContourWidth
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("ContourWidth") as string;
				return OfficeInterop.Common.GetCOMProperty(() => string.Format("{0} pt", this.Reference.ContourWidth), null);
			}
		}

		public OfficeInterop.Color ExtrusionColor
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("ExtrusionColor") as OfficeInterop.Color;
				// An automatic extrusion color maps to Color.Auto without reading ExtrusionColor.
				// Only explicit colors are converted.
				return OfficeInterop.Common.GetCOMProperty(() => this.Reference.ExtrusionColorType == Microsoft.Office.Core.MsoExtrusionColorType.msoExtrusionColorAutomatic ? OfficeInterop.Color.Auto : PowerPoint.ColorFromColorFormat(this.Reference.ExtrusionColor), null);
			}
		}

		public string Depth
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("Depth") as string;
				// A mixed Perspective state reports "0 pt" instead of reading Depth.
				return OfficeInterop.Common.GetCOMProperty(() => this.Reference.Perspective == Microsoft.Office.Core.MsoTriState.msoTriStateMixed ? "0 pt" : string.Format("{0} pt", this.Reference.Depth), null);
			}
		}

		public string MaterialPreset
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("MaterialPreset") as string;
				// The COM material enum is converted to a label by GetMaterialPreset.
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetMaterialPreset(this.Reference.PresetMaterial), null);
			}
		}

		public string LightingPreset
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("LightingPreset") as string;
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetLightingPreset(this.Reference.PresetLighting), null);
			}
		}

		public string LightAngle
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("LightAngle") as string;
				// The angle is formatted with ToString and the current culture, so stored values
				// compare equal only if written the same way.
				return OfficeInterop.Common.GetCOMProperty(() => this.Reference.LightAngle.ToString(), null);
			}
		}

		public string CameraPreset
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("CameraPreset") as string;
				// Check compares this label against "사용자 정의" to decide whether to compare the
				// individual rotations.
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetCameraPreset(this.Reference.PresetCamera), null);
			}
		}

		public string RotationX
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("RotationX") as string;
				// The raw rotation passes through GetRotationX before formatting. The Y and Z
				// getters follow the same pattern.
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetRotationX(this.Reference.RotationX).ToString(), null);
			}
		}

		public string RotationY
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("RotationY") as string;
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetRotationY(this.Reference.RotationY).ToString(), null);
			}
		}

		public string RotationZ
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("RotationZ") as string;
				return OfficeInterop.Common.GetCOMProperty(() => OfficeInterop.ThreeDFormat.GetRotationZ(this.Reference.RotationZ).ToString(), null);
			}
		}

		public string FieldOfView
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("FieldOfView") as string;
				// This is null unless Perspective is msoTrue, so two shapes without perspective
				// compare equal here.
				return OfficeInterop.Common.GetCOMProperty(() => this.Reference.Perspective == Microsoft.Office.Core.MsoTriState.msoTrue ? this.Reference.FieldOfView.ToString() : null, null);
			}
		}

		public bool? ProjectText
		{
			get
			{
				if (this.Reference == null) return this.GetProperty("ProjectText") as bool?;
				// Only msoTrue gives true; msoFalse and mixed both give false. Detached mode
				// yields null when the stored value is missing or not a bool.
				return OfficeInterop.Common.GetCOMProperty(() => this.Reference.ProjectText == Microsoft.Office.Core.MsoTriState.msoTrue, null);
			}
		}
	}
}
