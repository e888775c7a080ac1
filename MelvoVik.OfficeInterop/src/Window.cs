/*
 * Wraps a window handle from another process and reads or drives it through the Win32 calls: its
 * text through the get and set text messages, its visibility, its class name and its child
 * windows. Children walks the live sibling chain on each enumeration and picks a typed wrapper by
 * class name, giving every child this window as parent. SendKey only queues a key press and
 * release, whereas SendMessage waits for the window's answer.
 */
#region Inclusions
using System;
using System.Collections.Generic;
using System.Text;
#endregion

namespace MelvoVik
{
    // 다른 프로그램의 창 (HWND)
    public class Window
    {
        /// <summary>
        /// 창 클래스 이름: 일반 창은 클래스를 가리지 않는다. 파생 클래스가 자기 클래스 이름을 둔다.
        /// </summary>
        public const string Class = null;
        private const uint GW_HWNDNEXT = 2;
        private const uint GW_CHILD = 5;

        #region 속성
        public IntPtr Handle { get; private set; }
        public Window Parent { get; private set; }
        /// <summary>
        /// 창 클래스 이름 (GetClassName)
        /// </summary>
        public string ClassName { get; protected set; }
        /// <summary>
        /// 창의 문자열 (WM_GETTEXT / WM_SETTEXT)
        /// </summary>
        public virtual string Text
        {
            get
            {
                // The length leaves out the terminator, so one more slot is reserved, and
                // WM_GETTEXT takes the buffer size including it: a 5-character title gives
                // capacity 6 and all 5 characters come back.
                int capacity = SendMessage(Event.WM_GETTEXTLENGTH, 0, 0);
                StringBuilder stringBuilder = new StringBuilder(capacity + 1);
                Win32.SendMessage(Handle, (uint)Event.WM_GETTEXT, stringBuilder.Capacity, stringBuilder);
                return stringBuilder.ToString();
            }
            set
            {
                // A null value is sent as an empty string, which clears the window's text.
                Win32.SendMessage(Handle, (uint)Event.WM_SETTEXT, 0, value == null ? string.Empty : value);
            }
        }
        public bool HasChild
        {
            get { return Win32.GetWindow(Handle, GW_CHILD) != IntPtr.Zero; }
        }
        public bool IsVisible
        {
            get { return Win32.IsWindowVisible(Handle); }
        }
        /// <summary>
        /// 자식 창: 클래스 이름에 맞는 래퍼(Static, Edit, Button, RichEdit20W)로, 그 밖의 클래스는 Window로 돌려준다.
        /// </summary>
        public IEnumerable<Window> Children
        {
            get
            {
                // GW_CHILD gives the first child and GW_HWNDNEXT each next sibling, and the loop
                // ends on a zero handle, so a window with no children yields nothing; the iterator
                // is lazy and queries again on every enumeration.
                for (IntPtr child = Win32.GetWindow(Handle, GW_CHILD); child != IntPtr.Zero; child = Win32.GetWindow(child, GW_HWNDNEXT))
                {
                    switch (GetClassName(child))
                    {
                        case Static.Class: yield return new Static(child, this); break;
                        case Edit.Class: yield return new Edit(child, this); break;
                        case Button.Class: yield return new Button(child, this); break;
                        case RichEdit20W.Class: yield return new RichEdit20W(child, this); break;
                        // Any class name that matches none of the four wrapper constants becomes a
                        // plain Window.
                        default: yield return new Window(child, this); break;
                    }
                }
            }
        }
        #endregion

        #region 생성자
        public Window(IntPtr handle, Window parent)
        {
            Handle = handle;
            Parent = parent;
            ClassName = GetClassName(handle);
        }
        #endregion

        #region 메시지
        public enum Event : uint
        {
            WM_SETTEXT = 0x000C,
            WM_GETTEXT = 0x000D,
            WM_GETTEXTLENGTH = 0x000E,
            WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101,
            WM_COMMAND = 0x0111
        }

        public int SendMessage(uint msg, int wParam, int lParam)
        {
            return Win32.SendMessage(Handle, msg, wParam, lParam);
        }

        public int SendMessage(Event msg, int wParam, int lParam)
        {
            return SendMessage((uint)msg, wParam, lParam);
        }

        /// <summary>
        /// 키를 누르고 뗀다 (메시지 큐에 넣으므로 대화 상자의 단축키 처리를 거친다).
        /// </summary>
        public void SendKey(Win32.VKey key)
        {
            Win32.PostMessage(Handle, (uint)Event.WM_KEYDOWN, (int)key, 0);
            // Both messages are posted, so the calls return before the window handles them; the
            // key-up follows the key-down in the same queue.
            Win32.PostMessage(Handle, (uint)Event.WM_KEYUP, (int)key, 0);
        }
        #endregion

        private static string GetClassName(IntPtr handle)
        {
            // Buffer of 256 characters; GetClassName cuts longer names to fit.
            StringBuilder name = new StringBuilder(256);
            Win32.GetClassName(handle, name, name.Capacity);
            return name.ToString();
        }
    }
}
