using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 会計区分を表すエンティティクラスです。
    /// </summary>
    [Serializable]
    public class MgrCondition : BusinessEntityBase
    {
        /// <summary>
        /// 対象となる会計区分ID
        /// </summary>
        public int MgrId { get; set; }

        /// <summary>
        /// 会計区分グループの指定か. 
        /// </summary>
        public bool IsGroup { get; set; }

        /// <summary>
        /// 会計区分グループ
        /// </summary>
        /// <remarks>
        /// 試算表レイアウト時のみ使用
        /// </remarks>
        internal BEMgrGroup MgrGroup { get; set; }

        /// <summary>
        /// 指定された複製先のオブジェクトを，深い複製を行うように初期化します。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(MgrCondition obj)
        {
            // Copying is left to BusinessEntityBase, including the internal MgrGroup property.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身の深い複製を作成（クローン）を取得します。
        /// </summary>
        /// <returns>複製を参照</returns>
        public new MgrCondition Clone()
        {
            // This hides the base Clone so callers get a MgrCondition without casting.
            return (MgrCondition)base.Clone();
        }

        /// <summary>
        /// 指定された BEMgr と BEMgrGroup から自身が指し示す BEMgr や BEMgrGroup を取得します．
        /// </summary>
        /// <param name="mgrDict">BEMgr の辞書</param>
        /// <param name="mgrGroupDict">BEMgrGroup の辞書</param>
        /// <returns>自身が指し示す BEMgr/BEMgrGroup，存在しない場合は null</returns>
        public IMasterCodeAndName GetMgr(Dictionary<int, BEMgr> mgrDict, Dictionary<int, BEMgrGroup> mgrGroupDict)
        {
            // It stays null when the ID is missing from the dictionary that IsGroup selects.
            IMasterCodeAndName ret = null;
            // IsGroup decides which dictionary is searched. Only that dictionary must be non-null.
            if (this.IsGroup)
            {
                BEMgrGroup mgrGroup;
                if (mgrGroupDict.TryGetValue(this.MgrId, out mgrGroup))
                {
                    ret = mgrGroup;
                }
            }
            else
            {
                BEMgr mgr;
                if (mgrDict.TryGetValue(this.MgrId, out mgr))
                {
                    ret = mgr;
                }
            }

            return ret;
        }

        /// <summary>
        /// マスタIDとIDが「0」の場合の制約が整合であるか確認します
        /// </summary>
        /// <param name="id">判断対象（８行ＩＤ）</param>
        /// <param name="isGroup">判断対象（グループ指定）</param>
        /// <param name="itemName">制約項目名</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        private static void CheckConsistency(int id, bool isGroup, String itemName, object tag)
        {
            // An ID of 0 is allowed only for a single record. For example, (0, isGroup: true)
            // throws, while (0, false) and (5, true) both pass.
            if (id == 0)
            {
                if (isGroup)
                {
                    // The first argument names the broken rule using itemName. The second asks for
                    // a value from the BEMgr master. The tag goes to the exception for the
                    // caller's use.
                    throw new TormetoBEException(
                        String.Format("IDに '0' 指定時の{0}指定", itemName),
                        String.Format("{0}を指定する必要があります。", BEMgr.MasterName),
                        tag); ;
                }
            }
        }

        /// <summary>
        /// 会計区分（もしくは会計区分グループ項目）IDが有効かどうかを確認する。
        /// </summary>
        /// <param name="id">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateId(
              int id
            , bool throwOnError
            , string itemName
            , object tag)
        {
            // This rejects 0 and negative IDs outright. Because of that, it conflicts with the 0
            // case that ValidateConsistency allows, so callers choose one of the two checks.
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    EntityValidator.CheckGreater(id, 0, itemName, tag);
                }
            );
        }

        /// <summary>
        /// 会計区分（もしくは会計区分グループ項目）IDが有効かどうかを確認する。
        /// </summary>
        /// <param name="id">検査対象の値</param>
        /// <param name="isGroup">検査対象の値（グループ指定）</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateConsistency(
              int id
            , bool isGroup
            , bool throwOnError
            , string itemName
            , object tag)
        {
            // This wraps the private throwing check so that throwOnError decides between throwing
            // and returning false.
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    CheckConsistency(id, isGroup, itemName, tag);
                }
            );
        }
    }
}
