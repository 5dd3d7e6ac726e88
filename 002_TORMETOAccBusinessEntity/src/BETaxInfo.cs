/*
 * Carries one consumption-tax information item: an item name, the kind of value, an overwrite
 * flag, and three slots for a number, an amount and text. Validate checks only Id, through the
 * static ValidateId run inside ValidateItemHelper; ItemName, DataType and the value slots are not
 * checked here. A TormetoBEException from that check is caught and its message kept in
 * m_InvalidMessage for GetInvalidMessage. GyousyuType lists where the business category for
 * simplified taxation is set: by account or by department.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 消費税情報マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BETaxInfo : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "TaxInfo";

        /// <summary>マスタ名</summary>
        public const string MasterName = "消費税情報";

        /// <summary>簡易課税の事業区分（業種）をどこで指定するか</summary>
        public enum GyousyuType
        {
            /// <summary>勘定科目ごと</summary>
            Kamoku = 0,
            /// <summary>部門ごと</summary>
            Bu = 1
        }

        /// <summary>消費税情報ID の見出し</summary>
        public const string IdCaption = "消費税情報ID";
        /// <summary>項目名 の見出し</summary>
        public const string ItemNameCaption = "項目名";
        /// <summary>値の種類 の見出し</summary>
        public const string DataTypeCaption = "値の種類";
        /// <summary>上書きする の見出し</summary>
        public const string OverwriteCaption = "上書きする";
        /// <summary>数値 の見出し</summary>
        public const string NumericCaption = "数値";
        /// <summary>金額 の見出し</summary>
        public const string MoneyCaption = "金額";
        /// <summary>文字列 の見出し</summary>
        public const string TextCaption = "文字列";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Reset and then refilled by each Validate call, and empty until the first one.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>消費税情報ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>項目名</summary>
        public string ItemName { get; set; } = string.Empty;

        /// <summary>値の種類</summary>
        public TaxInfoDataType DataType { get; set; }

        /// <summary>上書きする</summary>
        public bool Overwrite { get; set; }

        /// <summary>数値</summary>
        public int Numeric { get; set; }

        /// <summary>金額</summary>
        public decimal Money { get; set; }

        /// <summary>文字列</summary>
        public string Text { get; set; } = string.Empty;

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Only the master name is returned, so every item gives the same display text.
            get { return MasterName; }
        }

        /// <summary>消費税情報IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            // Validate passes throwOnError true and relies on a failure arriving as
            // TormetoBEException.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            m_InvalidMessage = string.Empty;
            // Id is also the tag. Exceptions other than TormetoBEException are not caught and
            // leave Validate.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // A failed Id check gives one message line and false; otherwise the message stays
            // empty and true is returned.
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
        public new BETaxInfo Clone()
        {
            // A typed copy made through CloneBySerializer.
            return (BETaxInfo)base.CloneBySerializer();
        }

        /// <summary>
        /// Forwards to the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
