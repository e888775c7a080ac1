using System;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 문제 풀이가 정답이 아닌 경우 발생 시키는 예외상황 클래스입니다.
    /// </summary>
    public class CheckInvalidException : Exception
    {
        /// <summary>
        /// 일반 오류
        /// </summary>
        /// <param name="_op">형식 정보</param>
        public CheckInvalidException(CheckOperation _op) : base(BaseAction.INVALID_MESSAGE[_op]) { }

        /// <summary>
        /// CheckList의 이해를 돕기위한 생성자
        /// </summary>
        /// <param name="_name">이름</param>
        /// <param name="_message">메시지</param>
        public CheckInvalidException(string _name, string _message) : base(_message)
        {
            // Source and Target stay null, so Get produces an entry with only a name and a
            // message.
            this.Name   = _name;
            this.Source = null;
            this.Target = null;
        }

        /// <summary>
        /// CheckList의 이해를 돕기 위한 생성자
        /// </summary>
        /// <param name="_name">이름</param>
        /// <param name="_source">기준 값</param>
        /// <param name="_target">비교 대상</param>
        /// <param name="_message">메시지</param>
        public CheckInvalidException(string _name, object _source, object _target, string _message) : base(_message)
        {
            // Source hides Exception.Source, so reading it through an Exception reference returns
            // the framework value, not this one.
            this.Name   = _name;
            this.Source = _source;
            this.Target = _target;
        }

        /// <summary>
        /// 리스트 이름
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 기준 값
        /// </summary>
        public new object Source { get; private set; }

        /// <summary>
        /// 비교 대상
        /// </summary>
        public object Target { get; private set; }

        /// <summary>
        /// CheckList로 변환 합니다.
        /// </summary>
        public CheckList Get
        {
            get
            {
                // Wraps the exception as a single mismatch entry, with isInput always false.
                var list = new CheckList();
                list.Add(this.Name, this.Source, this.Target, base.Message, false);

                return list;
            }
        }
    }
}
