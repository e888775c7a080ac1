/*
 * Declares shared enums: match levels, pattern kinds and the CheckOperation flags used by
 * comparison checks.
 */
using System.Reflection;

using MelvoVik.CheckModel.Attributes;

namespace MelvoVik
{
    public enum MatchType
    {
        Nomatch = 0,
        Matchable = 1,
        Match = 2
    }
    public enum PatternType
    {
        /// <summary>
        /// The members after Missing are numbered implicitly, from 1 for Error through 7 for
        /// IntervalOmission.
        /// </summary>
        Missing = 0,
        Error,
        Subscript,
        Omission,
        SpaceSubscript,
        SpaceOmission,
        IntervalSubscript,
        IntervalOmission
    }
    namespace CheckModel
    {
        /// <summary>
        /// Each base operation is a single bit. Each IgnoreCase_ member adds the Similar bit (0x4)
        /// to a set operation; for example, IgnoreCase_Include is 0x80 + 0x4 = 0x84.
        /// </summary>
        public enum CheckOperation
        {
            None			= 0x00000000,
            Equal			= 0x00000001,
            NotEqual		= 0x00000002,
            Similar			= 0x00000004,
            GreaterThan		= 0x00000008,
            GreaterEqual	= 0x00000010,
            LessThan		= 0x00000020,
            LessEqual		= 0x00000040,
            Include			= 0x00000080,
            IncludeOr		= 0x00000100,
            Exclude			= 0x00000200,
            ExcludeOr		= 0x00000400,
            In				= 0x00000800,
            InOr			= 0x00001000,
            OutOf			= 0x00002000,
            OutOfOr			= 0x00004000,
            IgnoreCase_Include  = 0x00000080 + 0x00000004,
            IgnoreCase_IncludeOr = 0x00000100 + 0x00000004,
            IgnoreCase_Exclude = 0x00000200 + 0x00000004,
            IgnoreCase_ExcludeOr = 0x00000400 + 0x00000004,
            IgnoreCase_In = 0x00000800 + 0x00000004,
            IgnoreCase_InOr = 0x00001000 + 0x00000004,
            IgnoreCase_OutOf = 0x00002000 + 0x00000004,
            IgnoreCase_OutOfOr = 0x00004000 + 0x00000004
        }
    }
}
