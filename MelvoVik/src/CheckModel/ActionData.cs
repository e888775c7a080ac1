/*
 * Holds one check step as JSON-friendly data: a chained property path, an operation, a value, a
 * message and nested sub-steps, and turns its Value into a form callers can use. Because Value is
 * typed object, an array read from JSON arrives as a JArray, so GetValue and GetValueWithAnswer
 * both flatten a JArray into an object[] whose scalar items are unwrapped, while a CLR array is
 * used directly. GetValueWithAnswer also runs every item, or the lone value, through ReplaceValue,
 * which maps the exact strings {null}, {true}, {false} and {ans} to null, true, false and the
 * supplied answer. Serialize, Deserialize and ListFromJSON use Newtonsoft's default
 * reflection-based mapping.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace MelvoVik.CheckModel
{
    public class ActionData
    {
        /// <summary>
        /// 조작할 대상객체의 체이닝된 속성명입니다.
        /// </summary>
        public string Property { get; set; }
        
        /// <summary>
        /// 동작 방식입니다.
        /// </summary>
        public CheckOperation Operation { get; set; }

        /// <summary>
        /// 조작에 사용되는 값입니다.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// 동작 방식이 실패/실패가 아닐 때의 메시지입니다.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 속성값이 배열인지 확인합니다.
        /// <para>System.Array, Newtonsoft.Json.Linq.JArray 타입이 참조되었는지 확인합니다.</para>
        /// </summary>
        [JsonIgnore]
        public bool IsArrayValue
        {
            get
            {
                // A CLR array comes from code that set Value directly; a JArray is what Newtonsoft
                // produces for an object-typed member read from a JSON array.
                return (Value as Array != null || Value as JArray != null);
            }
        }

        public List<ActionData> SubAction { get; set; }

        public ActionData()
        {
            // Newtonsoft uses this constructor when reading JSON, so a JSON object that omits
            // SubAction still yields an empty list.
            SubAction = new List<ActionData>();
        }

        public ActionData(string _property, CheckOperation _op, object _value, string _message = null)
        {
            Property = _property;
            Operation = _op;
            Value = _value;
            Message = _message;
        }

        public object GetValue()
        {
            var array = Value as Array;
            if (array != null)
                return array;

            var jarray = Value as JArray;
            if (jarray != null)
            {
                // Example: JSON [1, "a", [2]] becomes { 1L, "a", JArray }; scalars lose their
                // JValue wrapper, with integers as long, while nested arrays and objects stay as
                // tokens.
                object[] result = new object[jarray.Count];
                int i = 0;
                foreach (var jvalue in jarray)
                {
                    var temp = jvalue as JValue;
                    if (temp != null)
                        result[i] = temp.Value;
                    else
                        result[i] = jvalue;
                    i++;
                }
                return result;
            }

            return Value;
        }

        public object GetValueWithAnswer(object _answer)
        {
            if (IsArrayValue)
            {
                object [] value = null;

                var array = Value as Array;
                if (array != null)
                {
                    // Unlike GetValue, a CLR array is copied into a new object[] here, so the
                    // replacements do not touch Value.
                    value = new object[array.Length];
                    int j = 0;
                    foreach (var item in array)
                        value[j++] = ReplaceValue(item, _answer);
                }
                else
                {
                    var jarray = Value as JArray;
                    value = new object[jarray.Count];
                    int i = 0;
                    foreach (var jvalue in jarray)
                    {
                        var temp = jvalue as JValue;
                        if (temp != null)
                            value[i] = ReplaceValue(temp.Value, _answer);
                        else
                            value[i] = ReplaceValue(jvalue, _answer);
                        i++;
                    }
                }
                
                return value;
            }
            else
                return ReplaceValue(Value, _answer);
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(this, Formatting.None);
        }

        private static object ReplaceValue(object _value, object _answer)
        {
            var str = _value as string;
            if (str == null)
                return _value;

            // Matching is exact and case-sensitive: "{ans}" with answer 5 gives 5, but " {ans}" or
            // "{ANS}" is returned unchanged, as are all non-string values.
            switch (str)
            {
                case "{null}":
                    return null;
                case "{true}":
                    return true;
                case "{false}":
                    return false;
                case "{ans}":
                    return _answer;
                default:
                    return _value;
            }
        }

        #region Static

        public static ActionData Deserialize(string _json)
        {
            return JsonConvert.DeserializeObject<ActionData>(_json);
        }

        public static List<ActionData> ListFromJSON(string _json)
        {
            return JsonConvert.DeserializeObject<List<ActionData>>(_json);
        }
        #endregion
    }
}
