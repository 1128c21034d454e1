/*
 * Builds an object of type T and fills its writable public properties from any source object by
 * reflection, matching property names without regard to case. CopyStructFrom creates the instance
 * and passes it to CopyAllFields, which asks GetValue for each property value. When the source has
 * no property of the same name, GetDefaultValue supplies a fallback chosen by the property's type,
 * and any type it does not recognise gets null.
 */
using System;
using System.Reflection;

namespace ServiceContract.drarolia.Public
{
    public static class FunctionHelper
    {
        /// <summary>
        /// 把源对象中和dest[的对应的成员变量赋值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static T CopyStructFrom<T>(object source)
        {
            // Finds T by its full name in T's own assembly and builds it with its parameterless
            // constructor.
            object retObj = typeof(T).Assembly.CreateInstance(typeof(T).ToString());
            CopyAllFields<T>(source, retObj);
            return (T)retObj;
        }

        public static void CopyAllFields<T>(object source, object resultobj)
        {
            // Properties come from T rather than from the runtime type of resultobj, so only
            // members declared on T are set.
            foreach (PropertyInfo sfieldInfo in typeof(T).GetProperties())
            {
                if (!sfieldInfo.CanWrite)
                {
                    continue;
                }
                sfieldInfo.SetValue(resultobj,GetValue(source, source.GetType(), sfieldInfo),null);
            }
        }
  
        private static object GetValue(object source, Type sourceType, PropertyInfo fieldInfo)
        {
            // Matching ignores case, so a source property "userName" fills a target property
            // "UserName".
            return ReflactionHelper.GetPropertyIgnoreCase(sourceType, fieldInfo.Name) == null
                ? GetDefaultValue(fieldInfo)
                : ReflactionHelper.GetPropertyIgnoreCase(sourceType, fieldInfo.Name).GetValue(source, null);
        }

        private static object GetDefaultValue(PropertyInfo fieldInfo)
        {
            if (IsNum(fieldInfo.PropertyType))
            {
                if (fieldInfo.PropertyType == typeof(byte))
                {
                    // An unchecked cast of -1 to byte gives 255, so a missing byte becomes 255.
                    return unchecked((byte)-1);
                }
                return -1;
            }
            if (IsBool(fieldInfo.PropertyType))
            {
                return false;
            }
            if (IsGuid(fieldInfo.PropertyType))
            {
                // Each missing Guid gets a new random value, never Guid.Empty.
                return Guid.NewGuid();
            }
            return null;
        }

        public static bool IsGuid(Type type)
        {
            return type == typeof (Guid);
        }

        public static bool IsBool(Type type)
        {
            return type == typeof (bool);
        }

        public static bool IsNum(Type type)
        {
            return type == typeof (int) || type == typeof (double) || type == typeof (byte);
        }
    }
}
