/*
 * Gives a slip line a flat form for API exchange: plain auto-properties mirroring BEInputSlipData,
 * with the enum-valued fields held as short. SetEntity fills this object from an existing
 * BEInputSlipData, converting each enum to short. ConvertEntity goes the other way, building a new
 * BEInputSlipData and casting the shorts back to their enums. The XmlType attribute makes
 * XmlSerializer write the type name BEInputSlipData, so serialized XML carries the entity's name
 * rather than this class's.
 */
using System;
using System.Xml.Serialization;
using TORMETO.Acc.BusinessEntity.Interfaces;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 振替伝票業務単位クラス
    /// </summary>
    /// <remarks>可変長（直接修正可）</remarks>
    [Serializable]
    [XmlType("BEInputSlipData")]
    public class BEInputSlipDataForApi : TORMETO.Acc.BusinessEntity.Interfaces.IEntityConversionForIntegration<BEInputSlipData>
    {

        #region プロパティ
        /// <summary>
        /// 見出しＩＤ
        /// </summary>
        public int HeaderId { get; set; }
        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber { get; set; }
        /// <summary>
        /// 借方科目ＩＤ
        /// </summary>
        public int DrId { get; set; }
        /// <summary>
        /// 税計算方式
        /// </summary>
        public short DrTaxCalcMode { get; set; }
        /// <summary>
        /// 借方{0}ID
        /// </summary>
        public int DrBuId { get; set; }
        /// <summary>
        /// 借方主科目ID
        /// </summary>
        public int DrKmkId { get; set; }
        /// <summary>
        /// 借方補助科目ID
        /// </summary>
        public int DrHojoId { get; set; }
        /// <summary>
        /// 借方小科目ID
        /// </summary>
        public int DrShoId { get; set; }
        /// <summary>
        /// 借方税区分ID
        /// </summary>
        public int DrTaxClassId { get; set; }
        /// <summary>
        /// 借方税込計算用科目ID
        /// </summary>
        public int DrTaxKmkId { get; set; }
        /// <summary>
        /// 借方金額
        /// </summary>
        public decimal DrMoney { get; set; }
        /// <summary>
        /// 借方税額
        /// </summary>
        public decimal DrTaxMoney { get; set; }
        /// <summary>
        /// 借方印紙税反映
        /// </summary>
        public short DrStamp { get; set; }
        /// <summary>
        /// 借方総合振込反映
        /// </summary>
        public short DrBankTransferState { get; set; }
        /// <summary>
        /// 借方予備１
        /// </summary>
        public int DrReserve1 { get; set; }
        /// <summary>
        /// 借方予備２
        /// </summary>
        public int DrReserve2 { get; set; }
        /// <summary>
        /// 借方予備３
        /// </summary>
        public int DrReserve3 { get; set; }
        /// <summary>
        /// 貸方科目ＩＤ
        /// </summary>
        public int CrId { get; set; }
        /// <summary>
        /// 貸方税計算方式
        /// </summary>
        public short CrTaxCalcMode { get; set; }
        /// <summary>
        /// 貸方{0}ID
        /// </summary>
        public int CrBuId { get; set; }
        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        public int CrKmkId { get; set; }
        /// <summary>
        /// 貸方補助科目ID
        /// </summary>
        public int CrHojoId { get; set; }
        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        public int CrShoId { get; set; }
        /// <summary>
        /// 貸方税区分ID
        /// </summary>
        public int CrTaxClassId { get; set; }
        /// <summary>
        /// 貸方税込計算用科目ID
        /// </summary>
        public int CrTaxKmkId { get; set; }
        /// <summary>
        /// 貸方金額
        /// </summary>
        public decimal CrMoney { get; set; }
        /// <summary>
        /// 貸方税額
        /// </summary>
        public decimal CrTaxMoney { get; set; }
        /// <summary>
        /// 貸方印紙税反映
        /// </summary>
        public short CrStamp { get; set; }
        /// <summary>
        /// 貸方総合振込反映
        /// </summary>
        public short CrBankTransferState { get; set; }
        /// <summary>
        /// 貸方予備１
        /// </summary>
        public int CrReserve1 { get; set; }
        /// <summary>
        /// 貸方予備２
        /// </summary>
        public int CrReserve2 { get; set; }
        /// <summary>
        /// 貸方予備３
        /// </summary>
        public int CrReserve3 { get; set; }
        /// <summary>
        /// 摘要ＩＤ
        /// </summary>
        public int RemId { get; set; }
        /// <summary>
        /// 付箋番号１
        /// </summary>
        public string Number1 { get; set; }
        /// <summary>
        /// 付箋番号２
        /// </summary>
        public string Number2 { get; set; }
        /// <summary>
        /// タグＩＤ
        /// </summary>
        public int LabelId { get; set; }
        /// <summary>
        /// タグ文字列
        /// </summary>
        public string LabelString { get; set; }
        /// <summary>
        /// 内部取引区分
        /// </summary>
        public short InTranType { get; set; }
        /// <summary>
        /// 摘要文字列
        /// </summary>
        public string Summary { get; set; }
        #endregion プロパティ

        /// <summary>
        /// Both tax calculation modes start at 0, which ConvertEntity casts to TaxCalcMode if
        /// SetEntity was never called.
        /// </summary>
        public BEInputSlipDataForApi() {
            this.DrTaxCalcMode = 0;
            this.CrTaxCalcMode = 0;
        }

        /// <summary>
        /// Every property is overwritten from the entity, so nothing from an earlier call survives.
        /// A null entity throws NullReferenceException at the first member access, before any
        /// property changes. String properties receive the same string references as the entity.
        /// </summary>
        public void SetEntity(BEInputSlipData entity)
        {
            this.HeaderId = entity.HeaderId;
            this.LineNumber = entity.LineNumber;
            this.DrId = entity.DrId;
            // The enum is first converted to its int value and then narrowed to short. In an
            // unchecked context an int outside short's range would wrap instead of raising an
            // error.
            this.DrTaxCalcMode = (short)(int)entity.DrTaxCalcMode;
            this.DrBuId = entity.DrBuId;
            this.DrKmkId = entity.DrKmkId;
            this.DrHojoId = entity.DrHojoId;
            this.DrShoId = entity.DrShoId;
            this.DrTaxClassId = entity.DrTaxClassId;
            this.DrTaxKmkId = entity.DrTaxKmkId;
            this.DrMoney = entity.DrMoney;
            this.DrTaxMoney = entity.DrTaxMoney;
            // The stamp and bank-transfer states use the same int-then-short narrowing as the tax
            // calculation mode.
            this.DrStamp = (short)(int)entity.DrStamp;
            this.DrBankTransferState = (short)(int)entity.DrBankTransferState;
            this.DrReserve1 = entity.DrReserve1;
            this.DrReserve2 = entity.DrReserve2;
            this.DrReserve3 = entity.DrReserve3;
            this.CrId = entity.CrId;
            this.CrTaxCalcMode = (short)(int)entity.CrTaxCalcMode;
            this.CrBuId = entity.CrBuId;
            this.CrKmkId = entity.CrKmkId;
            this.CrHojoId = entity.CrHojoId;
            this.CrShoId = entity.CrShoId;
            this.CrTaxClassId = entity.CrTaxClassId;
            this.CrTaxKmkId = entity.CrTaxKmkId;
            this.CrMoney = entity.CrMoney;
            this.CrTaxMoney = entity.CrTaxMoney;
            this.CrStamp = (short)(int)entity.CrStamp;
            this.CrBankTransferState = (short)(int)entity.CrBankTransferState;
            this.CrReserve1 = entity.CrReserve1;
            this.CrReserve2 = entity.CrReserve2;
            this.CrReserve3 = entity.CrReserve3;
            this.RemId = entity.RemId;
            this.Number1 = entity.Number1;
            this.Number2 = entity.Number2;
            this.LabelId = entity.LabelId;
            this.LabelString = entity.LabelString;
            // The internal-transaction type is narrowed the same way and goes out as a number, not
            // as an enum name.
            this.InTranType = (short)(int)entity.InTranType;
            this.Summary = entity.Summary;
        }

        /// <summary>
        /// Each call returns a new BEInputSlipData, and this object is left unchanged. Properties
        /// of the entity not listed below keep whatever its parameterless constructor sets. Casting
        /// a short to an enum does not test whether the value is a defined member, so any number
        /// arrives in the entity as is.
        /// </summary>
        public BEInputSlipData ConvertEntity()
        {
            // Round trip example: an entity whose DrTaxCalcMode has int value 2 gives
            // DrTaxCalcMode 2 after SetEntity. ConvertEntity then returns (TaxCalcMode)2 again, so
            // values survive as long as they fit in a short.
            return new BEInputSlipData()
            {
                HeaderId = this.HeaderId,
                LineNumber = this.LineNumber,
                DrId = this.DrId,
                DrTaxCalcMode = (TORMETO.BaseFramework.TaxCalcMode)this.DrTaxCalcMode,
                DrBuId = this.DrBuId,
                DrKmkId = this.DrKmkId,
                DrHojoId = this.DrHojoId,
                DrShoId = this.DrShoId,
                DrTaxClassId = this.DrTaxClassId,
                DrTaxKmkId = this.DrTaxKmkId,
                DrMoney = this.DrMoney,
                DrTaxMoney = this.DrTaxMoney,
                DrStamp = (TORMETO.Acc.BusinessEntity.StampMode)this.DrStamp,
                DrBankTransferState = (TORMETO.Acc.BusinessEntity.BankTransferState)this.DrBankTransferState,
                DrReserve1 = this.DrReserve1,
                DrReserve2 = this.DrReserve2,
                DrReserve3 = this.DrReserve3,
                CrId = this.CrId,
                CrTaxCalcMode = (TORMETO.BaseFramework.TaxCalcMode)this.CrTaxCalcMode,
                CrBuId = this.CrBuId,
                CrKmkId = this.CrKmkId,
                CrHojoId = this.CrHojoId,
                CrShoId = this.CrShoId,
                CrTaxClassId = this.CrTaxClassId,
                CrTaxKmkId = this.CrTaxKmkId,
                CrMoney = this.CrMoney,
                CrTaxMoney = this.CrTaxMoney,
                CrStamp = (TORMETO.Acc.BusinessEntity.StampMode)this.CrStamp,
                CrBankTransferState = (TORMETO.Acc.BusinessEntity.BankTransferState)this.CrBankTransferState,
                CrReserve1 = this.CrReserve1,
                CrReserve2 = this.CrReserve2,
                CrReserve3 = this.CrReserve3,
                RemId = this.RemId,
                Number1 = this.Number1,
                Number2 = this.Number2,
                LabelId = this.LabelId,
                LabelString = this.LabelString,
                InTranType = (TORMETO.Acc.BusinessEntity.InTranType)this.InTranType,
                Summary = this.Summary
            };
        }
    }
}
