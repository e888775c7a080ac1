using MelvoVik.CheckModel;

namespace MelvoVik.OfficeInterop
{
    /// <summary>채우기>그라데이션</summary>
    public class GradientInfo : Jsonable, ICheckElement
    {
        /// <summary>색 정보</summary>
        public object Color { get; set; }
        /// <summary>그라데이션 범위</summary>
        public string From { get; set; }
        //================================================================================
        /// <summary>(추)그라데이션 정보 없음</summary>
        public GradientInfo()
        {
            //색 정보
            Color = "없음";
            //적용 범위
            From = "없음";
        }
        /// <summary>(추)미리 정의된 그라데이션 색</summary>
        /// <param name="_preset">색 이름</param>
        public GradientInfo(string _preset, string _from)
        {
            // Color holds a single preset name here, but a string array in the other constructor,
            // which is why the property is typed object.
            Color = _preset;    //미리 정의된 그라데이션 색
            From = _from;       //적용 범위
        }
        /// <summary>(추)임의의 그라데이션 색</summary>
        /// <param name="_colors">색 목록</param>
        public GradientInfo(string[] _colors, string _from)
        {
            Color = _colors;    //임의의 그라데이션 색
            From = _from;       //적용 범위
        }
        //================================================================================
        public override void Deserialized()
        {
            // Color is read without a cast because stored data may hold either a preset name or a
            // list of colours.
            Color = GetProperty("Color");
            From = GetProperty("From") as string;
        }
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList r = new CheckList();

            var other = _value as GradientInfo;
            switch (_op)
            {
                // After presence and type, the colours (a preset name or a list of stops) and the
                // range are compared.
                case CheckOperation.Equal:
                    if (_value == null)
                        return r.Add("그라데이션", "있음", "없음", "비교 대상이 없습니다.");
                    else if (other == null)
                        return r.Add("그라데이션", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    r.Add(BaseAction.Check("그라데이션 색", _op, Color, other.Color));
                    r.Add(BaseAction.Check("그라데이션 범위", _op, From, other.From));
                    break;
                // NotEqual adds no result, so a gradient is never reported as too similar.
                case CheckOperation.NotEqual:
                    break;
                default:
                    throw new CheckErrorException(_op);
            }

            return r;
        }
        //================================================================================
        /// <summary>색 번호</summary>
        private static string[] ColorIndex = new string[] { "없음", "기본 설정 색", "임의의 색" };
    }
}
