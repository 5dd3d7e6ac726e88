/*
 * Turns a BEAuto's MgrId into a manager's display name for the manager column by searching the
 * BEMgr list given to the constructor.
 */
using System.Collections.Generic;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.A190
{
    /// <summary>
    /// メンテナンス担当者列
    /// </summary>
    public class MgrNameItem : EntityItem<BEAuto>
    {
        /// <summary>メンテナンス担当者リスト</summary>
        private List<BEMgr> m_MgrList = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MgrNameItem(List<BEMgr> mgrList)
        {
            if (mgrList != null)
            {
                m_MgrList = mgrList;
            }
        }

        /// <summary>
        /// アイテムからの値取得
        /// </summary>
        /// <param name="entity">エンティティ</param>
        /// <returns>表示文字列</returns>
        public override string GetValue(BEAuto entity)
        {
            // Linear search by Id, where the first entry whose Id equals the entity's MgrId wins,
            // so duplicate Ids resolve to the earliest one in the list.
            BEMgr mgr = m_MgrList.Find(delegate(BEMgr target)
            {
                return target.Id == entity.MgrId;
            });

            if (mgr != null)
            {
                return mgr.Name;
            }
            // When no entry has the entity's MgrId, this fixed label meaning "not specified (whole
            // corporation)" is shown instead of a name.
            return "指定なし(法人全体)";
        }
    }
}
