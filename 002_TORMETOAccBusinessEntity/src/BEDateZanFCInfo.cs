/*
 * Represents one foreign-currency daily balance record. It holds a date, journal, date and
 * management classes, and business, account, sub-account, tax-class and link-partner ids. It also
 * holds debit and credit amounts and taxes, both in plain form and in the foreign currency
 * identified by ForeignCurrencyId. Of all these fields only Id is validated: Validate runs
 * ValidateId in throwing mode, collects any TormetoBEException message into m_InvalidMessage, and
 * GetInvalidMessage returns that text afterwards. Clone copies the record through the base
 * serializer, and the ICloneable form forwards to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外貨建て日別残高マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEDateZanFCInfo : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "DateZanFCInfo";

        /// <summary>マスタ名</summary>
        public const string MasterName = "外貨建て日別残高";

        /// <summary>ID の見出し</summary>
        public const string IdCaption = "ID";
        /// <summary>日付 の見出し</summary>
        public const string DateCaption = "日付";
        /// <summary>仕訳区分 の見出し</summary>
        public const string JournalClassCaption = "仕訳区分";
        /// <summary>日付区分 の見出し</summary>
        public const string DateClassCaption = "日付区分";
        /// <summary>管理区分 の見出し</summary>
        public const string ManageClassCaption = "管理区分";
        /// <summary>事業ID の見出し</summary>
        public const string BuIdCaption = "事業ID";
        /// <summary>科目ID の見出し</summary>
        public const string KmkIdCaption = "科目ID";
        /// <summary>補助科目ID の見出し</summary>
        public const string HojoIdCaption = "補助科目ID";
        /// <summary>税区分ID の見出し</summary>
        public const string TaxClassIdCaption = "税区分ID";
        /// <summary>借方金額 の見出し</summary>
        public const string DrMoneyCaption = "借方金額";
        /// <summary>貸方金額 の見出し</summary>
        public const string CrMoneyCaption = "貸方金額";
        /// <summary>借方税額 の見出し</summary>
        public const string DrTaxMoneyCaption = "借方税額";
        /// <summary>貸方税額 の見出し</summary>
        public const string CrTaxMoneyCaption = "貸方税額";
        /// <summary>連携先ID の見出し</summary>
        public const string HsIdCaption = "連携先ID";
        /// <summary>結合状態 の見出し</summary>
        public const string CombinationModeCaption = "結合状態";
        /// <summary>外貨ID の見出し</summary>
        public const string ForeignCurrencyIdCaption = "外貨ID";
        /// <summary>借方外貨金額 の見出し</summary>
        public const string DrFCMoneyCaption = "借方外貨金額";
        /// <summary>貸方外貨金額 の見出し</summary>
        public const string CrFCMoneyCaption = "貸方外貨金額";
        /// <summary>借方外貨税額 の見出し</summary>
        public const string DrFCTaxMoneyCaption = "借方外貨税額";
        /// <summary>貸方外貨税額 の見出し</summary>
        public const string CrFCTaxMoneyCaption = "貸方外貨税額";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Holds the latest Validate result. It stays empty until a check fails and is reset at the
        /// start of each Validate.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>日付</summary>
        public IntDate Date { get; set; }

        /// <summary>仕訳区分</summary>
        public JournalClass JournalClass { get; set; }

        /// <summary>日付区分</summary>
        public int DateClass { get; set; }

        /// <summary>管理区分</summary>
        public ManageClass ManageClass { get; set; }

        /// <summary>事業ID</summary>
        public int BuId { get; set; }

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>補助科目ID</summary>
        public int HojoId { get; set; }

        /// <summary>税区分ID</summary>
        public int TaxClassId { get; set; }

        /// <summary>借方金額</summary>
        public decimal DrMoney { get; set; }

        /// <summary>貸方金額</summary>
        public decimal CrMoney { get; set; }

        /// <summary>借方税額</summary>
        public decimal DrTaxMoney { get; set; }

        /// <summary>貸方税額</summary>
        public decimal CrTaxMoney { get; set; }

        /// <summary>連携先ID</summary>
        public int HsId { get; set; }

        /// <summary>結合状態</summary>
        public CombinationMode CombinationMode { get; set; }

        /// <summary>外貨ID</summary>
        public int ForeignCurrencyId { get; set; }

        /// <summary>借方外貨金額</summary>
        public decimal DrFCMoney { get; set; }

        /// <summary>貸方外貨金額</summary>
        public decimal CrFCMoney { get; set; }

        /// <summary>借方外貨税額</summary>
        public decimal DrFCTaxMoney { get; set; }

        /// <summary>貸方外貨税額</summary>
        public decimal CrFCTaxMoney { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Returns only the master name, with no Id or date, so every record shows the same
            // text.
            get { return MasterName; }
        }

        /// <summary>IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            // Wraps the check in ValidateItemHelper, whose throwOnError flag is passed straight
            // through. Validate always passes true.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The bound is 0, which is also the default Id of a newly created record.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            // Collects one line per failed check. With a single check here, at most one line is
            // ever added.
            var error = new StringBuilder();
            // Reset first so that an earlier failure's text does not outlive a passing run.
            m_InvalidMessage = string.Empty;
            // Only Id is checked; amounts, dates, classes and other ids are accepted as they are.
            // The tag is the Id value itself, and only TormetoBEException is caught, so other
            // exceptions leave Validate.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Example: when the Id check throws, its message plus a line break is stored and false
            // is returned. Otherwise true is returned with an empty message.
            if (error.Length > 0)
            {
                m_InvalidMessage = error.ToString();
                return false;
            }
            return true;
        }

        /// <summary>検証で見つかった誤りを返します。</summary>
        public string GetInvalidMessage()
        {
            // Reflects only the most recent Validate call, and is empty if there has been none.
            return m_InvalidMessage;
        }

        /// <summary>複製(明細も複製します)</summary>
        public new BEDateZanFCInfo Clone()
        {
            // Typed copy made through the base serializer. The cast expects the result to be of
            // this class.
            return (BEDateZanFCInfo)base.CloneBySerializer();
        }

        /// <summary>
        /// Explicit ICloneable member, so callers using the interface get the same copy as the
        /// typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            // Forwards to the typed Clone above instead of copying separately.
            return this.Clone();
        }
    }
}
