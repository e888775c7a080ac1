/*
 * Wraps a RichEdit20W control as an Edit. Reading Text works the same way as in Edit: get the
 * length, then fetch into a buffer one larger. Setting Text copies the string into an unmanaged
 * ANSI buffer, passes that buffer's address with WM_SETTEXT, and frees the buffer afterwards.
 */
#region Inclusions
using System;
using System.Text;
using System.Runtime.InteropServices;
#endregion

namespace MelvoVik
{
    // RichEdit20W (Rich Text Edit Control)
    public class RichEdit20W : Edit
    {
        public new const string Class = "RichEdit20W";
        #region 속성
        public override string Text
        {
            get
            {
                int capacity = SendMessage((uint)Window.Event.WM_GETTEXTLENGTH, 0, 0);
                StringBuilder stringBuilder = new StringBuilder(capacity + 1);
                Win32.SendMessage(Handle, (uint)Window.Event.WM_GETTEXT, stringBuilder.Capacity, stringBuilder);
                return stringBuilder.ToString();
            }
            set
            {
                string text = value == null ? string.Empty : value;
                // The buffer only has to outlive the synchronous SendMessage call.
                IntPtr ptr = Marshal.StringToHGlobalAnsi(text);
                try
                {
                    Win32.SendMessage(Handle, (uint)Window.Event.WM_SETTEXT, 0, ptr.ToInt32());
                }
                finally
                {
                    // The free is in finally, so the unmanaged buffer is released even when
                    // SendMessage throws.
                    Marshal.FreeHGlobal(ptr);
                }
            }
        }
        #endregion
        public RichEdit20W(IntPtr handle, Window parent = null)
            : base(handle, parent)
        {
        }
    }
}
