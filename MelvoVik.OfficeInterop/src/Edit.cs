/*
 * Wraps a Win32 edit control. The constructor reads the window style once into Style, and Align
 * and the Is* properties decode that snapshot, so later style changes on the live control are not
 * seen. Text reads the control by asking for the text length and then fetching into a buffer one
 * longer. Setting Text sends WM_SETTEXT and turns null into an empty string. RichEdit20W derives
 * from this class and overrides Text.
 */
#region Inclusions
using System;
using System.Text;
#endregion

namespace MelvoVik
{
    // 편집 컨트롤
    /// <summary>
    /// Edit Control(Simple Text Edit Control)
    /// </summary>
    public class Edit : Window
    {
        #region 상수
        public new const string Class = "Edit";
        public const string RichEdit20A = "RichEdit20A";
        #endregion

        #region 스타일 열거체
        /// <summary>
        /// The low two bits hold the horizontal alignment (0, 1 or 2). Every other member is a
        /// single bit within the low 16 bits, which matches the mask applied in the constructor.
        /// </summary>
        public enum Styles
        {
            ES_LEFT = 0x0000,
            ES_CENTER = 0x0001,
            ES_RIGHT = 0x0002,
            ES_MULTILINE = 0x0004,
            ES_UPPERCASE = 0x0008,
            ES_LOWERCASE = 0x0010,
            ES_PASSWORD = 0x0020,
            ES_AUTOVSCROLL = 0x0040,
            ES_AUTOHSCROLL = 0x0080,
            ES_NOHIDESEL = 0x0100,
            ES_OEMCONVERT = 0x0400,
            ES_READONLY = 0x0800,
            ES_WANTRETURN = 0x1000,
            ES_NUMBER = 0x2000
        }
        #endregion

        #region 속성
        /// <summary>
        /// This holds the snapshot taken at construction, with the general window-style bits
        /// already masked off.
        /// </summary>
        protected Styles Style { get; private set; }
        public enum Alignment
        {
            // CS: {Styles.ES_LEFT, Styles.ES_CENTER, Styles.ES_RIGHT}
            Left = 0,
            Center = 1,
            Right = 2
        }
        /// <summary>
        /// ES_LEFT is zero, so alignment cannot be tested with HasFlag and is read from the two low
        /// bits instead.
        /// </summary>
        public Alignment Align
        {
            // For example, a style of 0x0802 (read-only, right-aligned) gives 0x0802 & 3 = 2,
            // which is Right.
            get { return (Alignment)((uint)Style & 3u); }
        }
        public bool IsMultiline
        {
            // Each flag tested here and below is a single nonzero bit, so HasFlag is true exactly
            // when that bit is set in the snapshot.
            get { return Style.HasFlag(Styles.ES_MULTILINE); }
        }
        public bool IsUppercase
        {
            get { return Style.HasFlag(Styles.ES_UPPERCASE); }
        }
        public bool IsLowercase
        {
            get { return Style.HasFlag(Styles.ES_LOWERCASE); }
        }
        public bool IsPassword
        {
            get { return Style.HasFlag(Styles.ES_PASSWORD); }
        }
        public bool IsAutoHScroll
        {
            get { return Style.HasFlag(Styles.ES_AUTOHSCROLL); }
        }
        public bool IsAutoVScroll
        {
            get { return Style.HasFlag(Styles.ES_AUTOVSCROLL); }
        }
        public bool IsNoHideSel
        {
            get { return Style.HasFlag(Styles.ES_NOHIDESEL); }
        }
        public bool IsOEMConvert
        {
            get { return Style.HasFlag(Styles.ES_OEMCONVERT); }
        }
        public bool IsReadOnly
        {
            get { return Style.HasFlag(Styles.ES_READONLY); }
        }
        public bool IsWantReturn
        {
            get { return Style.HasFlag(Styles.ES_WANTRETURN); }
        }
        public bool IsNumber
        {
            get { return Style.HasFlag(Styles.ES_NUMBER); }
        }
        public override string Text
        {
            get
            {
                // WM_GETTEXTLENGTH returns the character count without the terminating null.
                int capacity = SendMessage((uint)Window.Event.WM_GETTEXTLENGTH, 0, 0); // MFC는 문자열 길이 + 1한다.
                // The extra slot holds the terminator. For example, "abc" gives a length of 3 and
                // a capacity of 4.
                StringBuilder stringBuilder = new StringBuilder(capacity + 1);
                // Passing Capacity as the buffer size limits how many characters the control
                // writes, terminator included.
                Win32.SendMessage(Handle, (uint)Window.Event.WM_GETTEXT, stringBuilder.Capacity, stringBuilder);
                return stringBuilder.ToString();
            }
            set
            {
                // Null becomes an empty string, so setting null clears the control.
                string text = value == null ? string.Empty : value;
                Win32.SendMessage(Handle, (uint)Window.Event.WM_SETTEXT, text.Length, text);
            }
        }
        #endregion

        #region 메시지 매계변수 열거체
        private enum Event : uint
        {
            EM_GETSEL = 0x00B0,
            EM_SETSEL = 0x00B1,
            EM_GETRECT = 0x00B2,
            EM_SETRECT = 0x00B3,
            EM_SETRECTNP = 0x00B4,
            EM_SCROLL = 0x00B5,
            EM_LINESCROLL = 0x00B6,
            EM_SCROLLCARET = 0x00B7,
            EM_GETMODIFY = 0x00B8,
            EM_SETMODIFY = 0x00B9,
            EM_GETLINECOUNT = 0x00BA,
            EM_LINEINDEX = 0x00BB,
            EM_SETHANDLE = 0x00BC,
            EM_GETHANDLE = 0x00BD,
            EM_GETTHUMB = 0x00BE,
            EM_LINELENGTH = 0x00C1,
            EM_REPLACESEL = 0x00C2,
            EM_GETLINE = 0x00C4,
            EM_LIMITTEXT = 0x00C5,
            EM_CANUNDO = 0x00C6,
            EM_UNDO = 0x00C7,
            EM_FMTLINES = 0x00C8,
            EM_LINEFROMCHAR = 0x00C9,
            EM_SETTABSTOPS = 0x00CB,
            EM_SETPASSWORDCHAR = 0x00CC,
            EM_EMPTYUNDOBUFFER = 0x00CD,
            EM_GETFIRSTVISIBLELINE = 0x00CE,
            EM_SETREADONLY = 0x00CF,
            EM_SETWORDBREAKPROC = 0x00D0,
            EM_GETWORDBREAKPROC = 0x00D1,
            EM_GETPASSWORDCHAR = 0x00D2,
            EM_SETMARGINS = 0x00D3,
            EM_GETMARGINS = 0x00D4,
            EM_SETLIMITTEXT = EM_LIMITTEXT,
            EM_GETLIMITTEXT = 0x00D5,
            EM_POSFROMCHAR = 0x00D6,
            EM_CHARFROMPOS = 0x00D7,
            EM_SETIMESTATUS = 0x00D8,
            EM_GETIMESTATUS = 0x00D9
        }
        #endregion

        #region 생성자
        public Edit(IntPtr handle, Window parent = null)
            : base(handle, parent)
        {
            // The high word holds general window-style bits, and masking them off leaves only the
            // edit-control bits. For example, a style of 0x50010804 becomes 0x0804, which means
            // multiline and read-only.
            Style = (Styles)(Win32.GetWindowStyle(handle) & 0xffffu);
        }
        #endregion
    }
}
