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
            // The cast to int is needed because the dynamic COM value is matched against integer
            // constants. Any code not listed, including 4 and 6, falls through to null rather than
            // throwing.
            switch ((int)Reference.MarkerStyle)
            {
                case -4168: return "×";
                case -4142: return "없음";
                case -4118: return "\u00AD-";
                case -4115: return "―";
                case -4105: return "자동";
                case 1: return "■";
                case 2: return "◆";
                case 3: return "▲";
                case 5: return "＊";
                case 8: return "●";
                case 9: return "＋";
                case -4147: return "그림 파일";
            }

            return null;
        }, null);

    }
}
