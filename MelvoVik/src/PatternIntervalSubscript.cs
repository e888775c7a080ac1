/*
 * Subscript pattern of four steps, each handled in PatternAction by the step index the base class
 * sets, that builds up text to remove, text to add and the words it removed. Pieces are placed
 * before what was gathered so far, so text from a later call ends up first. IsCompleted accepts
 * the match only when the text gathered from odd-count step-1 calls and step 3 equals the step-2
 * source text, and then sets Type to SpaceSubscript if every removed word is a single space, else
 * IntervalSubscript.
 */
using System;
using System.Collections.Generic;

namespace MelvoVik
{
    public class PatternIntervalSubscript : BasePattern
    {
        private PatternType m_eType = PatternType.IntervalSubscript;
        private int[] m_nPatternCount = new int[4];
        private string m_szRemoveText = string.Empty;
        private string m_szFirstText = string.Empty;
        private string m_szAddedText = string.Empty;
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

        protected override int[] PatternCount
        {
            get { return m_nPatternCount; }
        }

        private static string[] PATTERN = new[] { "D?", "D1-", "I2", "D0" };

        // #AA[가]나나#BB[A][나]나 -> #AAAA[가]나나#BB[A][나]나
        // D 점검
        protected override void PatternAction(int scriptIndex, string targetText, string sourceText)
        {
            switch (m_nPatternIndex)
            {
                case 0:      //#BB[가][A][나]나 => 사서미가
                    m_szFirstText = targetText;
                    m_szRemoveWords.Add(targetText);
                    break;
                case 1:
                    // The base class's count for this step picks the role: even counts record a
                    // removed word, odd counts add to the text compared in IsCompleted; both go
                    // into the removal text.
                    if (m_nPatternCount[m_nPatternIndex] % 2 == 0)
                    {   // 2, 4번, 전체, 데이터 put
                        m_szRemoveWords.Add(targetText);
                    }
                    else
                    {   // 1, 3번, 사서 put
                        m_szAddedText = targetText + m_szAddedText;
                    }

                    m_szRemoveText = targetText + m_szRemoveText;
                    break;
                case 2:
                    m_szAddText = sourceText;
                    break;
                case 3:
                    // Step 3 places its own text and the step-0 text in front of everything
                    // removed so far.
                    m_szRemoveText = targetText + m_szFirstText + m_szRemoveText;
                    m_szAddedText = targetText + m_szAddedText;
                    break;
            }
            
            m_nPosition = scriptIndex;
        }

        protected override bool IsCompleted()
        {
            if (m_szAddedText != m_szAddText)
            {
                return false;
            }
            else
            {
                // Example: removed words [" ", " "] leave SpaceSubscript, while any word such as
                // "나" makes it IntervalSubscript; Type reflects the last run of this check.
                foreach (var szTemp in m_szRemoveWords)
                {
                    if (szTemp != " ")
                    {
                        m_eType = PatternType.IntervalSubscript;
                        return true;
                    }
                }
                m_eType = PatternType.SpaceSubscript;
            }

            return true;
        }
    }
}
