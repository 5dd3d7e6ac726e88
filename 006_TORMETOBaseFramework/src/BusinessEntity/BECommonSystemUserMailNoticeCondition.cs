using System;
using TORMETO.BaseFramework.Common;

namespace TORMETO.BaseFramework
{
    /// <summary>メール通知設定の検索条件です。演算子を指定しない項目は絞り込みません。</summary>
    [Serializable]
    public class BECommonSystemUserMailNoticeCondition : BusinessEntityBase
    {
        public BEConditionParameter<int> MailId { get; set; } = new BEConditionParameter<int>();
        public BEConditionString AppId { get; set; } = new BEConditionString(50);
        public BEConditionString NoticeType { get; set; } = new BEConditionString(20);

        /// <summary>この条件に合うメールアカウントの通知設定に絞ります。null なら絞り込みません。</summary>
        public BECommonSystemUserMailAccountCondition MailAccountCondition { get; set; }

        /// <summary>メールアカウントも読むとき true。</summary>
        public bool WithMailAccount { get; set; }

        /// <summary>行ロックを取って読むとき true。</summary>
        public bool WithUpdateLock { get; set; }
    }
}
