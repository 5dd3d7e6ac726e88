/*
 * Builds a three-part key by passing kmkId, hojoId and itemCode to PTupleBase as an object array
 * in that order. Each property reads its item back by position and casts it to its type, so the
 * array order in the constructor must stay in step with indexes 0, 1 and 2.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    #region KmkHojoIdItemCodeUniqueKey(主科目ID、補助中小科目ID、集計項目コード・ユニークキー)
    /// <summary>
    /// KmkHojoIdItemCodeUniqueKey
    /// </summary>
    public class KmkHojoIdItemCodeUniqueKey : PTupleBase
    {
        #region プロパティ
        /// <summary>
        /// 主科目ID
        /// </summary>
        /// <returns></returns>
        public int KmkId
        {
            get
            {
                // Index 0 is the kmkId argument, stored boxed as an int, so the cast back to int
                // matches the constructor.
                return (int)base.Items[0];
            }
        }

        /// <summary>
        /// 補助中小科目ID
        /// </summary>
        /// <returns></returns>
        public int HojoId
        {
            get
            {
                return (int)base.Items[1];
            }
        }

        /// <summary>
        /// 集計項目コード
        /// </summary>
        /// <returns></returns>
        public string ItemCode
        {
            get
            {
                return (string)base.Items[2];
            }
        }
        #endregion

        #region チュープル
        /// <summary>
        /// インスタンスの初期化
        /// </summary>
        public KmkHojoIdItemCodeUniqueKey(int kmkId, int hojoId, string itemCode) : base(new object[] { kmkId, hojoId, itemCode }) { }
        #endregion

    }
    #endregion
}
