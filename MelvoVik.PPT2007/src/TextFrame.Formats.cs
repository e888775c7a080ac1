namespace MelvoVik.PPT2007
{
    public partial class TextFrame
    {
        /// <summary>
        /// The font of the whole text range, wrapped by the shared Office font wrapper.
        /// </summary>
        private object CreateFont()
        {
            return new OfficeInterop.Font(Reference.TextRange.Font);
        }

        /// <summary>
        /// The paragraph format of the whole text range, wrapped by the shared Office wrapper.
        /// </summary>
        private object CreateParagraphFormat()
        {
            return new OfficeInterop.ParagraphFormat(Reference.TextRange.ParagraphFormat);
        }
    }
}
