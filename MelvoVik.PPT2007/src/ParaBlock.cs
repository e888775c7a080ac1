using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace MelvoVik.PPT2007
{
    /// <summary>
    /// 들여쓰기 수준이 같은 Paragraph들로 구성되는 그룹
    /// </summary>
    public class ParaBlock : Jsonable
    {
        /// <summary>
        /// Deserialized fills this list, so it has to be created at construction.
        /// </summary>
        private List<Paragraph> lstParagraph = new List<Paragraph>();

        public ParaBlock() { }

        public ParaBlock(int _indentLevel)
        {
            IndentLevel = _indentLevel;
        }

        public override void Deserialized()
        {
            // A restored block with no stored level gets 0, while a Paragraph defaults to 1.
            IndentLevel = GetPropertyAsInt("IndentLevel", 0);
            // Assumes "Paragraphs" was stored as an array of Paragraph.
            foreach (Paragraph element in GetProperty("Paragraphs") as Array)
                lstParagraph.Add(element);
        }

        /// <summary>
        /// 글머리 기호 수준
        /// </summary>
        public int IndentLevel { get; private set; }

        /// <summary>
        /// 소속 문단 목록의 텍스트를 모두 하나로 연결하여 반환합니다.
        /// </summary>
        [JsonIgnore]
        [InputAttirbute]
        public string Text
        {
            get
            {
                // Each paragraph's CR becomes CRLF.
                StringBuilder builder = new StringBuilder();
                foreach (var element in lstParagraph)
                    builder.Append(element.Text?.Replace("\r", "\r\n"));
                return builder.ToString();
            }
        }

        /// <summary>
        /// 소속 문단 목록
        /// </summary>
        public List<Paragraph> Paragraphs
        {
            get
            {
                return lstParagraph;
            }
        }

        public void Add(Paragraph _para)
        {
            lstParagraph.Add(_para);
        }

        public void Add(IEnumerable<Paragraph> _range)
        {
            lstParagraph.AddRange(_range);
        }

        /// <summary>
        /// 가장 기본적인 블록 생성 방법으로, 들여쓰기 수준을 서로 비교하여 배치
        /// </summary>
        /// <param name="_paragraphs"></param>
        /// <returns></returns>
        public static List<ParaBlock> CreateBlocksFrom(IEnumerable<Paragraph> _paragraphs)
        {
            // The stack holds at most one block at a time. A deeper paragraph joins the open
            // block; an equal or shallower one closes it and opens a new one. Levels 1,2,3,1 give
            // the blocks [1,2,3] and [1].
            List<ParaBlock> lst = new List<ParaBlock>();
            Stack<ParaBlock> stack = new Stack<ParaBlock>();
            foreach (Paragraph para in _paragraphs)
            {
                // Blank or whitespace-only paragraphs are skipped and never start a block.
                if (string.IsNullOrEmpty(para.Text?.Trim()) == true)
                {
                    continue;
                }
                if (stack.Count == 0)
                {
                    //스택이 비어있으면 최초로 넣어준다.
                    ParaBlock block = new ParaBlock(para.IndentLevel);
                    block.Add(para);
                    stack.Push(block);
                    continue;
                }

                ParaBlock top = stack.Peek();
                if (top.IndentLevel < para.IndentLevel)
                {
                    //수준이 올라가면(들여쓰기 숫자가 커지면) 같은 스택에 넣어준다.
                    top.Add(para);
                }
                else
                {
                    //수준이 같거나 내려가면 스택을 하나 낮싸주고 그 자리에 문단을 넣어준다.

                    //이전 수준 스택은 반환
                    lst.Add(stack.Pop());
                    ParaBlock newBlock = new ParaBlock(para.IndentLevel);
                    newBlock.Add(para);

                    //새로운 수준의 스택을 만들어 넣어준다.
                    stack.Push(newBlock);
                }
            }

            //스택에 남아있는 건 전부 반환해준다.
            while (stack.Count > 0)
                lst.Add(stack.Pop());
            return lst;
        }
    }
}
