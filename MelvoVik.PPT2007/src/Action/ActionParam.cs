using Microsoft.Office.Interop.PowerPoint;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using MelvoVik.OfficeInterop;
using System;
using System.Collections.Generic;

#if H4VERPLUGIN || FALFLEX2013
using ROTPPT = System.Runtime.InteropServices.ComTypes;
#endif


namespace MelvoVik.PPT2007.Action
{
    public class ActionParam : Dictionary<string, object>
    {
        public ActionParam()
        {
        }

        [JsonIgnore]
        public PowerPoint Instance { get; set; }

        [JsonIgnore]
        public int SlideIndex {
            get
            {
                try
                {
                    object r = GetParameter("SlideIndex");
                    if (r == null)
                        return 0;

                    return Convert.ToInt32(r);
                }
                catch
                {
                    return 0;
                }
            }
        }

        [JsonIgnore]
        public int ShapeIndex {
            get
            {
                try
                {
                    object r = GetParameter("ShapeIndex");
                    if (r == null)
                        return 0;

                    return Convert.ToInt32(r);
                }
                catch
                {
                    return 0;
                }
            }
        }

        [JsonIgnore]
        public int ChartIndex {
            get
            {
                try
                {
                    object r = GetParameter("ChartIndex");
                    if (r == null)
                        return 0;

                    return Convert.ToInt32(r);
                }
                catch
                {
                    return 0;
                }
            }
        }

        [JsonIgnore]
        public int Index
        {
            get
            {
                try
                {
                    object r = GetParameter("Index");
                    if (r == null)
                        return 0;

                    return Convert.ToInt32(r);
                }
                catch
                {
                    return 0;
                }
            }
        }

        [JsonIgnore]
        public int BlockIndex
        {
            get
            {
                try
                {
                    object r = GetParameter("BlockIndex");
                    if (r == null)
                        return 0;

                    return Convert.ToInt32(r);
                }
                catch
                {
                    return 0;
                }
            }
        }

        public object GetParameter(string _key)
        {
            if (ContainsKey(_key))
                return this[_key];
            return null;
        }

        public bool GetParameterAsBool(string _key)
        {
            try
            {
                if (ContainsKey(_key))
                    return Convert.ToBoolean(this[_key]);
                return false;
            }
            catch
            {
                return false;
            }
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static ActionParam Deserialize(string _json)
        {            
            return JsonConvert.DeserializeObject<ActionParam>(_json);
        }
    }
}
