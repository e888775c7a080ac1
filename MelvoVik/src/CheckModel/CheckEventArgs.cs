using System;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 채점 과정에서 이벤트가 일어났을 때 파라메타값을 정의한 클래스.
    /// </summary>
    public class CheckEventArgs : EventArgs
    {
        /// <summary>
        /// CheckEventArgs를 생성합니다.
        /// </summary>
        /// <param name="_node">현재 채점 중인 채점 항목.</param>
        /// <param name="_progress">전체 채점 과정의 진행률 (0.0 ~ 1.0).</param>
        public CheckEventArgs(CheckNode _node, float _progress)
        {
            // Progress is the fraction of nodes that started before this one, so it stays below
            // 1.0.
            Node = _node;
            Progress = _progress;
        }

        /// <summary>
        /// 현재 채점 중인 채점 항목.
        /// </summary>
        public CheckNode Node { get; private set; }

        /// <summary>
        /// 전체 채점 과정의 진행률 (0.0 ~ 1.0).
        /// </summary>
        public float Progress { get; private set; }
    }
}
