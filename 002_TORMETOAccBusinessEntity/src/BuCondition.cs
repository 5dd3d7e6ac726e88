using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 事業を表すエンティティクラスです。
    /// </summary>
    [Serializable]
    public class BuCondition : BusinessEntityBase
    {
        /// <summary>
        /// 対象となる事業のID
        /// </summary>
        public int BuId { get; set; }

        /// <summary>
        /// 事業グループの指定か．
        /// </summary>
        public bool IsGroup { get; set; }

        /// <summary>
        /// 事業グループ
        /// </summary>
        /// <remarks>
        /// 試算表レイアウト時のみ使用
        /// </remarks>
        internal BEBuGroup BuGroup { get; set; }

        /// <summary>
        /// 指定された複製先のオブジェクトを，深い複製を行うように初期化します。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BuCondition obj)
        {
            // Copying is left to BusinessEntityBase, including the internal BuGroup property.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身の深い複製を作成（クローン）を取得します。
        /// </summary>
        /// <returns>複製を参照</returns>
        public new BuCondition Clone()
        {
            // This hides the base Clone so callers get a BuCondition without casting.
            return (BuCondition)base.Clone();
        }

        /// <summary>
        /// 指定された BEBu と BEBuGroup から自身が指し示す BEBu や BEBuGroup を取得します．
        /// </summary>
        /// <param name="buDict">BEBu の辞書</param>
        /// <param name="buGroupDict">BEBuGroup の辞書</param>
        /// <returns>自身が指し示す BEBu/BEBuGroup，存在しない場合は null</returns>
        public IMasterCodeAndName GetBu(Dictionary<int, BEBu> buDict, Dictionary<int, BEBuGroup> buGroupDict)
        {
            // It stays null when the ID is missing from the dictionary that IsGroup selects.
            // Callers must therefore handle null rather than expect an exception for an unknown
            // ID.
            IMasterCodeAndName ret = null;
            // IsGroup decides which dictionary is searched. The same BuId can name different
            // records in the two dictionaries.
            if (this.IsGroup)
            {
                BEBuGroup buGroup;
                // TryGetValue throws ArgumentNullException if buGroupDict is null, but only on the
                // group path; buDict is never touched on this path.
                if (buGroupDict.TryGetValue(this.BuId, out buGroup))
                {
                    ret = buGroup;
                }
            }
            else
            {
                BEBu bu;
                // On the single-record path only buDict is used, so buGroupDict may be null here.
                if (buDict.TryGetValue(this.BuId, out bu))
                {
                    ret = bu;
                }
            }

            return ret;
        }
    }
}
