/*
 * Provides a flat, XML-serializable form of a 科目 entity for integration. The XmlType attribute
 * names the serialized type BEKmk instead of the class name. SetEntity fills it from a BEKmk,
 * turning enum properties into short and stamping BEVersion. ConvertEntity builds a new BEKmk from
 * these values, casting the shorts back to the entity's enum types, so a round trip keeps every
 * property except BEVersion, which has no counterpart in the entity.
 */
using System;
using System.Xml.Serialization;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目の連携用エンティティです。
    /// </summary>
    [Serializable]
    [XmlType("BEKmk")]
    public class BEKmkForApi : IEntityConversionForIntegration<BEKmk>
    {
        /// <summary>
        /// BEバージョン
        /// </summary>
        public int BEVersion { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 科目属性連番
        /// </summary>
        public int KmkAttributeLinkNumber { get; set; }

        /// <summary>
        /// 科目コード
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 削除可能フラグ
        /// </summary>
        public bool Deletable { get; set; }

        /// <summary>
        /// 科目名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 科目正式名
        /// </summary>
        public string FormalName { get; set; }

        /// <summary>
        /// 科目カナ
        /// </summary>
        public string Kana { get; set; }

        /// <summary>
        /// 貸借区分
        /// </summary>
        public short DrCrMode { get; set; }

        /// <summary>
        /// 借方課税区分ID
        /// </summary>
        public int DrTaxClassId { get; set; }

        /// <summary>
        /// 貸方課税区分ID
        /// </summary>
        public int CrTaxClassId { get; set; }

        /// <summary>
        /// 税処理区分
        /// </summary>
        public short TaxCalcMode { get; set; }

        /// <summary>
        /// 税丸め区分
        /// </summary>
        public short TaxRoundMode { get; set; }

        /// <summary>
        /// グループ科目等級
        /// </summary>
        public short KmkGroupLevel { get; set; }

        /// <summary>
        /// グループ科目ID
        /// </summary>
        public int KmkGroupId { get; set; }

        /// <summary>
        /// 予備１
        /// </summary>
        public int Reserve1 { get; set; }

        /// <summary>
        /// 予備２
        /// </summary>
        public int Reserve2 { get; set; }

        /// <summary>
        /// 予備３
        /// </summary>
        public int Reserve3 { get; set; }

        /// <summary>
        /// 更新日時
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// グループ科目数
        /// </summary>
        public int KmkGroupCount { get; set; }

        /// <summary>
        /// 科目数
        /// </summary>
        public int KmkCount { get; set; }

        /// <summary>
        /// 補助科目数
        /// </summary>
        public int HojoCount { get; set; }

        /// <summary>
        /// 中科目数
        /// </summary>
        public int CyuCount { get; set; }

        /// <summary>
        /// 小科目数
        /// </summary>
        public int ShoCount { get; set; }

        /// <summary>
        /// 科目のロック区分
        /// </summary>
        public short KmkLockType { get; set; }



        /// <summary>
        /// エンティティの値をセットします。
        /// </summary>
        /// <param name="entity">エンティティ</param>
        public void SetEntity(BEKmk entity)
        {
            // The version always comes from ApiBEVersion.BEKmk.Newest, whatever the source entity
            // holds; the entity itself carries no version.
            this.BEVersion = ApiBEVersion.BEKmk.Newest;
            this.Id = entity.Id;
            this.KmkAttributeLinkNumber = entity.KmkAttributeLinkNumber;
            // Reference values such as strings are assigned as they are, so a null Code, Name,
            // FormalName or Kana stays null.
            this.Code = entity.Code;
            this.Deletable = entity.Deletable;
            this.Name = entity.Name;
            this.FormalName = entity.FormalName;
            this.Kana = entity.Kana;
            // Each enum is stored as its underlying number cast to short. ConvertEntity reverses
            // this with the matching enum cast: DrCrMode, TaxCalcMode, TaxRoundType, KmkGroupLevel
            // and MasterLockType.
            this.DrCrMode = (short)entity.DrCrMode;
            this.DrTaxClassId = entity.DrTaxClassId;
            this.CrTaxClassId = entity.CrTaxClassId;
            // The assignment order here differs from the property order above; it does not matter,
            // because each line only copies one value.
            this.KmkGroupLevel = (short)entity.KmkGroupLevel;
            this.KmkGroupId = entity.KmkGroupId;
            this.TaxCalcMode = (short)entity.TaxCalcMode;
            this.TaxRoundMode = (short)entity.TaxRoundMode;
            this.Reserve1 = entity.Reserve1;
            this.Reserve2 = entity.Reserve2;
            this.Reserve3 = entity.Reserve3;
            this.UpdateTime = entity.UpdateTime;
            // These count fields are copied as plain numbers and not recomputed.
            this.KmkGroupCount = entity.KmkGroupCount;
            this.KmkCount = entity.KmkCount;
            this.HojoCount = entity.HojoCount;
            this.CyuCount = entity.CyuCount;
            this.ShoCount = entity.ShoCount;
            // This property has no counterpart in BEKmkCondition; it is carried only through
            // SetEntity and ConvertEntity.
            this.KmkLockType = (short)entity.KmkLockType;
        }

        /// <summary>
        /// エンティティの値をコピーし、設定します。
        /// </summary>
        /// <returns>エンティティ</returns>
        public BEKmk ConvertEntity()
        {
            // Casting a short to an enum in C# does not check that the value is defined, so an
            // out-of-range number from integration data reaches the new BEKmk as an undefined enum
            // value. BEVersion is not passed on.
            return new BEKmk()
            {
                Id = this.Id,
                KmkAttributeLinkNumber = this.KmkAttributeLinkNumber,
                Code = this.Code,
                Deletable = this.Deletable,
                Name = this.Name,
                FormalName = this.FormalName,
                Kana = this.Kana,
                DrCrMode = (DrCrMode)this.DrCrMode,
                DrTaxClassId = this.DrTaxClassId,
                CrTaxClassId = this.CrTaxClassId,
                TaxCalcMode = (TaxCalcMode)this.TaxCalcMode,
                TaxRoundMode = (TaxRoundType)this.TaxRoundMode,
                KmkGroupLevel = (KmkGroupLevel)this.KmkGroupLevel,
                KmkGroupId = this.KmkGroupId,
                Reserve1 = this.Reserve1,
                Reserve2 = this.Reserve2,
                Reserve3 = this.Reserve3,
                UpdateTime = this.UpdateTime,
                KmkGroupCount = this.KmkGroupCount,
                KmkCount = this.KmkCount,
                HojoCount = this.HojoCount,
                CyuCount = this.CyuCount,
                ShoCount = this.ShoCount,
                KmkLockType = (MasterLockType)this.KmkLockType
            };
        }
    }
}
