/*
 * Converts marshalable structs to and from raw bytes through a temporary unmanaged buffer, which
 * is freed even when marshalling fails. Also reads a length-prefixed string.
 */
using System;
using System.Runtime.InteropServices;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 结构体与字节数组互转
    /// </summary>
    public static class StructOperHelpher
    {
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                // The flag is false because the fresh buffer holds no earlier structure whose
                // fields would need releasing.
                Marshal.StructureToPtr(structObj, ptr, false);
                Marshal.Copy(ptr, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return bytes;
        }

        public static object BytesToStruct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            try
            {
                // Only the first SizeOf(type) bytes are read, and a shorter array throws from
                // Marshal.Copy.
                Marshal.Copy(bytes, 0, ptr, size);
                return Marshal.PtrToStructure(ptr, type);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// 读取FileDoc.CodeBytes写入的字符串：首字节为长度，其后为内容
        /// </summary>
        public static string GetStrFromByte(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return string.Empty;
            }
            // The length byte is capped at the number of bytes actually present, so {5, x, y}
            // reads 2 bytes. The text is decoded with the system default encoding.
            int len = Math.Min(bytes[0], bytes.Length - 1);
            return System.Text.Encoding.Default.GetString(bytes, 1, len);
        }
    }
}
