using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace MelvoVik.OfficeInterop
{
    public static class Common
    {
        /// <summary>(추)문제 상황을 감안하여 COM 개체의 속성 값 요청</summary>
        /// <param name="_block">속성을 반환하는 식을 포함하는 코드 블록</param>
        /// <param name="_valueOnException">NullReferenceException 및 NotImplementedException 발생 시 반환할 값</param>
        /// <returns>_block 종료 시 반환하는 값 또는 _valueOnException 값</returns>
        public static dynamic GetCOMProperty(ReturnCodeBlock _block, object _valueOnException = null)
        {
            // Callers pass a lambda so the property read happens inside this try block, where the
            // exceptions listed below turn into the fallback value.
            try
            {
                return _block();
            }
            catch (NullReferenceException) { return _valueOnException; }      //프로퍼티가 사용할 수 없는 값을 반환하는 경우
            catch (NotImplementedException) { return _valueOnException; }    //지원하지 않는 프로퍼티
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException) { return _valueOnException; }    //지원하지 않는 프로퍼티
            catch (ArgumentException) { return _valueOnException; }
            catch (COMException ex)
            {
                // ErrorCode is a signed HRESULT; casting it to uint lets it match the hexadecimal
                // codes below.
                var code = (uint)ex.ErrorCode;
                switch (code)
                {
                    case 0x80004005:
                    case 0x80020003:
                    case 0x80048240:
                    case 0x800A03EC:
                        return _valueOnException;
                    default:
                        // Any other COM error is wrapped and rethrown rather than hidden behind
                        // the fallback value.
                        throw new UnknownException(ex);
                }
            }
        }
        /// <summary>(추)COM 개체에 속성이 있는지 확인</summary>
        /// <param name="_object">속성을 포함하는 변수</param>
        /// <param name="_property">속성의 이름</param>
        /// <returns>속성이 있으면 true, 없으면 false</returns>
        public static bool HasProperty(dynamic _object, string _property)
        {
            Type t = _object.GetType();
            // Only public instance properties of the runtime type are searched, and names must
            // match case-sensitively.
            return t.GetProperties().Where(p => p.Name.Equals(_property)).Any();
        }
        /// <summary>(추)포인트 단위 값을 센티미터 단위 값으로 전환</summary>
        /// <param name="_value">포인트 값 (Unit: Pt)</param>
        /// <returns>센티미터 값 (Unit: cm)</returns>
        public static double ConvertPtToCm(double _value)
        {
            // One centimetre is 28.34646 points, so 72 pt gives 2.54 cm; the result is rounded to
            // two decimals.
            return Math.Round(_value / 28.34646, 2);
        }
        /// <summary>(추)픽셀 단위 값을 센티미터 단위 값으로 전환</summary>
        /// <param name="_value">픽셀 값 (Unit: px)</param>
        /// <returns>센티미터 값 (Unit: cm)</returns>
        public static double ConvertPxToCm(double _value)
        {
            // At 96 pixels per inch, 96 px gives 2.54 cm; the result is rounded to two decimals.
            return Math.Round(_value * (2.54 / 96), 2);
        }
        public static object[] Pluck<T>(this IEnumerable<T> source, string propName)
        {
            // The property is looked up on the declared element type, so an unknown name makes
            // info null and the Select throws.
            var info = typeof(T).GetProperty(propName);
            return source.Select(x => info.GetValue(x, null)).ToArray();
        }
        //================================================================================
        public delegate object ReturnCodeBlock();
    }
}
