using System;

namespace MelvoVik.CheckModel.Attributes
{
    /// <summary>
    /// 정답 파일 노드에서 "입력으로 받는" 데이터 멤버를 표시
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InputAttirbute : Attribute
    {
        public InputAttirbute()
        { }
    }
}
