/*
 * Moves a saved print condition to and from the BEAMC byte array using BinaryFormatter. Create
 * serializes any object into a new record. ReadData reverses this, returning a fresh default when
 * the bytes are absent, hold another type, or fail to deserialize.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEAMC
    {
        /// <summary>
        /// 保存した値を読みます。保存がないか読めないとき（型が違うときも）は新しい既定の値です。
        /// </summary>
        /// <typeparam name="T">保存した値の型</typeparam>
        public T ReadData<T>() where T : class, new()
        {
            // Null and empty Data both mean nothing was saved.
            if (this.Data == null || this.Data.Length == 0)
            {
                return new T();
            }
            try
            {
                using (MemoryStream stream = new MemoryStream(this.Data))
                {
                    // The as cast gives null when the stored object is of another type, and ??
                    // turns that into a new T instead of throwing.
                    return new BinaryFormatter().Deserialize(stream) as T ?? new T();
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Only SerializationException is caught here; any other exception from Deserialize
                // reaches the caller.
                return new T();
            }
        }

        /// <summary>
        /// 値をシリアル化して保存条件にします。
        /// </summary>
        /// <param name="programId">保存するプログラムID</param>
        /// <param name="conditionNo">条件の番号</param>
        /// <param name="data">保存する値（シリアル化できるもの）</param>
        public static BEAMC Create(string programId, int conditionNo, object data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Serialize throws when data, or an object it refers to, has a type not marked
                // serializable, so no record is created then.
                new BinaryFormatter().Serialize(stream, data);
                return new BEAMC() { ProgramId = programId, ConditionNo = conditionNo, Data = stream.ToArray() };
            }
        }
    }
}
