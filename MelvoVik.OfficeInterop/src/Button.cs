#region Inclusions
using System;
using System.Linq;
#endregion

namespace MelvoVik
{
    // 푸쉬버튼, 라디오 버튼, 체크박스 컨트롤을 나타낸다
    /// <summary>
    /// Button from Win32 API
    /// </summary>
    public class Button : Window
    {
        #region Constants
        /// <summary>
        /// Button window class of Win32 API
        /// </summary>
        public new const string Class = "Button";
        /// <summary>
        /// Click Notify Code
        /// </summary>
        private const int BN_CLICKED = 0;
        /// <summary>
        /// Paint Notify Code
        /// </summary>
        private const int BN_PAINT = 1;
        /// <summary>
        /// Hilite Notify Code
        /// </summary>
        private const int BN_HILITE = 2;
        /// <summary>
        /// Unhilite Notify Code
        /// </summary>
        private const int BN_UNHILITE = 3;
        /// <summary>
        /// Disable Notify Code
        /// </summary>
        private const int BN_DISABLE = 4;
        /// <summary>
        /// Double-click Notify Code
        /// </summary>
        private const int BN_DOUBLECLICKED = 5;
        /// <summary>
        /// Pushed Notify Code
        /// </summary>
        private const int BN_PUSHED = 2;
        /// <summary>
        /// Unpushed Notify Code
        /// </summary>
        private const int BN_UNPUSHED = 3;
        /// <summary>
        /// Double-click Notify Code
        /// </summary>
        private const int BN_DBLCLK = 5;
        /// <summary>
        /// Focus Notify Code
        /// </summary>
        private const int BN_SETFOCUS = 6;
        /// <summary>
        /// Focus Notify Code
        /// </summary>
        private const int BN_KILLFOCUS = 7;
        #endregion

        #region 속성
        public int ID
        {
            get;
            private set;
        }
        #endregion

        #region Styles
        /// <summary>
        /// 푸쉬버튼, 체크박스, 라디오버튼 컨트롤 스타일
        /// </summary>
        public enum Styles : uint
        {
            /// <summary>
            /// 일반 푸쉬버튼.
            /// </summary>
            BS_PUSHBUTTON = 0x00000000,
            /// <summary>
            /// 그 대화 상자 중에서 기본 버튼으로 처리되는 푸쉬버튼.
            /// 키보드의 ENTER 키로 명령이 실행되고 커서 이동 키로 버튼의 포커스가 이동한다.
            /// </summary>
            BS_DEFPUSHBUTTON = 0x00000001,
            /// <summary>
            /// 두개(체크/체크 안됨)의 상태를 가지는 체크 박스
            /// </summary>
            BS_CHECKBOX = 0x00000002,
            /// <summary>
            /// 체크 박스의 체크 값이 클릭할 때마다 자동으로 토글되는 체크 박스
            /// 별도로 BM_SETCHECK 메시지를 보낼 필요가 없다.
            /// </summary>
            BS_AUTOCHECKBOX = 0x00000003,
            /// <summary>
            /// 하나(선택됨)의 상태를 가지는 라디오 버튼을 만든다.
            /// 같은 라디오 버튼 그룹으로 지정된 다른 컨트롤이 없다면, 이 라디오 버튼은
            /// 그 다음에 오는 WS_GROUP 스타일을 가지는 컨트롤 직전까지 포함되는 컨트롤만
            /// 같은 그룹으로 인식된다.
            /// </summary>
            BS_RADIOBUTTON = 0x00000004,
            /// <summary>
            /// 독립적인 정보를 상태를 표시하는 3가지 상태를 가지는 체크박스.
            /// </summary>
            BS_3STATE = 0x00000005,
            /// <summary>
            /// 기본적인 3 상태 체크 박스이고, 비활성 상태가 아니면 BS_3STATE 스타일에서
            /// 설명한 대로 체크 상태를 반복해서 클릭할 때마다 체크 상태를 변경한다.
            /// </summary>
            BS_AUTO3STATE = 0x00000006,
            /// <summary>
            /// 다른 버튼들을 포함할 사각 테두리를 만든다.
            /// </summary>
            BS_GROUPBOX = 0x00000007,
            BS_USERBUTTON = 0x00000008,
            /// <summary>
            /// 하나(선택됨)의 상태를 가지는 라디오 버튼을 만든다.
            /// 같은 라디오 버튼 그룹으로 지정된 다른 컨트롤이 없다면, 이 라디오 버튼은
            /// 그 다음에 오는 WS_GROUP 스타일을 가지는 컨트롤 직전까지 포함되는 컨트롤만
            /// 같은 그룹으로 인식된다.
            /// </summary>
            BS_AUTORADIOBUTTON = 0x00000009,
            BS_PUSHBOX = 0x0000000A,
            BS_OWNERDRAW = 0x0000000B,
            BS_TYPEMASK = 0x0000000F,
            BS_LEFTTEXT = 0x00000020,
            BS_TEXT = 0x00000000,
            BS_ICON = 0x00000040,
            BS_BITMAP = 0x00000080,
            BS_LEFT = 0x00000100,
            BS_RIGHT = 0x00000200,
            BS_CENTER = 0x00000300,
            BS_TOP = 0x00000400,
            BS_BOTTOM = 0x00000800,
            BS_VCENTER = 0x00000C00,
            BS_PUSHLIKE = 0x00001000,
            BS_MULTILINE = 0x00002000,
            BS_NOTIFY = 0x00004000,
            BS_FLAT = 0x00008000,
            BS_RIGHTBUTTON = BS_LEFTTEXT
        }
        #endregion
        #region 7.3.3 버튼 스타일 얻기

        /// <summary>
        /// 버튼 컨트롤의 스타일을 알아낸다.
        /// </summary>
        public Styles Style
        {
            // Only the low four bits select the button type; alignment and display flags are
            // masked off.
            get { return (Styles)(Win32.GetWindowStyle(Handle) & (uint)Styles.BS_TYPEMASK); }
        }

        #region 버튼 컨트롤의 배치 스타일 얻기
        /// <summary>
        /// 버튼의 텍스트를 컨트롤의 왼쪽에 배치한다.
        /// 라디오 버튼과 체크 박스는 기본으로 버튼의 왼쪽에 텍스트를 배치한다.
        /// 푸시버튼은 버튼의 안쪽에 텍스트를 배치한다.
        /// </summary>
        public bool IsLeftText
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_LEFTTEXT) == (uint)Styles.BS_LEFTTEXT; }
        }
        /// <summary>
        /// 버튼 컨트롤에 아이콘이 붙여있는 상태
        /// </summary>
        public bool HasIcon
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_ICON) == (uint)Styles.BS_ICON; }
        }
        /// <summary>
        /// 버튼 컨트롤에 비트맵이 보이는 상태
        /// </summary>
        public bool HasBitmap
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_BITMAP) == (uint)Styles.BS_BITMAP; }
        }
        public enum HorizontalAlignment
        {
            Left = 1,
            Right = 2,
            Center = 3
        };
        public HorizontalAlignment HAlign
        {
            get
            {
                // BS_CENTER covers bits 8 and 9, so shifting right by 8 maps 0x100, 0x200 and
                // 0x300 to Left 1, Right 2 and Center 3. A button with neither bit set yields 0,
                // which has no name in the enum.
                uint align = (Win32.GetWindowStyle(Handle) & ((uint)Styles.BS_CENTER)) >> 8;
                return (HorizontalAlignment)align;
            }
        }
        public enum VerticlaAlignment
        {
            Top = 4,
            Bottom = 8,
            Center = 12,
        }
        public VerticlaAlignment VAlign
        {
            get
            {
                // Shifting by 8 turns 0x400, 0x800 and 0xC00 into 4, 8 and 12, matching Top,
                // Bottom and Center. With no vertical bits the result is 0, which has no name in
                // the enum.
                uint align = (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_VCENTER) >> 8;
                return (VerticlaAlignment)align;
            }
        }
        #endregion

        #region 버튼 컨트롤의 표시 스타일 얻기

        /// <summary>
        /// 체크 박스나 라디오 버튼을 푸시버튼처럼 보이게 한다.
        /// </summary>
        public bool IsPushLike
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_PUSHLIKE) == (uint)Styles.BS_PUSHLIKE; }
        }
        /// <summary>
        /// 버튼의 텍스트가 여러 줄에 걸쳐 나타난다
        /// </summary>
        public bool IsMultiLine
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_MULTILINE) == (uint)Styles.BS_MULTILINE; }
        }
        /// <summary>
        /// 버튼이 자신에 대한 BN_CLICKED, BN_DBLCLK, BN_SETFOCUS 그리고 BN_KIILFOCUS
        /// 통지 코드를 보낸다.
        /// </summary>
        public bool IsNotify
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_NOTIFY) == (uint)Styles.BS_NOTIFY; }
        }
        /// <summary>
        /// 버튼 컨트롤을 2차원으로 그리고 마우스 커서가 버튼에 놓이면 테두리가
        /// 3차원으로 바뀐다. 라디오 버튼과 체크 박스 스타일과 함께 사용해야 효과가
        /// 있다.
        /// </summary>
        public bool IsFlat
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.BS_FLAT) == (uint)Styles.BS_FLAT; }
        }
        /// <summary>
        /// 버튼의 상자가 오른쪽에 붙은 옵션임을 표시(Radio/Checkbox)
        /// </summary>
        public bool IsRightButton
        {
            // BS_RIGHTBUTTON has the same value as BS_LEFTTEXT, so this reads the same bit.
            get { return IsLeftText; }
        }
        #endregion
        #endregion

        #region 생성자
        public Button(IntPtr handle, Window parent)
            : base(handle, parent)
        {
            // The control ID is read once, at construction, and Click sends it to the parent in
            // WM_COMMAND.
            ID = Win32.GetDlgCtrlID(Handle);
        }
        #endregion

        #region Event
        /// <summary>
        /// Message parameters for Button Controls
        /// </summary>
        private enum Event : uint
        {
            BM_GETCHECK = 0x00F0,
            BM_SETCHECK = 0x00F1,
            BM_GETSTATE = 0x00F2,
            BM_SETSTATE = 0x00F3,
            BM_SETSTYLE = 0x00F4,
            BM_CLICK = 0x00F5,
            BM_GETIMAGE = 0x00F6,
            BM_SETIMAGE = 0x00F7,
            BM_SETDONTCLICK = 0x00F8,
            BST_UNCHECKED = 0x0000,
            BST_CHECKED = 0x0001,
            BST_INDETERMINATE = 0x0002,
            BST_PUSHED = 0x0004,
            BST_FOCUS = 0x0008
        }
        #endregion

        /// <summary>
        /// With a parent, WM_COMMAND is sent to the parent carrying the control ID in the low word
        /// and BN_CLICKED (0) in the high word, with lParam 0. Without a parent, BM_CLICK is sent
        /// to the button itself.
        /// </summary>
        public void Click()
        {
            // 부모 창이 있는 경우
            if (Parent != null)
                Parent.SendMessage(Window.Event.WM_COMMAND, (0 | ID), 0);

            // 부모 창이 없는 경우
            else
                Win32.SendMessage(Handle, (uint)Event.BM_CLICK, 0, 0);
        }
    }
}
