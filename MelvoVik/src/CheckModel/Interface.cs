using System;

namespace MelvoVik.CheckModel
{
    public interface ICheckElement
    {
        /// <summary>
        /// Applies one comparison operation to a value and returns the resulting check list.
        /// </summary>
        CheckList Check(CheckOperation operation, object _value);
    }
    /// <summary>
    /// 채점 모델 인터페이스.
    /// </summary>
    public interface ICheckMachine
    {
        string Version { get; }  // 채점 모델의 버전 정보

        /// <summary>
        /// 채점 모델 객체에 대한 IActionDelegate 인스턴스를 반환합니다.
        /// </summary>
        /// <returns>채점 모델의 IActionDelegate 인스턴스</returns>
        IActionDelegate GetCheckMachine();
        /// <summary>
        /// Returns a summary for the named file.
        /// </summary>
        string GetSummary(string _filename);

        void Destroy();  // 사용하고 남은 자원을 free 한다

        event EventHandler GatheringStarted;
        event EventHandler<DataEventArgs> GatheringCompleted;
        event EventHandler CheckStarted;
        event EventHandler<ResultEventArgs> CheckCompleted;
        event EventHandler<CheckEventArgs> CheckNodeStarted;
        event EventHandler CheckNodeCompleted;
    }

    public interface IPropertyProvider
    {
        string GetPropertyName(string _property);
    }

    /// <summary>
    /// The one-pass callbacks carry a DataFile and the two-pass callbacks a ResultFile.
    /// </summary>
    public interface IActionDelegate
    {
        /// <summary>
        /// Begin and end calls come in pairs for each pass.
        /// </summary>
        void OnBeginOnePass(CheckModel.Parameter _param);
        void OnEndOnePass(DataFile _data);

        void OnBeginTwoPass(CheckModel.Parameter _param);
        void OnEndTwoPass(ResultFile _result);

        void OnError(string _json_error);

        /// <summary>
        /// 각 방식의 채점 틀의 Process 과정이 시작할 때 호출됩니다.
        /// </summary>
        /// <param name="_node">채점 틀 노드</param>
        /// <param name="_progress">채점 진행 백분율</param>
        void OnBeginNode(CheckNode _node, float _progress);

        /// <summary>
        /// 결과 노드에 대한 채점 값을 반환합니다.
        /// </summary>
        /// <param name="_node">결과 노드</param>
        /// <returns>채점 값</returns>
        int CalculateScore(ResultNode _node);

        /// <summary>
        /// 각 방식의 채점 틀의 Process 과정이 끝날 때 호출됩니다.
        /// </summary>
        /// <param name="_data">연산 후 데이터 노드</param>
        void OnEndNode(DataNode _data);
        /// <summary>
        /// Overload for passes whose node produces a result instead of data.
        /// </summary>
        void OnEndNode(ResultNode _result);

        /// <summary>
        /// Inputs and outputs are JSON strings; the return value reports success and the out string
        /// holds the produced JSON.
        /// </summary>
        bool Get(string _action, string _json_in_params, string _json_in_data, out string _json_out_data);
        bool Run(String _action, string _json_in_params, String _json_in_data, out String _json_out_result);
        bool Check(string _action, string _json_in_params, string _json_in_data, string _json_in_answer, out string _json_out_result);

    }

}
