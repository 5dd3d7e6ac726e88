/*
 * XML-serializable form of a single journal row (BESlipRow) for the integration API, written under
 * the XML type name BEInputSlipData. It carries the header, slip and line numbers, plus a debit
 * side and a credit side with identical sets of fields. Shared remark, number, label,
 * transaction-type and summary fields follow. ConvertEntity copies every field into a new
 * BESlipRow, and SetEntity copies them back; enum-typed entity fields travel as short and the date
 * as int. Neither direction checks any value.
 */
using System;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 仕訳明細行情報を表します。(連携API用)
    /// </summary>
    [Serializable]
    [XmlType("BEInputSlipData")]
    public class BESlipRowForApi :
       Interfaces.IEntityConversionForIntegration<BESlipRow>
    {
        #region プロパティ

        /// <summary>
        /// BusinessEntityのバージョン
        /// </summary>
        public int BEVersion { get; set; }

        /// <summary>
        /// 仕訳ヘッダID。新規作成時は0を指定します。
        /// </summary>
        public int JournalHeaderId { get; set; }

        /// <summary>
        /// 組織ID。組織の結合データベース（OGR001テーブル）のID。
        /// </summary>
        public int OrgId { get; set; }

        /// <summary>
        /// 入力担当者ID。入力を行った担当者IDです。
        /// </summary>
        public int MgrId { get; set; }

        /// <summary>
        /// 伝票日付。
        /// </summary>
        public int Date { get; set; }

        /// <summary>
        /// 伝票番号。
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 仕訳明細行番号。
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// 借方ID。
        /// </summary>
        public int DrId { get; set; }

        /// <summary>
        /// 借方の消費税計算モード。(※1)
        /// </summary>
        public short DrTaxCalcMode { get; set; }

        /// <summary>
        /// 借方の部門ID。借方の部門の結合データベース（OBU001テーブル）のID。
        /// </summary>
        public int DrBuId { get; set; }

        /// <summary>
        /// 借方のセグメント空間キー科目ID。
        /// </summary>
        public int DrKmkId { get; set; }

        /// <summary>
        /// 借方の補助科目ID。借方の補助科目の結合データベース（KJH001テーブル）のID。
        /// </summary>
        public int DrHojoId { get; set; }

        /// <summary>
        /// 借方の中科目ID。借方の中科目の結合データベース（KJH001テーブル）のID。
        /// </summary>
        public int DrShoId { get; set; }

        /// <summary>
        /// 借方の税区分ID。借方の税区分の結合データベース（TOK001テーブル）のID。
        /// </summary>
        public int DrTaxClassId { get; set; }

        /// <summary>
        /// 借方の科目別設定税区分ID。<br/>
        /// 科目別に指定された税区分でドキュメントを操作したい場合に指定します。<br/>
        /// 指定した場合は科目税情報の税区分「TOK001(科目別).ID(Primary1)」から<br/>
        /// 消費税での標準税区分「TOK001(科目別).ID(Primary2)」を取得して格納します。
        /// </summary>
        public int DrTaxKmkId { get; set; }

        /// <summary>
        /// 借方の金額。
        /// </summary>
        public decimal DrMoney { get; set; }

        /// <summary>
        /// 借方の消費税額。
        /// </summary>
        public decimal DrTaxMoney { get; set; }

        /// <summary>
        /// 借方の印紙モード。(※2)
        /// </summary>
        public short DrStamp { get; set; }

        /// <summary>
        /// 借方の口座振替の状態。(※3)
        /// </summary>
        public short DrBankTransferState { get; set; }

        /// <summary>
        /// 借方の予備1。
        /// </summary>
        public int DrReserve1 { get; set; }

        /// <summary>
        /// 借方の予備2。
        /// </summary>
        public int DrReserve2 { get; set; }

        /// <summary>
        /// 借方の予備3。
        /// </summary>
        public int DrReserve3 { get; set; }

        /// <summary>
        /// 貸方ID。
        /// </summary>
        public int CrId { get; set; }

        /// <summary>
        /// 貸方の消費税計算モード。(※1)
        /// </summary>
        public short CrTaxCalcMode { get; set; }

        /// <summary>
        /// 貸方の部門ID。貸方の部門の結合データベース（OBU001テーブル）のID。
        /// </summary>
        public int CrBuId { get; set; }

        /// <summary>
        /// 貸方のセグメント空間キー科目ID。
        /// </summary>
        public int CrKmkId { get; set; }

        /// <summary>
        /// 貸方の補助科目ID。貸方の補助科目の結合データベース（KJH001テーブル）のID。
        /// </summary>
        public int CrHojoId { get; set; }

        /// <summary>
        /// 貸方の中科目ID。貸方の中科目の結合データベース（KJH001テーブル）のID。
        /// </summary>
        public int CrShoId { get; set; }

        /// <summary>
        /// 貸方の税区分ID。貸方の税区分の結合データベース（TOK001テーブル）のID。
        /// </summary>
        public int CrTaxClassId { get; set; }

        /// <summary>
        /// 貸方の科目別設定税区分ID。<br/>
        /// 科目別に指定された税区分でドキュメントを操作したい場合に指定します。<br/>
        /// 指定した場合は科目税情報の税区分「TOK001(科目別).ID(Primary1)」から<br/>
        /// 消費税での標準税区分「TOK001(科目別).ID(Primary2)」を取得して格納します。<br/>
        /// </summary>
        public int CrTaxKmkId { get; set; }

        /// <summary>
        /// 貸方の金額。
        /// </summary>
        public decimal CrMoney { get; set; }

        /// <summary>
        /// 貸方の消費税額。
        /// </summary>
        public decimal CrTaxMoney { get; set; }

        /// <summary>
        /// 貸方の印紙モード。(※2)
        /// </summary>
        public short CrStamp { get; set; }

        /// <summary>
        /// 貸方の口座振替の状態。(※3)
        /// </summary>
        public short CrBankTransferState { get; set; }

        /// <summary>
        /// 貸方の予備1。
        /// </summary>
        public int CrReserve1 { get; set; }

        /// <summary>
        /// 貸方の予備2。
        /// </summary>
        public int CrReserve2 { get; set; }

        /// <summary>
        /// 貸方の予備3。
        /// </summary>
        public int CrReserve3 { get; set; }

        /// <summary>
        /// 備考ID。備考の結合データベース（CRM002テーブル）のID。
        /// </summary>
        public int RemId { get; set; }

        /// <summary>
        /// 数字１。
        /// </summary>
        public string Number1 { get; set; }

        /// <summary>
        /// 数字２。
        /// </summary>
        public string Number2 { get; set; }

        /// <summary>
        /// ラベルID。ラベルの結合データベース（CRM001テーブル）のID。
        /// </summary>
        public int LabelId { get; set; }

        /// <summary>
        /// ラベル文字列。
        /// </summary>
        public string LabelString { get; set; }

        /// <summary>
        /// 仕訳行の取引変更タイプ。(※4)
        /// </summary>
        public short InTranType { get; set; }

        /// <summary>
        /// 摘要。科目名摘要、部門摘要、補助科目摘要など複数の摘要が結合された文字列。<br/>
        /// </summary>
        public string Summary { get; set; }



        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BESlipRowForApi()
        {
            // Stamps the newest BESlipRow API version. ConvertEntity never reads it, so a version
            // supplied with incoming data has no effect on conversion.
            this.BEVersion = ApiBEVersion.BESlipRow.Newest;
            // Date starts as the int form of IntDate.Empty rather than 0, so a row whose date is
            // never set reaches ConvertEntity as that value.
            this.Date = (int)TORMETO.BaseFramework.IntDate.Empty;
            // The tax calculation mode, stamp mode and bank transfer state of both sides start at
            // 0, the short that ConvertEntity then casts to each enum.
            this.DrTaxCalcMode = 0;
            this.DrStamp = 0;
            this.DrBankTransferState = 0;
            this.CrTaxCalcMode = 0;
            this.CrStamp = 0;
            this.CrBankTransferState = 0;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Copies field by field in declaration order. Ids, amounts and strings pass unchanged and
        /// nothing is looked up, so a 0 id stays 0; nothing here maps 0 to null as
        /// BEJournalKmkHojoForApi does.
        /// </summary>
        public BESlipRow ConvertEntity()
        {
            BESlipRow entity = new BESlipRow();

            entity.JournalHeaderId = this.JournalHeaderId;
            entity.OrgId = this.OrgId;
            entity.MgrId = this.MgrId;
            // The int date becomes an IntDate through an explicit cast, the reverse of the (int)
            // cast in SetEntity.
            entity.Date = (TORMETO.BaseFramework.IntDate)this.Date;
            entity.Number = this.Number;
            entity.LineNumber = this.LineNumber;
            entity.DrId = this.DrId;
            // Short codes are cast to TaxCalcMode, StampMode, BankTransferState and, further down,
            // InTranType. A C# enum cast does not check the value, so a code with no matching
            // member is kept as it is.
            entity.DrTaxCalcMode = (TORMETO.BaseFramework.TaxCalcMode)this.DrTaxCalcMode;
            entity.DrBuId = this.DrBuId;
            entity.DrKmkId = this.DrKmkId;
            entity.DrHojoId = this.DrHojoId;
            entity.DrShoId = this.DrShoId;
            entity.DrTaxClassId = this.DrTaxClassId;
            entity.DrTaxKmkId = this.DrTaxKmkId;
            // Amount and tax amount are copied unchanged; tax is not recalculated here.
            entity.DrMoney = this.DrMoney;
            entity.DrTaxMoney = this.DrTaxMoney;
            entity.DrStamp = (StampMode)this.DrStamp;
            entity.DrBankTransferState = (BankTransferState)this.DrBankTransferState;
            entity.DrReserve1 = this.DrReserve1;
            entity.DrReserve2 = this.DrReserve2;
            entity.DrReserve3 = this.DrReserve3;
            // The credit block repeats the debit block field for field. A field added to one side
            // has to appear in both blocks here and in both blocks of SetEntity.
            entity.CrId = this.CrId;
            entity.CrTaxCalcMode = (TORMETO.BaseFramework.TaxCalcMode)this.CrTaxCalcMode;
            entity.CrBuId = this.CrBuId;
            entity.CrKmkId = this.CrKmkId;
            entity.CrHojoId = this.CrHojoId;
            entity.CrShoId = this.CrShoId;
            entity.CrTaxClassId = this.CrTaxClassId;
            entity.CrTaxKmkId = this.CrTaxKmkId;
            entity.CrMoney = this.CrMoney;
            entity.CrTaxMoney = this.CrTaxMoney;
            entity.CrStamp = (StampMode)this.CrStamp;
            entity.CrBankTransferState = (BankTransferState)this.CrBankTransferState;
            entity.CrReserve1 = this.CrReserve1;
            entity.CrReserve2 = this.CrReserve2;
            entity.CrReserve3 = this.CrReserve3;
            // Shared fields close the copy. The strings are copied by reference and may be null,
            // since the constructor leaves them unset.
            entity.RemId = this.RemId;
            entity.Number1 = this.Number1;
            entity.Number2 = this.Number2;
            entity.LabelId = this.LabelId;
            entity.LabelString = this.LabelString;
            entity.InTranType = (InTranType)this.InTranType;
            entity.Summary = this.Summary;

            return entity;
        }

        /// <summary>
        /// Rewrites BEVersion to the newest BESlipRow version before copying, so whatever version
        /// the object held is replaced. The rest is the exact reverse of ConvertEntity.
        /// </summary>
        public void SetEntity(BESlipRow entity)
        {
            this.BEVersion = ApiBEVersion.BESlipRow.Newest;
            JournalHeaderId = entity.JournalHeaderId;
            OrgId = entity.OrgId;
            MgrId = entity.MgrId;
            // The entity date goes out in int form, the same form the constructor uses for
            // IntDate.Empty.
            Date = (int)entity.Date;
            Number = entity.Number;
            LineNumber = entity.LineNumber;
            DrId = entity.DrId;
            // Each enum is written as its numeric value in a short, the form ConvertEntity reads
            // back.
            DrTaxCalcMode = (short)entity.DrTaxCalcMode;
            DrBuId = entity.DrBuId;
            DrKmkId = entity.DrKmkId;
            DrHojoId = entity.DrHojoId;
            DrShoId = entity.DrShoId;
            DrTaxClassId = entity.DrTaxClassId;
            DrTaxKmkId = entity.DrTaxKmkId;
            DrMoney = entity.DrMoney;
            DrTaxMoney = entity.DrTaxMoney;
            DrStamp = (short)entity.DrStamp;
            DrBankTransferState = (short)entity.DrBankTransferState;
            DrReserve1 = entity.DrReserve1;
            DrReserve2 = entity.DrReserve2;
            DrReserve3 = entity.DrReserve3;
            CrId = entity.CrId;
            // The credit side mirrors the debit assignments above in the same order.
            CrTaxCalcMode = (short)entity.CrTaxCalcMode;
            CrBuId = entity.CrBuId;
            CrKmkId = entity.CrKmkId;
            CrHojoId = entity.CrHojoId;
            CrShoId = entity.CrShoId;
            CrTaxClassId = entity.CrTaxClassId;
            CrTaxKmkId = entity.CrTaxKmkId;
            CrMoney = entity.CrMoney;
            CrTaxMoney = entity.CrTaxMoney;
            CrStamp = (short)entity.CrStamp;
            CrBankTransferState = (short)entity.CrBankTransferState;
            CrReserve1 = entity.CrReserve1;
            CrReserve2 = entity.CrReserve2;
            CrReserve3 = entity.CrReserve3;
            // Strings, including Summary, are copied as stored, null included; Summary is not
            // rebuilt from the other fields.
            RemId = entity.RemId;
            Number1 = entity.Number1;
            Number2 = entity.Number2;
            LabelId = entity.LabelId;
            LabelString = entity.LabelString;
            InTranType = (short)entity.InTranType;
            Summary = entity.Summary;
        }
        #endregion
    }
}
