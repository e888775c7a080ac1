/*
 * Abstract base for objects that travel through JsonableConverter, pairing a string-keyed bag of
 * loose values with the subclass's own public properties. Reading JSON fills the bag through
 * SetProperty and then calls Deserialized, while writing reflects over public properties, so
 * values read back land in the bag and not in same-named properties. The typed getters read the
 * bag and fall back to a default when a key is missing or its value will not convert.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Reflection;

namespace MelvoVik
{
    [JsonConverter(typeof(JsonableConverter))]
    public abstract class Jsonable
    {
        /// <summary>
        /// Keys are case-sensitive; a key set to null and a missing key both read back as null.
        /// </summary>
        private Dictionary<string, object> lstProperty = new Dictionary<string, object>();

        public abstract void Deserialized();

        /// <summary>
        /// Dictionary에서 속성값을 찾으며, 찾을 수 없을 경우 null을 반환합니다.
        /// </summary>
        /// <param name="_property"></param>
        /// <returns></returns>
        public virtual object GetProperty(string _property)
        {
            if (!lstProperty.ContainsKey(_property))
                return null;
            else
                return lstProperty[_property];
        }

        public object GetPropertyAtInstance(string _property)
        {
            var prop = GetType().GetProperty(_property);
            return prop.GetValue(this, null);
        }

        public bool GetPropertyAsBool(string _property, bool _default = false)
        {
            var value = GetProperty(_property);
            // Only a boxed bool counts: the string "true" or the number 1 gives the default.
            if (value == null || value.GetType() != typeof(bool))
                return _default;
            else
                return (bool)value;
        }

        public int GetPropertyAsInt(string _property, int _default = 0)
        {
            try
            {
                // A missing key gives null, which returns the default, as does a failed conversion.
                var value = GetProperty(_property);
                // Convert.ToInt32 rounds halves to even, so 2.5 gives 2; JSON integers arrive as
                // long, so 3000000000 overflows, is caught and gives the default.
                return value == null ? _default : Convert.ToInt32(value);
            }
            catch
            {
                return _default;
            }
        }

        public int? GetPropertyAsIntWithNull(string _property)
        {
            try
            {
                // A missing key gives null here.
                var value = GetProperty(_property);
                return value == null ? (int?)null : Convert.ToInt32(value);
            }
            catch
            {
                return null;
            }
        }

        public float GetPropertyAsFloat(string _property, float _default = float.NaN)
        {
            try
            {
                // As with ints, a missing key gives the default.
                var value = GetProperty(_property);
                // NaN as the default lets a caller tell a missing value from 0 with float.IsNaN.
                return value == null ? _default : Convert.ToSingle(value);
            }
            catch
            {
                return _default;
            } 
        }

        public virtual void SetProperty(string _property, object _value)
        {
            if (lstProperty.ContainsKey(_property))
                lstProperty[_property] = _value;
            else
                lstProperty.Add(_property, _value);
        }

        public virtual string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        public virtual string Serialize(params string[] _properties)
        {
            // The anonymous object uses the same two keys the converter writes, so CreateFrom can
            // read the result; unlike the converter it keeps null values and ignores JsonIgnore,
            // and a repeated name is written once.
            var defObj = new { Jsonable = this.GetType().FullName, Property = new Dictionary<string, object>() };
            var type = GetType();
            foreach (var _prop in _properties)
            {
                var prop = type.GetProperty(_prop);
                if (defObj.Property.ContainsKey(prop.Name))
                    continue;
                defObj.Property.Add(prop.Name, prop.GetValue(this, null));
            }

            return JsonConvert.SerializeObject(defObj, Formatting.Indented);
        }

        public static Jsonable CreateFrom(string _json)
        {
            return JsonConvert.DeserializeObject<Jsonable>(_json);
        }
    }
}
