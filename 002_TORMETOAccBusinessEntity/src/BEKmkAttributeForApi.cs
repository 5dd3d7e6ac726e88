/*
 * Flattens a BEKmkAttribute into a serializable, XML-typed shape for API integration and builds an
 * entity back from it. SetEntity copies a subset of fields, turns enums into short values, and
 * expands ExpansionParameter into boolean properties. ConvertEntity reverses those steps into a
 * new entity. Fields not listed here, such as Id, ProductType and Pattern, are neither sent nor
 * restored, so they keep the new entity's defaults.
 */
using TORMETO.Acc.BusinessEntity.Interfaces;
using System;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary> エンティティプロパティ </summary>
    [Serializable]
    [XmlType("BEKmkAttribute")]
    public class BEKmkAttributeForApi :
        IEntityConversionForIntegration<BEKmkAttribute>,
        IConvertIntegrationEntityToEntity<BEKmkAttribute>,
        IConvertEntityToIntegrationEntity<BEKmkAttribute>
    {
        #region プロパティ

        /// <summary> API連携組込型エンティティのバージョン </summary>
        public int BEVersion { get; set; } // ※変更禁止

        public int LinkNumber { get; set; }

        public string GroupName { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Carries the numeric value of the DrCrMode enum. ConvertEntity casts it back without
        /// checking that it names a defined member, and the same applies to CombineType.
        /// </summary>
        public short DrCrMode { get; set; }

        public int DrTaxClassId { get; set; }

        public int CrTaxClassId { get; set; }

        public short CombineType { get; set; }

        /// <summary>
        /// KmkExpansionFlags.当初予算使用可 が true の場合に true
        /// </summary>
        public bool IsBudgetFirst { get; set; }

        /// <summary>
        /// KmkExpansionFlags.補正予算使用可 が true の場合に true
        /// </summary>
        public bool IsBudgetRevision { get; set; }

        /// <summary>
        /// KmkExpansionFlags.補正予算使用可 が true の場合に true
        /// </summary>
        public bool IsBudgetDivert { get; set; }

        /// <summary>
        /// KmkExpansionFlags.当初予算使用可 が true の場合に true
        /// </summary>
        public bool IsBudgetNext { get; set; }

        /// <summary>
        /// KmkExpansionFlags.仕訳使用可 が true の場合に true
        /// </summary>
        public bool IsJournal { get; set; }

        /// <summary>
        /// KmkExpansionFlags.税区分変更可 が true の場合に true
        /// </summary>
        public bool IsTaxClass { get; set; }

        public int OrderNumber { get; set; }

        #region メソッド

        /// <summary> エンティティにプロパティを展開 </summary>
        /// <param name="entity"> エンティティ </param>
        public void SetEntity(BEKmkAttribute entity)
        {
            // Written on every SetEntity call. ConvertEntity never reads it.
            this.BEVersion = 100; // ※変更禁止

            this.LinkNumber = entity.LinkNumber;

            this.GroupName = entity.GroupName;

            this.Name = entity.Name;

            this.DrCrMode = (short)entity.DrCrMode;

            this.DrTaxClassId = entity.DrTaxClassId;

            this.CrTaxClassId = entity.CrTaxClassId;

            this.CombineType = (short)entity.CombineType;

            // ExpansionParameter -> IsXxxx 展開
            if (entity.IsExpansionType(KmkExpansionFlags.当初予算使用可))
            {
                this.IsBudgetFirst = true;
                this.IsBudgetNext = true;
            }
            if (entity.IsExpansionType(KmkExpansionFlags.補正予算使用可))
            {
                this.IsBudgetRevision = true;
                this.IsBudgetDivert = true;
            }
            if (entity.IsExpansionType(KmkExpansionFlags.仕訳使用可))
            {
                this.IsJournal = true;
            }
            if (entity.IsExpansionType(KmkExpansionFlags.税区分変更可))
            {
                this.IsTaxClass = true;
            }

            this.OrderNumber = entity.OrderNumber;
        }

        /// <summary> プロパティからエンティティに変換 </summary>
        /// <returns> エンティティ </returns>
        public BEKmkAttribute ConvertEntity()
        {
            // Starts from a new entity, so ExpansionParameter begins with no bits set and the
            // flags below are OR-ed into it. DrCrMode is overwritten, which replaces its Dr
            // default.
            BEKmkAttribute ret = new BEKmkAttribute();

            ret.LinkNumber = this.LinkNumber;

            ret.GroupName = this.GroupName;

            ret.Name = this.Name;

            ret.DrCrMode = (DrCrMode)this.DrCrMode;

            ret.DrTaxClassId = this.DrTaxClassId;

            ret.CrTaxClassId = this.CrTaxClassId;

            ret.CombineType = (KmkCombineMode)this.CombineType;

            // IsXxxx -> ExpansionParameter 展開
            if (this.IsBudgetFirst && this.IsBudgetNext)
            {
                ret.ExpansionParameter |= KmkExpansionFlags.当初予算使用可;
            }
            if (this.IsBudgetRevision && this.IsBudgetDivert)
            {
                ret.ExpansionParameter |= KmkExpansionFlags.補正予算使用可;
            }
            if (this.IsJournal)
            {
                ret.ExpansionParameter |= KmkExpansionFlags.仕訳使用可;
            }
            if (this.IsTaxClass)
            {
                ret.ExpansionParameter |= KmkExpansionFlags.税区分変更可;
            }

            ret.OrderNumber = this.OrderNumber;

            return ret;
        }

        #endregion

        #endregion
    }
}
