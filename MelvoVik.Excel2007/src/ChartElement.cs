using System;
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007
{
    /// <summary>
    /// Base of the chart parts (axes, titles, labels, legend, series, ...). A live element wraps an
    /// Excel chart object and reads its formats through Reference.Format (ChartFormat); an element
    /// made from saved answer data has a null Reference and reads its stored properties.
    /// </summary>
    public class ChartElement : Jsonable, IDisposable, MelvoVik.CheckModel.IPropertyProvider, MelvoVik.CheckModel.ICheckElement
    {
        #region Construction and Destruction
        protected dynamic Reference = null;
        public ChartElement() { }
        internal ChartElement(object _component)
        {
            // A null here would silently switch every getter to the saved-data path.
            if (_component == null)
                throw new ArgumentNullException("_component");
            Reference = _component;
        }
        ~ChartElement()
        {
            Disposing();
        }
        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }
        private void Disposing()
        {
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }
        #endregion

        /// <summary>
        /// JSON 파일로부터 개체가 만들어진 직후에 호출됩니다.
        /// </summary>
        public override void Deserialized()
        {
        }

        /// <summary>
        /// 올바르게 Check 함수를 사용하기 위해 제공해야 하는 속성 이름을 반환합니다.
        /// </summary>
        public virtual string GetPropertyName(string _property)
        {
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        /// <summary>
        /// 다른 개체와 같은지 비교합니다. Only the kind of element is compared here; its properties
        /// are compared by the rules.
        /// </summary>
        public virtual MelvoVik.CheckModel.CheckList Check(MelvoVik.CheckModel.CheckOperation _op, object _value)
        {
            var cl = new MelvoVik.CheckModel.CheckList(ElementName);
            var v = _value as ChartElement;
            switch (_op)
            {
                case MelvoVik.CheckModel.CheckOperation.Equal:
                    if (_value == null)
                        return cl.Add(ElementName, "있음", "없음", "정답과 다릅니다.", false);
                    if (v == null)
                        return cl.AddError(ElementName, GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    if (GetType() != v.GetType())
                        return cl.Add("종류", ElementName, v.ElementName, "정답과 다릅니다.", false);
                    break;
                default:
                    throw new MelvoVik.CheckModel.CheckErrorException(_op);
            }
            return cl;
        }

        /// <summary>
        /// Derived elements override this label; it names the element in every reported difference.
        /// </summary>
        protected virtual string ElementName
        {
            get
            {
                return "차트 요소";
            }
        }

        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>
        {
            { "FillFormat", "채우기" },
            { "LineFormat", "테두리" },
            { "ShadowFormat", "그림자" },
            { "GlowFormat", "네온" },
            { "SoftEdge", "부드러운 가장자리" },
            { "ThreeD", "3차원" },
            { "TextFrame", "글상자" },
        };

        /// <summary>
        /// 채우기 서식을 나타냅니다.
        /// </summary>
        public IFillFormat FillFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("FillFormat") as IFillFormat;
                return Common.GetCOMProperty(() => new FillFormat(Reference.Format.Fill), null);
            }
        }

        /// <summary>
        /// 테두리 서식을 나타냅니다.
        /// </summary>
        public ILineFormat LineFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("LineFormat") as ILineFormat;
                return Common.GetCOMProperty(() => new LineFormat(Reference.Format.Line), null);
            }
        }

        /// <summary>
        /// 그림자 서식을 나타냅니다.
        /// </summary>
        public IShadowFormat ShadowFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("ShadowFormat") as IShadowFormat;
                return Common.GetCOMProperty(() => new ShadowFormat(Reference.Format.Shadow), null);
            }
        }

        /// <summary>
        /// 네온 서식을 나타냅니다.
        /// </summary>
        public IGlowFormat GlowFormat
        {
            get
            {
                if (Reference == null)
                    return GetProperty("GlowFormat") as IGlowFormat;
                return Common.GetCOMProperty(() => new OfficeInterop.GlowFormat(Reference.Format.Glow), null);
            }
        }

        /// <summary>
        /// 부드러운 가장자리 서식을 나타냅니다.
        /// </summary>
        public ISoftEdgeFormat SoftEdge
        {
            get
            {
                if (Reference == null)
                    return GetProperty("SoftEdge") as ISoftEdgeFormat;
                return Common.GetCOMProperty(() => new OfficeInterop.SoftEdgeFormat(Reference.Format.SoftEdge), null);
            }
        }

        /// <summary>
        /// 3차원 서식을 나타냅니다.
        /// </summary>
        public IThreeDFormat ThreeD
        {
            get
            {
                if (Reference == null)
                    return GetProperty("ThreeD") as IThreeDFormat;
                return Common.GetCOMProperty(() => new ThreeDFormat(Reference.Format.ThreeD), null);
            }
        }

        /// <summary>
        /// 글상자를 나타냅니다.
        /// </summary>
        public ITextFrame TextFrame
        {
            get
            {
                if (Reference == null)
                    return GetProperty("TextFrame") as ITextFrame;
                return Common.GetCOMProperty(() => new TextFrame(Reference.Format.TextFrame2), null);
            }
        }
    }
}
