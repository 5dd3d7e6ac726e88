/*
 * Value type pairing a debit ID with a credit ID, compared field by field.
 */
using System;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 借方と貸方の組を一意に識別するためのID
    /// </summary>
    [Serializable]
    public struct DrCrId : ICloneable
    {
        /// <summary>
        /// 借方ID
        /// </summary>
        [ToStringParameter]
        public int DrId { get; set; }

        /// <summary>
        /// 貸方ID
        /// </summary>
        [ToStringParameter]
        public int CrId { get; set; }

        /// <summary>
        /// 借方IDと貸方IDが等しいか判別する
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>等しければ true</returns>
        public override bool Equals(object obj)
        {
            // The is check rejects null and boxed values of any other type, so Equals returns
            // false for both.
            if (!(obj is DrCrId))
            {
                return false;
            }
            DrCrId other = (DrCrId)obj;
            // Both IDs must match: {DrId 3, CrId 4} equals {3, 4} but not {3, 9}.
            return this.DrId == other.DrId && this.CrId == other.CrId;
        }

        /// <summary>
        /// 等値演算子
        /// </summary>
        public static bool operator ==(DrCrId id1, DrCrId id2)
        {
            return id1.DrId == id2.DrId && id1.CrId == id2.CrId;
        }

        /// <summary>
        /// 非等値演算子
        /// </summary>
        public static bool operator !=(DrCrId id1, DrCrId id2)
        {
            return !(id1 == id2);
        }

        /// <summary>
        /// ハッシュコードを取得する
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            // Hashes DrId alone, which keeps equal pairs on equal hashes. {3, 4} and {3, 9} share
            // a hash and are told apart by Equals.
            return this.DrId.GetHashCode();
        }

        /// <summary>
        /// 自身の複製を生成する。
        /// </summary>
        /// <returns>自身の複製</returns>
        public object Clone()
        {
            // Returns a boxed copy with the same two IDs.
            return new DrCrId { DrId = this.DrId, CrId = this.CrId };
        }
    }
}
