/*
 * Makes a deep copy of the whole output condition by binary-serializing it into memory and reading
 * it back. Every object reachable from it must be Serializable.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace TORMETO.Pelrinix.ClTools
{
    public partial class OutputConditionEx
    {
        /// <summary>
        /// 出力条件を複製します（色の設定、その他の指定も別のものになります）。
        /// </summary>
        public OutputConditionEx Clone()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                // Rewinds the stream so Deserialize reads from the start, not from the end left by
                // Serialize.
                stream.Position = 0;
                return (OutputConditionEx)formatter.Deserialize(stream);
            }
        }
    }
}
