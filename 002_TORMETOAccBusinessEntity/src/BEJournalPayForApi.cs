using System;
using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// データ連携用ビジネスエンティティ：給与仕訳
    /// </summary>
    [Serializable]
    [XmlType("BEJournalPay")]
    public class BEJournalPayForApi : BusinessEntityBase {

        /// <summary>
        /// データ連携用BEのバージョン
        /// </summary>
        public int BEVersion { get; set; }

        /// <summary>
        /// 行番号
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// 借方主科目ID
        /// </summary>
        public int DrKmkId { get; set; }

        /// <summary>
        /// 借方主科目コード
        /// </summary>
        public string DrKmkCode { get; set; }

        /// <summary>
        /// 借方主科目名
        /// </summary>
        public string DrKmkName { get; set; }

        /// <summary>
        /// 借方補助・中科目ID
        /// </summary>
        public int DrHojoId { get; set; }

        /// <summary>
        /// 借方補助・中科目コード
        /// </summary>
        public string DrHojoCode { get; set; }

        /// <summary>
        /// 借方補助・中科目名
        /// </summary>
        public string DrHojoName { get; set; }

        /// <summary>
        /// 借方小科目ID
        /// </summary>
        public int DrShoId { get; set; }

        /// <summary>
        /// 借方小科目コード
        /// </summary>
        public string DrShoCode { get; set; }

        /// <summary>
        /// 借方小科目名
        /// </summary>
        public string DrShoName { get; set; }

        /// <summary>
        /// 借方税区分ID
        /// </summary>
        public int DrTaxClassId { get; set; }

        /// <summary>
        /// 借方税区分コード
        /// </summary>
        public string DrTaxClassCode { get; set; }

        /// <summary>
        /// 借方税区分名
        /// </summary>
        public string DrTaxClassName { get; set; }

        /// <summary>
        /// 貸方主科目ID
        /// </summary>
        public int CrKmkId { get; set; }

        /// <summary>
        /// 貸方主科目コード
        /// </summary>
        public string CrKmkCode { get; set; }

        /// <summary>
        /// 貸方主科目名
        /// </summary>
        public string CrKmkName { get; set; }

        /// <summary>
        /// 貸方補助・中科目ID
        /// </summary>
        public int CrHojoId { get; set; }

        /// <summary>
        /// 貸方補助・中科目コード
        /// </summary>
        public string CrHojoCode { get; set; }

        /// <summary>
        /// 貸方補助・中科目名
        /// </summary>
        public string CrHojoName { get; set; }

        /// <summary>
        /// 貸方小科目ID
        /// </summary>
        public int CrShoId { get; set; }

        /// <summary>
        /// 貸方小科目コード
        /// </summary>
        public string CrShoCode { get; set; }

        /// <summary>
        /// 貸方小科目名
        /// </summary>
        public string CrShoName { get; set; }

        /// <summary>
        /// 貸方税区分ID
        /// </summary>
        public int CrTaxClassId { get; set; }

        /// <summary>
        /// 貸方税区分コード
        /// </summary>
        public string CrTaxClassCode { get; set; }

        /// <summary>
        /// 貸方税区分名
        /// </summary>
        public string CrTaxClassName { get; set; }

        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 科目マスタロック状態
        /// </summary>
        public short KmkLockType { get; set; }


        /// <summary>
        /// このクラスのデフォルトインスタンスを初期化します。
        /// </summary>
        public BEJournalPayForApi() { }

        /// <summary>
        /// 通常のビジネスエンティティから初期化します
        /// </summary>
        /// <param name="beJournalPay">ビジネスエンティティ：給与仕訳</param>
        public BEJournalPayForApi(BEJournalPay beJournalPay) {
            // Fixed format version written into every exported entity. Receivers can use it to
            // tell the layout apart.
            this.BEVersion = 100;

            // Only IDs, line number, update time and lock state come from the source entity.
            this.LineNumber = beJournalPay.LineNumber;
            this.DrKmkId = beJournalPay.DrKmkId;
            // Code and name fields are set to empty strings, not left null. This way every element
            // is written by the XML serializer, and no field is left missing or null-valued.
            this.DrKmkCode = string.Empty;
            this.DrKmkName = string.Empty;
            this.DrHojoId = beJournalPay.DrHojoId;
            this.DrHojoCode = string.Empty;
            this.DrHojoName = string.Empty;
            this.DrShoId = beJournalPay.DrShoId;
            this.DrShoCode = string.Empty;
            this.DrShoName = string.Empty;
            this.DrTaxClassId = beJournalPay.DrTaxClassId;
            this.DrTaxClassCode = string.Empty;
            this.DrTaxClassName = string.Empty;
            this.CrKmkId = beJournalPay.CrKmkId;
            this.CrKmkCode = string.Empty;
            this.CrKmkName = string.Empty;
            this.CrHojoId = beJournalPay.CrHojoId;
            this.CrHojoCode = string.Empty;
            this.CrHojoName = string.Empty;
            this.CrShoId = beJournalPay.CrShoId;
            this.CrShoCode = string.Empty;
            this.CrShoName = string.Empty;
            this.CrTaxClassId = beJournalPay.CrTaxClassId;
            this.CrTaxClassCode = string.Empty;
            this.CrTaxClassName = string.Empty;
            // Copied unchanged, so the exported row carries the same update stamp as the source.
            this.UpdateTime = beJournalPay.UpdateTime;
            // The enum is carried as a short, so the export holds its numeric value rather than
            // its name.
            this.KmkLockType = (short)beJournalPay.KmkLockType;
        }
    }
}
