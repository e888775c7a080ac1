/*
 * An input box: caption, message, an editable value, then OK or Cancel.
 */
namespace MelvoVik
{
    // 입력 상자
    public interface IInputBox
    {
        string Caption { get; }
        string Message { get; }
        string Value { get; set; }

        void OK();
        void Cancel();
    }
}
