/*
 * Holds one budget class master record: id, budget type, name, management unit, the tax accounting
 * mode for budgets, HsId and an update time. Only Id and Name have validators. Validate runs both
 * with throwing on and keeps the TormetoBEException messages for GetInvalidMessage. Clone copies
 * through the serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算区分マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEBudgetClass : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "BudgetClass";

        /// <summary>マスタ名</summary>
        public const string MasterName = "予算区分";

        /// <summary>予算区分ID の見出し</summary>
        public const string IdCaption = "予算区分ID";
        /// <summary>予算の種類 の見出し</summary>
        public const string BudgetTypeCaption = "予算の種類";
        /// <summary>予算区分名 の見出し</summary>
        public const string NameCaption = "予算区分名";
        /// <summary>予算区分名 の長さの制限</summary>
        public const int NameLength = 20;
        /// <summary>予算の管理単位 の見出し</summary>
        public const string BudgetManagementCaption = "予算の管理単位";
        /// <summary>予算の経理方式 の見出し</summary>
        public const string BudgetTaxAccountModeCaption = "予算の経理方式";
        /// <summary>連携先ID の見出し</summary>
        public const string HsIdCaption = "連携先ID";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Holds the messages from the latest Validate call; it stays empty until Validate runs and
        /// after a passing call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>予算区分ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>予算の種類</summary>
        public BudgetType BudgetType { get; set; }

        /// <summary>予算区分名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>予算の管理単位</summary>
        public BudgetManagement BudgetManagement { get; set; }

        /// <summary>予算の経理方式</summary>
        public TaxAccountMode BudgetTaxAccountMode { get; set; }

        /// <summary>連携先ID</summary>
        public int HsId { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // This master has no code, so the display text is MasterName plus Name, for example
            // MasterName + " Sales".
            get { return MasterName + " " + Name; }
        }

        /// <summary>予算区分IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The id must be above 0. Validate runs this check, so a new record still holding
                // Id 0 fails Validate, unlike BEBankAccount.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>予算区分名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The name must be non-null, non-empty and within NameLength (20); with
                // throwOnError the first failed check stops the rest.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            // Each field gets its own try, so Id 0 with an empty Name gives two lines. BudgetType,
            // BudgetManagement, BudgetTaxAccountMode and HsId are not checked.
            var error = new StringBuilder();
            // Clearing first stops messages from an earlier failed call from surviving a later
            // passing call.
            m_InvalidMessage = string.Empty;
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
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

        /// <summary>複製(明細も複製します)</summary>
        public new BEBudgetClass Clone()
        {
            // The serializer-based copy duplicates the whole object graph instead of using
            // base.Clone.
            return (BEBudgetClass)base.CloneBySerializer();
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
