/*
 * Exposes a chart legend's position, size and layout flag, together with display labels for those
 * property names. Each getter checks Reference: when it is null, the value comes from stored data
 * through GetProperty under the public property name; otherwise it is read from the live dynamic
 * COM object through Common.GetCOMProperty. GetPropertyName uses the same names as keys into the
 * static label table.
 */
using System.Collections.Generic;
using MelvoVik.OfficeInterop;

namespace MelvoVik.PPT2007
{
    public class Legend : ChartElement
    {
        public Legend()
        {
        }
        /// <summary>
        /// The cast to object is required because a constructor initializer cannot be dynamically
        /// dispatched, so passing the dynamic value directly would not compile.
        /// </summary>
        internal Legend(dynamic _legend)
            : base((object)_legend)
        {
        }
        /// <summary>
        /// The override leaves this hook empty, so nothing is rebuilt after loading.
        /// </summary>
        public override void Deserialized()
        {
        }
        /// <summary>
        /// Names missing from the table, e.g. "Name", fall through to the base class lookup.
        /// </summary>
        public override string GetPropertyName(string _property)
        {
            return PropertyNames.ContainsKey(_property) ? PropertyNames[_property] : base.GetPropertyName(_property);
        }

        protected override string ElementName
        {
            get
            {
                return "범례";
            }
        }

        /// <summary>
        /// Keys are the stored-data property names, which are the public property names.
        /// </summary>
        static Dictionary<string, string> PropertyNames = new Dictionary<string, string>()
        {
            { "Left", "가로 좌표" },
            { "Top", "세로 좌표" },
            { "Width", "너비" },
            { "Height", "높이" },
            { "Position", "범례 위치" },
            { "IncludeInLayout", "차트를 겹치지 않고 범례 표시" }
        };
        /// <summary>
        /// In the stored branch, `as double?` yields null when the value is missing or is not a
        /// boxed double. For example, a stored int 5 gives null, not 5.0.
        /// </summary>
        public double? Left
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Left") as double?;
                }
                else
                {
                    return Common.GetCOMProperty(() => Reference.Left, null);
                }
            }
        }
        /// <summary>
        /// Top, Width and Height use the same two-branch pattern as Left.
        /// </summary>
        public double? Top
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Top") as double?;
                }
                else
                {
                    return Common.GetCOMProperty(() => Reference.Top, null);
                }
            }
        }
        public double? Width
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Width") as double?;
                }
                else
                {
                    return Common.GetCOMProperty(() => Reference.Width, null);
                }
            }
        }
        public double? Height
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Height") as double?;
                }
                else
                {
                    return Common.GetCOMProperty(() => Reference.Height, null);
                }
            }
        }
        /// <summary>
        /// The stored branch returns the saved label unchanged. The live branch casts the COM value
        /// to int and maps it to a label.
        /// </summary>
        public string Position
        {
            get
            {
                if (Reference == null)
                {
                    return GetProperty("Position") as string;
                }
                else
                {
                    return Common.GetCOMProperty(() =>
                    {
                        var pos = (int)Reference.Position;
                        switch (pos)
                        {
                            case -4160: return "위쪽";
                            case -4107: return "아래쪽";
                            case -4131: return "왼쪽";
                            case -4152: return "오른쪽";
                            case 2: return "오른쪽 위";
                            // Any unlisted code, e.g. 5, lands here, so the switch always produces
                            // a label.
                            default: return "임의의 위치";
                        }
                    }, null);
                }
            }
        }
        /// <summary>
        /// Unlike the other properties this is a non-nullable bool, and both branches pass false as
        /// their second argument.
        /// </summary>
        public bool IncludeInLayout
        {
            get
            {
                if (Reference == null)
                {
                    return GetPropertyAsBool("IncludeInLayout", false);
                }
                else
                {
                    return Common.GetCOMProperty(() => Reference.IncludeInLayout, false);
                }
            }
        }
    }
}
