using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// Entry point of the two-pass grading engine; Check collects reference data once when needed,
    /// then scores the candidate's work against it.
    /// </summary>
    public static class CheckModel
    {
        #region FUNCTIONS

        /// <summary>
        /// 트리를 탐색하여 정답 데이터를 생성합니다.
        /// </summary>
        /// <param name="_delegate">채점 프로그램으로부터 점검에 사용할 코드를 제공받을 액션 델리게이트.</param>
        /// <param name="_checkData">채점 트리.</param>
        /// <returns>채점 트리의 구조와 사용자가 진행한 내용을 담은 정답 데이터를 포함한 노드.</returns>
        private static DataNode ProcessOnePass(IActionDelegate _delegate, CheckNode _checkData)
        {
            // Holds the path from the root to the last node pushed, so each new node can find its
            // parent by depth alone.
            Stack<DataNode> stkNode = new Stack<DataNode>();

            int countOfLoop = _checkData.Count;
            int loop = 0;
            foreach (CheckNode node in _checkData.TraversePreorder)
            {
                // Progress is loop/count taken before the increment, so it runs from 0 up to
                // (n-1)/n and never reaches 1.0; with 4 nodes it reports 0, 0.25, 0.5 and 0.75.
                _delegate.OnBeginNode(node, (float)loop++ / (float)countOfLoop);

                DataNode newNode = new DataNode(node.ID);
                foreach (CheckAction action in node.Actions)
                {
                    string data = string.Empty;
                    // One data entry is added per action, including failed ones, so the second
                    // pass can read them by the same action index.
                    DoActionOnOnePass(_delegate, action, out data);
                    newNode.AddData(data);
                }

                _delegate.OnEndNode(newNode);

                if (stkNode.Count > 0)
                {
                    while (stkNode.Peek().Depth >= node.Depth) stkNode.Pop();
                    stkNode.Peek().AddNode(newNode);
                }
                stkNode.Push(newNode);
            }

            while (stkNode.Count > 1) stkNode.Pop();

            // After the final pops only the first node pushed, the root, is left.
            return stkNode.Peek();
        }

        /// <summary>
        /// 트리를 탐색하여 정답 데이터와 대조하여 채점 결과를 생성합니다.
        /// </summary>
        /// <param name="_delegate">채점 프로그램으로부터 점검에 사용할 코드를 제공받을 액션 델리게이트.</param>
        /// <param name="_checkData">채점 트리.</param>
        /// <param name="_data">채점시 기반으로 사용할 정답 데이터.</param>
        /// <returns>채점 트리의 구조와 사용자가 진행한 내용을 담은 채점 결과 노드.</returns>
        private static ResultNode ProcessTwoPass(IActionDelegate _delegate, CheckNode _checkData, DataNode _data)
        {
            Stack<ResultNode> stkNode = new Stack<ResultNode>();


            // The data tree is walked in step with the check tree; Check verifies first that both
            // have the same preorder IDs.
            var enumData = _data.TraversePreorder.GetEnumerator();
            int countOfLoop = _checkData.Count;
            int loop = 0;
            foreach (CheckNode node in _checkData.TraversePreorder)
            {
                _delegate.OnBeginNode(node, (float)loop++ / (float)countOfLoop);

                enumData.MoveNext();
                DataNode data = enumData.Current as DataNode;

                ResultNode newNode = new ResultNode(node.ID);
                newNode.Caption = node.Caption;
                newNode.Reference = node;

                bool flag = true;
                int nExecute = 0;
                foreach (CheckAction action in node.Actions)
                {
                    // Action index and data index must line up, which holds as long as the action
                    // list has not changed since the data was collected.
                    string strData = data.GetData(nExecute);
                    string result = string.Empty;

                    if (nExecute == 0) flag = DoActionOnTwoPass(_delegate, action, strData, out result);
                    else
                    {
                        switch (action.Operator)
                        {
                            case CheckAction.ActionOperator.And:
                                // && short-circuits, so once flag is false an And action is never
                                // run and its result stays the empty string.
                                flag = flag && DoActionOnTwoPass(_delegate, action, strData, out result);
                                break;
                            case CheckAction.ActionOperator.Or:
                                // || short-circuits, so an Or action runs only when flag is
                                // false; actions read left to right: ((A and B) or C).
                                flag = flag || DoActionOnTwoPass(_delegate, action, strData, out result);
                                break;
                        }
                    }

                    if (result != null) newNode.AddResult(result);

                    // A false result ends the node unless an Or action follows, so the actions
                    // after it are neither run nor recorded.
                    if (!flag && !node.Actions.Skip(nExecute + 1).Any(a => a.Operator == CheckAction.ActionOperator.Or)) break;
                    nExecute++;
                }
                
                newNode.IsCorrect = flag;
                newNode.MaxScore = node.AllocatedScore;
                // The pass result is written back onto the check node and the data node so that
                // later traversal can see which items passed.
                node.IsTraversable = newNode.IsCorrect;
                data.IsTraversable = newNode.IsCorrect;

                if (node.Type == CheckNode.NodeType.Score)
                {
                    if (node.IsScoreProgrammable)
                    {
                        newNode.Score = _delegate.CalculateScore(newNode);
                        if (node.IsScoreNegative)
                        {
                            // A penalty score is clamped into ScoreLimit..0, so ScoreLimit is
                            // expected to be zero or negative; for example, -7 with a limit of -5
                            // gives -5.
                            newNode.Score = Math.Max(Math.Min(newNode.Score, 0), node.ScoreLimit);
                            newNode.MaxScore = 0;
                        }
                        else
                        {
                            // A computed score is clamped into 0..ScoreLimit; for example, 12 with
                            // a limit of 10 gives 10.
                            newNode.Score = Math.Min(Math.Max(newNode.Score, 0), node.ScoreLimit);
                            newNode.MaxScore = node.ScoreLimit;
                        }
                    }
                    else
                    {
                        if (node.IsScoreNegative)
                        {
                            // A fixed penalty item takes off its Score when it fails and adds
                            // nothing to the maximum.
                            newNode.Score = newNode.IsCorrect ? 0 : -node.Score;
                            newNode.MaxScore = 0;
                        }
                        else
                        {
                            newNode.Score = newNode.IsCorrect ? node.Score : 0;
                            newNode.MaxScore = node.AllocatedScore;
                        }
                    }
                }
                // A correct group starts with its DefaultScore; its children's scores add to it.
                else if (node.Type == CheckNode.NodeType.Group && newNode.IsCorrect) newNode.Score = node.DefaultScore;

                _delegate.OnEndNode(newNode);

                // ResultNode.AddNode folds the child's score and correctness into its parent, so
                // the scores must already be set before this line.
                if (stkNode.Count > 0)
                {
                    while (stkNode.Peek().Depth >= node.Depth) stkNode.Pop();
                    stkNode.Peek().AddNode(newNode);
                }
                stkNode.Push(newNode);
            }

            while (stkNode.Count > 1) stkNode.Pop();

            return stkNode.Peek();

        }

        /// <summary>
        /// 액션을 수행합니다.
        /// </summary>
        /// <param name="_delegate">채점 프로그램으로부터 점검에 사용할 코드를 제공받을 액션 델리게이트.</param>
        /// <param name="_action">수행할 액션.</param>
        /// <param name="_jsonResult">수행 결과를 포함하고 있는 Json 문자열.</param>
        /// <returns>true/false 여부.</returns>
        private static bool DoActionOnOnePass(IActionDelegate _delegate, CheckAction _action, out string _jsonResult)
        {
            bool execRes = true;
            _jsonResult = string.Empty;

            switch (_action.Type)
            {
                case CheckAction.ActionType.Check:
                    execRes = _delegate.Get(_action.Target, _action.Params, _action.Data, out _jsonResult);
                    break;
                case CheckAction.ActionType.Run:
                    execRes = _delegate.Run(_action.Target, _action.Params, _action.Data, out _jsonResult);
                    break;
                case CheckAction.ActionType.Group:
                    List<string> lstResult = new List<string>();
                    int nExecute = 0;
                    foreach (CheckAction action in _action.Group)
                    {
                        // The result string is overwritten by each action; every member's string,
                        // null included, is kept in lstResult at the member's position.
                        if (nExecute == 0) execRes = DoActionOnOnePass(_delegate, action, out _jsonResult);
                        else
                        {
                            bool flag = DoActionOnOnePass(_delegate, action, out _jsonResult);

                            switch (action.Operator)
                            {
                                case CheckAction.ActionOperator.And:
                                    execRes &= flag;
                                    break;
                                case CheckAction.ActionOperator.Or:
                                    execRes |= flag;
                                    break;
                            }
                        }

                        lstResult.Add(_jsonResult);
                        nExecute++;
                    }

                    // A group's data is a JSON array of all its members' strings, which the
                    // second pass splits back by index.
                    _jsonResult = lstResult.Count > 0 ? JsonConvert.SerializeObject(lstResult) : null;
                    break;
            }

            return execRes;
        }

        /// <summary>
        /// 정답 데이터와 대조하여 액션 결과를 평가합니다.
        /// </summary>
        /// <param name="_delegate">채점 프로그램으로부터 점검에 사용할 코드를 제공받을 액션 델리게이트.</param>
        /// <param name="_action">사용자가 수행한 액션과 동일한 액션.</param>
        /// <param name="_jsonData">정답 데이터.</param>
        /// <param name="_jsonResult">수행 결과를 포함하고 있는 Json 문자열</param>
        /// <returns>true/false 여부.</returns>
        private static bool DoActionOnTwoPass(IActionDelegate _delegate, CheckAction _action, string _jsonData, out string _jsonResult)
        {
            bool execRes = true;
            _jsonResult = string.Empty;

            switch (_action.Type)
            {
                case CheckAction.ActionType.Check:
                    execRes = _delegate.Check(_action.Target, _action.Params, _action.Data, _jsonData, out _jsonResult);
                    break;
                case CheckAction.ActionType.Run:
                    execRes = _delegate.Run(_action.Target, _action.Params, _action.Data, out _jsonResult);
                    break;
                case CheckAction.ActionType.Group:
                    // Reads the array written by the first pass, one element per group member in
                    // order.
                    string[] datas = JsonConvert.DeserializeObject<string[]>(_jsonData);
                    List<string> lstResult = new List<string>();
                    int nExecute = 0;
                    foreach (CheckAction action in _action.Group)
                    {
                        // A skipped member records an empty result, not the one before it.
                        _jsonResult = string.Empty;
                        if (nExecute == 0) execRes = DoActionOnTwoPass(_delegate, action, datas[nExecute], out _jsonResult);
                        else
                        {
                            switch (action.Operator)
                            {
                                case CheckAction.ActionOperator.And:
                                    // An And member is skipped once the group has failed.
                                    execRes = execRes && DoActionOnTwoPass(_delegate, action, datas[nExecute], out _jsonResult);
                                    break;
                                case CheckAction.ActionOperator.Or:
                                    bool flag = DoActionOnTwoPass(_delegate, action, datas[nExecute], out _jsonResult);
                                    execRes |= flag;
                                    break;
                            }
                        }

                        if (_jsonResult != null) lstResult.Add(_jsonResult);
                        if (!execRes && !_action.Group.Skip(nExecute + 1).Any(a => a.Operator == CheckAction.ActionOperator.Or)) break;
                        nExecute++;
                    }

                    _jsonResult = lstResult.Count > 0 ? JsonConvert.SerializeObject(lstResult) : null;
                    break;
            }

            // On failure the action's message replaces the raw result so that the report shows the
            // message.
            if (!execRes && _action.Message != null) _jsonResult = JsonConvert.SerializeObject(_action.Message);

            return execRes;
        }

        #endregion

        /// <summary>
        /// 전달된 채점 트리와 정답 데이터를 이용해 채점 결과를 생성합니다.
        /// </summary>
        /// <param name="_delegate">채점 액션을 처리할 액션 델리게이트.</param>
        /// <param name="_checkData">채점에 사용할 채점 트리.</param>
        /// <param name="_preData">채점 리턴에 사용할 정답 데이터. 채점 트리와 정답 데이터의 구조가 일치하지 않으면 채점 데이터를 재수집 한다.</param>
        /// <returns>채점 결과가 포함된 결과 파일 객체.</returns>
        public static ResultFile Check(IActionDelegate _delegate, Parameter _parameters, CheckFile _checkData, DataFile _preData)
        {
            if (_delegate == null) throw new ArgumentNullException("_delegate");
            if (_checkData == null) throw new ArgumentNullException("_checkData");

            // Stored data is reused only when its preorder IDs match the tree, and otherwise it is
            // collected again.
            DataNode data = _preData;
            if (data != null && !data.Verify(_checkData)) data = null;

            if (data == null)
            {
                Log.WriteLine("정답 데이터 수집 시작");

                _delegate.OnBeginOnePass(_parameters);
                data = ProcessOnePass(_delegate, _checkData);
                _delegate.OnEndOnePass(new DataFile(_checkData, data));

                Log.WriteLine("정답 데이터 수집 종료");

                // Data that was just collected must still match the tree; a mismatch means the
                // delegate changed the structure.
                if (!data.Verify(_checkData)) throw new System.IO.InvalidDataException("정답 데이터가 유효하지 않습니다.");
            }
            
            Log.WriteLine("채점 시작");

            _delegate.OnBeginTwoPass(_parameters);
            var result = ProcessTwoPass(_delegate, _checkData, data);
            ResultFile output = new ResultFile(_checkData, result);
            _delegate.OnEndTwoPass(output);
            
            Log.WriteLine("채점 종료");

            return output;
        }

        /// <summary>
        /// uint 형식의 버전을 Version 형식으로 변환합니다.
        /// </summary>
        /// <param name="_version">변환할 uint 형식의 버전.</param>
        /// <returns>변환된 Version 형식.</returns>
        public static Version ToVersion(this uint _version)
        {
            // Packs one byte per field, major in the top byte; 0x02000100 gives 2.0.1.0.
            int major = (int)(_version >> 24);
            int minor = (int)(_version >> 16) & 0xFF;
            int build = (int)(_version >> 8) & 0xFF;
            int revision = (int)_version & 0xFF;

            return new Version(major, minor, build, revision);
        }

        /// <summary>
        /// Version 형식의 버전을 uint 형식으로 변환합니다.
        /// </summary>
        /// <param name="_version">변환할 Version 형식의 버전.</param>
        /// <returns>변환된 uint 형식.</returns>
        public static uint ToUInt32(this Version _version)
        {
            // Each field is masked to 8 bits, so values above 255 are truncated; a Version with
            // unset Build or Revision (-1) becomes 0xFF.
            return (uint)(((_version.Major & 0xFF) << 24) | ((_version.Minor & 0xFF) << 16) | ((_version.Build & 0xFF) << 8) | (_version.Revision & 0xFF));
        }

        /// <summary>
        /// 채점 매개변수 리스트.
        /// </summary>
        public class Parameter : Dictionary<string, object>
        {
            /// <summary>
            /// CheckModel.Parameter를 생성합니다.
            /// </summary>
            public Parameter() : base()
            {

            }

            /// <summary>
            /// 초기값이 설정된 CheckModel.Parameter를 생성합니다.
            /// </summary>
            /// <param name="_values">초기 설정 항목 목록.</param>
            public Parameter(params KeyValuePair<string, object>[] _values) : base()
            {
                foreach (var item in _values)
                {
                    // With duplicate keys the first value wins instead of throwing as
                    // Dictionary.Add would.
                    if (this.ContainsKey(item.Key))
                    {
                        continue;
                    }

                    this.Add(item.Key, item.Value);
                }
            }

            /// <summary>
            /// Returns null for a missing key instead of throwing, so a stored null and an absent
            /// key look the same.
            /// </summary>
            public object GetProperty(string _key)
            {
                if (this.ContainsKey(_key)) return this[_key];
                return null;
            }
        }
    }
}
