/*
 * Looks up public instance fields and properties by name, ignoring case, starting from either an
 * object's runtime type or a given Type. Each lookup returns null when no member matches.
 */
using System.Reflection;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.Untils
{
    internal class ReflactionHelper
    {
        /// <summary>
        /// IgnoreCase lets "id" match "Id". Two members differing only in case would make the
        /// lookup throw AmbiguousMatchException.
        /// </summary>
        private static BindingFlags Flags => BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase;

        public static FieldInfo GetFieldIgnoreCase(object data, string fieldName)
        {
            return data.GetType().GetField(fieldName, Flags);
        }

        public static FieldInfo GetFieldIgnoreCase(System.Type type, string fieldName)
        {
            return type.GetField(fieldName, Flags);
        }

        public static PropertyInfo GetPropertyIgnoreCase(object data, string fieldName)
        {
            return data.GetType().GetProperty(fieldName, Flags);
        }
        public static PropertyInfo GetPropertyIgnoreCase(System.Type type, string fieldName)
        {
            return type.GetProperty(fieldName, Flags);
        }
    }
}
