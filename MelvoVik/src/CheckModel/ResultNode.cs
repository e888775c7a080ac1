using System;
using System.Collections.Generic;

using System.IO;

using Newtonsoft.Json;

namespace MelvoVik.CheckModel
{
    public class ResultNode : BaseNode
    {
        #region PROPERTIES

        /// <summary>
        /// 채점 항목 제목.
        /// </summary>
        public string Caption { get; set; }
        

        /// <summary>
        /// 채점 항목 정답 여부.
        /// </summary>
        public bool IsCorrect { get; set; }


        /// <summary>
        /// 획득 점수.
        /// </summary>
        public int Score 
        {
            get { return nScore; }
            set
            {
                // Score changes are pushed up as deltas, so every ancestor's total stays equal to
                // the sum of its children; raising 3 to 5 adds 2 to each ancestor.
                int nTemp = (value - nScore);

                nScore = value;

                if(Parent != null)
                {
                    ResultNode parent = Parent as ResultNode;
                    parent.Score += nTemp;
                }
            } 
        }


        /// <summary>
        /// 채점에 사용한 배점.
        /// </summary>
        public int MaxScore 
        {
            get { return nMaxScore; }
            internal set 
            {
                int nTemp = (value - nMaxScore);

                nMaxScore = value;

                if(Parent != null)
                {
                    ResultNode parent = Parent as ResultNode;
                    parent.MaxScore += nTemp;
                }
            }
        }


        /// <summary>
        /// 채점항목이 점수 그룹인지의 여부. (리포트 렌더링에 사용)
        /// </summary>
        [JsonIgnore]
        public bool IsScoreGroup
        {
            get
            {
                if (!HasChild) return false;

                bool flag = true;
                // True when every child has a MaxScore of zero, meaning the children are all
                // details or penalty items.
                foreach (ResultNode child in Children) flag = flag && child.MaxScore == 0;

                return flag;
            }
        }


        /// <summary>
        /// 정답 옵션을 포함하고 있는 채점 항목.
        /// </summary>
        [JsonIgnore]
        public CheckNode Reference { get; internal set; }


        /// <summary>
        /// 채점 항목의 결과가 하나 이상 포함되어 있는지의 여부 .
        /// </summary>
        [JsonIgnore]
        public bool HasResult { get { return lstResult.Count > 0; } }


        /// <summary>
        /// 결과의 갯수.
        /// </summary>
        [JsonIgnore]
        public int CountOfResult { get { return lstResult.Count; } }


        /// <summary>
        /// 노드의 채점 결과 목록 (읽기 전용).
        /// </summary>
        public IEnumerable<string> Results { get { return lstResult; } }

        #endregion


        /// <summary>
        /// 획득 점수.
        /// </summary>
        protected int nScore = 0;


        /// <summary>
        /// 채점에 사용한 배점.
        /// </summary>
        protected int nMaxScore = 0;


        /// <summary>
        /// 채점 결과 목록.
        /// </summary>
        protected List<string> lstResult = new List<string>();


        #region FUNCTIONS

        /// <summary>
        /// ResultNode를 생성합니다.
        /// </summary>
        /// <param name="_szID">채점 항목 식별자.</param>
        public ResultNode(string _szID) : base(_szID)
        {

        }

        internal ResultNode(BinaryReader _stream, uint _version) : base(string.Empty)
        {
            Read(_stream, _version);
        }

        public ResultNode(ResultNode _node) : base(_node)
        {
            this.Caption = _node.Caption;
            this.IsCorrect = _node.IsCorrect;
            this.Score = _node.Score;
            this.MaxScore = _node.MaxScore;
            this.Reference = _node.Reference;
            this.lstResult = _node.lstResult;
        }

        /// <summary>
        /// 하위 노드를 추가합니다.
        /// </summary>
        /// <param name="_node">추가할 하위 노드.</param>
        /// <returns>추가된 노드.</returns>
        public override BaseNode AddNode(BaseNode _node)
        {
            ResultNode node = _node as ResultNode;
            if (node == null) throw new ArgumentException("ResultNode 형식이 아닙니다.", "_node");

            // A child with no maximum that is not a penalty acts as a condition: a failing child
            // zeroes the parent's score, and a passing one gives the parent its MaxScore.
            if (node.MaxScore == 0 && node.Reference?.IsScoreNegative != true)
            {
                IsCorrect = IsCorrect && node.IsCorrect;
                Score = IsCorrect ? MaxScore : 0;
            }
            else
            {
                // A scored or penalty child's points are added to the parent only when it is
                // attached; later changes to it reach the parent through the Score setter.
                Score += node.Score;
            }

            return base.AddNode(node);
        }

        /// <summary>
        /// 결과를 모두 제거합니다.
        /// </summary>
        public void ClearResults()
        {
            lstResult.Clear();
        }

        /// <summary>
        /// 결과를 조회합니다.
        /// </summary>
        /// <param name="_index">결과 인덱스.</param>
        /// <returns>지정된 인덱스에 대응하는 결과.</returns>
        public string GetResult(int _index)
        {
            if (_index < 0 || _index >= lstResult.Count) throw new ArgumentOutOfRangeException("인덱스");

            return lstResult[_index];
        }

        /// <summary>
        /// 결과를 추가합니다.
        /// </summary>
        /// <param name="_result">추가할 결과, Json 형식의 문자열이여야함.</param>
        public void AddResult(string _result)
        {
            try
            {
                string strResult = _result == null ? string.Empty : _result;
                object obj = JsonConvert.DeserializeObject(strResult);
                lstResult.Add(strResult);
            }
            catch (Exception)
            {
                throw new InvalidCastException("Json 형식의 데이터가 아닙니다.");
            }
        }

        internal void Write(BinaryWriter _stream)
        {
            _stream.Write(ID);
            _stream.Write(Caption);
            _stream.Write(IsCorrect);
            _stream.Write(MaxScore);
            _stream.Write(Score);

            _stream.Write(lstResult.Count);
            foreach (var result in lstResult) _stream.Write(result);

            _stream.Write(lstChildren.Count);
            foreach (ResultNode node in lstChildren) node.Write(_stream);
        }

        internal void Read(BinaryReader _stream, uint _version)
        {
            ID = _stream.ReadString();
            this.Caption = _stream.ReadString();
            this.IsCorrect = _stream.ReadBoolean();
            // Parent is still null while the node is read, so these setters do not push deltas
            // into the parent.
            this.MaxScore = _stream.ReadInt32();
            this.Score = _stream.ReadInt32();

            int nResultCount = _stream.ReadInt32();
            for (int i = 0; i < nResultCount; i++)
            {
                string result = _stream.ReadString();
                lstResult.Add(result);
            }

            int nChildCount = _stream.ReadInt32();
            for (int i = 0; i < nChildCount; i++)
            {
                ResultNode node = new ResultNode(_stream, _version); node.Parent = this;

                lstChildren.Add(node);
            }
        }

        #endregion
    }
}
