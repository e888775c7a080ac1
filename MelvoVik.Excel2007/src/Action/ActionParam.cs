/*
 * Holds an action's JSON parameters as a string-keyed dictionary and gives typed views of the
 * "Worksheet", "Address" and "Index" entries. The Worksheet view needs Instance, which JSON never
 * carries, so callers must set Instance after deserializing and before reading it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoVik.OfficeInterop;

namespace MelvoVik.Excel2007.Action
{
    public class ActionParam : Dictionary<string, object>
    {
        public ActionParam() { }
        [JsonIgnore]public Excel Instance { get; set; }

        [JsonIgnore]public Worksheet Worksheet
        {
            get
            {
                if(!ContainsKey("Worksheet")) return null;
                object index = this["Worksheet"];
                if(index == null) return null;
                if(Instance == null) return null;

                // A string value selects the worksheet by name. Anything else goes through
                // Convert.ToInt32, so a JSON number such as 2, read in as a long, selects by
                // index.
                return (index.GetType() == typeof(string)) ?
                    Instance.GetWorksheet(index as string) :
                    Instance.GetWorksheet(Convert.ToInt32(index));
            }
        }
        [JsonIgnore]public string Address
        {
            get
            {
                if(!ContainsKey("Address")) return null;

                return this["Address"] as string;
            }
        }
        [JsonIgnore]public int Index
        {
            get
            {
                // An absent key gives 0, and a stored null also converts to 0.
                if(!ContainsKey("Index")) return 0;

                return Convert.ToInt32(this["Index"]);
            }
        }

        public object GetParameter(string _key)
        {
            if(ContainsKey(_key)) return this[_key];

            return null;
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
