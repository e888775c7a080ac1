/*
 * Writes a Jsonable as an envelope {"Jsonable": full type name, "Property": {name: value, ...}}
 * and reads such envelopes back into new instances. WriteJson reflects over the value's public
 * properties, skips those marked JsonIgnore or holding null, and hands each value to the outer
 * serializer, so a nested Jsonable becomes a nested envelope. ReadJson is a hand-written token
 * parser: ReadJsonable reads the type name, ReadProperty resolves and creates that type and stores
 * each entry through SetProperty, and Deserialized runs last. Nested objects must themselves be
 * envelopes and nested arrays become object[], both read by recursion; the two keys must appear in
 * that order and any other shape throws.
 */
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace MelvoVik
{
    /// <summary>
    /// <para>Jsonable 객체를 Json 형태 문자열로 Serialize합니다.</para>
    /// <para>Json 형태 문자열을 Jsonable 객체로 Deserialize합니다.</para>
    /// </summary>
    public class JsonableConverter : JsonConverter
    {
        private const string NAME_TYPE = "Jsonable";
        private const string NAME_PROPERTY = "Property";

        /// <summary>
        /// 이 객체를 JSON 문자열로 Serialize합니다.
        /// </summary>
        /// <param name="writer">JsonWriter</param>
        /// <param name="value">Jsonable 객체</param>
        /// <param name="serializer">JsonSerializer</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The setting stays on the writer, so output from this point is indented even if the
            // caller asked for Formatting.None.
            writer.Formatting = Formatting.Indented;
            writer.WriteStartObject();
            writer.WritePropertyName(NAME_TYPE);
            writer.WriteValue(value.GetType().FullName);
            writer.WritePropertyName(NAME_PROPERTY);
            writer.WriteStartObject();
            foreach (var prop in value.GetType().GetProperties())
            {
                var jsignore = prop.GetCustomAttributes(typeof(JsonIgnoreAttribute), true).FirstOrDefault() as JsonIgnoreAttribute;
                if (jsignore != null)
                    continue;
                var temp = prop.GetValue(value, null);
                // Null values are left out; on reading, a missing key and a stored null both leave
                // GetProperty returning null.
                if (temp != null)
                {
                    writer.WritePropertyName(prop.Name);
                    serializer.Serialize(writer, temp);
                }
            }
            writer.WriteEndObject();
            writer.WriteEndObject();
        }

        /// <summary>
        /// Json 형식 문자열을 객체로 Deserialize합니다.
        /// </summary>
        /// <param name="reader">JsonReader</param>
        /// <param name="objectType">object Type</param>
        /// <param name="existingValue"></param>
        /// <param name="serializer">JsonSerializer</param>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                // At the root the reader may not have moved yet; the first Read brings it to the
                // first token, and empty input throws.
                if (reader.TokenType == JsonToken.None)
                    if (!reader.Read())
                        throw new Exception();
                if (reader.TokenType == JsonToken.Null)
                    return null;
                while(reader.TokenType == JsonToken.Comment)
                    reader.Read();
                if (reader.TokenType != JsonToken.StartObject)
                    throw new JsonReaderException();
                return ReadJsonable(reader);
            }
            catch (JsonReaderException)
            {
                // Only JsonReaderException gets this message; a plain Exception,
                // TypeUnloadedException and other exceptions pass through unchanged.
                throw new JsonReaderException("Json 형식이 잘못됐습니다.");
            }
        }

        /// <summary>
        /// 이 객체를 JSON 문자열로 Serialize 할 수 있는지 확인합니다.
        /// </summary>
        /// <param name="objectType"></param>
        public override bool CanConvert(Type objectType)
        {
            // True for Jsonable and for its base type object, false for its subclasses.
            return objectType.IsAssignableFrom(typeof(Jsonable));
        }

        private Jsonable ReadJsonable(JsonReader r)
        {
            // The reader sits on the envelope's StartObject; ReadType and ReadProperty each
            // advance it, and the following Read must land on the envelope's EndObject, so a third
            // key throws. Leaving the reader on that EndObject lets ReadArray and ReadProperty
            // carry on with their next Read.
            var type = ReadType(r);
            Jsonable deserialize = ReadProperty(r, type);
            if (!r.Read()) throw new JsonReaderException();
            if (r.TokenType != JsonToken.EndObject)
                throw new JsonReaderException();
            // Runs only after every entry has been stored, including nested envelopes, which
            // finish their own Deserialized first.
            deserialize.Deserialized();

            return deserialize;
        }

        /// <summary>
        /// JSON으로부터 객체의 타입을 읽어옵니다.
        /// </summary>
        /// <param name="r">JsonReader</param>
        private string ReadType(JsonReader r)
        {
            string name = getPropertyName(r);

            // The type key must come first and is matched ignoring case, so "jsonable" is
            // accepted.
            if (!name.Equals(NAME_TYPE, StringComparison.InvariantCultureIgnoreCase))
                throw new JsonReaderException();

            return getString(r); 
        }

        /// <summary>
        /// JSON으로부터 배열형태 값을 읽어옵니다.
        /// </summary>
        /// <param name="r">JsonReader</param>
        private object[] ReadArray(JsonReader r)
        {
            // Entered with the reader on StartArray and returns with it on the matching EndArray.
            // Example: [1, "a", null, [true]] gives object[] { 1L, "a", null, object[] { true } };
            // integers come through as long and floats as double.
            var list = new System.Collections.Generic.List<object>();

            bool complete = false;
            do
            {
                if (!r.Read())
                    throw new JsonReaderException();

                switch (r.TokenType)
                {
                    // simple case: 단순 값 형식일 경우
                    case JsonToken.Boolean:
                    case JsonToken.Integer:
                    case JsonToken.Float:
                    case JsonToken.Date:
                    case JsonToken.String:
                    case JsonToken.Bytes:
                        list.Add(r.Value);
                        break;
                    // null case: null일 경우
                    case JsonToken.Null:
                        list.Add(null);
                        break;
                    // 배열 형태의 값일 경우
                    case JsonToken.StartArray: // recursion
                        list.Add(ReadArray(r));
                        break;
                    // Jsonable일 경우
                    case JsonToken.StartObject:
                        list.Add(ReadJsonable(r));
                        break;
                    // 배열 끝일 경우
                    case JsonToken.EndArray:
                        complete = true;
                        break;
                    // 오류일 경우 (Unknown 타입 등)
                    default:
                        throw new JsonReaderException();
                }
            } while (!complete);

            return list.ToArray();
        }

        private Jsonable ReadProperty(JsonReader r, string type)
        {
            // CreateInstance throws when no loaded type has the name and returns null when the
            // type is not a Jsonable.
            var instance = CreateInstance(type);
            if (instance == null)
                throw new InvalidCastException(Type.GetType(type).FullName + "은 Jsonable 객체가 아닙니다.");
            string name = getPropertyName(r);

            if (!name.Equals(NAME_PROPERTY, StringComparison.InvariantCultureIgnoreCase))
                throw new JsonReaderException();
            if (!r.Read())
                throw new JsonReaderException();
            // "Property": null is allowed and yields an instance with an empty bag; ReadJsonable
            // still calls Deserialized on it.
            if(r.TokenType != JsonToken.StartObject && r.TokenType != JsonToken.Null)
                throw new JsonReaderException();
            if (r.TokenType == JsonToken.Null)
                return instance;
            bool complete = false;
            // Each pass reads either a name and its value or the closing brace; on EndObject
            // propName stays null, and the continue jumps to the loop test, which then ends the
            // loop.
            do
            {
                if (!r.Read())
                    throw new JsonReaderException();
                String propName = null;
                switch (r.TokenType)
                {
                    case JsonToken.PropertyName:
                        propName = r.Value as string;
                        break;
                    case JsonToken.EndObject:
                        complete = true;
                        break;
                    default:
                        // A plain Exception, so ReadJson does not replace its message.
                        throw new Exception();
                }

                if (propName == null) 
                    continue;
                if (!r.Read())
                    throw new JsonReaderException();
                switch (r.TokenType)
                {
                    // simple case: 단순 값 형식일 경우
                    case JsonToken.Boolean:
                    case JsonToken.Integer:
                    case JsonToken.Float:
                    case JsonToken.Date:
                    case JsonToken.String:
                    case JsonToken.Bytes:
                        // A repeated key overwrites the earlier value through SetProperty.
                        instance.SetProperty(propName, r.Value);
                        break;
                    // null case: null일 경우
                    case JsonToken.Null:
                        instance.SetProperty(propName, null);
                        break;
                    // 배열 형태의 값일 경우
                    case JsonToken.StartArray: // recursion
                        instance.SetProperty(propName, this.ReadArray(r));
                        break;
                    // Jsonable형 속성일 경우
                    case JsonToken.StartObject: // recursion
                        // A nested plain object such as {"x": 1} fails in ReadType, since its
                        // first key is not Jsonable.
                        instance.SetProperty(propName, this.ReadJsonable(r));
                        break;
                    // 오류일 경우 (종료 데이터, Unknown 타입 등)
                    default:
                        throw new JsonReaderException();
                }
            }
            while (!complete);

            return instance;
        }

        private string getPropertyName(JsonReader r)
        {
            if (!r.Read())
                throw new Exception();

            if (r.TokenType != JsonToken.PropertyName)
                throw new JsonReaderException();

            // Advances exactly one token; running out of input throws a plain Exception rather
            // than JsonReaderException.
            return r.Value as string;
        }

        private string getString(JsonReader r)
        {
            if (!r.Read())
                throw new Exception();

            if (r.TokenType != JsonToken.String)
                throw new JsonReaderException();

            return r.Value as string;
        }

        public static Jsonable CreateInstance(string _type)
        {
            Type type = FindType(_type);
            if (type == null)
                throw new TypeUnloadedException(_type);
            if (!typeof(Jsonable).IsAssignableFrom(type))
                return null;
            // Needs a public parameterless constructor; Activator.CreateInstance throws for an
            // abstract type or one without it.
            Jsonable deserialize = Activator.CreateInstance(type) as Jsonable;

            return deserialize;
        }

        private static Type FindType(string _type)
        {
            // Type.GetType with a name lacking an assembly qualifier looks only in the calling
            // assembly and mscorlib, so the loop searches every assembly already loaded in the
            // domain; the first match wins and assemblies not yet loaded are not searched.
            Type t = Type.GetType(_type);
            if (t != null) return t;

            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type at = a.GetType(_type);
                if (at != null)
                    return at;
            }

            return null;
        }
    }
}
