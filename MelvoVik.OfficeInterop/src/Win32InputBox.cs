/*
 * Recognizes a dialog whose children are at most one Static, exactly one Edit, and any number of
 * Buttons. Any other child class, or a second Static or Edit, throws InvalidCastException
 * internally. The catch then sets IsDialog to false, and ClassName keeps its value. On success
 * ClassName becomes Class, Message reads the Static, Value reads and writes the Edit, and OK and
 * Cancel click a button matched by caption.
 */
#region Inclusions
using System;
using System.Collections.Generic;
#endregion

namespace MelvoVik
{
    // Win32 API Text Input Box (이하: 텍스트박스)
    /// <summary>
    /// 텍스트박스 / Static, Edit, Button(2)
    /// </summary>
    public class Win32InputBox : Win32Dialog, IInputBox
    {
        #region Constants
        /// <summary>
        /// Class name of Win32InputBox
        /// </summary>
        public new const string Class = "#W32INPUT";
        /// <summary>
        /// Buttons are matched by exact caption against these strings, not by control ID.
        /// </summary>
        private const string OK_BUTTON = "확인";
        private const string CANCEL_BUTTON = "취소";
        private const int ID_OK = 1;
        private const int ID_CANCEL = 2;
        public enum Event : uint
        {
            DM_GETDEFID = 0x0400,
        }
        #endregion

        #region 속성
        /// <summary>
        /// 대화 상자의 제목 표시줄의 텍스트
        /// </summary>
        public string Caption
        {
            get { return Text; }
        }
        /// <summary>
        /// 대화 상자에 표시된 메시지 문자열
        /// </summary>
        public string Message
        {
            // StaticMessage stays null when the dialog had no Static child, because only the Edit
            // is required.
            get { return StaticMessage.Text; }
        }
        /// <summary>
        /// Edit에 그려진 문자열
        /// </summary>
        public string Value
        {
            // Value goes through Edit.Text, so setting null clears the edit box.
            get { return EditBox.Text; }
            set { EditBox.Text = value; }
        }
        #endregion

        private Static StaticMessage = null;
        private Edit EditBox = null;
        private List<Button> Buttons = new List<Button>();
        #region Constructor
        /// <summary>
        /// 이 생성자는 파라메터로 넘긴 핸들값으로 입력 상자를 찾아낸다.
        /// </summary>
        /// <param name="handle">입력 상자 핸들값</param>
        public Win32InputBox(IntPtr handle, Window parent)
            : base(handle, parent)
        {
            try
            {
                // 자식 창이 없다.
                if (!HasChild) throw new InvalidCastException();

                // These counters limit the dialog to at most one Static and one Edit. A second
                // child of either class rejects the whole dialog.
                int staticCount = 0, editCount = 0;
                foreach (Window child in Children)
                {
                    switch (child.ClassName)
                    {
                        case "Static":
                            if (staticCount == 1) throw new InvalidCastException();
                            staticCount++;
                            Static s = child as Static;
                            StaticMessage = s;
                            break;
                        case "Edit":
                            if (editCount == 1) throw new InvalidCastException();
                            editCount++;
                            Edit e = child as Edit;
                            EditBox = e;
                            break;
                        case "Button":
                            Button b = child as Button;
                            Buttons.Add(b);
                            break;
                        default:
                            // Any other child class rejects the dialog.
                            throw new InvalidCastException();
                    }
                }

                // Only the Edit is mandatory; a dialog without a Static is still accepted.
                if (EditBox == null) throw new InvalidCastException();

                // ClassName is relabelled only after every check has passed.
                ClassName = Class;
            }
            catch (InvalidCastException)
            {
                IsDialog = false;
            }
        }
        #endregion

        #region Operations
        public void OK()
        {
            // Find returns the first matching button or null; when no button matches, nothing is
            // clicked.
            Button btnOK = Buttons.Find(btn => btn.Text == OK_BUTTON);
            if (btnOK != null)
                btnOK.Click();
        }

        public void Cancel()
        {
            Button btnCancel = Buttons.Find(btn => btn.Text == CANCEL_BUTTON);
            if (btnCancel != null)
                btnCancel.Click();
        }
        #endregion
    }
}
