/*
 * Holds the answer data collected in the first grading pass as a tree of DataNode objects, each
 * keeping one JSON string per action of the matching check node. Verify ties a data tree to a
 * check tree by their preorder sequence of IDs. Write and Read store the tree recursively, which
 * DataFile uses after its own header. Log appends timestamped lines to a single file, but only
 * after CreateLog has named that file.
 */
using System;
using System.Collections.Generic;

using System.IO;

using Newtonsoft.Json;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 사전 데이터로 수집된 데이터 노드.
    /// </summary>
    public class DataNode : BaseNode
    {
        /// <summary>
        /// 액션 데이터가 하나 이상 포함되어 있는지의 여부.
        /// </summary>
        public bool HasActionData { get { return lstActionData.Count > 0; } }

        /// <summary>
        /// 액션 데이터 목록 (읽기 전용).
        /// </summary>
        public IEnumerable<string> ActionData { get { return lstActionData; } }

        /// <summary>
        /// 수행했던 액션별 데이터 목록.
        /// </summary>
        protected List<string> lstActionData = new List<string>();

        /// <summary>
        /// DataNode를 생성합니다.
        /// </summary>
        /// <param name="_szID">채점 항목 식별자.</param>
        public DataNode(string _szID)
            : base(_szID)
        {
        }

        internal DataNode(BinaryReader _stream, uint _version)
            : base(string.Empty)
        {
            Read(_stream, _version);
        }

        /// <summary>
        /// The action data list is shared with the source node, not copied, so data added through
        /// either node shows in both.
        /// </summary>
        public DataNode(DataNode _node)
            : base(_node)
        {
            this.lstActionData = _node.lstActionData;
        }

        /// <summary>
        /// 하위 노드를 추가합니다.
        /// </summary>
        /// <param name="_node">추가할 하위 노드.</param>
        /// <returns>추가된 노드.</returns>
        public override BaseNode AddNode(BaseNode _node)
        {
            if (_node as DataNode == null) throw new ArgumentException("DataNode 형식이 아닙니다.", "_node");

            return base.AddNode(_node);
        }

        /// <summary>
        /// 루트 노드와 비교했을 때, 자신의 해당하는 경로의 ID가 같은지 확인합니다.
        /// </summary>
        /// <param name="_root">비교 대상이 되는 루트 노드.</param>
        /// <returns>일치 여부</returns>
        public bool Verify(CheckNode _root)
        {
            // Both trees are walked in preorder in lockstep, so matching IDs in a different order
            // fail; for check nodes A, A1, A2 and data nodes A, A1, the third MoveNext returns
            // false and so does Verify.
            var enumerator = TraversePreorder.GetEnumerator();
            foreach (var node in _root.TraversePreorder)
            {
                if (!enumerator.MoveNext()) return false;

                var compNode = enumerator.Current as DataNode;
                if (compNode.ID != node.ID) return false;
            }

            return true;
        }

        /// <summary>
        /// 데이터를 조회합니다.
        /// </summary>
        /// <param name="_index">데이터 인덱스.</param>
        /// <returns>지정된 인덱스에 대응하는 데이터.</returns>
        public string GetData(int _index)
        {
            if (_index < 0 || _index >= lstActionData.Count) throw new ArgumentOutOfRangeException("인덱스");

            return lstActionData[_index];
        }

        /// <summary>
        /// 데이터를 추가합니다.
        /// </summary>
        /// <param name="_data">추가할 데이터, Json 형식의 문자열이여야함.</param>
        public void AddData(string _data)
        {
            try
            {
                string strData = _data == null ? string.Empty : _data;
                // The parsed object is discarded; parsing only rejects non-JSON input, and a null
                // input is stored as an empty string.
                object obj = JsonConvert.DeserializeObject(strData);
                lstActionData.Add(strData);
            }
            catch (Exception)
            {
                throw new InvalidCastException("Json 형식의 데이터가 아닙니다.");
            }
        }

        /// <summary>
        /// The layout is the ID, the data count and strings, then the child count and each child
        /// recursively, and Read must consume it in exactly this order.
        /// </summary>
        internal void Write(BinaryWriter _stream)
        {
            _stream.Write(this.ID);

            _stream.Write(lstActionData.Count);
            foreach (var data in lstActionData) _stream.Write(data);

            _stream.Write(lstChildren.Count);
            foreach (DataNode node in lstChildren) node.Write(_stream);
        }

        /// <summary>
        /// Read appends to the existing data list rather than replacing it, and _version is only
        /// passed on to the children.
        /// </summary>
        internal void Read(BinaryReader _stream, uint _version)
        {
            ID = _stream.ReadString();

            int nDataCount = _stream.ReadInt32();
            for (int i = 0; i < nDataCount; i++)
            {
                string data = _stream.ReadString();
                lstActionData.Add(data);
            }

            int nChildCount = _stream.ReadInt32();
            for (int i = 0; i < nChildCount; i++)
            {
                // The child is linked by setting Parent and adding it to lstChildren directly,
                // without going through AddNode.
                DataNode node = new DataNode(_stream, _version); node.Parent = this;

                lstChildren.Add(node);
            }
        }
    }

    public static class Log
    {
        public static void CreateLog(String _filename)
        {
            // Before the log is created, every .log file in its directory last written more than
            // three days ago is deleted; the new file then replaces any file of the same name.
            ClearLogs(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(_filename)));

            System.IO.FileStream stream = new System.IO.FileStream(_filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.StreamWriter writer = new System.IO.StreamWriter(stream);
            writer.WriteLine("Logging Start - " + DateTime.Now.ToString());
            writer.Close();

            LogFilename = _filename;
        }

        private static void ClearLogs(String _directory)
        {
            foreach (string file in System.IO.Directory.EnumerateFiles(_directory, "*.log"))
            {
                if (System.IO.File.GetLastWriteTime(file) < DateTime.Now.AddDays(-3)) System.IO.File.Delete(file);
            }
        }

        public static void WriteLine(String _message)
        {
            // Each call opens the file in append mode and closes it again, and it does nothing
            // while LogFilename is null.
            if (LogFilename == null) return;

            System.IO.FileStream stream = new System.IO.FileStream(LogFilename, System.IO.FileMode.Append, System.IO.FileAccess.Write);
            System.IO.StreamWriter writer = new System.IO.StreamWriter(stream);
            writer.WriteLine(string.Format("{0} - {1}", DateTime.Now.ToString(), _message));
            writer.Close();
        }

        public static string LogFilename = null;
    }
}
