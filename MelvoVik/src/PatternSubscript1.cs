/*
 * Subscript pattern of two steps handled alike: each call places its target text in front of
 * RemoveValue and records the script index, AddValue is always empty and IsCompleted always
 * accepts.
 */
using System;

namespace MelvoVik
{
    public class PatternSubscript1 : BasePattern
    {
        private int[] m_nPatternCount = new int[2];
        private string m_szRemoveText = string.Empty;

        public override PatternType Type
        {
            get { return PatternType.Subscript; }
        }

        public override string RemoveValue
        {
            get { return m_szRemoveText; }
        }

        public override string AddValue
        {
            get { return string.Empty; }
        }

        protected override string[] Pattern
        {
            get { return PATTERN; }
        }

        protected override int[] PatternCount
        {
            get { return m_nPatternCount; }
        }

        private static string[] PATTERN = new[] { "D?", "!D1-" };

        protected override void PatternAction(int scriptIndex, string targetText, string sourceText)
        {
            // Calls with target "b" then "a" leave RemoveValue as "ab".
            m_szRemoveText = targetText + m_szRemoveText;
            m_nPosition = scriptIndex;
        }

        protected override bool IsCompleted()
        {
            return true;
        }
    }
}
