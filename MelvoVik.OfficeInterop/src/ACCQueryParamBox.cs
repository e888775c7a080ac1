/*
 * Wraps an existing dialog window and checks that its children form an input box with message
 * text, an editable RichEdit20W for the value, and buttons. Any child that breaks the expected
 * layout makes the constructor throw InvalidCastException internally; the catch sets IsDialog to
 * false and leaves the child fields as they were. Only a fully matched dialog gets ClassName set
 * to Class. Caption, Message and Value then read or write the chosen children, and OK and Cancel
 * find a button by its caption and click it.
 */
#region Inclusions
using System;
using System.Collections.Generic;
#endregion

namespace MelvoVik
{
    // Win32 API 입력 상자
    /// <summary>
    /// 입력 상자
    /// </summary>
    public class ACCQueryParamBox : Win32Dialog, IInputBox
    {
        #region Constants
        /// <summary>
        /// ACCQueryParamBox window class
        /// </summary>
        public new const string Class = "#ACCQUERYPARAM";
        /// <summary>
        /// OK() and Cancel() compare a button's Text against these strings exactly, so a button
        /// with any other caption is never clicked.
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
            // wndMessage may be either a Static or a read-only RichEdit20W, whichever the
            // constructor's scan kept.
            get { return wndMessage.Text; }
        }
        /// <summary>
        /// Edit에 그려진 문자열
        /// </summary>
        public string Value
        {
            get { return richEdit.Text; }
            set { richEdit.Text = value; }
        }
        #endregion

        /// <summary>
        /// These are filled only by the constructor's scan of Children. They stay null when no
        /// suitable child was found.
        /// </summary>
        private Window wndMessage = null;
        private RichEdit20W richEdit = null;
        private List<Button> Buttons = new List<Button>();
        #region Constructor
        /// <summary>
        /// 이 생성자는 파라메터로 넘긴 핸들값으로 입력 상자를 찾아낸다.
        /// </summary>
        /// <param name="handle">입력 상자 핸들값</param>
        public ACCQueryParamBox(IntPtr handle, Window parent)
            : base(handle, parent)
        {
            // Every rejection path throws InvalidCastException, so the single catch below handles
            // every rejection.
            try
            {
                // 자식 창이 없다.
                if (!HasChild) throw new InvalidCastException();

                foreach (Window child in Children)
                {
                    switch (child.ClassName)
                    {
                        case "Static":
                            // Only the first visible Static is kept; later visible Statics are
                            // ignored and do not reject the dialog.
                            if (child.IsVisible && wndMessage == null)
                            {
                                wndMessage = child;
                            }
                            break;
                        case "RichEdit20W":
                            // A read-only RichEdit20W can replace a Static already held in
                            // wndMessage while richEdit is still empty. For example, a visible
                            // Static followed by a read-only RichEdit20W leaves the RichEdit20W as
                            // the message. Once both slots are set, further RichEdit20W children
                            // are ignored.
                            if (child.IsVisible && (wndMessage == null || richEdit == null))
                            {
                                RichEdit20W e = child as RichEdit20W;
                                if (e.IsReadOnly) wndMessage = e;
                                else richEdit = e;
                            }
                            break;
                        case "Button":
                            Button b = child as Button;
                            Buttons.Add(b);
                            break;
                        // Any child class not handled above rejects the whole dialog.
                        default:
                            throw new InvalidCastException();
                    }
                }

                // Both a message child and an editable value child are required.
                if (richEdit == null || wndMessage == null) throw new InvalidCastException();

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
        /// <summary>
        /// 대화 상자의 OK 버튼을 누른다.
        /// </summary>
        public void OK()
        {
            // Find returns the first button whose caption matches, or null, in which case nothing
            // happens.
            Button btnOK = Buttons.Find(btn => btn.Text == OK_BUTTON);
            if (btnOK != null)
                btnOK.Click();
        }
        /// <summary>
        /// 대화 상자의 Cancel 버튼을 누른다.
        /// </summary>
        public void Cancel()
        {
            Button btnCancel = Buttons.Find(btn => btn.Text == CANCEL_BUTTON);
            if (btnCancel != null)
                btnCancel.Click();
        }
        #endregion
    }
}
