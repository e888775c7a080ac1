/*
 * Wraps one chart element, either around a live COM object held in Reference or, with Reference
 * null, as an object whose values come from GetProperty. Each format property branches on
 * Reference: with no COM object it returns the stored value cast to its interface, otherwise it
 * builds a wrapper from the COM object inside GetCOMProperty with null as the fallback argument.
 * Check compares element kinds for grading, and GetPropertyName turns property names into display
 * labels. Dispose or the finalizer releases the COM object once; after that Reference is null and
 * every property takes the stored-value path.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public partial class ChartElement : Jsonable, IDisposable, MelvoVik.CheckModel.IPropertyProvider, MelvoVik.CheckModel.ICheckElement
    {
        #region Construction and Destruction
        /// <summary>
        /// Null for instances made by the parameterless constructor and after disposal; every
        /// property tests it to choose between stored values and COM reads.
        /// </summary>
        protected dynamic Reference = null;
        /// <summary>
        /// Leaves Reference null, so all properties are answered through GetProperty.
        /// </summary>
        public ChartElement() { }
        internal ChartElement(dynamic _component)
        {
            // A COM-backed instance must start with a live reference, since nothing else sets
            // Reference.
            if ( _component == null )
                throw new ArgumentNullException("_component");
            Reference = _component;
        }
        /// <summary>
        /// Releases the COM object if Dispose was never called.
        /// </summary>
        ~ChartElement() {
            Disposing();
        }
        public void Dispose()
        {
            Disposing();
            // The COM object is already released, so the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }
        private void Disposing()
        {
            // Makes repeated calls harmless: Dispose followed by the finalizer, or two Dispose
            // calls, release the object only once.
            if ( Reference != null )
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                // Besides preventing a second release, this switches every property to the
                // GetProperty branch.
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
        /// <param name="_property"></param>
        /// <returns></returns>
        public virtual string GetPropertyName(string _property)
        {
            // For example "LineFormat" maps to its label, while an unlisted name such as "Width"
            // comes back unchanged; a null name makes the dictionary throw ArgumentNullException.
            if (PropertyNames.ContainsKey(_property))
                return PropertyNames[_property];
            else
                return _property;
        }

        /// <summary>
        /// 다른 개체와 같은지 비교합니다.
        /// </summary>
        /// <param name="_op"></param>
        /// <param name="_value"></param>
        /// <returns></returns>
        public virtual MelvoVik.CheckModel.CheckList Check(MelvoVik.CheckModel.CheckOperation _op, object _value)
        {
            // The list is labelled with ElementName and is returned with no entries added when the
            // two elements are of the same type.
            var cl = new MelvoVik.CheckModel.CheckList(ElementName);
            var v = _value as ChartElement;
            switch (_op)
            {
                case MelvoVik.CheckModel.CheckOperation.Equal:
                    // A missing answer is recorded as a failed comparison, whereas a value that is
                    // not a ChartElement is recorded through AddError.
                    if (_value == null)
                        return cl.Add(ElementName, "있음", "없음", "정답과 다릅니다.", false);
                    if (v == null)
                        return cl.AddError(ElementName, GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");
                    // Exact runtime types are compared, so two instances of one subclass pass, but
                    // a base ChartElement against a subclass fails, reported with both ElementName
                    // labels.
                    if (GetType() != v.GetType())
                        return cl.Add("종류", ElementName, v.ElementName, "정답과 다릅니다.", false);
                    break;
                default:
                    // Equal is the only supported operation; any other one throws.
                    throw new MelvoVik.CheckModel.CheckErrorException(_op);
            }
            return cl;
        }

        /// <summary>
        /// Label used in check results; subclasses override it to name their own kind.
        /// </summary>
        protected virtual string ElementName
        {
            get
            {
                return "차트 요소";
            }
        }

        /// <summary>
        /// Shared by all instances; names without an entry fall through to the raw name in
        /// GetPropertyName.
        /// </summary>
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
        /// 글꼴 서식을 가져옵니다.
        /// </summary>
        public IFont Font
        {
            get
            {
                if (Reference == null)
                    return GetProperty("Font") as MelvoVik.OfficeInterop.IFont;
                else
                {
                    // The text frame font is read first so it can be handed to UnknownFont and
                    // also serve as the fallback below.
                    var textframe = TextFrame != null ? TextFrame.Font : null;
                    IFont ret = MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(() => {
                        return new UnknownFont(Reference.Font, textframe);
                    }), null);
                    // When building from Reference.Font yields null, the text frame font is used
                    // instead, which may itself be null.
                    if (ret == null)
                        ret = textframe;
                    return ret;
                }
            }
        }

        /// <summary>
        /// 채우기 서식을 나타냅니다.
        /// </summary>
        public MelvoVik.OfficeInterop.IFillFormat FillFormat
        {
            get
            {
                if ( Reference == null )
                    return GetProperty("FillFormat") as MelvoVik.OfficeInterop.IFillFormat;
                else
                    return MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(CreateFillFormat), null);
            }
        }

        /// <summary>
        /// 테두리 서식을 나타냅니다.
        /// </summary>
        public MelvoVik.OfficeInterop.ILineFormat LineFormat
        {
            get
            {
                if ( Reference == null )
                    return GetProperty("LineFormat") as MelvoVik.OfficeInterop.ILineFormat;
                else
                    return MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(CreateLineFormat), null);
            }
        }

        /// <summary>
        /// 그림자 서식을 나타냅니다.
        /// </summary>
        public MelvoVik.OfficeInterop.IShadowFormat ShadowFormat
        {
            get
            {
                if ( Reference == null )
                    return GetProperty("ShadowFormat") as MelvoVik.OfficeInterop.IShadowFormat;
                else
                    return MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(CreateShadowFormat), null);
            }
        }

        /// <summary>
        /// 네온 서식을 나타냅니다.
        /// </summary>
        public MelvoVik.OfficeInterop.IGlowFormat GlowFormat
        {
            get
            {
                if ( Reference == null )
                    return GetProperty("GlowFormat") as MelvoVik.OfficeInterop.IGlowFormat;
                else
                    return MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(() => {
                        // Glow, soft edge, 3-D and text frame wrappers are all built from
                        // Reference.Format, so the element's Format object must be readable for
                        // any of them to be non-null.
                        return new MelvoVik.OfficeInterop.GlowFormat(Reference.Format.Glow);
                    }), null);
            }
        }

        /// <summary>
        /// 부드러운 가장자리 서식을 나타냅니다.
        /// </summary>
        public MelvoVik.OfficeInterop.ISoftEdgeFormat SoftEdge
        {
            get
            {
                if ( Reference == null )
                    return GetProperty("SoftEdge") as MelvoVik.OfficeInterop.ISoftEdgeFormat;
                else
                    return MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(() => {
                        return new MelvoVik.OfficeInterop.SoftEdgeFormat(Reference.Format.SoftEdge);
                    }), null);
            }
        }

        /// <summary>
        /// 3차원 서식을 나타냅니다.
        /// </summary>
        public MelvoVik.OfficeInterop.IThreeDFormat ThreeD
        {
            get
            {
                if ( Reference == null )
                    return GetProperty("ThreeD") as MelvoVik.OfficeInterop.IThreeDFormat;
                else
                    return MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(() => {
                        return new ThreeDFormat(Reference.Format.ThreeD);
                    }), null);
            }
        }

        /// <summary>
        /// 글상자를 나타냅니다.
        /// </summary>
        public ITextFrame TextFrame
        {
            get
            {
                if ( Reference == null )
                    return GetProperty("TextFrame") as ITextFrame;
                else
                    return MelvoVik.OfficeInterop.Common.GetCOMProperty(new MelvoVik.OfficeInterop.Common.ReturnCodeBlock(() => {
                        // Wraps TextFrame2; the Font getter reads this property, so a null result
                        // here also removes its fallback font.
                        return new TextFrame(Reference.Format.TextFrame2);
                    }), null);
            }
        }
    }
}
