/*
 * A method context that narrows the base master context to holiday rules. Its `new` properties
 * cast Target, Source and Condition to holiday-rule types, and it supplies the master name and
 * lock name. It holds one data-access object for rules and one for calendar members, and
 * BCHolidayRule calls its Create, Modify, Erase, Find and GetCount once the constraints pass.
 * Retrieve loads the stored row into Source, and RetrieveSourceMembers caches that row's calendar
 * members in SourceMembers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal class BCHolidayRuleMethodContext : BCMasterMethodContext
    {
        /// <summary>
        /// Each context instance creates its own data-access objects from the shared factory.
        /// </summary>
        private DAHolidayRule m_DAHolidayRule = DACommonFactory.Instance.CreateDAHolidayRule();
        private  DAHolidayCalendarMember m_DAHolidayCalendarMember = DACommonFactory.Instance.CreateDAHolidayCalendarMember();

        public BCHolidayRuleMethodContext()
            : base()
        {
        }

        public BCHolidayRuleMethodContext(BusinessResult result)
            : base(result)
        {
        }

        public override string MasterName
        {
            get { return BCHolidayRule.Info; }
        }

        public override string LockName
        {
            // Fixed lock name under which exclusive records for holiday rules are stored.
            get { return "Common_App_HolidayRule"; }
        }

        public new BEHolidayRule Target
        {
            // The cast throws if the base Target holds an object of another type.
            get { return (BEHolidayRule)base.Target; }
            set { base.Target = value; }
        }

        public new BEHolidayRule Source
        {
            get { return (BEHolidayRule)base.Source; }
            set { base.Source = value; }
        }

        public new BEHolidayRuleCondition Condition
        {
            get { return (BEHolidayRuleCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// 前回呼び出し時に取得した <see cref="BEHolidayRule.Id"/> に合致する
        /// データベースに登録された休日規則情報を取得します。
        /// </summary>
        /// <param name="id">対象の主キー。</param>
        /// <param name="forUpdate">取得後に更新ロックをするかどうか。false の場合は lock hint 付きで取得します。</param>
        /// <returns>データベースに id と合致する休日規則が存在するなら true、存在しないなら false。</returns>
        public override bool Retrieve(int id, bool forUpdate)
        {
            BEHolidayRuleCondition beCondition = new BEHolidayRuleCondition();
            beCondition.Id = id;
            // Queries by Id alone, with forUpdate passed through to the select.
            List<BEHolidayRule> beHolidayRuleList = this.m_DAHolidayRule.Select(beCondition, forUpdate);

            if(0 < beHolidayRuleList.Count)
            {
                // Takes the first row. If nothing matches, Source is left as it was and false is
                // returned.
                this.Source = beHolidayRuleList[0];
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 休日規則に登録されている休日規則カレンダーメンバを取得します。
        /// </summary>
        /// <remarks>既に取得済みの場合は再度検索しません。</remarks>
        /// <returns>取得済みか取得した場合は true。取得対象が無い場合は false。結果は <see cref="SourceMembers"/> に格納されます。</returns>
        private bool RetrieveSourceMembers()
        {
            // Once SourceMembers is set it is never reloaded, even if Source changes later.
            if(this.SourceMembers != null)
            {
                return true;
            }
            // Without a loaded Source there is no rule id to search on, so false is returned and
            // SourceMembers stays null.
            if (this.Source == null)
            {
                return false;
            }
            BEHolidayCalendarMemberCondition heCondition = new BEHolidayCalendarMemberCondition();
            heCondition.RuleId = this.Source.Id;
            this.SourceMembers = this.m_DAHolidayCalendarMember.Select(heCondition);
            return true;
        }

        /// <summary>
        /// 休日規則を作成してデータベースに保存します。
        /// </summary>
        public BEHolidayRule Create()
        {
            return this.m_DAHolidayRule.Insert(this.Target);
        }

        /// <summary>
        /// 休日規則の変更をデータベースに反映します。
        /// </summary>
        public BEHolidayRule Modify()
        {
            int modifyCount = 0;
            // The affected-row count is discarded, and the caller's Target is returned as it is.
            this.m_DAHolidayRule.Update(this.Target, out modifyCount);
            return this.Target;
        }

        /// <summary>
        /// 休日規則を削除して、データベースに削除されたことを反映します。
        /// </summary>
        public void Erase()
        {
            // Loads the members into SourceMembers before deleting them, so after Erase they still
            // hold the list that existed before the delete. Members are deleted before the rule.
            this.RetrieveSourceMembers();
            this.m_DAHolidayCalendarMember.DeleteByRuleId(this.Target.Id);
            this.m_DAHolidayRule.Delete(this.Target);
        }

        /// <summary>
        /// 休日規則を検索して返します。
        /// </summary>
        public List<BEHolidayRule> Find()
        {
            // Find and GetCount both use the same Condition, so their results describe the same
            // set of rules.
            return this.m_DAHolidayRule.Select(this.Condition);
        }

        /// <summary>
        /// 休日規則を検索した結果の件数を返します。
        /// </summary>
        public int GetCount()
        {
            return this.m_DAHolidayRule.SelectCount(this.Condition);
        }

        /// <summary>
        /// この休日規則に紐づく休日規則メンバの一覧を取得します。
        /// </summary>
        public List<BEHolidayCalendarMember> SourceMembers { get; private set; }
    }
}
