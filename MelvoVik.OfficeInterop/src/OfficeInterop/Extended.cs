/*
 * Describes shape geometry and formatting settings so that an answer can be compared with a
 * submission, and turns Office enum values into the display labels used in check results.
 * ShapeNode holds a position and two optional points, and its Point type compares by exact
 * coordinates. SoftEdgeFormat either wraps a live COM soft-edge object or holds a stored label.
 * Its Check compares labels and reports the outcome through a CheckList. TextFrame and
 * ThreeDFormat are static lookups that fall back to the enum name for unmapped values, and
 * ThreeDFormat also folds rotation angles into a 0–360 range.
 */
using System;
using System.Collections.Generic;
using MelvoVik.CheckModel;
using Microsoft.Office.Core;


namespace MelvoVik.OfficeInterop
{
    // ------------------------------------------------------------
    public class ShapeNode : Jsonable
    {
        /// <summary>
        /// Position starts as a zero point, but Left and Right stay null, so ToString prints
        /// nothing after "LEFT:" and "RIGHT:" because string.Format writes null arguments as empty
        /// text.
        /// </summary>
        public ShapeNode()
        {
            this.Position = new Point();
            this.Left = null;
            this.Right = null;
        }

        /// <summary>
        /// Stores the three references as given without copying them, so a caller that later
        /// changes one of these Point objects also changes this node; null is accepted for any of
        /// them.
        /// </summary>
        public ShapeNode(Point _pos, Point _left, Point _right)
        {
            this.Position = _pos;
            this.Left = _left;
            this.Right = _right;
        }


        // Jsonable //////////////////////////////////////////////////

        public override void Deserialized() { }


        // Properties /////////////////////////////////////////////////

        public Point Position { get; set; }
        /// <summary>
        /// Left and Right may be null, so code that reads their coordinates must check for that
        /// first.
        /// </summary>
        public Point Left { get; set; }
        public Point Right { get; set; }

        // Object ////////////////////////////////////////////////////

        public override string ToString() { return string.Format("{0} - LEFT:{1}, RIGHT:{2}", Position, Left, Right); }

        // Extended : Point ///////////////////////////////////////

        public class Point : Jsonable
        {
            // Jsonable ////////////////////////////////////////////////

            public override void Deserialized() { }


            // Properties /////////////////////////////////////////////////

            public float x { get; set; }
            public float y { get; set; }


            /// <summary>
            /// A default point is the origin (0, 0), which is what the ShapeNode default
            /// constructor uses as its Position.
            /// </summary>
            public Point() { this.x = 0; this.y = 0; }
            public Point(float _x, float _y) { this.x = _x; this.y = _y; }


            // Overrides ////////////////////////////////////////////////

            public override bool Equals(object obj) { var p = obj as ShapeNode.Point; if ((object)p == null) return false; return p == this; }
            public override int GetHashCode() { return base.GetHashCode(); }
            /// <summary>
            /// Checks reference identity first, then uses object casts for the null test so that
            /// the check does not call this operator again and recurse without end. Coordinates are
            /// compared as exact floats with no tolerance, so (1, 2) and (1, 2.0001f) are unequal,
            /// while two distinct objects both at (1, 2) are equal.
            /// </summary>
            public static bool operator ==(Point _lhs, Point _rhs) { if (ReferenceEquals(_lhs, _rhs)) return true; if ((object)_lhs == null || (object)_rhs == null) return false; if (_lhs.x != _rhs.x) return false; if (_lhs.y != _rhs.y) return false; return true; }
            /// <summary>
            /// Defined as the negation of ==, so the null and reference rules above hold here as
            /// well.
            /// </summary>
            public static bool operator !=(Point _lhs, Point _rhs) { return !(_lhs == _rhs); }

            // Object ////////////////////////////////////////////////

            public override string ToString() { return string.Format("({0}, {1})", x, y); }
        }
    }
    // ------------------------------------------------------------

    // ------------------------------------------------------------
    public class SoftEdgeFormat : Jsonable, ISoftEdgeFormat, IDisposable, ICheckElement
    {
        /// <summary>
        /// Leaves Reference null, so Type falls back to whatever was stored under "Type" through
        /// the Jsonable property store.
        /// </summary>
        public SoftEdgeFormat() : base() { }
        /// <summary>
        /// Builds a detached instance that holds only the label, turned from the enum by GetStyle.
        /// For example, msoSoftEdgeType3 is stored as "5 포인트", and Type later returns that string
        /// without any COM access.
        /// </summary>
        internal SoftEdgeFormat(MsoSoftEdgeType _type) : base()
        {
            SetProperty("Type", GetStyle(_type));
        }
        /// <summary>
        /// Wraps a live COM object, and Type then reads from it on each access. A null argument is
        /// rejected at once rather than quietly producing a detached instance.
        /// </summary>
        public SoftEdgeFormat(Microsoft.Office.Core.SoftEdgeFormat _softedge) : base()
        {
            if (_softedge == null) throw new ArgumentNullException("_softedge");
            this.Reference = _softedge;
        }
        /// <summary>
        /// Runs only if Dispose was never called, so that the COM reference is still released when
        /// the object is collected.
        /// </summary>
        ~SoftEdgeFormat()
        {
            Disposing();
        }
        public void Dispose()
        {
            Disposing();
            // After an explicit Dispose the finalizer has nothing left to do, so it is taken off
            // the finalization queue.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Can be called more than once: Reference is cleared after release, so a second call from
        /// Dispose or the finalizer does nothing. After this, Type switches to the stored-property
        /// path, which on an instance built from a COM object yields null.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                // Decrements the runtime wrapper's reference count on the COM object. Once
                // released, the wrapped object must not be used through this instance again.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }


        // Jsonable ////////////////////////////////////////////////

        public override void Deserialized() { }


        // ICheckElement //////////////////////////////////////

        public MelvoVik.CheckModel.CheckList Check(MelvoVik.CheckModel.CheckOperation _op, object _value)
        {
            var checks = new CheckList(null);
            // The as-cast separates two cases: a null _value means nothing was submitted, while a
            // non-null _value that is not an ISoftEdgeFormat is a type mismatch.
            var value = _value as ISoftEdgeFormat;

            switch (_op)
            {
                case CheckOperation.Equal:
                    // For Equal, a missing submission is a failed check with expected "있음" and
                    // actual "없음". It is not treated as an error.
                    if (_value == null) return checks.Add("부드러운 가장자리", "있음", "없음", "비교 대상이 없습니다.", false);
                    // A wrong type is recorded through AddError rather than as a plain failed
                    // check, with the two runtime type names standing in for the expected and
                    // actual values.
                    if (value == null) return checks.AddError("부드러운 가장자리", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // Compares the label strings, not the enum values or the source objects. A
                    // COM-backed instance and a detached instance therefore match whenever their
                    // labels match, while "5 포인트" against "10 포인트" fails.
                    if (this.Type != value.Type) return checks.Add("부드러운 가장자리", this.Type, value.Type, "정답과 다릅니다.", false);
                    // Equal labels add nothing and fall through to return the list unchanged.
                    break;

                case CheckOperation.NotEqual:
                    // For NotEqual, a missing or differently typed value counts as a pass,
                    // because it cannot be equal to this setting.
                    if (_value == null) return CheckList.True;
                    if (value == null) return CheckList.True;
                    // Here the check fails when the types match, because NotEqual expects them to
                    // differ.
                    if (this.Type == value.Type) return checks.Add("부드러운 가장자리", this.Type, value.Type, "정답과 다르지 않습니다.", false);
                    // Different labels also fall through here with nothing added.
                    break;

                default:
                    // Only Equal and NotEqual are supported. Any other operation throws.
                    throw new CheckErrorException(_op);
            }

            // Returns the list built at the top; on the passing paths of both operations no entry
            // was added to it.
            return checks;
        }


        // Properties /////////////////////////////////////////////////

        private Microsoft.Office.Core.SoftEdgeFormat Reference = null;
        /// <summary>
        /// Has two sources: the live COM value while Reference is set, otherwise the stored "Type"
        /// property. Both give the same label strings, so Check can compare them directly.
        /// </summary>
        public string Type
        {
            get
            {
                // The as-cast means a stored value that is not a string reads as null rather than
                // throwing.
                if (Reference == null) return GetProperty("Type") as string;
                // Reads the COM Type on every access, with no caching, and maps it through
                // GetStyle; the read goes through Common.GetCOMProperty.
                return Common.GetCOMProperty(() => GetStyle(Reference.Type));
            }
        }
        /// <summary>
        /// Maps the six preset sizes and None to labels. Any other member, such as a mixed value,
        /// falls through to its enum name.
        /// </summary>
        public static string GetStyle(MsoSoftEdgeType _type)
        {
            switch (_type)
            {
                case MsoSoftEdgeType.msoSoftEdgeType1: return "1 포인트";
                case MsoSoftEdgeType.msoSoftEdgeType2: return "2.5 포인트";
                case MsoSoftEdgeType.msoSoftEdgeType3: return "5 포인트";
                case MsoSoftEdgeType.msoSoftEdgeType4: return "10 포인트";
                case MsoSoftEdgeType.msoSoftEdgeType5: return "25 포인트";
                case MsoSoftEdgeType.msoSoftEdgeType6: return "50 포인트";
                case MsoSoftEdgeType.msoSoftEdgeTypeNone: return "없음";
            }
            // The enum name keeps unmapped values visible in check results instead of turning them
            // into a blank or a shared label.
            return _type.ToString();
        }
    }
    // ------------------------------------------------------------

    // ------------------------------------------------------------
    public class TextFrame
    {
        /// <summary>
        /// Only center and none have labels; every other anchor returns its enum name, for example
        /// msoAnchorNone gives "없음" but any other member gives its own name.
        /// </summary>
        public static string GetHorizontalAnchor(MsoHorizontalAnchor _align)
        {
            switch (_align)
            {
                case MsoHorizontalAnchor.msoAnchorCenter: return "가운데";
                case MsoHorizontalAnchor.msoAnchorNone: return "없음";
            }
            return _align.ToString();
        }

        /// <summary>
        /// Top, middle and bottom are mapped, and the default branch returns the enum name for any
        /// other value.
        /// </summary>
        public static string GetVerticalAnchor(MsoVerticalAnchor _align)
        {
            switch (_align)
            {
                case MsoVerticalAnchor.msoAnchorTop: return "위쪽";
                case MsoVerticalAnchor.msoAnchorMiddle: return "가운데";
                case MsoVerticalAnchor.msoAnchorBottom: return "아래쪽";
                default: return _align.ToString();
            }
        }

        /// <summary>
        /// Vertical and VerticalFarEast share the same label, so once mapped, two shapes with these
        /// different orientations compare as equal.
        /// </summary>
        public static string GetOrientation(MsoTextOrientation _orientation)
        {
            switch (_orientation)
            {
                case MsoTextOrientation.msoTextOrientationHorizontal: return "가로";
                case MsoTextOrientation.msoTextOrientationHorizontalRotatedFarEast: return "세로형";
                case MsoTextOrientation.msoTextOrientationVertical: return "세로";
                case MsoTextOrientation.msoTextOrientationVerticalFarEast: return "세로";
                case MsoTextOrientation.msoTextOrientationUpward: return "270도 회전";
                case MsoTextOrientation.msoTextOrientationDownward: return "90도 회전";
            }
            return _orientation.ToString();
        }

        /// <summary>
        /// Covers the three sizing modes, and the default branch returns the enum name for anything
        /// else.
        /// </summary>
        public static string GetAutoSize(MsoAutoSize _autosize)
        {
            switch (_autosize)
            {
                case MsoAutoSize.msoAutoSizeNone: return "자동 맞춤 안 함";
                case MsoAutoSize.msoAutoSizeTextToFitShape: return "넘치면 텍스트 크기 조정";
                case MsoAutoSize.msoAutoSizeShapeToFitText: return "도형을 텍스트 크기에 맞춤";
                default: return _autosize.ToString();
            }
        }

        /// <summary>
        /// The switch has only a default branch, so the result is always the enum name.
        /// </summary>
        public static string GetWarpFormat(MsoWarpFormat _warp)
        {
            switch (_warp)
            {
                default: return _warp.ToString();
            }
        }

        /// <summary>
        /// Looks the effect up in Presets and uses the enum name when the key is absent. The mixed
        /// value is mapped to the same label as "none".
        /// </summary>
        public static string GetWordArtStyle(MsoPresetTextEffect _effect)
        {
            return Presets.ContainsKey(_effect) ? Presets[_effect] : _effect.ToString();
        }

        /// <summary>
        /// Same lookup pattern as GetWordArtStyle, over ShapePresets.
        /// </summary>
        public static string GetShape(MsoPresetTextEffectShape _shape)
        {
            return ShapePresets.ContainsKey(_shape) ? ShapePresets[_shape] : _shape.ToString();
        }

        /// <summary>
        /// Built once when the type is first used. A duplicate key in this initializer would throw
        /// during type initialization and make every TextFrame member fail, so each key must appear
        /// once.
        /// </summary>
        private static Dictionary<MsoPresetTextEffect, string> 
            Presets = new Dictionary<MsoPresetTextEffect, string>()
        {
            { MsoPresetTextEffect.msoTextEffect1, "채우기 - 텍스트 2, 윤곽선 - 배경 2" },
            { MsoPresetTextEffect.msoTextEffect2, "채우기 - 없음, 윤곽선 - 강조 2" },
            { MsoPresetTextEffect.msoTextEffect3, "채우기 - 흰색, 그림자" },
            { MsoPresetTextEffect.msoTextEffect4, "채우기 - 흰색, 윤곽선 - 강조 1" },
            { MsoPresetTextEffect.msoTextEffect5, "채우기 - 강조 3, 윤곽선 - 텍스트 2" },
            { MsoPresetTextEffect.msoTextEffect6, "채우기 - 투명 강조 1, 윤곽선 - 강조 1" },
            { MsoPresetTextEffect.msoTextEffect7, "채우기 - 없음, 윤곽선 - 강조 6, 네온 - 강조 6" },
            { MsoPresetTextEffect.msoTextEffect8, "채우기 - 텍스트 1, 안쪽 그림자" },
            { MsoPresetTextEffect.msoTextEffect9, "채우기 - 강조 1, 안쪽 그림자 - 강조 1" },
            { MsoPresetTextEffect.msoTextEffect10, "채우기 - 강조 3, 윤곽선 - 강조 3, 안쪽 그림자" },
            { MsoPresetTextEffect.msoTextEffect11, "채우기 - 흰색, 그라데이션 윤곽선 - 강조 1" },
            { MsoPresetTextEffect.msoTextEffect12, "채우기 - 강조 6, 그라데이션 윤곽선 - 강조 6" },
            { MsoPresetTextEffect.msoTextEffect13, "그라데이션 채우기 - 회색, 윤곽선 - 회색" },
            { MsoPresetTextEffect.msoTextEffect14, "그라데이션 채우기 - 강조 1" },
            { MsoPresetTextEffect.msoTextEffect15, "채우기 - 강조 2, 이중 윤곽선 - 강조 2" },
            { MsoPresetTextEffect.msoTextEffect16, "그라데이션 채우기 - 강조 1, 윤곽선 - 흰색, 네온 - 강조 2" },
            { MsoPresetTextEffect.msoTextEffect17, "그라데이션 채우기 - 강조 6, 안쪽 그림자" },
            { MsoPresetTextEffect.msoTextEffect18, "그라데이션 채우기 - 검정, 윤곽선 - 흰색, 바깥쪽 그림자" },
            { MsoPresetTextEffect.msoTextEffect19, "그라데이션 채우기 - 강조 1, 윤곽선 - 흰색" },
            { MsoPresetTextEffect.msoTextEffect20, "그라데이션 채우기 - 강조 4, 반사" },
            { MsoPresetTextEffect.msoTextEffectMixed, "없음" },
        };

        /// <summary>
        /// Has the same one-key-per-entry rule as Presets; values that are not listed fall back to
        /// the enum name in GetShape.
        /// </summary>
        private static Dictionary<MsoPresetTextEffectShape, string>
            ShapePresets = new Dictionary<MsoPresetTextEffectShape, string>()
        {
            { MsoPresetTextEffectShape.msoTextEffectShapeArchUpCurve, "위쪽 원호(모양)" },
            { MsoPresetTextEffectShape.msoTextEffectShapeArchDownCurve, "아래쪽 원호(모양)" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCircleCurve, "둥글게(모양)" },
            { MsoPresetTextEffectShape.msoTextEffectShapeButtonCurve, "버튼(모양)" },
            { MsoPresetTextEffectShape.msoTextEffectShapePlainText, "사각형" },
            { MsoPresetTextEffectShape.msoTextEffectShapeStop, "중지" },
            { MsoPresetTextEffectShape.msoTextEffectShapeTriangleUp, "삼각형" },
            { MsoPresetTextEffectShape.msoTextEffectShapeTriangleDown, "역삼각형" },
            { MsoPresetTextEffectShape.msoTextEffectShapeChevronUp, "갈매기형 수장" },
            { MsoPresetTextEffectShape.msoTextEffectShapeChevronDown, "역갈매기형 수장" },
            { MsoPresetTextEffectShape.msoTextEffectShapeRingInside, "고리 안쪽" },
            { MsoPresetTextEffectShape.msoTextEffectShapeRingOutside, "고리 바깥쪽" },
            { MsoPresetTextEffectShape.msoTextEffectShapeArchUpPour, "위쪽 원호(휘기)" },
            { MsoPresetTextEffectShape.msoTextEffectShapeArchDownPour, "아래쪽 원호(휘기)" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCirclePour, "둥글게(휘기)" },
            { MsoPresetTextEffectShape.msoTextEffectShapeButtonPour, "버튼(휘기)" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCurveUp, "휘어 올라가기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCurveDown, "휘어 내려가기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCanUp, "원통 위" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCanDown, "원통 아래" },
            { MsoPresetTextEffectShape.msoTextEffectShapeWave1, "물결 1" },
            { MsoPresetTextEffectShape.msoTextEffectShapeWave2, "물결 2" },
            { MsoPresetTextEffectShape.msoTextEffectShapeDoubleWave1, "이중 물결 1" },
            { MsoPresetTextEffectShape.msoTextEffectShapeDoubleWave2, "이중 물결 2" },
            { MsoPresetTextEffectShape.msoTextEffectShapeInflate, "팽창" },
            { MsoPresetTextEffectShape.msoTextEffectShapeDeflate, "수축" },
            { MsoPresetTextEffectShape.msoTextEffectShapeInflateBottom, "아래쪽 팽창" },
            { MsoPresetTextEffectShape.msoTextEffectShapeDeflateBottom, "아래쪽 수축" },
            { MsoPresetTextEffectShape.msoTextEffectShapeInflateTop, "위쪽 팽창" },
            { MsoPresetTextEffectShape.msoTextEffectShapeDeflateTop, "위쪽 수축" },
            { MsoPresetTextEffectShape.msoTextEffectShapeDeflateInflate, "수축 팽창" },
            { MsoPresetTextEffectShape.msoTextEffectShapeDeflateInflateDeflate, "수축 팽창 수축" },
            { MsoPresetTextEffectShape.msoTextEffectShapeFadeRight, "오른쪽 줄이기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeFadeLeft, "왼쪽 줄이기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeFadeUp, "위쪽 줄이기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeFadeDown, "아래쪽 줄이기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeSlantUp, "위로 기울기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeSlantDown, "아래로 기울기" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCascadeUp, "위로 계단식" },
            { MsoPresetTextEffectShape.msoTextEffectShapeCascadeDown, "아래로 계단식" },
        };
    }
    // ------------------------------------------------------------

    // ------------------------------------------------------------
    public class ThreeDFormat
    {
        /// <summary>
        /// These constants give callers fixed labels to compare against. CAMERA_NONE and
        /// CAMERA_USER_DEFINED equal the labels that CameraPresets assigns to the mixed and
        /// orthographic-front cameras.
        /// </summary>
        public const string EXTRUSION_TYPE_AUTO = "자동";
        public const string EXTRUSION_TYPE_CUSTOM = "임의의 색상";
        public const string CAMERA_NONE = "없음";
        public const string CAMERA_USER_DEFINED = "사용자 정의";


        /// <summary>
        /// Looks up BevelTypes and falls back to the enum name for values that are not listed.
        /// </summary>
        public static string GetBevelType(MsoBevelType _type)
        {
            return BevelTypes.ContainsKey(_type) ? BevelTypes[_type] : _type.ToString();
        }

        /// <summary>
        /// Several materials share a label, for example Matte and Matte2, so comparing by label
        /// treats them as the same.
        /// </summary>
        public static string GetMaterialPreset(MsoPresetMaterial _material)
        {
            return MaterialPresets.ContainsKey(_material) ? MaterialPresets[_material] : _material.ToString();
        }

        /// <summary>
        /// Mixed lighting gets the "none" label here, in the same way as the mixed entries of the
        /// other tables.
        /// </summary>
        public static string GetLightingPreset(MsoLightRigType _type)
        {
            return LightingPresets.ContainsKey(_type) ? LightingPresets[_type] : _type.ToString();
        }

        /// <summary>
        /// OrthographicFront maps to the same text as CAMERA_USER_DEFINED, so a check on that
        /// constant matches this preset.
        /// </summary>
        public static string GetCameraPreset(MsoPresetCamera _camera)
        {
            return CameraPresets.ContainsKey(_camera) ? CameraPresets[_camera] : _camera.ToString();
        }

        /// <summary>
        /// Maps a non-positive angle to its magnitude and a positive one to 360 minus it, then
        /// rounds to one decimal. For example, -30 gives 30, 30 gives 330 and 0 gives 0. Math.Round
        /// uses round-half-to-even by default.
        /// </summary>
        public static double GetRotationX(float _x) { return Math.Round(_x <= 0 ? -_x : 360 - _x, 1); }
        /// <summary>
        /// Unlike X and Z, keeps a non-negative angle and adds 360 to a negative one, so -30 gives
        /// 330 and 45.26 gives 45.3.
        /// </summary>
        public static double GetRotationY(float _y) { return Math.Round(_y >= 0 ? _y : 360 + _y, 1); }
        /// <summary>
        /// Uses the same folding as GetRotationX, so -90 gives 90 and 90 gives 270.
        /// </summary>
        public static double GetRotationZ(float _z) { return Math.Round(_z <= 0 ? -_z : 360 - _z, 1); }

        /// <summary>
        /// Keys must be unique. If one is duplicated, type initialization fails and with it every
        /// ThreeDFormat member, constants aside.
        /// </summary>
        private static Dictionary<MsoBevelType, string> BevelTypes = new Dictionary<MsoBevelType, string>()
        {
            { MsoBevelType.msoBevelNone, "없음" },
            { MsoBevelType.msoBevelCircle, "둥글게" },
            { MsoBevelType.msoBevelRelaxedInset, "낮은 수준의 경사" },
            { MsoBevelType.msoBevelCross, "십자형으로" },
            { MsoBevelType.msoBevelCoolSlant, "비스듬하게" },
            { MsoBevelType.msoBevelAngle, "각지게" },
            { MsoBevelType.msoBevelSoftRound, "부드럽게 둥글리기" },
            { MsoBevelType.msoBevelConvex, "볼록하게" },
            { MsoBevelType.msoBevelSlope, "급경사" },
            { MsoBevelType.msoBevelDivot, "디벗" },
            { MsoBevelType.msoBevelRiblet, "리블렛" },
            { MsoBevelType.msoBevelHardEdge, "딱딱한 가장자리" },
            { MsoBevelType.msoBevelArtDeco, "아트 데코" },
        };

        /// <summary>
        /// Numbered variants share their base label, so several keys map to one display string.
        /// </summary>
        private static Dictionary<MsoPresetMaterial, string> MaterialPresets = new Dictionary<MsoPresetMaterial, string>()
        {
            { MsoPresetMaterial.msoMaterialMatte, "무광택" },
            { MsoPresetMaterial.msoMaterialMatte2, "무광택" },
            { MsoPresetMaterial.msoMaterialWarmMatte, "부드러운 무광택" },
            { MsoPresetMaterial.msoMaterialPlastic, "플라스틱" },
            { MsoPresetMaterial.msoMaterialPlastic2, "플라스틱" },
            { MsoPresetMaterial.msoMaterialMetal, "금속" },
            { MsoPresetMaterial.msoMaterialMetal2, "금속" },
            { MsoPresetMaterial.msoMaterialDarkEdge, "진한 가장자리" },
            { MsoPresetMaterial.msoMaterialSoftEdge, "부드러운 가장자리" },
            { MsoPresetMaterial.msoMaterialFlat, "평면" },
            { MsoPresetMaterial.msoMaterialWireFrame, "와이어 프레임" },
            { MsoPresetMaterial.msoMaterialPowder, "파우더" },
            { MsoPresetMaterial.msoMaterialTranslucentPowder, "반투명 파우더" },
            { MsoPresetMaterial.msoMaterialClear, "투명하게" },
            { MsoPresetMaterial.msoPresetMaterialMixed, "없음" },
        };

        /// <summary>
        /// Unlisted rig types fall back to the enum name in GetLightingPreset.
        /// </summary>
        private static Dictionary<MsoLightRigType, string> LightingPresets = new Dictionary<MsoLightRigType, string>()
        {
            { MsoLightRigType.msoLightRigMixed, "없음" },
            { MsoLightRigType.msoLightRigThreePoint, "세 점" },
            { MsoLightRigType.msoLightRigBalanced, "균형있게" },
            { MsoLightRigType.msoLightRigSoft, "부드럽게" },
            { MsoLightRigType.msoLightRigHarsh, "거칠게" },
            { MsoLightRigType.msoLightRigFlood, "퍼지게" },
            { MsoLightRigType.msoLightRigContrasting, "대조적으로" },
            { MsoLightRigType.msoLightRigMorning, "아침" },
            { MsoLightRigType.msoLightRigSunrise, "일출" },
            { MsoLightRigType.msoLightRigSunset, "일몰" },
            { MsoLightRigType.msoLightRigChilly, "쌀쌀한" },
            { MsoLightRigType.msoLightRigFreezing, "얼어붙는" },
            { MsoLightRigType.msoLightRigFlat, "평면" },
            { MsoLightRigType.msoLightRigTwoPoint, "두 점" },
            { MsoLightRigType.msoLightRigGlow, "네온" },
            { MsoLightRigType.msoLightRigBrightRoom, "밝은 방" },
        };

        /// <summary>
        /// Only the presets listed here get labels; GetCameraPreset returns the enum name for any
        /// other camera.
        /// </summary>
        private static Dictionary<MsoPresetCamera, string> CameraPresets = new Dictionary<MsoPresetCamera, string>()
        {
            { MsoPresetCamera.msoPresetCameraMixed, "없음" },
            { MsoPresetCamera.msoCameraOrthographicFront, "사용자 정의" },
            { MsoPresetCamera.msoCameraIsometricLeftDown, "등각 왼쪽을 아래로" },
            { MsoPresetCamera.msoCameraIsometricRightUp, "등각 오른쪽을 위로" },
            { MsoPresetCamera.msoCameraIsometricTopUp, "등각 위쪽을 위로" },
            { MsoPresetCamera.msoCameraIsometricBottomDown, "등각 아래쪽을 아래로" },
            { MsoPresetCamera.msoCameraIsometricOffAxis1Left, "축 분리 1 왼쪽으로" },
            { MsoPresetCamera.msoCameraIsometricOffAxis1Right, "축 분리 1 오른쪽으로" },
            { MsoPresetCamera.msoCameraIsometricOffAxis1Top, "축 분리 1 위로" },
            { MsoPresetCamera.msoCameraIsometricOffAxis2Left, "축 분리 2 왼쪽으로" },
            { MsoPresetCamera.msoCameraIsometricOffAxis2Right, "축 분리 2 오른쪽으로" },
            { MsoPresetCamera.msoCameraIsometricOffAxis2Top, "축 분리 2 위로" },
            { MsoPresetCamera.msoCameraPerspectiveFront, "원근감(앞쪽)" },
            { MsoPresetCamera.msoCameraPerspectiveLeft, "원근감(왼쪽)" },
            { MsoPresetCamera.msoCameraPerspectiveRight, "원근감(오른쪽)" },
            { MsoPresetCamera.msoCameraPerspectiveBelow, "원근감(아래)" },
            { MsoPresetCamera.msoCameraPerspectiveAbove, "원근감(위)" },
            { MsoPresetCamera.msoCameraPerspectiveRelaxedModerately, "원근감(보통의 경사)" },
            { MsoPresetCamera.msoCameraPerspectiveRelaxed, "원근감(낮은 경사)" },
            { MsoPresetCamera.msoCameraPerspectiveContrastingLeftFacing, "원근감 대조적으로(왼쪽)" },
            { MsoPresetCamera.msoCameraPerspectiveContrastingRightFacing, "원근감 대조적으로(오른쪽)" },
            { MsoPresetCamera.msoCameraPerspectiveHeroicExtremeLeftFacing, "원근감 강조(왼쪽)" },
            { MsoPresetCamera.msoCameraPerspectiveHeroicExtremeRightFacing, "원근감 강조(오른쪽)" },
            { MsoPresetCamera.msoCameraObliqueTopLeft, "왼쪽 위 오블리크" },
            { MsoPresetCamera.msoCameraObliqueTopRight, "오른쪽 위 오블리크" },
            { MsoPresetCamera.msoCameraObliqueBottomLeft, "왼쪽 아래 오블리크" },
            { MsoPresetCamera.msoCameraObliqueBottomRight, "오른쪽 아래 오블리크" },
        };
    }
    // ------------------------------------------------------------
}
