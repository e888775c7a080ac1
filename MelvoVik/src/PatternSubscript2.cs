/*
 * Subscript pattern of three steps that compares text it deletes with text it inserts: step 0
 * stores the inserted source text, while steps 1 and 2 put their target text in front of
 * RemoveValue and build a second copy from step 1 and even-count step-2 calls. IsCompleted accepts
 * only when that copy equals the inserted text, then sets Type to SpaceSubscript if every
 * odd-count step-2 word is a single space, otherwise Subscript.
 */
using System;
using System.Collections.Generic;

namespace MelvoVik
{
    public class PatternSubscript2 : BasePattern
    {
        private PatternType m_eType = PatternType.Subscript;
        private int[] m_nPatternCount = new int[3];
        private string m_szRemoveText = string.Empty;
        private string m_szRemovedText = string.Empty;
        private string m_szAddText = string.Empty;
        private List<string> m_szRemoveWords = new List<string>();

        public override PatternType Type
        {
            get { return m_eType; }
        }

        public override string RemoveValue
        {
            get { return m_szRemoveText; }
        }

        public override string AddValue
        {
            get { return m_szAddText; }
        }

        protected override string[] Pattern
        {
            get { return PATTERN; }
        }

        /// <summary>
        /// I개수, D개수, D-개수
        /// </summary>
        protected override int[] PatternCount
        {
            get { return m_nPatternCount; }
        }

        // #AA[가][나]나#BB[다] -> #AAAA[가][나]나#BB[다]
        private static string[] PATTERN = new[] { "I?", "D0", "D1-" };

        protected override void PatternAction(int scriptIndex, string targetText, string sourceText)
        {
            switch (m_nPatternIndex)
            {
                case 0:     // 가 나
                    m_szAddText = sourceText;
                    break;
                case 1:   // 사서 가 나
                    m_szRemoveText = targetText + m_szRemoveText;
                    // This replaces any earlier value, so step-2 pieces count only when they
                    // arrive after step 1.
                    m_szRemovedText = targetText;
                    break;
                case 2:
                    if (m_nPatternCount[m_nPatternIndex] % 2 == 0)
                    {   // 0 2 4번 가 나다
                        m_szRemovedText = targetText + m_szRemovedText;
                    }
                    else
                    {   // 1 3 5번 사서
                        m_szRemoveWords.Add(targetText);
                    }

                    m_szRemoveText = targetText + m_szRemoveText;
                    break;
            }

            m_nPosition = scriptIndex;
        }

        protected override bool IsCompleted()
        {
            // Example: inserted "가나", step 1 target "나", then an even-count step 2 target "가"
            // gives "가나", so the match passes; odd-count words [" "] make it SpaceSubscript, and
            // an empty list does too.
            if (m_szAddText != m_szRemovedText)
            {
                return false;
            }
            else
            {
                foreach (var szTemp in m_szRemoveWords)
                {
                    if (szTemp != " ")
                    {
                        m_eType = PatternType.Subscript;
                        return true;
                    }
                }
                m_eType = PatternType.SpaceSubscript;
            }

            return true;
        }
    }
}
