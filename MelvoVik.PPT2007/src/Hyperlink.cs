/*
 * Wraps a PowerPoint hyperlink so it can be read live from Office or restored from JSON. When the
 * object is built from a COM hyperlink, each getter reads the live object through
 * Common.GetCOMProperty and turns the type and any in-presentation target into Korean labels. When
 * it is built by the parameterless constructor, or after Dispose has released the COM object, the
 * same getters fall back to the property bag. Check compares type, display text and target with an
 * expected Hyperlink.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using MelvoVik.CheckModel;
using System;
using Newtonsoft.Json;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class Hyperlink : Jsonable, IDisposable, ICheckElement
    {
        /// <summary>
        /// Holds the live COM object, or null for an instance restored from JSON. Every getter
        /// branches on it, so it decides where values come from.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Hyperlink Reference = null;

        /// <summary>
        /// Json 형식의 문자열로부터 객체 생성을 위해
        /// </summary>
        public Hyperlink()
        {
        }

        /// <summary>
        /// Takes ownership of the COM reference, which is later released by Dispose or the
        /// finalizer.
        /// </summary>
        internal Hyperlink(Microsoft.Office.Interop.PowerPoint.Hyperlink _obj)
        {
            if (_obj == null)
                throw new ArgumentNullException("_obj");
            Reference = _obj;
        }

        ~Hyperlink()
        {
            Disposing();
        }

        public void Dispose()
        {
            Disposing();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the reference once and clears it, so calling this again does nothing.
        /// </summary>
        private void Disposing()
        {
            if (Reference != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
                Reference = null;
            }
        }

        public override void Deserialized()
        {
        }

        /// <summary>
        /// Only Equal is handled; any other operation throws CheckErrorException.
        /// </summary>
        public CheckList Check(CheckOperation _op, object _value)
        {
            CheckList lst = new CheckList("하이퍼링크");

            Hyperlink compareTo = _value as Hyperlink;
            switch (_op)
            {
                case CheckOperation.Equal:
                    // A null expected value yields a single entry and returns. A value of another
                    // type is reported as an error naming both type names and is not compared.
                    if (_value == null)
                        return lst.Add("하이퍼링크", "있음", "없음", "비교 대상이 없습니다.", false);
                    else
                    {
                        if (compareTo == null)
                            return lst.AddError("하이퍼링크", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

                        // Type, text and target are each compared on their own, so one call can
                        // report up to three mismatches. ScreenTip is not compared.
                        if (Type != compareTo.Type)
                            lst.Add("종류", Type, compareTo.Type, "정답과 다릅니다.", false);
                        if (Text != compareTo.Text)
                            lst.Add("표시할 텍스트", Text, compareTo.Text, "정답과 다릅니다.", false);
                        if (Address != compareTo.Address)
                            lst.Add("연결 대상", Address, compareTo.Address, "정답과 다릅니다.", false);
                    }
                    break;
                default:
                    throw new CheckErrorException(_op);
            }
            return lst;
        }

        public string Type
        {
            get
            {
                // Without a live reference the value comes from the stored "Type" key, and a
                // stored value that is not a string reads as null.
                if(Reference == null)
                {
                    dynamic value = GetProperty("Type");
                    return value as string;
                }

                return Common.GetCOMProperty(delegate()
                {
                    switch (Reference.Type)
                    {
                        case MsoHyperlinkType.msoHyperlinkRange:
                            return "텍스트";
                        case MsoHyperlinkType.msoHyperlinkShape:
                            return "도형";
                        case MsoHyperlinkType.msoHyperlinkInlineShape:
                            return "인라인 도형";
                        default:
                            // Any other hyperlink kind falls back to the enum's own name.
                            return Reference.Type.ToString();
                    }
                }) as string;
            }
        }
        public string Text
        {
            get
            {
                if (Reference == null)
                {
                    dynamic value = GetProperty("Text");
                    return value as string;
                }

                return Common.GetCOMProperty(()=>Reference.TextToDisplay) as string; 
            }
        }
        public string Address
        {
            get
            {
                if (Reference == null)
                {
                    dynamic value = GetProperty("Address");
                    return value as string;
                }

                return Common.GetCOMProperty(delegate()
                {
                    // An empty Address means the link points inside the presentation, so the target
                    // is read from SubAddress as comma-separated parts.
                    string s = Reference.Address;
                    if (string.IsNullOrEmpty(s))
                    {
                        var split = Reference.SubAddress.Split(new char[] { ',' });
                        switch (split[0])
                        {
                            // A first part of "-1" marks a relative jump, named by the third part.
                            // An unrecognised name leaves s as it is.
                            case "-1":
                                switch (split[2])
                                {
                                    case "FIRST":
                                        s = "처음 슬라이드";
                                        break;
                                    case "LAST":
                                        s = "마지막 슬라이드";
                                        break;
                                    case "NEXT":
                                        s = "다음 슬라이드";
                                        break;
                                    case "PREV":
                                        s = "이전 슬라이드";
                                        break;
                                }
                                break;
                            default:
                                // Any other first part with exactly three parts is named by its
                                // middle part, so "a,7,b" becomes "7번 슬라이드". Other part counts
                                // return the raw SubAddress.
                                if (split.Length == 3)
                                    s = string.Format("{0}번 슬라이드", split[1]);
                                else
                                    s = Reference.SubAddress;
                                break;
                        }
                    }
                    // A non-empty Address is returned as read, with no label applied.
                    return s;
                }) as string;
            }
        }
        /// <summary>
        /// Read for display only; it is neither compared in Check nor converted.
        /// </summary>
        public string ScreenTip
        {
            get
            {
                if (Reference == null)
                {
                    dynamic value = GetProperty("ScreenTip");
                    return value as string;
                }

                return Common.GetCOMProperty(()=>Reference.ScreenTip) as string;
            }
        }
    }
}
