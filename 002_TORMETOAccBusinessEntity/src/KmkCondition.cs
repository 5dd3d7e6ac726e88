/*
 * Condition entry naming one KmkId and whether it is a group. ChildKmkIdList is internal and has
 * no initializer, so it stays null until set. CopyTo and Clone forward to BusinessEntityBase with
 * signatures typed to this class.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System.Collections.Generic;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 主科目検索条件
    /// </summary>
    public class KmkCondition : BusinessEntityBase
    {
        #region プロパティ

        /// <summary>
        /// 科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId { get; set; }

        /// <summary>
        /// グループ判定
        /// </summary>
        [ToStringParameter]
        public bool IsGroup { get; set; }

        /// <summary>
        /// 子主科目ID一覧
        /// </summary>
        internal List<int> ChildKmkIdList { get; set; }

        #endregion プロパティ

        #region インスタンス 

        /// <summary>
        /// BizLogicの値を設定します。
        /// </summary>
        /// <param name="obj">受け渡し先のインスタンス</param>
        public void CopyTo(KmkCondition obj) {
            base.CopyTo(obj);
        }

        #endregion インスタンス 
        
        #region その他

        /// <summary>
        /// オブジェクトのクローンを作成します。
        /// </summary>
        /// <returns>クローンしたオブジェクト</returns>
        public new KmkCondition Clone() {
            // Hides the base Clone with new and casts its result to KmkCondition.
            return (KmkCondition)base.Clone();
        }

        #endregion その他
    }
}
