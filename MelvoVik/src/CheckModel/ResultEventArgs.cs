using System;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 채점 과정에서 이벤트가 일어났을 때 파라메타값을 정의한 클래스.
    /// </summary>
    public class ResultEventArgs : EventArgs
    {
        /// <summary>
        /// ResultEventArgs를 생성합니다.
        /// </summary>
        /// <param name="_node">채점 결과.</param>
        public ResultEventArgs(ResultFile _node)
        {
            // Carries the finished grading result of the second pass.
            Result = _node;
        }

        /// <summary>
        /// 채점 결과.
        /// </summary>
        public ResultFile Result { get; private set; }
    }
}
