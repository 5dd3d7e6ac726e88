/*
 * A dictionary key whose instances are equal when DrCrMode, KmkId and HojoId all match, with a
 * hash built from the same three values. The properties are settable, so a key must not be changed
 * while it sits in a dictionary or its lookup breaks.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 資金計算仕訳を貸借区分・科目・補助で集約するときの辞書キーです（部門は含めません）。
    /// </summary>
    internal sealed class UniqueKeyKmkIdHojoIdDrCrMode
    {
        /// <summary>貸借区分</summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>補助ID</summary>
        public int HojoId { get; set; }

        public override bool Equals(object obj)
        {
            UniqueKeyKmkIdHojoIdDrCrMode other = obj as UniqueKeyKmkIdHojoIdDrCrMode;
            return other != null && other.DrCrMode == DrCrMode && other.KmkId == KmkId && other.HojoId == HojoId;
        }

        public override int GetHashCode()
        {
            // Example: KmkId 1, HojoId 2 and a DrCrMode whose int value is 0 give (397^2)*31 + 0 =
            // 399*31 = 12369.
            return ((KmkId * 397) ^ HojoId) * 31 + (int)DrCrMode;
        }
    }
}
