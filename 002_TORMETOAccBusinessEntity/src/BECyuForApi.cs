/*
 * Maps a middle-level account, held in memory as a BEHojo entity, to and from an integration
 * payload serialized under the XML type name BECyu. SetEntity flattens the entity into this
 * object, narrowing the debit/credit mode, tax modes and lock type to short, and stamps BEVersion
 * from the BECyu entry of ApiBEVersion. ConvertEntity builds a new BEHojo from those values and
 * casts the shorts back to their enums. Only the listed subset crosses the boundary, so every
 * other BEHojo member comes back at its initial value.
 */
using TORMETO.Acc.BusinessEntity.Interfaces;
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Integration連携用BE[中科目]
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType("BECyu")]  //場所移動しないこと
    public class BECyuForApi : IEntityConversionForIntegration<BEHojo>
    {
        /// <summary>BEバージョン</summary>
        public int BEVersion { get; set; }
        /// <summary>ID</summary>
        public int Id { get; set; }
        /// <summary>コード</summary>
        public string Code { get; set; }

        // Hojoと同じ
        /// <summary>補助科目結合ID</summary>
        public int UnionId { get; set; }
        /// <summary>科目ID</summary>
        public int KmkId { get; set; }
        /// <summary>借方貸方モード</summary>
        public short DrCrMode { get; set; }
        /// <summary>カナ</summary>
        public string Kana { get; set; }
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>正式名称</summary>
        public string FormalName { get; set; }
        /// <summary>借方課税区分ID</summary>
        public int DrTaxClassId { get; set; }
        /// <summary>貸方課税区分ID</summary>
        public int CrTaxClassId { get; set; }
        /// <summary>課税計算モード</summary>
        public short TaxCalcMode { get; set; }
        /// <summary>課税丸め</summary>
        public short TaxRoundMode { get; set; }

        /// <summary>予備1</summary>
        public int Reserve1 { get; set; }
        /// <summary>予備2</summary>
        public int Reserve2 { get; set; }
        /// <summary>予備3</summary>
        public int Reserve3 { get; set; }
        /// <summary>更新日。通信ログ等で使用。</summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>小科目件数。画面処理等で使用</summary>
        public int ShoCount { get; set; }
        /// <summary>マスタロックタイプ</summary>
        public short KmkLockType { get; set; }

        /// <summary>
        /// エンティティを取り込みます。
        /// </summary>
        /// <param name="entity"></param>
        public void SetEntity(BEHojo entity)
        {
            // BEVersion is read from ApiBEVersion.BECyu, not from the BEHojo or BESho entries.
            // Each of the three payload kinds built from BEHojo therefore carries its own version
            // number.
            this.BEVersion = ApiBEVersion.BECyu.Newest;

            // entity must not be null; this first access would throw before anything is set.
            this.Id = entity.Id;
            this.Code = entity.Code;

            // The entity's HojoUnionId is published under the shorter name UnionId. ConvertEntity
            // maps it back to HojoUnionId, and both names must stay paired.
            this.UnionId = entity.HojoUnionId;
            this.KmkId = entity.KmkId;
            // DrCrMode and the two tax modes are narrowed to short. ConvertEntity casts them back
            // without checking that the value is a declared member.
            this.DrCrMode = (short)entity.DrCrMode;
            this.Kana = entity.Kana;
            this.Name = entity.Name;
            this.FormalName = entity.FormalName;
            this.DrTaxClassId = entity.DrTaxClassId;
            this.CrTaxClassId = entity.CrTaxClassId;
            this.TaxCalcMode = (short)entity.TaxCalcMode;
            this.TaxRoundMode = (short)entity.TaxRoundMode;

            this.Reserve1 = entity.Reserve1;
            this.Reserve2 = entity.Reserve2;
            this.Reserve3 = entity.Reserve3;
            this.UpdateTime = entity.UpdateTime;
            // ShoCount travels in this middle-account payload only. BEShoForApi and BEHojoForApi
            // leave it out.
            this.ShoCount = entity.ShoCount;
            this.KmkLockType = (short)entity.KmkLockType;
        }

        /// <summary>
        /// エンティティに変換します。
        /// </summary>
        /// <returns></returns>
        public BEHojo ConvertEntity()
        {
            // CyuId is not part of this payload, so the returned BEHojo keeps its initial CyuId.
            // For example, a payload with UnionId 7 and KmkLockType 1 gives HojoUnionId 7 and
            // (MasterLockType)1.
            return new BEHojo()
            {
                Id = this.Id,
                Code = this.Code,

                HojoUnionId = this.UnionId,
                KmkId = this.KmkId,
                DrCrMode = (DrCrMode)this.DrCrMode,
                Kana = this.Kana,
                Name = this.Name,
                FormalName = this.FormalName,
                DrTaxClassId = this.DrTaxClassId,
                CrTaxClassId = this.CrTaxClassId,
                TaxCalcMode = (TORMETO.BaseFramework.TaxCalcMode)this.TaxCalcMode,
                TaxRoundMode = (TORMETO.BaseFramework.TaxRoundType)this.TaxRoundMode,

                Reserve1 = this.Reserve1,
                Reserve2 = this.Reserve2,
                Reserve3 = this.Reserve3,
                UpdateTime = this.UpdateTime,
                ShoCount = this.ShoCount,
                KmkLockType = (MasterLockType)this.KmkLockType,
            };
        }
    }
}
