#region Inclusions
using System;
#endregion

namespace MelvoVik
{
    // MessageBoxW 메시지 박스
    public class NUIDialog : Window, IMessageBox
    {
        public new const string Class = "NUIDialog";
        public string Caption
        {
            get { return Text; }
        }

        public string Message
        {
            // This dialog exposes no message text; callers always get null.
            get { return null; }
        }

        // Constructor
        public NUIDialog(IntPtr handle, Window parent)
            : base(handle, parent)
        {
        }
        // Operations
        // 메시지 박스 버튼 단축키
        // 1. OK: Enter
        // 2. Cancel: ESCAPE
        // 3. Abort: A
        // 4. Retry: R
        // 5. Ignore: I
        // 6. Yes: Y
        // 7. No: N

        // Click'OK' Button of this MessageBox.
        public void OK()
        {
            // Each button is chosen through its keyboard shortcut, sent to the dialog window,
            // rather than by finding the button control. The matching button must exist for the
            // key to have an effect.
            SendKey(Win32.VKey.RETURN);
        }
        // Click'Cancel' Button of this MessageBox.
        public void Cancel()
        {
            SendKey(Win32.VKey.ESCAPE);
        }
        // Click'Abort' Button of this MessageBox.
        public void Abort()
        {
            SendKey(Win32.VKey.KEY_A);
        }
        // Click'Retry' Button of this MessageBox.
        public void Retry()
        {
            SendKey(Win32.VKey.KEY_R);
        }
        // Click'Ignore' Button of this MessageBox.
        public void Ignore()
        {
            SendKey(Win32.VKey.KEY_I);
        }
        // Click'Yes' Button of this MessageBox.
        public void Yes()
        {
            SendKey(Win32.VKey.KEY_Y);
        }
        // Click'No' Button of this MessageBox.
        public void No()
        {
            SendKey(Win32.VKey.KEY_N);
        }
    }
}
