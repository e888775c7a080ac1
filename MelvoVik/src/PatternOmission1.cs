/*
 * Omission pattern of two steps handled alike: each call places its source text in front of
 * AddValue and records the script index, RemoveValue is always empty and IsCompleted always
 * accepts.
 */
using System;

namespace MelvoVik
{
    public class PatternOmission1 : BasePattern
    {
        private int[] m_nPatternCount = new int[2];
        private string m_szAddText = string.Empty;

        public override PatternType Type
        {
            get { return PatternType.Omission; }
        }

        public override string RemoveValue
        {
            get { return string.Empty; }
        }

        public override string AddValue
        {
            get { return m_szAddText; }
        }

        protected override string[] Pattern
        {
            get { return PATTERN; }
        }

        protected override int[] PatternCount
        {
            get { return m_nPatternCount; }
        }

        private static string[] PATTERN = new[] { "I?", "!I0-" };

        protected override void PatternAction(int scriptIndex, string targetText, string sourceText)
        {
            // Prepending means calls with "b" then "a" leave AddValue as "ab".
            m_szAddText = sourceText + m_szAddText;
            m_nPosition = scriptIndex;
        }

        protected override bool IsCompleted()
        {
            return true;
        }
    }
}
