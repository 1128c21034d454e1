/*
 * Finds a public instance property ignoring case, and two properties that differ only in case make
 * GetProperty throw AmbiguousMatchException.
 */
using System;
using System.Reflection;

namespace ServiceContract.drarolia.Public
{
    public static class ReflactionHelper
    {
        /// <summary>
        /// 按名称（不区分大小写）查找公共实例属性，没有时返回null
        /// </summary>
        public static PropertyInfo GetPropertyIgnoreCase(Type type, string name)
        {
            return type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
        }
    }
}
