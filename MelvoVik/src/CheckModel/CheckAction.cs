using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 정답인지 확인하는 방식을 표현한 클래스
    /// </summary>
    public class CheckAction : ICloneable
    {
        #region Methods
        /// <summary>
        /// 새 인스턴스를 생성합니다.
        /// </summary>
        public CheckAction()
        {
            // A new action starts as a single Check combined with And.
            this.Type = ActionType.Check;
            this.Operator = ActionOperator.And;
        }

        /// <summary>
        /// 지정된 값으로 액션 클래스의 인스턴스를 생성합니다.
        /// </summary>
        /// <param name="_type">액션 형식</param>
        /// <param name="_operator">피 연산자</param>
        /// <param name="_target">대상</param>
        public CheckAction(ActionType _type, ActionOperator _operator, string _target)
        {
            this.Type = _type;
            this.Operator = _operator;
            this.Target = _target;
        }

        /// <summary>
        /// 바이너리를 통해 액션 클래스의 인스턴스를 생성합니다.
        /// </summary>
        /// <param name="_stream">바이너리 데이터</param>
        /// <param name="_version">버전</param>
        internal CheckAction(BinaryReader _stream, uint _version)
        {
            this.Read(_stream, _version);
        }
        #endregion


        #region Properties
        /// <summary>
        /// 정답 규칙 유형
        /// </summary>
        public ActionType Type { get; set; }

        /// <summary>
        /// 정답 규칙 피연산자
        /// </summary>
        public ActionOperator Operator { get; set; }

        /// <summary>
        /// 속성 이름
        /// </summary>
        public string Target
        {
            get { return szTarget; }
            // Null is stored as an empty string, so Write never gets a null string.
            set { this.szTarget = (value == null) ? string.Empty : value; }
        }

        /// <summary>
        /// 매개변수
        /// </summary>
        public string Params
        {
            get { return jsonParam; }
            set
            {
                try
                {
                    var strData = (value == null) ? string.Empty : value;
                    // The value is parsed only to validate it, and the original text is stored. On
                    // failure the previous value stays and InvalidCastException is thrown.
                    var temp = JsonConvert.DeserializeObject(strData);

                    jsonParam = strData;
                }
                catch (Exception)
                {
                    throw new InvalidCastException("Json 형식의 데이터가 아닙니다.");
                }
            }
        }

        /// <summary>
        /// 데이터
        /// </summary>
        public string Data
        {
            get { return jsonData; }
            set
            {
                try
                {
                    var strData = (value == null) ? string.Empty : value;
                    var temp = JsonConvert.DeserializeObject(strData);

                    jsonData = strData;
                }
                catch (Exception)
                {
                    throw new InvalidCastException("Json 형식의 데이터가 아닙니다.");
                }
            }
        }

        /// <summary>
        /// 메시지
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 하위 액션 존재 여부를 나타냅니다.
        /// </summary>
        public bool HasChild { get { return lstChildren.Count > 0; } }

        /// <summary>
        /// 상위 액션 그룹
        /// </summary>
        public CheckAction Parent { get; private set; }

        /// <summary>
        /// 하위 액션 리스트
        /// </summary>
        public IEnumerable<CheckAction> Group { get { return lstChildren; } }
        #endregion


        #region Field
        // format version
        internal const uint FORMAT_VERSION = 0x2000100;

        // identifier
        internal const string SINGLE_HEADER = "MELVOVIK_APPS_CHECK_MODEL_2_0.CHECK_ACTION";
        #endregion


        #region Sub Class
        /// <summary>
        /// 정답 판단 유형
        /// </summary>
        public enum ActionType
        {
            Check = 0x0, Run = 0x1, Group = 0x2,
        }

        /// <summary>
        /// 정답 피연산자
        /// </summary>
        public enum ActionOperator
        {
            Or = 0x0, And = 0x1,
        }
        #endregion


        #region Fields
        /// <summary>
        /// 테스트 대상 이름
        /// </summary>
        protected string szTarget = string.Empty;

        /// <summary>
        /// 아이템 정보
        /// </summary>
        protected string jsonParam = string.Empty;

        /// <summary>
        /// 원시 데이터
        /// </summary>
        protected string jsonData = string.Empty;
        #endregion

        /// <summary>
        /// 하위 액션 리스트
        /// </summary>
        protected List<CheckAction> lstChildren = new List<CheckAction>();


        #region Util
        /// <summary>
        /// 현재 인스턴스에 개체의 복사본을 만듭니다.
        /// </summary>
        /// <returns>새로 만들어진 액션 개체</returns>
        public object Clone()
        {
            // Deep copy: children are cloned recursively and reattached, so the clone's Parent is
            // null. Params and Data are validated again on assignment.
            var clone = new CheckAction();
            clone.Type      = this.Type;
            clone.Operator  = this.Operator;
            clone.Target    = this.Target;
            clone.Params    = this.Params;
            clone.Data      = this.Data;

            foreach (var item in this.Group)
                clone.AddAction(item.Clone() as CheckAction);

            return clone;
        }

        /// <summary>
        /// 지정된 인덱스에 존재하는 액션을 가져옵니다.
        /// </summary>
        /// <param name="_index">읽을 인덱스</param>
        /// <returns>해당 인덱스의 액션</returns>
        public CheckAction GetAction(int _index)
        {
            // Valid range is 0 to Count-1.
            if (_index < 0 || _index >= lstChildren.Count)
                throw new ArgumentOutOfRangeException("인덱스");

            return lstChildren[_index];
        }


        /// <summary>
        /// 지정된 액션을 마지막 인덱스 뒤에 추가합니다.
        /// </summary>
        /// <param name="_action">추가할 액션</param>
        /// <returns>추가된 인덱스</returns>
        public CheckAction AddAction(CheckAction _action)
        {
            //새 액션을 추가하고 그룹으로 변경
            if (lstChildren.Count == 0)
                this.Type = ActionType.Group;

            // The parent link is set here and cleared by RemoveAction and ClearActions.
            lstChildren.Add(_action);
            _action.Parent = this;

            return _action;
        }
        

        /// <summary>
        /// 지정된 액션을 입력된 인덱스에 추가합니다.
        /// </summary>
        /// <param name="_action">추가할 액션</param>
        /// <param name="_index">추가될 인덱스</param>
        /// <returns>추가된 액션</returns>
        public CheckAction AddActionTo(CheckAction _action, int _index)
        {
            // _index may equal Count, which appends at the end.
            if (_index < 0 || _index > lstChildren.Count)
                throw new ArgumentOutOfRangeException("인덱스");

            if (lstChildren.Count == 0)
                this.Type = ActionType.Group;

            lstChildren.Insert(_index, _action);
            _action.Parent = this;

            return _action;
        }


        /// <summary>
        /// 지정된 액션을 입력된 인덱스로 이동합니다.
        /// </summary>
        /// <param name="_action">이동할 액션</param>
        /// <param name="_index">이동될 인덱스</param>
        public void MoveActionTo(CheckAction _action, int _index)
        {
            // _index must be an existing position. It is applied after the action is removed, so
            // it is the action's final index.
            if (_index < 0 || _index >= lstChildren.Count)
                throw new ArgumentOutOfRangeException("인덱스");

            var oldIndex = lstChildren.IndexOf(_action);
            if (oldIndex == -1)
                throw new ArgumentException("현재 액션 그룹에 존재하지 않는 액션입니다.", "_action");

            if (oldIndex == _index)
                return;

            lstChildren.Remove(_action);
            lstChildren.Insert(_index, _action);

            _action.Parent = this;
        }

        /// <summary>
        /// 지정된 액션을 아랫 인덱스로 이동합니다.
        /// </summary>
        /// <param name="_action">이동할 액션</param>
        public void MoveActionDown(CheckAction _action)
        {
            var oldIndex = lstChildren.IndexOf(_action);
            if (oldIndex == -1)
                throw new ArgumentException("현재 액션 그룹에 존재하지 않는 액션입니다.", "_action");

            // The last item is left in place.
            if ((oldIndex + 1) >= lstChildren.Count)
                return;

            lstChildren.Remove(_action);
            lstChildren.Insert(oldIndex + 1, _action);
            _action.Parent = this;
        }

        /// <summary>
        /// 지정된 액션을 윗 인덱스로 이동합니다.
        /// </summary>
        /// <param name="_action">이동할 액션</param>
        public void MoveActionUp(CheckAction _action)
        {
            var oldIndex = lstChildren.IndexOf(_action);
            if (oldIndex == -1)
                throw new ArgumentException("현재 액션 그룹에 존재하지 않는 액션입니다.", "_action");

            // The first item is left in place.
            if ((oldIndex - 1) < 0)
                return;

            lstChildren.Remove(_action);
            lstChildren.Insert(oldIndex - 1, _action);
            _action.Parent = this;
        }


        /// <summary>
        /// 지정된 액션을 현재 인스턴스에서 제거합니다.
        /// </summary>
        /// <param name="_action">제거할 액션</param>
        public void RemoveAction(CheckAction _action)
        {
            lstChildren.Remove(_action);
            _action.Parent = null;

            // 액션이 비워지면 단일 액션으로 처리
            if (lstChildren.Count == 0)
                this.Type = ActionType.Check;
        }

        /// <summary>
        /// 지정된 인덱스에 해당하는 액션을 제거합니다.
        /// </summary>
        /// <param name="_index">제거할 인덱스</param>
        public void RemoveAction(int _index)
        {
            var action = GetAction(_index);
            RemoveAction(action);
        }

        /// <summary>
        /// 하위 액션 리스트를 초기화합니다.
        /// </summary>
        public void ClearActions()
        {
            foreach (var action in lstChildren)
                action.Parent = null;

            lstChildren.Clear();
            this.Type = ActionType.Check;
        }


        #region Write&Read
        /// <summary>
        /// 액션 객체를 바이너리 형식의 데이터로 변환합니다.
        /// </summary>
        /// <param name="node">액션 객체</param>
        /// <returns>바이너리 데이터</returns>
        public static byte[] ToBinary(CheckAction node)
        {
            using (var stm = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stm))
                {
                    // Layout: length-prefixed header string, uint version, then the node tree
                    // written depth-first by Write.
                    writer.Write(SINGLE_HEADER);
                    writer.Write(FORMAT_VERSION);

                    node.Write(writer);

                    return stm.ToArray();
                }
            }
        }



        /// <summary>
        /// 바이너리 형식의 데이터로 액션 객체를 생성합니다.
        /// </summary>
        /// <param name="data">바이너리 데이터</param>
        /// <returns>인스턴스</returns>
        public static CheckAction FromBinary(byte[] data)
        {
            using (var stm = new MemoryStream(data))
            {
                using (var reader = new BinaryReader(stm))
                {
                    // 식별자 확인
                    var id = reader.ReadString();
                    // Data without the exact header is rejected before the version is read.
                    if (id != SINGLE_HEADER)
                        throw new InvalidDataException(string.Format("CheckModel.CheckAction과 호환되는 형식이 아닙니다."));

                    // 버전 읽기
                    var ver = reader.ReadUInt32();

                    var node = new CheckAction(reader, ver);

                    return node;
                }
            }
        }

        /// <summary>
        /// 바이너리 형식의 데이터로 변환합니다.
        /// </summary>
        /// <param name="_stream">바이너리 스트림</param>
        internal void Write(BinaryWriter _stream)
        {
            // Node layout: int Type, int Operator, Message string, then either three strings or a
            // child count followed by the children.
            _stream.Write((int)this.Type);
            _stream.Write((int)this.Operator);

            // A null Message is written as an empty string; Read turns an empty string back into
            // null.
            _stream.Write(this.Message == null ? string.Empty : this.Message);

            switch (this.Type)
            {
                case ActionType.Check:
                case ActionType.Run:
                    _stream.Write(szTarget);
                    _stream.Write(jsonParam);
                    _stream.Write(jsonData);
                    break;
                // A group writes only its children. Its own Target, Params and Data are not
                // stored.
                case ActionType.Group:
                    _stream.Write(lstChildren.Count);
                    foreach (var action in lstChildren)
                        action.Write(_stream);
                    break;
            }
        }

        /// <summary>
        /// 바이너리 형식의 데이터에서 데이터를 읽어와 변수로 생성합니다.
        /// </summary>
        /// <param name="_stream">바이너리 스트림</param>
        /// <param name="_version">버전</param>
        internal void Read(BinaryReader _stream, uint _version)
        {
            switch (_version)
            {
                // The older layout has no Message field, so it must not read one.
                case 0x2000000:
                    this.Type = (ActionType)_stream.ReadInt32();
                    this.Operator = (ActionOperator)_stream.ReadInt32();

                    switch (this.Type)
                    {
                        case ActionType.Check:
                        case ActionType.Run:
                            szTarget = _stream.ReadString();
                            jsonParam = _stream.ReadString();
                            jsonData = _stream.ReadString();
                            break;
                        case ActionType.Group:
                            var len = _stream.ReadInt32();

                            lstChildren.Clear();
                            for (var i = 0; i < len; i++)
                                AddAction(new CheckAction(_stream, _version));
                            break;
                    }
                    break;
                // Unknown versions are read with the current layout.
                case 0x2000100:
                default:
                    this.Type = (ActionType)_stream.ReadInt32();
                    this.Operator = (ActionOperator)_stream.ReadInt32();

                    var args = _stream.ReadString();
                    this.Message = (string.IsNullOrEmpty(args)) ? null : args;
                    switch (this.Type)
                    {
                        case ActionType.Check:
                        case ActionType.Run:
                            szTarget = _stream.ReadString();
                            jsonParam = _stream.ReadString();
                            jsonData = _stream.ReadString();
                            break;
                        case ActionType.Group:
                            var len = _stream.ReadInt32();

                            lstChildren.Clear();
                            for (var i = 0; i < len; i++)
                                AddAction(new CheckAction(_stream, _version));
                            break;
                    }
                    break;
            }
        }
        #endregion
        #endregion
    }
}
