/*
 * Wraps one aggregation source as either a main-account entity or a sub-account entity, together
 * with two int ids passed in by the caller. Each constructor accepts one kind, rejects null with
 * TormetoArgumentException and leaves the other reference null, so exactly one of ChildKmk and
 * ChildHojo is non-null. All fields are readonly, so an instance cannot change after construction.
 */
using TORMETO.BaseFramework;


namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 合算元参照エンティティです。
    /// 合算元をアプリケーション的に扱いやすいように調整しただけのエンティティです。
    /// </summary>
    class BEChildItem
    {
        private readonly BEKmk m_ChildKmk;
        private readonly BEHojoSimple m_ChildHojo;
        private readonly int m_OrgTargetKmkId;
        private readonly int m_OrgTargetHojoId;

        /// <summary>
        /// 合算元科目エンティティを作ります。
        /// </summary>
        /// <param name="childKmk">合算元科目BE</param>
        /// <param name="orgTargetKmkId">科目連携/ワークシート設定用の科目ID</param>
        /// <param name="orgTargetHojoId">科目連携/ワークシート設定用の補助中小科目ID</param>
        public BEChildItem(BEKmk childKmk, int orgTargetKmkId, int orgTargetHojoId)
        {
            if (childKmk == null) throw new TormetoArgumentException("合算元項目に合算元の主科目が設定されていません。");
            this.m_ChildKmk = childKmk;
            this.m_ChildHojo = null;

            // The two target ids are stored as given, and zero or negative values are not checked.
            this.m_OrgTargetKmkId = orgTargetKmkId;
            this.m_OrgTargetHojoId = orgTargetHojoId;
        }

        /// <summary>
        /// 合算元補助科目エンティティを作ります。
        /// </summary>
        /// <param name="childHojo">合算元補助科目BE</param>
        /// <param name="orgTargetKmkId">科目連携/ワークシート設定用の科目ID</param>
        /// <param name="orgTargetHojoId">科目連携/ワークシート設定用の補助中小科目ID</param>
        public BEChildItem(BEHojoSimple childHojo, int orgTargetKmkId, int orgTargetHojoId)
        {
            if (childHojo == null) throw new TormetoArgumentException("合算元項目に合算元の補助科目が設定されていません。");
            this.m_ChildKmk = null;
            this.m_ChildHojo = childHojo;

            this.m_OrgTargetKmkId = orgTargetKmkId;
            this.m_OrgTargetHojoId = orgTargetHojoId;
        }

        /// <summary>
        /// This is null when the instance was built by the sub-account constructor, so a non-null
        /// ChildKmk identifies the main-account kind.
        /// </summary>
        public BEKmk ChildKmk { get { return this.m_ChildKmk; } }

        public BEHojoSimple ChildHojo { get { return this.m_ChildHojo; } }

        public int OrgTargetKmkId { get { return this.m_OrgTargetKmkId; } }

        public int OrgTargetHojoId { get { return this.m_OrgTargetHojoId; } }
    }
}
