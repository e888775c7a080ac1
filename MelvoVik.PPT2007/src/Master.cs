using System;
using System.Linq;
using System.Collections.Generic;
using Ppt = Microsoft.Office.Interop.PowerPoint;
using RT = Microsoft.Office.Core;

namespace MelvoVik.PPT2007
{
    
    /// <summary>
    /// Master class wrapping Microsoft Master object.
    /// </summary>
    public class Master : Jsonable, IDisposable, MelvoVik.CheckModel.IPropertyProvider, IShapeFinder
    {

        /// <summary>
        /// 파워포인트 원본 Master 개체
        /// </summary>
        private Ppt.Master Reference = null;

        #region Constructor

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public Master() { }

        /// <summary>
        /// 파워포인트 원본 슬라이드 마스터를 바탕으로 새로운 Master 개체를 생성합니다.
        /// </summary>
        /// <param name="_master">파워포인트 원본 Master 개체</param>
        internal Master(Ppt.Master _master)
        {
            // A wrapper is either live (Reference set) or rebuilt from JSON (Reference null), and
            // every getter branches on that. Rejecting null here keeps a live wrapper from
            // silently turning into a JSON-backed one.
            if (_master == null) throw new ArgumentNullException("_master");
            this.Reference = _master;
        }

        /// <summary>
        /// MelvoVik.PPT2007.Master 시그널 소멸자
        /// </summary>
        ~Master()
        {
            // The finalizer releases the COM reference if Dispose was never called. Disposing sets
            // Reference to null, so a second release is skipped.
            this.Disposing();
        }

        #endregion

        #region Public, Protected, Private Method

        #region IDispose Method

        /// <summary>
        /// 원본 파워포인트 개체 메모리를 해제합니다.
        /// </summary>
        public void Dispose()
        {
            this.Disposing();
            // Disposing already ran, so the finalizer is suppressed rather than left to run again.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 원본 파워포인트 개체 메모리를 해제합니다.
        /// </summary>
        private void Disposing()
        {
            if (this.Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.Reference);
                this.Reference = null;
            }
        }

        #endregion

        #region IJsonSerializable Method

        private static string[] RequiredProperties = { "Index" };

        /// <summary>
        /// Master 개체를 JSON 문자열로 직렬화 후 출력합니다.
        /// </summary>
        /// <param name="_properties">JSON에 출력하고자 하는 프로퍼티</param>
        /// <returns>object의 JSON 형식 문자열</returns>
        public override string Serialize(params string[] _properties)
        {
            // "Index" is always written even if the caller leaves it out. Distinct stops it from
            // appearing twice when the caller already asked for it.
            return base.Serialize(_properties.Concat(RequiredProperties).Distinct().ToArray());
        }

        /// <summary>
        /// Master 개체의 JSON 역직렬화가 완료된 후 콜백 메서드입니다.
        /// </summary>
        public override void Deserialized()
        {
            // NOTHING
        }

        #endregion

        /// <summary>
        /// JSON 프로퍼티 이름을 UI 프로퍼티 이름으로 변환합니다.
        /// </summary>
        /// <param name="_property">JSON 프로퍼티</param>
        /// <returns>변환된 UI 표현 프로퍼티 이름</returns>
        public string GetPropertyName(string _property)
        {
            // Names with no UI label come back unchanged, so an unknown property still shows up
            // under its JSON name.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        private static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Name", "이름" }
        };

        #region Helper Method

        /// <summary>
        /// 지정된 조건에 만족하는 Shape 객체를 반환합니다.
        /// </summary>
        /// <param name="_method">비교 조건 프로퍼티</param>
        /// <param name="_value">비교 값</param>
        /// <param name="_orderBy">
        /// 검색 값 정렬 옵션
        /// ASCENDING (X, Y, Z)
        /// </param>
        /// <returns>지정된 조건에 만족하는 Shape 객체 리스트</returns>
        public List<Shape> FindShapes(string _method, string _value, string _orderBy)
        {
            // A JSON-backed master has no live shapes, so this returns null rather than an empty
            // list. Callers must tell apart null (not live) from empty (no match).
            if (this.Reference == null) return null;

            List<Shape> match = new List<Shape>();

            if (_method != null && _value != null)
            {
                Type type = typeof(Shape);
                var prop = type.GetProperty(_method);
                // A property name that Shape does not have gives an empty result, not an error.
                if (prop == null) return match;

                FindCondition[] conditions = FindCondition.CreateFrom(_value);

                foreach (var item in this.Shapes)
                {
                    // Values are compared as text. A null value means the shape is skipped, never
                    // matched.
                    object obj = prop.GetValue(item, null);
                    string value = obj == null ? null : Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture);
                    if (value == null) continue;

                    if (FindCondition.IsCorrect(value, conditions)) match.Add(item);
                }
            }
            else
            {
                // With no condition, every shape matches, group children included.
                match.AddRange(this.Shapes);
            }

            if (_orderBy != null)
            {
                // Sorting is ascending only. Any key other than X, Y or Z (case-insensitive)
                // leaves the shapes in enumeration order. List.Sort is not stable, so shapes with
                // equal keys may swap places.
                switch (_orderBy.ToUpper())
                {
                    case "X":
                        match.Sort((_lhs, _rhs) =>
                        {
                            if (_lhs.Left < _rhs.Left) return -1;
                            else if (_lhs.Left > _rhs.Left) return 1; 
                            else return 0;
                        });
                        break;
                    case "Y":
                        match.Sort((_lhs, _rhs) =>
                        {
                            if (_lhs.Top < _rhs.Top) return -1;
                            else if (_lhs.Top > _rhs.Top) return 1;
                            else return 0;
                        });
                        break;
                    case "Z":
                        match.Sort((_lhs, _rhs) =>
                        {
                            if (_lhs.ZOrderPosition < _rhs.ZOrderPosition) return -1;
                            else if (_lhs.ZOrderPosition > _rhs.ZOrderPosition) return 1;
                            else return 0;
                        });
                        break;
                }
            }

            return match;
        }

        /// <summary>
        ///  지정된 개체가 참여한 에니메이션 중 첫 번째 객체 정보입니다.
        /// </summary>
        /// <param name="_shape">에니메이션에 참여한 개체</param>
        /// <returns>에니메이션 순서, 해당 파워포인트 개체</returns>
        public Animation GetAnimation(Shape _shape)
        {
            List<Animation> animations = new List<Animation>();

            Ppt.TimeLine timeline = this.Reference.TimeLine;
            // Effect collections are 1-based.
            for (int i = 1; i <= timeline.MainSequence.Count; i++)
            {
                Ppt.Effect eff = timeline.MainSequence[i];
                // Effects with no shape are skipped.
                if (eff.Shape == null) continue; // 바로 상위 목록 항목 처리 됨

                // Shapes are matched by name, so two shapes sharing a name share animations.
                if (eff.Shape.Name == _shape.Name) animations.Add(new Animation(i, eff));
            }

            // The index passed to Animation is the position within its own sequence. Interactive
            // sequences restart at 1, so an index alone does not say which sequence it came from.
            foreach (Ppt.Sequence item in timeline.InteractiveSequences)
            {
                for (int i = 1; i <= item.Count; i++)
                {
                    Ppt.Effect eff = item[i];
                    if (eff.Shape == null) continue; // 바로 상위 목록 항목 처리 됨

                    if (eff.Shape.Name == _shape.Name) animations.Add(new Animation(i, eff));
                }
            }

            if (animations.Count == 0) return null;

            // Main-sequence matches are added first, so they win over interactive ones.
            return animations.First();
        }

        #endregion

        #region Shape 생성자 Helper Method

        internal static string GetBackgroundStyle(RT.MsoBackgroundStyleIndex _style)
        {
            switch(_style)
            {
                case RT.MsoBackgroundStyleIndex.msoBackgroundStyleNotAPreset: return "없음";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset1: return "스타일 1";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset2: return "스타일 2";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset3: return "스타일 3";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset4: return "스타일 4";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset5: return "스타일 5";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset6: return "스타일 6";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset7: return "스타일 7";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset8: return "스타일 8";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset9: return "스타일 9";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset10: return "스타일 10";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset11: return "스타일 11";
                case RT.MsoBackgroundStyleIndex.msoBackgroundStylePreset12: return "스타일 12";
                // A mixed style has no single preset, so it maps to null. Unknown values fall
                // through to the enum name.
                case RT.MsoBackgroundStyleIndex.msoBackgroundStyleMixed: return null;
                default: return _style.ToString();
            }
        }

        #endregion

        #endregion

        #region IPropertyProvider Method

        /// <summary>
        /// 원본 파워포인트 개체의 마스터 이름
        /// </summary>
        public string Name
        {
            get
            {
                if (this.Reference == null) return GetProperty("Name") as string;

                return this.Reference.Name;
            }
        }

        /// <summary>
        /// 원본 파워포인트 개체의 배경 스타일
        /// </summary>
        public string BackgroundStyle
        {
            get
            {
                if (this.Reference == null) return GetProperty("BackgroundStyle") as string;

                // msoBackgroundStyleMixed 인 경우 에러 발생, 두 배경 스타일이 혼합된 경우. 기본 스타일은 존재하지 않음.
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(delegate { return GetBackgroundStyle(this.Reference.BackgroundStyle); }, null);
            }
        }

        /// <summary>
        /// 원본 파워포인트 개체의 머리글 바닥글 설정
        /// </summary>
        public HeadersFooters HeadersFooters
        {
            get
            {
                if (this.Reference == null) return GetProperty("HeadersFooters") as HeadersFooters;

                // A new wrapper is created on every read. Each one holds its own COM reference
                // until disposed or finalized.
                return MelvoVik.OfficeInterop.Common.GetCOMProperty(
                    delegate { return new HeadersFooters(this.Reference.HeadersFooters); }, null);
            }
        }

        /// <summary>
        /// Shape 개체 리스트
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<Shape> Shapes
        {
            get
            {
                // A JSON-backed master yields no shapes, since shapes are not serialized.
                if (this.Reference == null) yield break;

                foreach (Ppt.Shape item in this.Reference.Shapes)
                {
                    Shape shape = Shape.Create(this, item);
                    yield return shape;

                    // A group is yielded first, then its members from shape.Shapes, so members
                    // appear right after their group.
                    if (shape.IsGroup == false) continue;

                    foreach (var child in shape.Shapes) yield return child;
                }
            }
        }

        /// <summary>
        /// Layout 개체 리스트
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public IEnumerable<Layout> Layouts
        {
            get
            {
                if (this.Reference == null) yield break;

                // Each enumeration creates new Layout wrappers over the live custom layouts.
                foreach (Ppt.CustomLayout layout in this.Reference.CustomLayouts)
                {
                    yield return new Layout(layout);
                }
            }
        }

        #endregion
    }
}
