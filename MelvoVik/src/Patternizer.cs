/*
 * Groups the inserts and deletes of an edit script into error patterns by running several small
 * pattern automata side by side over consecutive scripts. Patternize walks the scripts, and
 * FindPattern feeds each one to every pattern still alive in the current run; a run ends when none
 * survive. A completed pattern that a longer attempt later passes is pushed along with its resume
 * position. If the longer attempt then dies, the latest saved pattern is yielded and the scan
 * restarts after it. Each BasePattern advances through the shared static Match, which reads
 * compact element strings, and the subclasses collect texts and decide completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoVik
{
    public class Patternizer
    {
        /// <summary>
        /// These are type names resolved in namespace MelvoVik. When several patterns complete on
        /// the same script, the one later in this list wins.
        /// </summary>
        private static string[] PatternList = new string[] 
        {
            "PatternSubscript1",
            "PatternOmission1",
            "PatternError1",
            "PatternError2",
            "PatternIntervalSubscript",
            "PatternIntervalOmission",
            "PatternSubscript2"
        };

        private string[] m_szSourceTexts = null;
        private string[] m_szTargetTexts = null;

        /// <summary>
        /// Patterns still alive in the current run, rebuilt at each run's first script; their
        /// relative order stays the PatternList order.
        /// </summary>
        private Queue<BasePattern> m_lstPatternable = new Queue<BasePattern>();
        /// <summary>
        /// Index of the previous script in the run, or -1 before the first script, used to turn
        /// absolute indexes into steps back.
        /// </summary>
        private int m_nPrevIndex = -1;

        private Patternizer(string[] sourceTexts, string[] targetTexts)
        {
            m_szSourceTexts = sourceTexts;
            m_szTargetTexts = targetTexts;
        }

        /// <summary>
        /// Yields patterns lazily. scriptIndex can move back, so a script may be fed to more than
        /// one run. pattern holds the match completed on the latest script, and prevPattern the one
        /// from the script before it.
        /// </summary>
        public static IEnumerable<BasePattern> Patternize(string[] sourceTexts, string[] destTexts, Difference.EditScript[] scripts)
        {
            int scriptIndex = 0;
            bool isNext = true;
            bool patternable = false;
            
            BasePattern pattern = null;
            BasePattern prevPattern = null;
            BasePattern tracePattern = null;

            Stack<int> traceIndexList = new Stack<int>();
            Stack<BasePattern> traceList = new Stack<BasePattern>();

            Patternizer instance = new Patternizer(sourceTexts, destTexts);

            // Continues while scripts remain or a saved fallback is still waiting to be yielded.
            while(scriptIndex < scripts.Length || traceList.Count > 0)
            {
                if(scriptIndex >= scripts.Length)
                {
                    // A match that completed on the last script covers every fallback and is
                    // yielded after the loop.
                    if(pattern != null) break;

                    // All scripts are used but the open run completed nothing on the last one, so
                    // the latest saved match is yielded and the scan reruns from its resume index.
                    tracePattern = traceList.Pop();
                    scriptIndex = traceIndexList.Pop();

                    yield return tracePattern;

                    pattern = null;
                    isNext = true;
                }

                prevPattern = pattern;
                bool isFirst = isNext;
                pattern = instance.FindPattern(scripts[scriptIndex], isNext, out patternable);
                isNext = false;

                if(!patternable)
                {
                    // The previous script completed a match and this one cannot extend any
                    // pattern, so that match is final. Saved fallbacks before this script are
                    // covered by it and are dropped. The current script is not consumed and starts
                    // the next run.
                    if(prevPattern != null)
                    {
                        while(traceList.Count > 0 && scriptIndex > traceIndexList.Peek())
                        {
                            traceIndexList.Pop();
                            traceList.Pop();
                        }

                        yield return prevPattern;

                        pattern = null;
                        isNext = true;

                        continue;
                    }

                    // The run died after passing a completed match, so the most recent one is
                    // yielded and the scan resumes at the script that followed it.
                    if(traceList.Count > 0)
                    {
                        tracePattern = traceList.Pop();
                        scriptIndex = traceIndexList.Pop();

                        yield return tracePattern;

                        pattern = null;
                        isNext = true;

                        continue;
                    }

                    // No run is open any more, so a fresh run starts; the current script is tried
                    // again unless it already started a run.
                    isNext = true;

                    if(!isFirst) continue;
                }

                // The previous script completed a match and this one kept a pattern alive without
                // completing. The match is saved with the current index as the place to resume if
                // the longer attempt fails.
                if(pattern == null && prevPattern != null)
                {
                    traceIndexList.Push(scriptIndex);
                    traceList.Push(prevPattern);
                }

                ++scriptIndex;
            }

            // A match that completed on the last script is yielded here.
            if(pattern != null) yield return pattern;
        }

        /// <summary>
        /// Feeds one script to every live pattern and drops those that return Nomatch. patternable
        /// tells whether any pattern survives. The return value is the last pattern in queue order
        /// that completed on this script, or null.
        /// </summary>
        private BasePattern FindPattern(Difference.EditScript script, bool isFirst, out bool patternable)
        {
            if(isFirst)
            {
                PatternList.Initialize();

                m_lstPatternable.Clear();

                foreach(var s in PatternList)
                {
                    var pattern = CreatePattern(s);

                    if(pattern == null) continue;

                    m_lstPatternable.Enqueue(pattern);
                }

                m_nPrevIndex = -1;
            }

            BasePattern matchable = null;
            patternable = false;

            // Patterns see relative positions: the first script of a run gives its own Index, and
            // later ones give how far they lie below the previous script. For example, a Delete at
            // 6 after an Insert at 7 gives 1, and an Insert after an Insert at the same spot gives
            // 0.
            int currentIndex = m_nPrevIndex == -1 ? script.Index : m_nPrevIndex - script.Index;

            // An Insert before the first target token has Index -1, and ValueIndex may lie past
            // the end of the source, so out-of-range indexes read as an empty string.
            string targetText = (script.Index >= 0 && script.Index < m_szTargetTexts.Length) ? m_szTargetTexts[script.Index] : string.Empty;
            string sourceText = (script.ValueIndex >= 0 && script.ValueIndex < m_szSourceTexts.Length) ? m_szSourceTexts[script.ValueIndex] : string.Empty;

            // Dequeues exactly the current count so each pattern is tried once; survivors are
            // enqueued again at the back, keeping their order.
            int count = m_lstPatternable.Count;
            while(count > 0)
            {
                BasePattern pattern = m_lstPatternable.Dequeue();

                switch(pattern.Match(script, currentIndex, targetText, sourceText))
                {
                    case MatchType.Nomatch:
                        break;
                    case MatchType.Matchable:
                        m_lstPatternable.Enqueue(pattern);
                        patternable = true;
                        break;
                    case MatchType.Match:
                        m_lstPatternable.Enqueue(pattern);
                        matchable = pattern;
                        patternable = true;
                        break;
                }

                --count;
            }

            m_nPrevIndex = script.Index;

            return matchable;
        }

        /// <summary>
        /// Resolves the name in namespace MelvoVik by reflection. An unknown name, a failing
        /// constructor or a type that is not a BasePattern gives null.
        /// </summary>
        private static BasePattern CreatePattern(string pattern)
        {
            try
            {
                var instance = Activator.CreateInstance(Type.GetType("MelvoVik." + pattern)) as BasePattern;

                return instance;
            }
            catch
            {
                return null;
            }
        }

        internal static bool Match(string[] patterns, int[] patCount, int patIndex, Difference.EditScript.ScriptType type, int rindex, out int outPatIndex, out bool continuous)
        {
            continuous = false;
            outPatIndex = patIndex;

            while(patIndex < patterns.Length)
            {
                string ptrnType     = String.Empty;
                string ptrnValue    = String.Empty;
                bool bNegate        = false;

                var ptrn = patterns[patIndex];
                if(ptrn.StartsWith("!"))
                {
                    bNegate  = true;
                    ptrnType = ptrn.Substring(1, 1);
                    ptrnValue = ptrn.Substring(2, 1);
                }
                else
                {
                    ptrnType = ptrn.Substring(0, 1);
                    ptrnValue = ptrn.Substring(1, 1);
                }

                if(ptrn.EndsWith("-"))
                    continuous = true;
                else
                    continuous = false;

                var ptType = ptrnType == "I" ? Difference.EditScript.ScriptType.Insert : Difference.EditScript.ScriptType.Delete;

                outPatIndex = patIndex;

                // A ? element matches on type alone and leaves its counter unchanged.
                if(ptrnValue == "?")
                {
                    if(ptType == type) return true;
                }
                else
                {
                    int ptValue = Convert.ToInt32(ptrnValue);

                    if(ptType == type && ptValue == rindex)
                    {
                        // Counts the hits on this element. A repeating element may be passed over
                        // only after it has matched at least once, and subclasses also read this
                        // count.
                        ++patCount[patIndex];

                        return true;
                    }
                }

                // On a miss, moves past an optional element or a repeating one that already
                // matched and tries the next; any other miss fails the script. For example, with
                // I?, !I0-, D0 at element 1, a Delete with step 0 skips the optional element and
                // matches D0.
                if(bNegate || (patCount[patIndex] > 0 && continuous))
                {
                    ++patIndex;
                }
                else return false;
            }

            // Running off the end means every element was already passed, so the script fails the
            // pattern.
            outPatIndex = patIndex;
            
            return false;
        }
    }

    /// <summary>
    /// Base for the pattern automata. Each instance serves one run and tracks its element position,
    /// its hit counts and the target indexes it deleted.
    /// </summary>
    public abstract class BasePattern
    {
        public abstract PatternType Type { get; }

        public bool HasDivision
        {
            get
            {
                return m_lstDivision.Count != 0;
            }
        } 

        public string[] DivisionList
        {
            get
            {
                return m_lstDivision.ToArray();
            }
        }

        /// <summary>
        /// True when the pattern took at least one Delete; InvalidList holds the deleted target
        /// indexes in match order.
        /// </summary>
        public bool HasInvalid
        {
            get
            {
                return m_lstInvalid.Count != 0;
            }
        }

        public int[] InvalidList
        {
            get
            {
                return m_lstInvalid.ToArray();
            }
        }

        /// <summary>
        /// Target Index of the last script the subclass handled.
        /// </summary>
        public int Position { get { return m_nPosition; } }
        /// <summary>
        /// Set on completion to the range of deleted target indexes, or to -1 when nothing was
        /// deleted.
        /// </summary>
        public int MaxIndex { get; internal set; }
        public int MinIndex { get; internal set; }

        public abstract string RemoveValue { get; }
        public abstract string AddValue { get; }

        protected abstract string[] Pattern { get; }
        protected abstract int[]    PatternCount { get; }

        protected int m_nPatternIndex = 0;
        protected int m_nPosition     = 0;

        protected List<string> m_lstDivision = new List<string>();
        protected List<int> m_lstInvalid = new List<int>();

        protected abstract void PatternAction(int scriptIndex, string targetText, string sourceText);
        protected abstract bool IsCompleted();

        /// <summary>
        /// Advances this pattern by one script and reports whether it is dead, still open or
        /// complete. PatternAction runs while m_nPatternIndex still points at the element just
        /// matched, before the advance, so subclasses can switch on it.
        /// </summary>
        public MatchType Match(Difference.EditScript script, int rindex, string targetText, string sourceText)
        {
            bool isContinuous = false;

            if(Patternizer.Match(this.Pattern, this.PatternCount ,m_nPatternIndex, script.Type, rindex, out m_nPatternIndex, out isContinuous))
            {
                switch(script.Type)
                {
                    case Difference.EditScript.ScriptType.Insert:
                        if(sourceText == "\r\n") m_lstDivision.Add("I" + script.ValueIndex);
                        break;
                    case Difference.EditScript.ScriptType.Delete:
                        if(targetText == "\r\n") m_lstDivision.Add("D" + script.Index);
                        m_lstInvalid.Add(script.Index);
                        break;
                }

                PatternAction(script.Index, targetText, sourceText);

                // A repeating element stays current so it can absorb further scripts.
                if(isContinuous == false) ++m_nPatternIndex;

                // Reaching the end, or standing on a last element that repeats or is optional,
                // means every required element has matched, and IsCompleted then decides. If it
                // fails, a repeating last element stays open and the other cases die.
                if(m_nPatternIndex == this.Pattern.Length) return IsCompleted() ? Match() : MatchType.Nomatch;
                else if(isContinuous && m_nPatternIndex + 1 == this.Pattern.Length) return IsCompleted() ? Match() : MatchType.Matchable;
                else if(this.Pattern[m_nPatternIndex].StartsWith("!") && m_nPatternIndex + 1 == this.Pattern.Length) return IsCompleted() ? Match() : MatchType.Nomatch;
                else return MatchType.Matchable;
            }

            return MatchType.Nomatch;
        }

        /// <summary>
        /// Records MinIndex and MaxIndex from the deleted indexes before reporting Match; the
        /// caller uses that range to replace those target tokens.
        /// </summary>
        private MatchType Match()
        {
            if(this.m_lstInvalid.Count == 0)
            {
                MinIndex = -1;
                MaxIndex = -1;
            }
            else
            {
                MinIndex = m_lstInvalid.Min();
                MaxIndex = m_lstInvalid.Max();
            }

            return MatchType.Match;
        }
    }

    /// <summary>
    /// Matches one inserted source token in place of one deleted target token, followed by any
    /// number of deletes each one step lower: one token replacing a run of target tokens. An Insert
    /// after dest[x - 1] and the Delete of dest[x - 1] share Index x - 1, hence step 0.
    /// </summary>
    public class PatternError1 : BasePattern
    {
        private int[] m_nPatternCount   = new int[3];

        private string m_szRemoveText   = String.Empty;
        private string m_szAddText      = String.Empty;

        private static string[] PATTERN = new string[] { "I?", "D0", "!D1-" };

        public override PatternType Type
        {
            get
            {
                return PatternType.Error;
            }
        }

        public override string RemoveValue
        {
            get
            {
                return m_szRemoveText;
            }
        }

        public override string AddValue
        {
            get
            {
                return m_szAddText;
            }
        }

        protected override string[] Pattern
        {
            get
            {
                return PATTERN;
            }
        }

        protected override int[] PatternCount
        {
            get
            {
                return m_nPatternCount;
            }
        }

        protected override void PatternAction(int scriptIndex, string targetText, string sourceText)
        {
            switch(m_nPatternIndex)
            {
                case 0:
                    m_szAddText = sourceText;
                    break;
                case 1:
                case 2:
                    // Deletes arrive from the back of the text, so prepending restores the forward
                    // order of the removed tokens.
                    m_szRemoveText = targetText + m_szRemoveText;
                    break;
            }

            m_nPosition = scriptIndex;
        }

        protected override bool IsCompleted()
        {
            return true;
        }
    }

    /// <summary>
    /// Matches one or more inserted source tokens at one spot followed by the delete of the target
    /// token at that spot: several tokens replacing one. Inserts also arrive from the back, so
    /// AddText is prepended.
    /// </summary>
    public class PatternError2 : BasePattern
    {
        private int[] m_nPatternCount   = new int[3];

        private string m_szRemoveText   = String.Empty;
        private string m_szAddText      = String.Empty;

        private static string[] PATTERN = new string[] { "I?", "!I0-", "D0" };

        public override PatternType Type
        {
            get
            {
                return PatternType.Error;
            }
        }

        public override string RemoveValue
        {
            get
            {
                return m_szRemoveText;
            }
        }

        public override string AddValue
        {
            get
            {
                return m_szAddText;
            }
        }

        protected override string[] Pattern
        {
            get
            {
                return PATTERN;
            }
        }

        protected override int[] PatternCount
        {
            get
            {
                return m_nPatternCount;
            }
        }

        protected override void PatternAction(int scriptIndex, string targetText, string sourceText)
        {
            switch(m_nPatternIndex)
            {
                case 0:
                case 1:
                    m_szAddText = sourceText + m_szAddText;
                    break;
                case 2:
                    m_szRemoveText = targetText;
                    break;
            }

            m_nPosition = scriptIndex;
        }

        protected override bool IsCompleted()
        {
            return true;
        }
    }

    /// <summary>
    /// Matches inserts at one spot, one more insert a step lower, and the delete of the target
    /// token there, the case where the deleted token reappears split among the inserts. The
    /// reported Type is set by IsCompleted to IntervalOmission or SpaceOmission.
    /// </summary>
    public class PatternIntervalOmission : BasePattern
    {
        private PatternType m_eType = PatternType.IntervalOmission;

        private int[] m_nPatternCount   = new int[4];

        private string m_szRemoveText   = string.Empty;
        private string m_szFirstText    = String.Empty;
        private string m_szRemovedText  = string.Empty;
        private string m_szAddText      = string.Empty;

        private List<string> m_szAddWords = new List<string>();
        
        private static string[] PATTERN = new string[] { "I?", "I0-", "I1", "D0" };

        public override PatternType Type
        {
            get
            {
                return m_eType;
            }
        }

        public override string RemoveValue
        {
            get
            {
                return m_szRemoveText;
            }
        }

        public override string AddValue
        {
            get
            {
                return m_szAddText;
            }
        }

        protected override string[] Pattern
        {
            get
            {
                return PATTERN;
            }
        }

        protected override int[] PatternCount
        {
            get
            {
                return m_nPatternCount;
            }
        }

        /// <summary>
        /// The element 1 counter is already incremented when this runs, so odd-numbered repeats are
        /// taken as pieces of the deleted token and even ones as added words. For example, the
        /// repeats "b" and " " followed by the element 2 token "a" give removed text "ab" and added
        /// words made of the element 0 token and " ".
        /// </summary>
        protected override void PatternAction(int scriptIndex, string targetText, string sourceText)
        {
            switch(m_nPatternIndex)
            {
                case 0:
                    m_szFirstText = sourceText;
                    m_szAddWords.Add(sourceText);
                    break;
                case 1:
                    if(m_nPatternCount[m_nPatternIndex] % 2 == 0) m_szAddWords.Add(sourceText);
                    else m_szRemovedText = sourceText + m_szRemovedText;

                    m_szAddText = sourceText + m_szAddText;
                    break;
                case 2:
                    // AddText joins the element 2 token, the element 0 token and the repeats, in
                    // that order.
                    m_szAddText = sourceText + m_szFirstText + m_szAddText;

                    m_szRemovedText = sourceText + m_szRemovedText;
                    break;
                case 3:
                    m_szRemoveText = targetText;
                    break;
            }

            m_nPosition = scriptIndex;
        }

        /// <summary>
        /// Completes only when the collected pieces spell the deleted target token exactly. It is
        /// then a SpaceOmission if every added word is a single space, and an IntervalOmission
        /// otherwise; for example, the added words "x" and " " give IntervalOmission.
        /// </summary>
        protected override bool IsCompleted()
        {
            if(m_szRemovedText != m_szRemoveText) return false;
            
            foreach(var s in m_szAddWords)
            {
                if(s != " ")
                {
                    m_eType = PatternType.IntervalOmission;
                    return true;
                }
            }

            m_eType = PatternType.SpaceOmission;
            return true;
        }
    }
}
