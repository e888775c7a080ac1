#region Inclusions
using System;

#endregion

namespace MelvoVik
{
    // 정적 컨트롤
    public class Static : Window
    {
        public new const string Class = "Static";
        private const int STN_CLICKED = 0;
        private const int STN_DBLCLK = 1;
        private const int STN_ENABLE = 2;
        private const int STN_DISABLE = 3;

        #region 스타일 열거체
        // 정적 컨트롤의 스타일
        public enum Styles
        {
            SS_LEFT = 0x00000000,
            SS_CENTER = 0x00000001,
            SS_RIGHT = 0x00000002,
            SS_ICON = 0x00000003,
            SS_BLACKRECT = 0x00000004,
            SS_GRAYRECT = 0x00000005,
            SS_WHITERECT = 0x00000006,
            SS_BLACKFRAME = 0x00000007,
            SS_GRAYFRAME = 0x00000008,
            SS_WHITEFRAME = 0x00000009,
            SS_USERITEM = 0x0000000A,
            SS_SIMPLE = 0x0000000B,
            SS_LEFTNOWORDWRAP = 0x0000000C,
            SS_OWNERDRAW = 0x0000000D,
            SS_BITMAP = 0x0000000E,
            SS_ENHMETAFILE = 0x0000000F,
            SS_ETCHEDHORZ = 0x00000010,
            SS_ETCHEDVERT = 0x00000011,
            SS_ETCHEDFRAME = 0x00000012,
            SS_TYPEMASK = 0x0000001F,
            SS_REALSIZECONTROL = 0x00000040,
            SS_NOPREFIX = 0x00000080, /* Don't do "&" character translation */
            SS_NOTIFY = 0x00000100,
            SS_CENTERIMAGE = 0x00000200,
            SS_RIGHTJUST = 0x00000400,
            SS_REALSIZEIMAGE = 0x00000800,
            SS_SUNKEN = 0x00001000,
            SS_EDITCONTROL = 0x00002000,
            SS_ENDELLIPSIS = 0x00004000,
            SS_PATHELLIPSIS = 0x00008000,
            /// <summary>
            /// SS_WORDELLIPSIS sets both ellipsis bits, so a control with this style also reads
            /// true for IsEndEllipse and IsPathEllipse.
            /// </summary>
            SS_WORDELLIPSIS = 0x0000C000,
            SS_ELLIPSISMASK = 0x0000C000
        }
        // 정적 컨트롤의 스타일을 가져온다.
        public Styles Style
        {
            // Only the low five bits select the control type, so flag bits such as SS_NOTIFY or
            // SS_SUNKEN never change the value returned here.
            get { return (Styles)(Win32.GetWindowStyle(Handle) & (uint)Styles.SS_TYPEMASK); }
        }
        // 컨트롤의 크기에 따라 이미지의 크기를 조정한다.
        // [주의] STATIC에서는 STRETCH대신 REALSIZECONTROL을 사용한다.
        public bool IsRealSizeControl
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_REALSIZECONTROL) == (uint)Styles.SS_REALSIZECONTROL; }
        }
        // '&' 문자를 접두사로 해석하지 않는다.
        public bool IsNoPrefix
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_NOPREFIX) == (uint)Styles.SS_NOPREFIX; }
        }
        // 부모 창으로 STN_CLICKED나 STN_DBLCLK 같은 정적 컨트롤 통지 메시지를 보낸다.
        public bool IsNotify
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_NOTIFY) == (uint)Styles.SS_NOTIFY; }
        }
        // 정적 이미지의 중심점을 그대로 유지한다.
        // 중심점은 변하지 않고 이미지 너비와 높이를 조절한다.
        public bool IsCenterImage
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_CENTERIMAGE) == (uint)Styles.SS_CENTERIMAGE; }
        }
        // 정적 컨트롤의 우측 정렬
        public bool IsRightJust
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_RIGHTJUST) == (uint)Styles.SS_RIGHTJUST; }
        }
        // 이미지의 원래의 크기로 보여준다.
        // 이미지 위칫값은 변경하지 않는다.
        public bool IsRealSizeImage
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_REALSIZEIMAGE) == (uint)Styles.SS_REALSIZEIMAGE; }
        }
        // 3차원적으로 음각 처리한다.
        public bool IsSunken
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_SUNKEN) == (uint)Styles.SS_SUNKEN; }
        }
        public bool IsEditControl
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_EDITCONTROL) == (uint)Styles.SS_EDITCONTROL; }
        }
        // 누락되는 말줄임 처리할 문자열
        public bool IsEndEllipse
        {
            // This tests a single bit, so it also reads true when the control has SS_WORDELLIPSIS,
            // which includes this bit.
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_ENDELLIPSIS) == (uint)Styles.SS_ENDELLIPSIS; }
        }
        // 경로 문자열의 중간 부분을 말줄임 부호(...)로 대체한다.
        public bool IsPathEllipse
        {
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_PATHELLIPSIS) == (uint)Styles.SS_PATHELLIPSIS; }
        }
        // 단어 단위로 잘린 부분을 말줄임 부호(...)로 대체한다.
        public bool IsWordEllipse
        {
            // Masking with 0xC000 and comparing the whole value means this is true only when both
            // ellipsis bits are set.
            get { return (Win32.GetWindowStyle(Handle) & (uint)Styles.SS_WORDELLIPSIS) == (uint)Styles.SS_WORDELLIPSIS; }
        }
        #endregion

        #region 메시지 매계변수 열거체
        // 메시지 매개변수
        private enum Event : uint
        {
            STM_SETICON = 0x0170,
            STM_GETICON = 0x0171,
            STM_SETIMAGE = 0x0172,
            STM_GETIMAGE = 0x0173,
        }

        #region 아이콘
        // 정적 컨트롤에 설정된 시스템 아이콘 리스트
        public enum IconStyle
        {
            None = 0x00000000,
            Exclamation = 0x0001002B,
            Question = 0x0001002D,
            Critical = 0x0001002F,
            Information = 0x00010031
        }
        // 정적 컨트롤이 가지고 있는 아이콘 핸들로부터 아이콘 종류 추출
        public IconStyle Icon
        {
            get
            {
                // STM_GETICON is only sent to SS_ICON controls; any other type reports None
                // without a message.
                if (Style != Styles.SS_ICON)
                {
                    // 아이콘 스타일이 아니다.
                    return IconStyle.None;
                }
                else
                {
                    // The returned icon handle is cast straight to IconStyle, so any handle not
                    // matching a listed value yields an unnamed enum value, not None.
                    int mbType = Win32.SendMessage(Handle, (uint)Event.STM_GETICON, 0, 0);
                    return (IconStyle)mbType;
                }

            }
        }
        #endregion

        #region 비트맵
        // 정적 컨트롤에 표시된 비트맵 핸들
        public IntPtr Bitmap
        {
            get
            {
                // Only SS_BITMAP controls are asked for an image; every other type returns
                // IntPtr.Zero.
                if (Style != Styles.SS_BITMAP)
                {
                    // 비트맵 스타일이 아니다.
                    return IntPtr.Zero;
                }
                else
                {
                    // STM_GETIMAGE is sent with wParam 0, and the int result is widened into an
                    // IntPtr.
                    return new IntPtr(Win32.SendMessage(Handle, (uint)Event.STM_GETIMAGE, 0, 0));
                }
            }
        }
        #endregion
        #endregion

        #region 생성자
        /// <summary>
        /// The parent is optional here, unlike Button, whose constructor requires it.
        /// </summary>
        public Static(IntPtr handle, Window parent = null)
            : base(handle, parent)
        {
        }
        #endregion
    }
}
