/*
 * Base for the dialog wrappers: IsDialog starts true here, and subclasses set it false when a
 * window's children fail their layout check.
 */
#region Inclusions
using System;
#endregion

namespace MelvoVik
{
    // #32770
    public class Win32Dialog : Window
    {
        public new const string Class = "#32770";
        /// <summary>
        /// 대화 상자로 인식되었는지 여부
        /// </summary>
        public bool IsDialog { get; protected set; }
        // 생성자
        public Win32Dialog(IntPtr handle, Window parent)
            : base(handle, parent)
        {
            IsDialog = true;
        }
    }
}
