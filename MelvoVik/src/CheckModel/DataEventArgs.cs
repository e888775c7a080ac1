using System;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 채점 과정에서 이벤트가 일어났을 때 파라메타값을 정의한 클래스.
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        /// <summary>
        /// DataEventArgs를 생성합니다.
        /// </summary>
        /// <param name="_node">수집 완료된 정답 데이터.</param>
        public DataEventArgs(DataFile _node)
        {
            // Carries the data just collected in the first pass.
            Data = _node;
        }

        /// <summary>
        /// 프로그램으로 수집 완료된 정답의 데이터.
        /// </summary>
        public DataFile Data { get; private set; }
    }
}
