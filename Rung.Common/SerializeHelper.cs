/*
 * Saves an object graph to a file with BinaryFormatter and reads it back as a requested class
 * type. An optional SerializationBinder can redirect type lookup while reading. The two-argument
 * overload is the single implementation, and the one-argument form passes a null binder.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace Rung.Common
{
    /// <summary>
    /// 序列化以及反序列化辅助类。
    /// </summary>
    public static class SerializeHelper
    {
        #region 序列化

        /// <summary>
        /// 将对象以指定的文件名保存到磁盘。
        /// </summary>
        /// <param name="o">欲保存的对象。</param>
        /// <param name="fullFileName">全路径.</param>
        public static void Serialize(object o, string fullFileName)
        {
            FileInfo fi = new FileInfo(fullFileName);
            // Creates a missing parent folder so that opening the stream below does not fail on a
            // new path.
            if (!Directory.Exists(fi.DirectoryName))
            {
                Directory.CreateDirectory(fi.DirectoryName);
            }
            // FileMode.Create truncates any existing file, so the previous contents are replaced
            // rather than appended to.
            using (FileStream fs = new FileStream(fullFileName, FileMode.Create))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, o);
                fs.Close();
            }
        }

        #endregion

        #region 反序列化

        /// <summary>
        /// 从指定的文件名反序列化一个对象。
        /// </summary>
        /// <param name="fullFileName">欲获得的序列化对象的全路径。</param>
        /// <param name="binder">程序集绑定器，只有在没有版本差异时才为所有对象支持相同的程序集。</param>
        /// <returns>T类型反序列化对象，如果输入的类型与对象不匹配，则返回 null。</returns>
        public static T DeSerialize<T>(string fullFileName, SerializationBinder binder) where T : class
        {
            // Opens the file read-only and lets other readers share it while it is open.
            using (FileStream fs = new FileStream(fullFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                // A null binder leaves the formatter's default type resolution in place.
                if (null != binder) formatter.Binder = binder;
                try
                {
                    // The "as" cast yields null instead of throwing when the stored object is not
                    // a T.
                    return formatter.Deserialize(fs) as T;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// 从指定的文件名反序列化一个对象。
        /// </summary>
        /// <param name="fullFileName">欲获得的序列化对象的全路径。</param>
        /// <returns>T类型反序列化对象，如果输入的类型与对象不匹配，则返回 null。</returns>
        public static T DeSerialize<T>(string fullFileName) where T : class
        {
            return SerializeHelper.DeSerialize<T>(fullFileName, null);
        }

        #endregion
    }
}
