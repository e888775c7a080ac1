using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public partial class Series : ChartElement
    {
        /// <summary>
        /// With no live COM object, the cached value is returned and Parent is never touched. A
        /// non-string cache entry yields null.
        /// </summary>
        public string DoughnutHoleSize => Reference == null ? GetProperty(nameof(DoughnutHoleSize)) as string : Common.GetCOMProperty(() => $"{Reference.Parent.DoughnutHoleSize}%", null);

        public string BubbleSize => Reference == null ? GetProperty(nameof(BubbleSize)) as string : Common.GetCOMProperty(() =>
        {
            // Only 1 selects the area wording. Every other SizeRepresents value is reported as
            // diameter.
            var sizeRepresents = Reference.Parent.SizeRepresents == 1 ? "(크기 배율: 거품 면적)" : "(크기 배율: 거품 지름)";
            // 음수 값 거품 표시 여부변수는, 1 과 호환이 되지 않기 때문에, 참 여부만 물어본다.
            var showNegativeBubbles = Reference.Parent.ShowNegativeBubbles ? ", 음수 값 거품 표시" : string.Empty;

            // Example output: "100(크기 배율: 거품 면적), 음수 값 거품 표시".
            return $"{Reference.Parent.BubbleScale}{sizeRepresents}{showNegativeBubbles}";
        }, null);

        public string MarkerStyle => Reference == null ? GetProperty(nameof(MarkerStyle)) as string : Common.GetCOMProperty(() =>
        {
            // The cast to int is needed because the dynamic COM value is matched against the
            // MarkerStyleCode values. Any code not listed, including 4 and 6, falls through to null
            // rather than throwing.
            switch ((int)Reference.MarkerStyle)
            {
                case (int)MarkerStyleCode.X: return "×";
                case (int)MarkerStyleCode.None: return "없음";
                case (int)MarkerStyleCode.Dot: return "\u00AD-";
                case (int)MarkerStyleCode.Dash: return "―";
                case (int)MarkerStyleCode.Automatic: return "자동";
                case (int)MarkerStyleCode.Square: return "■";
                case (int)MarkerStyleCode.Diamond: return "◆";
                case (int)MarkerStyleCode.Triangle: return "▲";
                case (int)MarkerStyleCode.Star: return "＊";
                case (int)MarkerStyleCode.Circle: return "●";
                case (int)MarkerStyleCode.Plus: return "＋";
                case (int)MarkerStyleCode.Picture: return "그림 파일";
            }

            return null;
        }, null);

    }
}
