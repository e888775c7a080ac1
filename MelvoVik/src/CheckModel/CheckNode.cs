using System;
using System.Collections.Generic;

using System.IO;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 채점 트리 형식의 채점 본체 노드.
    /// </summary>
    public class CheckNode : BaseNode, ICloneable
    {
        /// <summary>
        /// 채점 노드의 형식 유형.
        /// </summary>
        public enum NodeType
        {
            /// <summary>
            /// 그룹.
            /// </summary>
            Group,

            /// <summary>
            /// 채점 항목.
            /// </summary>
            Score,

            /// <summary>
            /// 세부 항목.
            /// </summary>
            Detail,
        }

        /// <summary>
        /// 단일 노드 형식의 이진 데이터 파일 파일헤더.
        /// </summary>
        internal const string SINGLE_HEADER = "MELVOVIK_APPS_CHECK_MODEL_2_0.CHECK_NODE";

        /// <summary>
        /// 채점 항목 제목.
        /// </summary>
        public String Caption { get; set; }

        /// <summary>
        /// 채점 항목 설명.
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// 기본 배점.
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// 동적 배점에 사용되는 배점 상한.
        /// </summary>
        public int ScoreLimit { get; set; }

        /// <summary>
        /// 그룹 형식의 배점에만 적용되는 기본 배점 (배점 항목 점수 별개).
        /// </summary>
        public int DefaultScore { get; set; }

        /// <summary>
        /// 채점에 할당되는 배점.
        /// </summary>
        public int AllocatedScore
        {
            get
            {
                // A leaf's allocation is 0 for a penalty, ScoreLimit for a computed item and Score
                // otherwise.
                if (Type != NodeType.Group) return IsScoreNegative ? 0 : IsScoreProgrammable ? ScoreLimit : Score;

                // A group's allocation is its own DefaultScore plus the allocations of all its
                // children, recursively.
                int output = DefaultScore;
                foreach (CheckNode child in lstChildren) output += child.AllocatedScore;

                return output;
            }
        }

        /// <summary>
        /// 점수를 프로그램으로 산정하는지 여부.
        /// </summary>
        public bool IsScoreProgrammable { get; set; }

        /// <summary>
        /// 감점 항목인지 여부.
        /// </summary>
        public bool IsScoreNegative { get; set; }

        /// <summary>
        /// 채점 노드 형식.
        /// </summary>
        public NodeType Type
        {
            get
            {
                // A node with children is a Group only when some child has children or carries
                // points; otherwise its children are details of a single score item.
                if (HasChild)
                {
                    foreach (CheckNode child in lstChildren)
                    {
                        if (child.HasChild || child.Score > 0 || child.IsScoreProgrammable) return NodeType.Group;
                    }

                    return NodeType.Score;
                }
                else return Score > 0 || IsScoreProgrammable ? NodeType.Score : NodeType.Detail;
            }
        }

        /// <summary>
        /// 노드의 태그 목록. (읽기 전용)
        /// </summary>
        public IEnumerable<String> Tags { get { return lstTags; } }

        /// <summary>
        /// 액션이 하나 이상 포함되어 있는지의 여부.
        /// </summary>
        public bool HasAction { get { return lstAction.Count > 0; } }

        /// <summary>
        /// 노드의 액션 목록 (읽기 전용).
        /// </summary>
        public IEnumerable<CheckAction> Actions { get { return lstAction; } }

        /// <summary>
        /// 노드의 태그 목록
        /// </summary>
        protected List<String> lstTags = new List<string>();

        /// <summary>
        /// 노드가 수행할 액션 목록
        /// </summary>
        protected List<CheckAction> lstAction = new List<CheckAction>();

        /// <summary>
        /// CheckNode를 생성합니다.
        /// </summary>
        /// <param name="_szID">채점 항목 식별자.</param>
        public CheckNode(String _szID)
            : base(_szID)
        {
        }

        /// <summary>
        /// CheckNode를 생성합니다.
        /// </summary>
        /// <param name="_szID">채점 항목 식별자.</param>
        /// <param name="_caption">채점 항목 제목.</param>
        /// <param name="_score">배점</param>
        public CheckNode(String _szID, String _caption, int _score = 0)
            : base(_szID)
        {
            Caption = _caption;
            Score = _score;
        }

        /// <summary>
        /// CheckNode를 생성합니다.
        /// </summary>
        /// <param name="_szID">채점 항목 식별자.</param>
        /// <param name="_caption">채점 항목 제목.</param>
        /// <param name="_description">채점 항목 설명문.</param>
        /// <param name="_score">배점.</param>
        public CheckNode(String _szID, String _caption, String _description, int _score = 0)
            : base(_szID)
        {
            Caption = _caption;
            Description = _description;
            Score = _score;


        }

        internal CheckNode(BinaryReader _stream, uint _version)
            : base(string.Empty)
        {
            Read(_stream, _version);
        }

        /// <summary>
        /// 노드을 복사합니다. 식별자 끝에는 '_'가 추가됩니다.
        /// </summary>
        /// <returns>복사된 노드.</returns>
        public object Clone()
        {
            // The copy has a different ID, so data collected for the original will not pass Verify
            // against a tree that holds the copy.
            CheckNode output = new CheckNode(ID + "_");
            output.Caption = Caption;
            output.Description = Description;
            output.Score = Score;
            output.ScoreLimit = ScoreLimit;
            output.DefaultScore = DefaultScore;
            output.IsScoreNegative = IsScoreNegative;
            output.IsScoreProgrammable = IsScoreProgrammable;

            foreach (string tag in lstTags) output.AddTag(tag);
            // Actions and children are deep-copied, so edits to the copy do not touch the source.
            foreach (CheckAction action in lstAction) output.AddAction(action.Clone() as CheckAction);
            foreach (CheckNode node in lstChildren) output.AddNode(node.Clone() as CheckNode);

            return output;
        }

        /// <summary>
        /// 지정된 노드의 모든 세부 설정, 태그, 액션, 하위 노드를 본 객체로 복사합니다.
        /// </summary>
        /// <param name="node">복제할 원본 노드.</param>
        public void ReplaceFrom(CheckNode node)
        {
            this.Caption = node.Caption;
            this.Description = node.Description;
            this.Score = node.Score;
            this.ScoreLimit = node.ScoreLimit;
            this.DefaultScore = node.DefaultScore;
            this.IsScoreNegative = node.IsScoreNegative;
            this.IsScoreProgrammable = node.IsScoreProgrammable;

            this.lstTags.Clear();
            foreach (string tag in node.lstTags) this.AddTag(tag);
            this.lstAction.Clear();
            foreach (CheckAction action in node.lstAction) this.AddAction(action.Clone() as CheckAction);
            this.lstChildren.Clear();
            // The children are cloned and so get IDs ending in '_', while this node keeps its own
            // ID.
            foreach (CheckNode child in node.lstChildren) this.AddNode(child.Clone() as CheckNode);
        }

        /// <summary>
        /// 하위 노드를 추가합니다.
        /// </summary>
        /// <param name="_node">추가할 하위 노드.</param>
        /// <returns>추가된 노드.</returns>
        public override BaseNode AddNode(BaseNode _node)
        {
            if (_node == null) throw new ArgumentNullException("_node");
            if (_node as CheckNode == null) throw new ArgumentException("CheckNode 형식이 아닙니다.", "_node");

            return base.AddNode(_node);
        }

        /// <summary>
        /// 하위 노드를 제거합니다.
        /// </summary>
        /// <param name="_node">제거할 하위 노드.</param>
        public override void RemoveNode(BaseNode _node)
        {
            CheckNode node = _node as CheckNode;
            if (node == null) return;

            base.RemoveNode(node);
        }

        /// <summary>
        /// 모든 하위 노드를 제거합니다.
        /// </summary>
        public override void ClearNodes()
        {
            base.ClearNodes();
        }

        /// <summary>
        /// 태그를 추가합니다.
        /// </summary>
        /// <param name="_tag">추가할 태그.</param>
        public void AddTag(string _tag)
        {
            // Keeps the tags unique, which ReplaceTag and HasTag rely on.
            if (lstTags.Contains(_tag)) return;

            lstTags.Add(_tag);
        }

        /// <summary>
        /// 노드가 지정된 태그를 가지고 있는지의 여부.
        /// </summary>
        /// <param name="_tag">기준 태그.</param>
        /// <returns>지정된 태그를 가지고 있으면 true, 그렇지 않으면 false.</returns>
        public bool HasTag(string _tag)
        {
            return lstTags.Contains(_tag);
        }

        /// <summary>
        /// 노드가 지정된 모든 태그를 가지고 있는지의 여부.
        /// </summary>
        /// <param name="_tags">기준 태그 목록.</param>
        /// <returns>지정된 모든 태그를 가지고 있으면 true, 그렇지 않으면 fale</returns>
        public bool HasTag(params string[] _tags)
        {
            foreach (var tag in _tags) if (!lstTags.Contains(tag)) return false;

            return true;
        }

        /// <summary>
        /// 태그를 새로운 태그로 교체합니다.
        /// </summary>
        /// <param name="_tag">교체할 태그.</param>
        /// <param name="_newTag">새로운 태그.</param>
        public void ReplaceTag(string _tag, string _newTag)
        {
            if (!lstTags.Contains(_tag)) return;
            // Refuses to replace a tag with one that already exists, which would create a
            // duplicate.
            if (lstTags.Contains(_newTag)) return;

            // The new tag takes the old tag's position, so the tag order is kept.
            int nIndex = lstTags.IndexOf(_tag);

            lstTags.Remove(_tag);
            lstTags.Insert(nIndex, _newTag);
        }

        /// <summary>
        /// 태그를 제거합니다. 존재하지 않는 경우 아무 일도 발생하지 않음.
        /// </summary>
        /// <param name="_tag">제거할 태그.</param>
        public void RemoveTag(string _tag)
        {
            lstTags.Remove(_tag);
        }

        /// <summary>
        /// 모든 태그를 제거합니다.
        /// </summary>
        public void ClearTags()
        {
            lstTags.Clear();
        }

        /// <summary>
        /// 액션을 조회합니다.
        /// </summary>
        /// <param name="_index">액션 인덱스.</param>
        /// <returns>지정된 인덱스에 대응하는 액션.</returns>
        public CheckAction GetAction(int _index)
        {
            if (_index < 0 || _index >= lstAction.Count) throw new ArgumentOutOfRangeException("인덱스");

            return lstAction[_index];
        }

        /// <summary>
        /// 액션을 추가합니다.
        /// </summary>
        /// <param name="_action">추가할 액션.</param>
        /// <returns>추가된 액션.</returns>
        public CheckAction AddAction(CheckAction _action)
        {
            lstAction.Add(_action);
            return _action;
        }

        /// <summary>
        /// 지정된 위치에 액션을 추가합니다.
        /// </summary>
        /// <param name="_action">추가할 액션.</param>
        /// <param name="_index">삽입할 인덱스.</param>
        /// <returns>추가된 액션.</returns>
        public CheckAction AddActionTo(CheckAction _action, int _index)
        {
            if (_index < 0 || _index > lstAction.Count) throw new ArgumentOutOfRangeException("인덱스");

            lstAction.Insert(_index, _action);
            return _action;
        }

        /// <summary>
        /// 액션을 지정된 위치로 옮깁니다.
        /// </summary>
        /// <param name="_action">이동할 액션.</param>
        /// <param name="_index">이동위치 인덱스.</param>
        public void MoveActionTo(CheckAction _action, int _index)
        {
            // The index refers to the list as it is before the removal, so it must be below Count
            // rather than at most Count.
            if (_index < 0 || _index >= lstAction.Count) throw new ArgumentOutOfRangeException("인덱스");

            int nTarget = lstAction.IndexOf(_action);
            if (nTarget == -1) throw new ArgumentException("현재 액션 그룹에 존재하지 않는 액션입니다.", "_action");
            if (nTarget == _index) return;

            lstAction.Remove(_action);
            lstAction.Insert(_index, _action);
        }

        /// <summary>
        /// 액션을 하나 아래로 옮깁니다.
        /// </summary>
        /// <param name="_action">아래로 옮길 액션.</param>
        public void MoveActionDown(CheckAction _action)
        {
            int nTarget = lstAction.IndexOf(_action);
            if (nTarget == -1) throw new ArgumentException("현재 노드에 존재하지 않는 액션입니다.", "_action");
            if (nTarget >= lstAction.Count - 1) return;

            lstAction.Remove(_action);
            lstAction.Insert(nTarget + 1, _action);
        }

        /// <summary>
        /// 액션을 하나 위로 옮깁니다.
        /// </summary>
        /// <param name="_action">위로 옮길 액션.</param>
        public void MoveActionUp(CheckAction _action)
        {
            int nTarget = lstAction.IndexOf(_action);
            if (nTarget == -1) throw new ArgumentException("현재 노드에 존재하지 않는 액션입니다.", "_action");
            if (nTarget == 0) return;

            lstAction.Remove(_action);
            lstAction.Insert(nTarget - 1, _action);
        }

        /// <summary>
        /// 액션을 제거합니다.
        /// </summary>
        /// <param name="_action">제거할 액션.</param>
        public void RemoveAction(CheckAction _action)
        {
            lstAction.Remove(_action);
        }

        /// <summary>
        /// 액션을 제거합니다.
        /// </summary>
        /// <param name="_index">제거할 액션의 인덱스.</param>
        public void RemoveAction(int _index)
        {
            CheckAction action = GetAction(_index);
            RemoveAction(action);
        }

        /// <summary>
        /// 모든 액션을 제거합니다.
        /// </summary>
        public void ClearActions()
        {
            lstAction.Clear();
        }

        /// <summary>
        /// 채점 노드를 이진 데이터로 부호화합니다.
        /// </summary>
        /// <param name="_stream">쓰기를 수행할 이진 데이터 스트림.</param>
        protected void Write(BinaryWriter _stream)
        {
            // Field order must match the default branch of Read exactly; null captions and
            // descriptions are written as empty strings.
            _stream.Write(ID);
            _stream.Write(Caption == null ? "" : Caption);
            _stream.Write(Description == null ? "" : Description);
            _stream.Write(Score);
            _stream.Write(ScoreLimit);
            _stream.Write(DefaultScore);
            _stream.Write(IsScoreNegative);
            _stream.Write(IsScoreProgrammable);

            _stream.Write(lstTags.Count);
            foreach (string tag in lstTags) _stream.Write(tag);

            _stream.Write(lstAction.Count);
            foreach (CheckAction action in lstAction) action.Write(_stream);

            _stream.Write(lstChildren.Count);
            foreach (CheckNode node in lstChildren) node.Write(_stream);
        }

        /// <summary>
        /// 채점 노드를 이진 데이터로 복원합니다.
        /// </summary>
        /// <param name="_stream">읽기를 수행할 이진 데이터 스트림.</param>
        /// <param name="_version">버전 정보.</param>
        protected void Read(BinaryReader _stream, uint _version)
        {
            switch (_version)
            {
                case 0x02000000:
                    ID = _stream.ReadString();
                    Caption = _stream.ReadString();
                    Description = _stream.ReadString();
                    Score = _stream.ReadInt32();

                    lstAction.Clear();
                    int nActionCount = _stream.ReadInt32();
                    for (int i = 0; i < nActionCount; i++) AddAction(new CheckAction(_stream, _version));

                    lstChildren.Clear();
                    int nChildCount = _stream.ReadInt32();
                    for (int i = 0; i < nChildCount; i++)
                    {
                        // Children are added directly to set Parent; reading runs depth-first in
                        // the order Write produced.
                        CheckNode node = new CheckNode(_stream, _version); node.Parent = this;
                        lstChildren.Add(node);
                    }                    
                    break;
                case 0x02000100:
                // Every unknown version is read with the latest layout.
                default:
                    ID = _stream.ReadString();
                    Caption = _stream.ReadString();
                    Description = _stream.ReadString();
                    Score = _stream.ReadInt32();
                    ScoreLimit = _stream.ReadInt32();
                    DefaultScore = _stream.ReadInt32();
                    IsScoreNegative = _stream.ReadBoolean();
                    IsScoreProgrammable = _stream.ReadBoolean();

                    lstTags.Clear();
                    int nTagCount = _stream.ReadInt32();
                    for(int i = 0;i < nTagCount;i++)
                    {
                        string tag = _stream.ReadString();
                        this.AddTag(tag);
                    }

                    lstAction.Clear();
                    int nActionCount2 = _stream.ReadInt32();
                    for (int i = 0; i < nActionCount2; i++) AddAction(new CheckAction(_stream, _version));

                    lstChildren.Clear();
                    int nChildCount2 = _stream.ReadInt32();
                    for (int i = 0; i < nChildCount2; i++)
                    {
                        CheckNode node = new CheckNode(_stream, _version); node.Parent = this;
                        lstChildren.Add(node);
                    }
                    break;
            }
        }

        /// <summary>
        /// 노드 내용을 바이트 배열에 쓰고 그 결과를 반환합니다.
        /// </summary>
        /// <param name="node">바이트 배열로 변활할 노드.</param>
        /// <returns>바이트 배열로 변환된 노드.</returns>
        public static byte[] ToBinary(CheckNode node)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(memory))
                {
                    writer.Write(CheckNode.SINGLE_HEADER);
                    writer.Write(0x02000100u);
                    
                    node.Write(writer);

                    return memory.ToArray();
                }                
            }
        }

        /// <summary>
        /// 바이트 배열에 포함된 내용을 노드로 변환합니다.
        /// </summary>
        /// <param name="data">변환할 바이트 배열.</param>
        /// <returns>변환된 노드.</returns>
        public static CheckNode FromBinary(byte[] data)
        {
            using (MemoryStream memory = new MemoryStream(data))
            {
                using (BinaryReader reader = new BinaryReader(memory))
                {
                    string szHeader = reader.ReadString();
                    // The header string is checked before the version, so foreign data fails here
                    // with a clear error.
                    if (szHeader != CheckNode.SINGLE_HEADER) throw new System.IO.InvalidDataException("CheckModel.CheckNode와 호환되는 형식이 아닙니다.");

                    uint version = reader.ReadUInt32();

                    var node = new CheckNode(reader, version);
                    
                    return node;
                }                
            }
        }
    }
}
