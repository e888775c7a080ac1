/*
 * A message box with a caption and message, closed by one of seven button actions.
 */
namespace MelvoVik
{
    // 메시지 박스
    public interface IMessageBox
    {
        string Caption { get; }
        string Message { get; }

        void OK();
        void Cancel();
        void Abort();
        void Retry();
        void Ignore();
        void Yes();
        void No();
    }
}
