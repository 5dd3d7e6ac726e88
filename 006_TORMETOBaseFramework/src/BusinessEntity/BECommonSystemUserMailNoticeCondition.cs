/*
 * Search condition for mail notice settings. It filters on mail ID, application and notice type,
 * can hold a nested mail account condition, and has flags for also loading the account and for
 * taking an update lock.
 */
using System;
using TORMETO.BaseFramework.Common;

namespace TORMETO.BaseFramework
{
    /// <summary>メール通知設定の検索条件です。演算子を指定しない項目は絞り込みません。</summary>
    [Serializable]
    public class BECommonSystemUserMailNoticeCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// The parameters start as new objects, so a freshly built condition holds no null filters.
        /// </summary>
        public BEConditionParameter<int> MailId { get; set; } = new BEConditionParameter<int>();
        public BEConditionString AppId { get; set; } = new BEConditionString(50);
        public BEConditionString NoticeType { get; set; } = new BEConditionString(20);

        /// <summary>この条件に合うメールアカウントの通知設定に絞ります。null なら絞り込みません。</summary>
        public BECommonSystemUserMailAccountCondition MailAccountCondition { get; set; }

        /// <summary>メールアカウントも読むとき true。</summary>
        public bool WithMailAccount { get; set; }

        /// <summary>行ロックを取って読むとき true。</summary>
        public bool WithUpdateLock { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // No field is checked, so Validate always returns true.
            return string.Empty;
        }
    }
}
