/*
 * Serializes a DataContract object to a UTF-8 JSON string, logging the error and returning an
 * empty string if the serializer fails.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Obtato.CommonApp.CCProxy.ManagedAdapter
{
    /// <summary>
    /// Json拡張クラス
    /// </summary>
    public static class JsonExtension
    {
        /// <summary>
        /// DataContractに対応した文字列変換
        /// </summary>
        /// <typeparam name="T">対象クラス</typeparam>
        /// <param name="target">変換対象オブジェクト</param>
        /// <returns>対象クラスのJson文字列</returns>
        public static string ToJsonString<T>(this T target)
            where T : class
        {
            try
            {
                // The serializer is built for the static type T, so a derived runtime type unknown
                // to it makes WriteObject throw, which ends in the empty-string path.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream writer = new MemoryStream())
                {
                    serializer.WriteObject(writer, target);
                    return Encoding.UTF8.GetString(writer.ToArray());
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteError(ex);
                return string.Empty;
            }
        }
    }
}
