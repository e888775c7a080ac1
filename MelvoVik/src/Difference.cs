/*
 * Computes a shortest edit script between two sequences with a greedy search over edit counts,
 * then walks saved snapshots of that search backward to list the inserts and deletes. The char and
 * string-array Diff overloads run the same search: each round updates one Vector in place and
 * stores a copy, and the sizes of those copies are summed into the out parameter. The checking
 * Diff splits two texts into tokens with the Split extension and diffs them. It passes the script
 * to Patternizer and turns each pattern into a CheckList entry, a score and HTML markup, building
 * the markup from the last target token back to the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Drawing;

namespace MelvoVik
{
    public static class Difference
    {
        /// <summary>
        /// One edit step. Index is a position in the dest sequence and ValueIndex a position in the
        /// src sequence. For an Insert, Index is the dest item the src item follows, so it is -1
        /// when inserting before the first item. For a Delete, Index is the dest item removed.
        /// </summary>
        public class EditScript
        {
            public enum ScriptType : int
            {
                Delete = 0,
                Insert = 1
            }

            public ScriptType Type       { get; private set; }
            public int        Index      { get; private set; }
            public int        ValueIndex { get; private set; }

            public EditScript(ScriptType _type, int _index, int _valueIndex)
            {
                this.Type       = _type;
                this.Index      = _index;
                this.ValueIndex = _valueIndex;
            }

            public override string ToString()
            {
                return string.Format("[{0}] INDEX: {1}\tVALUE: {2}", this.Type, this.Index, this.ValueIndex);
            }

            /// <summary>
            /// Shows the step with its actual token: a Delete shows dest[Index] and an Insert shows
            /// src[ValueIndex]. The argument order here is src then dest, the opposite of Diff.
            /// </summary>
            public string ToString(string _src, string _dest)
            {
                string result = this.ToString();

                switch(this.Type)
                {
                    case ScriptType.Delete:
                        result = "삭제[" + this.Index + "]: " + _dest[this.Index];
                        break;
                    case ScriptType.Insert:
                        result = "삽입[" + this.Index + "]: " + _src[this.ValueIndex];
                        break;
                }

                return result;
            }

            /// <summary>
            /// Same rendering as the string overload, but for token arrays.
            /// </summary>
            public string ToString(string[] _src, string[] _dest)
            {
                string result = this.ToString();

                switch(this.Type)
                {
                    case ScriptType.Delete:
                        result = "삭제[" + this.Index + "]: " + _dest[this.Index];
                        break;
                    case ScriptType.Insert:
                        result = "삽입[" + this.Index + "]: " + _src[this.ValueIndex];
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Holds, for each diagonal k = x - y, the furthest x reached so far. Diagonals run from
        /// -(N+M) to N+M, so the indexer shifts k by Max into an array of 2*Max+1 cells.
        /// </summary>
        private class Vector
        {
            public int N { get; private set; }
            public int M { get; private set; }

            public int[] Data { get; private set; }

            public int this[int _k]
            {
                get
                {
                    return this.Data[_k + this.Max];
                }

                set
                {
                    this.Data[_k + this.Max] = value;
                }
            }

            private int Max;

            public Vector Copy()
            {
                Vector clone = new Vector(this.N, this.M);

                // Copies every cell, so a snapshot also keeps the diagonals that were not touched
                // in the current round.
                Array.Copy(this.Data, clone.Data, this.Data.Length);

                return clone;
            }

            /// <summary>
            /// Recovers the (x, y) end of diagonal k from its stored x, because y = x - k; for
            /// example, x 3 on k 1 gives (3, 2).
            /// </summary>
            public Point GetPoint(int _k)
            {
                int n = this[_k];

                return new Point(n, n - _k);
            }

            /// <summary>
            /// Counts the three int fields plus the array, as a rough byte size for one snapshot.
            /// </summary>
            public UInt32 GetMemory()
            {
                return (UInt32)(3 * sizeof(Int32) + this.Data.Length * sizeof(Int32));
            }

            public Vector(int _n, int _m)
            {
                this.N   = _n;
                this.M   = _m;
                this.Max = this.N + this.M;

                // Keeps at least three cells when both inputs are empty, so the seed write below
                // and round 0's read of diagonal 1 stay in range.
                if(this.Max <= 0) this.Max = 1;

                this.Data    = new int[2 * this.Max + 1];
                // Seeds diagonal 1 with x 0 so round 0 takes a down move from the virtual point
                // (0, -1) and starts at (0, 0).
                this[1]      = 0;
            }
        }

        public delegate bool StringComparingHandler(string _lhs, string _rhs);

        /// <summary>
        /// Returns the steps from the end of the sequences back to the start, so Index values run
        /// from high to low. An Insert adds src[ValueIndex] and a Delete removes dest[Index]. Two
        /// empty strings give an empty array.
        /// </summary>
        public static EditScript[] Diff(string _dest, string _src, out UInt32 _memorySize)
        {
            List<EditScript> result = new List<EditScript>();
            List<Vector>     traceV = new List<Vector>();

            int destLen = _dest.Length;
            int srcLen  = _src.Length;

            int max = destLen + srcLen;
                
            _memorySize = 0;

            Vector v = new Vector(destLen, srcLen);

            // Round d finds the furthest reach on every diagonal using d edits. d never exceeds
            // destLen + srcLen, the cost of deleting everything and inserting everything.
            for(int d = 0; d <= max; ++d)
            {
                bool pass = false;
                // Only diagonals with the parity of d are reachable with d edits, so k steps by
                // two. Diagonals of the other parity keep their values from round d - 1, and the
                // backtrack relies on that.
                for(int k = -d; k <= d; k += 2)
                {
                    // Moves down (an insert from src) from diagonal k + 1 on the lower edge or
                    // when that neighbour reached further. Otherwise it moves right (a delete from
                    // dest) from k - 1. Short-circuiting keeps v[k - 1] from being read at k = -d.
                    bool isDown = (k == -d || k != d && v[k - 1] < v[k + 1]);

                    int prevK    = isDown ? k + 1 : k - 1;
                    Point prevPoint = v.GetPoint(prevK);

                    // A down move keeps x and a right move adds one to x; y follows from y = x -
                    // k. The while loop then follows the run of equal items.
                    Point p          = isDown ? new Point(prevPoint.X, prevPoint.X - k) : new Point(prevPoint.X + 1, prevPoint.X + 1 - k);
                    while(p.X < destLen && p.Y < srcLen && _dest[p.X] == _src[p.Y])
                    {
                        p.X++;
                        p.Y++;
                    }
                    v[k] = p.X;

                    // Reaching (destLen, srcLen) ends the search, and d is then the edit distance.
                    if(p.X >= destLen && p.Y >= srcLen)
                    {
                        pass = true;
                        break;
                    }
                }

                // The copy taken after each round, including the last partial round, is what the
                // backtrack reads as traceV[d].
                traceV.Add(v.Copy());
                _memorySize += v.GetMemory();

                if(pass) break;
            }

            // Backtracks from the end point. Round d's snapshot still holds round d - 1's values
            // on the neighbouring diagonals, so it can replay the choice made on the current
            // diagonal. Round 0 makes no edit and is skipped.
            Point currentPos = new Point(destLen, srcLen);
            for(int d = traceV.Count - 1; d > 0; --d)
            {
                Vector preV = traceV[d];

                int currentK = currentPos.X - currentPos.Y;
                Point p = preV.GetPoint(currentK);

                // The stored end of the current diagonal must equal the current point, and
                // replaying the move plus the run of equal items from the chosen neighbour must
                // land on it again. Either mismatch throws.
                if(currentPos != p) throw new ApplicationException("No Solution");

                bool isDown = (currentK == -d || currentK != d && preV[currentK - 1] < preV[currentK + 1]);

                int prevK           = isDown ? currentK + 1 : currentK - 1;
                Point prevPoint     = preV.GetPoint(prevK);

                Point traceP        = isDown ? new Point(prevPoint.X, prevPoint.X - currentK) : new Point(prevPoint.X + 1, prevPoint.X + 1 - currentK);
                while(traceP.X < destLen && traceP.Y < srcLen && _dest[traceP.X] == _src[traceP.Y])
                {
                    traceP.X++;
                    traceP.Y++;
                }

                if(traceP != currentPos) throw new ApplicationException("Missed Solution");

                // Jumps to the start of this edit, skipping over its run of equal items.
                currentPos = prevPoint;

                // A down move from (x, y) inserts src[y] after dest[x - 1], and a right move
                // deletes dest[x]. For example, prevPoint (2, 1) with a down move gives Insert
                // Index 1, ValueIndex 1.
                EditScript diff = isDown ? new EditScript(EditScript.ScriptType.Insert, prevPoint.X - 1, prevPoint.Y) : new EditScript(EditScript.ScriptType.Delete, prevPoint.X, prevPoint.Y);

                result.Add(diff);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Runs the same search and backtrack over token arrays, comparing tokens through _handler,
        /// or plain string equality when none is given.
        /// </summary>
        public static EditScript[] Diff(string[] _dest, string[] _src, out UInt32 _memorySize, StringComparingHandler _handler = null)
        {
            if(_handler == null) _handler = IsEqualDefaultString;

            List<EditScript> result = new List<EditScript>();
            List<Vector>     traceV = new List<Vector>();

            int destLen = _dest.Length;
            int srcLen = _src.Length;

            int max = destLen + srcLen;

            Vector v = new Vector(destLen, srcLen);

            _memorySize = 0;
                
            for(int d = 0; d <= max; ++d)
            {
                bool pass = false;
                for(int k = -d; k <= d; k += 2)
                {
                    bool isDown = (k == -d || k != d && v[k - 1] < v[k + 1]);

                    int prevK       = isDown ? k + 1 : k - 1;
                    Point prevPoint = v.GetPoint(prevK);

                    Point p         = isDown ? new Point(prevPoint.X, prevPoint.X - k) : new Point(prevPoint.X + 1, prevPoint.X + 1 - k);
                    // Equal tokens are decided by _handler, so a looser comparer lengthens the
                    // runs of matches and shortens the script.
                    while(p.X < destLen && p.Y < srcLen && _handler(_dest[p.X], _src[p.Y]))
                    {
                        ++p.X;
                        ++p.Y;
                    }
                    v[k] = p.X;

                    if(p.X >= destLen && p.Y >= srcLen)
                    {
                        pass = true;
                        break;
                    }
                }

                traceV.Add(v.Copy());
                _memorySize += v.GetMemory();

                if(pass) break;
            }

            Point currentPos = new Point(destLen, srcLen);
            for(int d = traceV.Count - 1; d > 0; --d)
            {
                Vector preV = traceV[d];

                int currentK = currentPos.X - currentPos.Y;
                Point p = preV.GetPoint(currentK);

                // Same consistency checks as the char version, throwing when the snapshots and the
                // replay disagree.
                if(currentPos != p) throw new ApplicationException("No Solution");

                bool isDown = (currentK == -d || currentK != d && preV[currentK - 1] < preV[currentK + 1]);

                int prevK           = isDown ? currentK + 1 : currentK - 1;
                Point prevPoint     = preV.GetPoint(prevK);

                Point traceP        = isDown ? new Point(prevPoint.X, prevPoint.X - currentK) : new Point(prevPoint.X + 1, prevPoint.X + 1 - currentK);
                while(traceP.X < destLen && traceP.Y < srcLen && _handler(_dest[traceP.X], _src[traceP.Y]))
                {
                    traceP.X++;
                    traceP.Y++;
                }

                if(traceP != currentPos) throw new ApplicationException("Missed Solution");

                currentPos = prevPoint;

                EditScript diff = isDown ? new EditScript(EditScript.ScriptType.Insert, prevPoint.X - 1, prevPoint.Y) : new EditScript(EditScript.ScriptType.Delete, prevPoint.X, prevPoint.Y);

                result.Add(diff);
            }

            return result.ToArray();
        }

        internal static bool IsEqualDefaultString(string _lhs, string _rhs)
        {
            return _lhs == _rhs;
        }

        /// <summary>
        /// With _isRemoveSep, splits on the separators and drops both them and empty pieces.
        /// Otherwise it returns text pieces and separators in order, each separator as its own
        /// token. At each position the first separator in _sep that matches wins, so listing "\r\n"
        /// before "\n" keeps a CRLF as one token. For example, "ab  c" split on " " gives "ab", "
        /// ", " ", "c".
        /// </summary>
        public static string[] Split(this string _string, bool _isRemoveSep, params string[] _sep)
        {
            if(_isRemoveSep) return _string.Split(_sep, StringSplitOptions.RemoveEmptyEntries);

            List<string> result = new List<string>();

            int p = 0;
            for(int i = 0; i < _string.Length; ++i)
            {
                foreach(var sep in _sep)
                {
                    if(i + sep.Length <= _string.Length && _string.Substring(i, sep.Length) == sep)
                    {
                        // A separator at the start or right after another separator has no text
                        // before it, so only the separator is added.
                        if(p == i)
                        {
                            result.Add(sep);

                            p = i + sep.Length;
                            // Skips the rest of the separator; the loop's own increment then moves
                            // past its last char.
                            i += (sep.Length - 1);

                            break;
                        }
                        else
                        {
                            result.Add(_string.Substring(p, i - p));
                            result.Add(sep);

                            p = i + sep.Length;
                            i += (sep.Length - 1);

                            break;
                        }
                    }
                }
            }

            // Adds the text after the last separator, if any.
            if(p < _string.Length) result.Add(_string.Substring(p, _string.Length - p));

            return result.ToArray();
        }
        /// <summary>
        /// Diffs the target tokens into the source tokens. Insert steps therefore carry source
        /// tokens absent from the target, and Delete steps carry target tokens absent from the
        /// source. Patterns arrive in script order, from the end of the target back, so all markup
        /// is prepended.
        /// </summary>
        public static MelvoVik.CheckModel.CheckList Diff(string _source, string _target, bool _removeSeperator = false)
        {
            // Separators are kept as tokens by default, so spaces and line breaks take part in the
            // diff; CRLF comes before LF so it stays one token.
            string[] sep = new string[] { " ", "\t", "\r\n", "\n" };
            string[] sourceTexts = _source.Split(_removeSeperator, sep);
            string[] targetTexts = _target.Split(_removeSeperator, sep);
            UInt32 memorySize;

            Difference.EditScript[] difference = Difference.Diff(targetTexts, sourceTexts, out memorySize);

            MelvoVik.CheckModel.CheckList checkList = new MelvoVik.CheckModel.CheckList(null);
            int score = 0;

            StringBuilder builder = new StringBuilder();

            // index is the highest target token not yet written to builder. Each pattern writes
            // the tokens above its own range before adding its markup.
            int index = targetTexts.Length - 1;

            foreach(var pattern in Patternizer.Patternize(sourceTexts, targetTexts, difference))
            {
                if(pattern.HasInvalid)
                {
                    // Writes the unchanged target tokens above the pattern's deleted range, then
                    // moves index below that range, which the markup below replaces.
                    for(int i = index; i > pattern.MaxIndex; --i) builder.Insert(0, WebUtility.HtmlEncode(targetTexts[i]));

                    index = pattern.MinIndex - 1;

                    switch(pattern.Type)
                    {
                        case PatternType.Error:
                            {
                                // Counts the words in the added text, leaving out single-space
                                // tokens when there is more than one token. For example, "ab cd"
                                // splits into 3 tokens, minus 1 space, giving 2. Tabs and line
                                // breaks are not subtracted.
                                int count = pattern.AddValue.Split(false, sep).Length;

                                if(count > 1) count -= pattern.AddValue.Count(_char => _char == ' ');

                                checkList.Insert("오자", pattern.AddValue, pattern.RemoveValue, count + "개의 단어를 잘못 입력했습니다.", true);

                                score += count;

                                builder.Insert(0, String.Format("<span class='replace'>{0}<span class='insert'>={1}</span></span>", WebUtility.HtmlEncode(pattern.RemoveValue), ChangeSpace(pattern.AddValue)));
                            }
                            break;
                        case PatternType.Subscript:
                            {
                                int count = pattern.RemoveValue.Split(false, sep).Length;

                                if(count > 1) count -= pattern.RemoveValue.Count(_char => _char == ' ');

                                // An empty RemoveValue gives zero tokens. Such a pattern gets no
                                // entry, no score and no markup, although index has already moved
                                // past its range.
                                if(count == 0) continue;

                                checkList.Insert("첨자", null, pattern.RemoveValue, count + "개의 단어를 추가로 입력했습니다.", true);

                                score += count;

                                builder.Insert(0, String.Format("<span class='remove'>{0}</span>", ChangeSpace(pattern.RemoveValue)));
                            }
                            break;
                        case PatternType.SpaceOmission:
                            {
                                // Scores one per space character in the added text.
                                int count = pattern.AddValue.Count(_char => _char == ' ');

                                checkList.Insert("띄어쓰기 탈자", string.Format("'{0}'", pattern.AddValue), null, count + "개의 띄어쓰기가 누락됐습니다.", true);

                                score += count;

                                builder.Insert(0, String.Format("<span class='space_omission'>{0}</span>", ChangeSpace(pattern.AddValue)));
                            }
                            break;
                        case PatternType.SpaceSubscript:
                            {
                                int count = pattern.RemoveValue.Count(_char => _char == ' ');

                                checkList.Insert("띄어쓰기 첨자", null, pattern.RemoveValue, count + "개의 띄어쓰기를 추가로 입력했습니다.", true);

                                score += count;

                                builder.Insert(0, String.Format("<span class='replace'>{0}<span class='insert'>{1}</span></span>", WebUtility.HtmlEncode(pattern.RemoveValue), WebUtility.HtmlEncode(pattern.AddValue)));
                            }
                            break;
                        case PatternType.IntervalOmission:
                            {
                                // Splitting with separators removed counts only the words, and one
                                // is taken off; for example, "a b c" has 3 words and scores 2.
                                int count = pattern.AddValue.Split(true, sep).Length - 1;

                                checkList.Insert("탈자", pattern.AddValue, pattern.RemoveValue, string.Format("문장의 중간에 {0}개의 단어가 누락됐습니다.", count), true);

                                score += count;

                                builder.Insert(0, String.Format("<span class='replace'>{0}<span class='insert'>={1}</span></span>", WebUtility.HtmlEncode(pattern.RemoveValue), ChangeSpace(pattern.AddValue)));
                            }
                            break;
                        case PatternType.IntervalSubscript:
                            {
                                int count = pattern.RemoveValue.Split(true, sep).Length - 1;

                                checkList.Insert("첨자", pattern.AddValue, pattern.RemoveValue, string.Format("문장의 중간에 {0}개의 단어를 추가로 입력했습니다.", count), true);

                                score += count;

                                builder.Insert(0, String.Format("<span class='replace'>{0}<span class='insert'>={1}</span></span>", WebUtility.HtmlEncode(pattern.RemoveValue), ChangeSpace(pattern.AddValue)));
                            }
                            break;
                    }
                }
                else if(pattern.Type == PatternType.Omission)
                {
                    // An omission deletes nothing, so Position is the target token the added text
                    // follows. The tokens above it are written first, and index stays on it so it
                    // is written later, ending up in front of the insert markup.
                    for(int i = index; i > pattern.Position; --i) builder.Insert(0, WebUtility.HtmlEncode(targetTexts[i]));

                    int count = pattern.AddValue.Split(false, sep).Length;

                    if(count > 1) count -= pattern.AddValue.Count(_char => _char == ' ');

                    checkList.Insert("탈자", pattern.AddValue, null, count + "개의 단어가 누락됐습니다.", true);

                    score += count;

                    builder.Insert(0, String.Format("<span><span class='insert'>+{0}</span></span>", ChangeSpace(pattern.AddValue)));

                    index = pattern.Position;
                }
            }

            // Writes the remaining tokens from index down to the first.
            for(int i = index; i >= 0; --i) builder.Insert(0, WebUtility.HtmlEncode(targetTexts[i]));

            checkList.Score = score;

            // A blank target shows the whole source instead of the diff markup; the entries and
            // score are kept either way.
            if(string.IsNullOrEmpty(_target.Trim()))
                checkList.Description = String.Format("<p class='all_input'>{0}</p>", WebUtility.HtmlEncode(_source));
            else
                checkList.Description = string.Format("<p class='input'>{0}</p>", builder.ToString());

            return checkList;
        }

        /// <summary>
        /// HTML-encodes the text and marks each space with a visible span, so added or removed
        /// spaces show up in the markup.
        /// </summary>
        private static string ChangeSpace(string _text)
        {
            return WebUtility.HtmlEncode(_text).Replace(" ", "<span class='space'>ˇ</span>");
        }
    }
}
