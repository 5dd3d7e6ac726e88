/*
 * Holds one corporate bank account master record: identity (Id, Code, Name), bank and branch ids,
 * consignor data, account kind and number, the transfer data separator and a fee table of amount
 * ranges with cable and mail fees. The static Validate methods run EntityValidator checks and pass
 * throwOnError on to ValidateItemHelper. The instance Validate runs four of them with throwing on
 * and keeps each TormetoBEException message for GetInvalidMessage. Empty is a shared instance
 * meant to be compared by reference, and Clone copies through base.Clone.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 法人口座マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEBankAccount : BusinessEntityBase, ICloneable, IBusinessEntityBase,
        IMasterEntity, IMasterIntId, IEntityId, IMasterCodeAndName, IMasterName, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "BankAccount";
        /// <summary>マスタ名</summary>
        public const string MasterName = "法人口座";
        /// <summary>ID の見出し</summary>
        public const string IdCaption = "法人口座ID";
        /// <summary>コード の見出し</summary>
        public const string CodeCaption = "法人口座コード";
        /// <summary>コード の長さ</summary>
        public const int CodeLength = 3;
        /// <summary>名称 の見出し</summary>
        public const string NameCaption = "法人口座名";
        /// <summary>名称 の長さの制限</summary>
        public const int NameLength = 30;
        /// <summary>金融機関ID の見出し</summary>
        public const string BankIdCaption = "金融機関ID";
        /// <summary>支店ID の見出し</summary>
        public const string BankBranchIdCaption = "支店ID";

        /// <summary>法人口座がないことを表す共有のインスタンス(参照で比較します)</summary>
        public static readonly BEBankAccount Empty = new BEBankAccount();

        /// <summary>
        /// Holds the messages from the latest Validate call; it stays empty until Validate runs and
        /// after a passing call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>コード</summary>
        [ToStringParameter]
        public string Code { get; set; } = string.Empty;

        /// <summary>名称</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>金融機関ID</summary>
        [ToStringParameter]
        public int BankId { get; set; }

        /// <summary>支店ID</summary>
        [ToStringParameter]
        public int BankBranchId { get; set; }

        /// <summary>委託者コード</summary>
        public string ConsignmentNumber { get; set; } = string.Empty;

        /// <summary>委託者名</summary>
        public string ConsignmentName { get; set; } = string.Empty;

        /// <summary>委託者名ﾌﾘｶﾞﾅ</summary>
        public string ConsignmentKana { get; set; } = string.Empty;

        /// <summary>預金種目</summary>
        public AccountKind AccountKind { get; set; } = AccountKind.Ordinary;

        /// <summary>口座番号</summary>
        public string AccountNumber { get; set; } = string.Empty;

        /// <summary>振込データのレコード区切り</summary>
        public BankSeparator Separator { get; set; }

        /// <summary>手数料を振込手数料グループで計算するかどうか</summary>
        public bool FeeGroupMode { get; set; }

        /// <summary>手数料の金額区分1</summary>
        public decimal FeeRange1 { get; set; }

        /// <summary>手数料の金額区分2</summary>
        public decimal FeeRange2 { get; set; }

        /// <summary>手数料の金額区分3</summary>
        public decimal FeeRange3 { get; set; }

        /// <summary>手数料の金額区分4</summary>
        public decimal FeeRange4 { get; set; }

        /// <summary>手数料の金額区分5</summary>
        public decimal FeeRange5 { get; set; }

        /// <summary>手数料の金額区分6</summary>
        public decimal FeeRange6 { get; set; }

        /// <summary>電信扱いの手数料1</summary>
        public decimal FeeCable1 { get; set; }

        /// <summary>電信扱いの手数料2</summary>
        public decimal FeeCable2 { get; set; }

        /// <summary>電信扱いの手数料3</summary>
        public decimal FeeCable3 { get; set; }

        /// <summary>電信扱いの手数料4</summary>
        public decimal FeeCable4 { get; set; }

        /// <summary>電信扱いの手数料5</summary>
        public decimal FeeCable5 { get; set; }

        /// <summary>電信扱いの手数料6</summary>
        public decimal FeeCable6 { get; set; }

        /// <summary>電信扱いの手数料7</summary>
        public decimal FeeCable7 { get; set; }

        /// <summary>電信扱いの手数料8</summary>
        public decimal FeeCable8 { get; set; }

        /// <summary>電信扱いの手数料9</summary>
        public decimal FeeCable9 { get; set; }

        /// <summary>文書扱いの手数料1</summary>
        public decimal FeeMail1 { get; set; }

        /// <summary>文書扱いの手数料2</summary>
        public decimal FeeMail2 { get; set; }

        /// <summary>文書扱いの手数料3</summary>
        public decimal FeeMail3 { get; set; }

        /// <summary>文書扱いの手数料4</summary>
        public decimal FeeMail4 { get; set; }

        /// <summary>文書扱いの手数料5</summary>
        public decimal FeeMail5 { get; set; }

        /// <summary>文書扱いの手数料6</summary>
        public decimal FeeMail6 { get; set; }

        /// <summary>文書扱いの手数料7</summary>
        public decimal FeeMail7 { get; set; }

        /// <summary>文書扱いの手数料8</summary>
        public decimal FeeMail8 { get; set; }

        /// <summary>文書扱いの手数料9</summary>
        public decimal FeeMail9 { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Code "001" and Name "Main" give MasterName + " 001 Main"; an empty Code leaves two
            // spaces side by side.
            get { return string.Format("{0} {1} {2}", MasterName, Code, Name); }
        }

        /// <summary>IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The id must be above 0. Validate does not call this method, so a record with Id 0
            // can still pass Validate.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(id, 0, IdCaption, tag));
        }

        /// <summary>コード(半角数字3桁)を検証します。</summary>
        public static bool ValidateCode(string code, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The code must be non-null, non-empty, exactly CodeLength (3) characters and
                // numeric, so "001" passes, while "01" fails the length check and "A01" fails
                // CheckNumber. With throwOnError only the first failure is reported.
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckEqualLength(code, CodeLength, false, CodeCaption, tag);
                EntityValidator.CheckNumber(code, CodeCaption, tag);
            });
        }

        /// <summary>名称を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The name must be non-null, within NameLength (30) and non-empty. The length
                // check runs before the empty check here, unlike in ValidateCode.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>金融機関IDを検証します。</summary>
        public static bool ValidateBankId(int bankId, bool throwOnError, object tag)
        {
            // The default 0 fails, so a bank must be chosen before the record passes.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(bankId, 0, BankIdCaption, tag));
        }

        /// <summary>支店IDを検証します。</summary>
        public static bool ValidateBankBranchId(int bankBranchId, bool throwOnError, object tag)
        {
            // As with the bank id, a branch id of 0 fails.
            return ValidateItemHelper(throwOnError, () => EntityValidator.CheckGreater(bankBranchId, 0, BankBranchIdCaption, tag));
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            // Each field gets its own try, so Code "01" together with BankId 0 gives two lines.
            // Id, the consignor fields, the account number and the fee amounts are not checked,
            // and exceptions other than TormetoBEException propagate.
            var error = new StringBuilder();
            // Clearing first stops messages from an earlier failed call from surviving a later
            // passing call.
            m_InvalidMessage = string.Empty;
            try { ValidateCode(this.Code, true, this.Code); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateBankId(this.BankId, true, this.BankId); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateBankBranchId(this.BankBranchId, true, this.BankBranchId); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Any appended message means at least one check failed; the joined lines are kept for
            // GetInvalidMessage.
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
            return m_InvalidMessage;
        }

        /// <summary>複製</summary>
        public new BEBankAccount Clone()
        {
            // Uses base.Clone, not the serializer copy that BEAllocationCalculatedItem and
            // BEBudgetClass use.
            return (BEBankAccount)base.Clone();
        }

        /// <summary>
        /// The explicit ICloneable member sends the call to the typed Clone, so both paths return
        /// the same copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
