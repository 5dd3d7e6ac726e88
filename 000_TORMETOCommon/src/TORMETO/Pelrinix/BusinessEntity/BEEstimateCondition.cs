/*
 * Restores the saved estimate-summary condition from a BEAMC. The bytes may hold a bare
 * BEH2300Condition or a whole BEEstimateCondition in the form GetBEAMC writes.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積集計の保存された条件です。
    /// </summary>
    [Serializable]
    public partial class BEEstimateCondition : BusinessEntityBase
    {
        /// <summary>保存されていた合計見積書の条件（読めなければ新しい条件）</summary>
        public BEH2300Condition Condition { get; set; } = new BEH2300Condition();

        /// <summary>
        /// 保存されたパラメータ情報から条件を読みます（読めないものは今の値のままです）。
        /// </summary>
        public void Initialize(BEAMC amc)
        {
            // Null or empty data leaves every value as it is.
            if (amc == null || amc.Data == null || amc.Data.Length == 0)
            {
                return;
            }
            try
            {
                using (MemoryStream stream = new MemoryStream(amc.Data))
                {
                    // A bare BEH2300Condition fills Condition, and the later copy call then gets
                    // null and does nothing. A BEEstimateCondition goes through
                    // CopyEstimateSettings. Bytes that raise SerializationException fail before
                    // any assignment, so the catch leaves this instance unchanged.
                    object read = new BinaryFormatter().Deserialize(stream);
                    BEH2300Condition saved = read as BEH2300Condition;
                    if (saved != null)
                    {
                        this.Condition = saved;
                    }
                    this.CopyEstimateSettings(read as BEEstimateCondition);
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }
    }
}
