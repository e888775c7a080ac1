/*
 * Marks a property as skippable when another property of the same object, looked up by name
 * through reflection, holds a given value. A missing property never allows skipping.
 */
using System;
using System.Reflection;

namespace MelvoVik.CheckModel.Attributes
{
    /// <summary>
    /// 지정한 속성의 값이 주어진 값과 같으면 해당 속성을 무시할 수 있음을 표시한다.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CheckIgnoreAttribute : Attribute
    {
        public CheckIgnoreAttribute(string property, object value)
        {
            Property = property;
            Value = value;
        }

        public string Property { get; private set; }
        public object Value { get; private set; }

        public bool CanIgnore(object target)
        {
            PropertyInfo prop = target.GetType().GetProperty(Property);
            if (prop != null)
            {
                object obj = prop.GetValue(target, null);
                if (object.Equals(Value, obj)) return true;
                // A null Value also matches a blank string, so a value of "  " makes CanIgnore
                // return true.
                if (obj is string && Value == null)
                    return String.IsNullOrWhiteSpace(obj as String);
            }
            return false;
        }
    }

}
