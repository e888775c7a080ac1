using System;

namespace MelvoVik.CheckModel
{
    /// <summary>
    /// 기술적 오류가 발생한 경우 처리 합니다.
    /// </summary>
    public class CheckErrorException : Exception
    {
        /// <summary>
        /// 일반 오류
        /// </summary>
        /// <param name="_op">형식 정보</param>
        public CheckErrorException(CheckOperation _op) : base(string.Format("해당 형식은 '{0}' 연산을 지원하지 않습니다.",  _op.ToString())) { }

        /// <summary>
        /// 일반 오류
        /// </summary>
        /// <param name="_message">오류 메시지</param>
        public CheckErrorException(string _message) : base(_message) { }

        /// <summary>
        /// CheckList의 이해를 돕기 위한 생성자
        /// </summary>
        /// <param name="_name">이름</param>
        /// <param name="_message">메시지</param>
        public CheckErrorException(string _name, string _message) : base(_message)
        {
            // Name is only set by this constructor. The others leave it null, and Get then
            // produces an unnamed entry.
            this.Name = _name;
        }

        /// <summary>
        /// 리스트 이름
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// CheckList로 변환 합니다.
        /// </summary>
        public CheckList Get
        {
            get
            {
                // Turns the error into an ordinary entry with null values via Add, not AddError.
                var list = new CheckList();
                list.Add(this.Name, null, null, base.Message, false);

                return list;
            }
        }
    }
}
