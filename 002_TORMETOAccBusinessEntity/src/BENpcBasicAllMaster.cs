/*
 * Bundles the company record with the master lists needed for one piece of work so that they can
 * be passed around together. Nothing here loads or links them, and each list property stays null
 * until a caller assigns it. The collation type, unlike the rest, cannot be read before it has
 * been set.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using TORMETO.BaseFramework;

    /// <summary>会社情報と各マスターの一覧をまとめて保持するビジネスエンティティです。</summary>
    public class BENpcBasicAllMaster
    {
        #region パブリック プロパティ

        public BEComp Comp { get; set; }

        public List<BEKmk> KmkList { get; set; }

        public List<BEHojo> HojoList { get; set; }

        public List<BEMgr> MgrList { get; set; }

        public List<BEBu> BuList { get; set; }

        public List<BEBuGroup> BuGroupList { get; set; }

        public List<BEMgrGroup> MgrGroupList { get; set; }

        public List<BETaxClass> TaxClassList { get; set; }

        public List<BEAllocationBasis> AllocationBasisList { get; set; }

        private DatabaseCollationType? m_DataBaseCollationType;
        public DatabaseCollationType DataBaseCollationType
        {
            get
            {
                // Reading before a set throws InvalidOperationException instead of returning the
                // enum's zero value.
                if (!this.m_DataBaseCollationType.HasValue)
                {
                    throw new InvalidOperationException("データベース照合順序が設定されていません。");
                }

                return this.m_DataBaseCollationType.Value;
            }
            set
            {
                this.m_DataBaseCollationType = value;
            }
        }
        #endregion
    }
}
