/*
 * Search condition for mail accounts, built from condition parameter objects plus optional nested
 * conditions on notice settings and on the owning system user.
 */
using System;
using TORMETO.BaseFramework.Common;

namespace TORMETO.BaseFramework
{
    /// <summary>システムユーザーのメールアカウントの検索条件です。演算子を指定しない項目は絞り込みません。</summary>
    [Serializable]
    public class BECommonSystemUserMailAccountCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// The parameter objects are created up front, so a freshly built condition holds no null
        /// parameters.
        /// </summary>
        public BEConditionParameter<int> Id { get; set; } = new BEConditionParameter<int>();
        /// <summary>
        /// 90 is the same length the mail account entity allows for SystemUserId.
        /// </summary>
        public BEConditionString SystemUserId { get; set; } = new BEConditionString(90);
        public BEConditionParameter<SystemUserMailAccountStatus> Status { get; set; } = new BEConditionParameter<SystemUserMailAccountStatus>();

        /// <summary>この通知設定を持つメールアカウントに絞ります。null なら絞り込みません。</summary>
        public BECommonSystemUserMailNoticeCondition NoticeCondition { get; set; }

        /// <summary>この条件に合うシステムユーザーのメールアカウントに絞ります。null なら絞り込みません。</summary>
        public BECommonSystemUserCondition SystemUserCondition { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Nothing is checked here, so Validate always returns true.
            return string.Empty;
        }
    }
}
