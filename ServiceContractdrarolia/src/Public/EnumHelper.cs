/*
 * Reads the Description and XmlEnum attributes on enum members and parses text back into enum
 * values. The attribute lookups find a member's field by the value's ToString name, and each
 * lookup falls back to that name when no attribute is found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 枚举辅助：描述、XML名称、字符串转换
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Description特性的文本，没有时返回枚举名
        /// </summary>
        public static string GetDescription(Enum value)
        {
            var attr = GetAttribute<DescriptionAttribute>(value);
            return attr != null ? attr.Description : value.ToString();
        }

        /// <summary>
        /// XmlEnum特性的名称，没有时返回枚举名
        /// </summary>
        public static string GetXmlEnumAttribute(Enum value)
        {
            var attr = GetAttribute<XmlEnumAttribute>(value);
            return attr != null ? attr.Name : value.ToString();
        }

        /// <summary>
        /// 枚举名或数值文本转为枚举值；空文本得到默认值
        /// </summary>
        public static T StringToEnumValue<T>(string value) where T : struct
        {
            if (string.IsNullOrEmpty(value))
            {
                return default(T);
            }
            // Parsing ignores case and accepts a numeric string even when no member has that
            // value. Unknown names throw ArgumentException.
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// 枚举名 → 描述（无描述时为枚举名）
        /// </summary>
        public static Dictionary<string, string> GetDic<T>() where T : struct
        {
            var dic = new Dictionary<string, string>();
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                // GetValues lists aliases too, but members that share a value print the same name,
                // so the indexer keeps a single entry for them.
                dic[value.ToString()] = GetDescription(value);
            }
            return dic;
        }

        /// <summary>
        /// 枚举名 → 描述，按声明顺序列出每个名称；无描述时取XmlEnum名称，再无时为枚举名
        /// </summary>
        public static Dictionary<string, string> GetDicEx<T>() where T : struct
        {
            var dic = new Dictionary<string, string>();
            // Reading fields rather than values gives every alias its own key; in FileType, for
            // example, both Pmszb and FILE_TYPE_ZB appear.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var desc = field.GetCustomAttribute<DescriptionAttribute>();
                var xmlEnum = field.GetCustomAttribute<XmlEnumAttribute>();
                dic[field.Name] = desc != null ? desc.Description : xmlEnum != null ? xmlEnum.Name : field.Name;
            }
            return dic;
        }

        private static TAttr GetAttribute<TAttr>(Enum value) where TAttr : Attribute
        {
            // An undefined number has no field of that name, so GetField returns null and the
            // callers fall back to ToString.
            FieldInfo field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<TAttr>();
        }
    }
}
