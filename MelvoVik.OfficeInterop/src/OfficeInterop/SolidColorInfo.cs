using MelvoVik.CheckModel;

namespace MelvoVik.OfficeInterop
{
    /// <summary>채우기> 단색</summary>
    public class SolidColorInfo : Jsonable, ICheckElement
    {
        /// <summary>색 값</summary>
        public Color Color { get; set; }
        /// <summary>투명도</summary>
        public int Transparency { get; set; }
        //================================================================================
        /// <summary>(추)색과 투명도 정보 초기화</summary>
        public SolidColorInfo()
        {
            // Color.None and zero transparency stand for a solid fill with no chosen colour yet.
            Color = Color.None;
            Transparency = 0;
        }
        /// <summary>(추)색 값</summary>
        public SolidColorInfo(Color _color, int _trans)
        {
            Color = _color;
            Transparency = _trans;
        }
        //================================================================================
        public override void Deserialized()
        {
            // A stored colour that is not a Color object leaves Color null, so Check would then
            // fail on it.
            Color = GetProperty("Color") as Color;
            Transparency = GetPropertyAsInt("Transparency", 0);
        }
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList r = new CheckList();

            var other = _value as SolidColorInfo;
            switch (_op)
            {
                // Equal requires a SolidColorInfo to compare with; a null or a different type is
                // reported once and the method returns at once.
                case CheckOperation.Equal:
                    if (_value == null)
                        return r.Add("단색", "있음", "없음", "비교 대상이 없습니다.");
                    else if (other == null)
                        return r.Add("단색", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    r.Add(Color.Check(_op, other.Color));
                    if (Transparency != other.Transparency) r.Add("투명도", Transparency, other.Transparency, "정답과 다릅니다.");
                    break;
                // NotEqual passes only when something differs, so the fill is reported just when
                // the colour check found no difference and the transparency is the same too.
                case CheckOperation.NotEqual:
                    if (other == null) break;
                    var color = Color.Check(_op, other.Color);
                    if (!(bool)color && Transparency == other.Transparency) r.Add("투명도", Transparency, other.Transparency, "정답과 다르지 않습니다.");
                    break;
                default:
                    throw new CheckErrorException(_op);
            }

            return r;
        }
        /// <summary>(재)색 이름 형식</summary>
        /// <returns>색 이름과 투명도</returns>
        public override string ToString()
        {
            string trans = string.Empty;
            // Fully transparent means no visible fill, so the colour name is not shown.
            if (Transparency == 100) return "채우기 없음";
            // For example, a red fill at 30 shows as the colour name followed by ", 투명도: 30%";
            // zero adds nothing.
            if (Transparency > 0) trans = string.Format(", 투명도: {0}%", Transparency);
            return Color.Name + trans;
        }
    }
}
