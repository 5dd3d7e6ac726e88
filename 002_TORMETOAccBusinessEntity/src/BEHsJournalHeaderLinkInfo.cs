/*
 * Represents one link record that ties a partner (HsId) and a journal header to the partner's own
 * journal header ID, with table and caption constants and self-validation. Validate resets the
 * stored message, runs ValidateId in throwing mode, catches TormetoBEException and records its
 * text with a line break. GetInvalidMessage returns whatever the last Validate left. Only Id is
 * validated here; HsId, JournalHeaderId and PartnerJournalHeaderId are not checked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 連携先仕訳の対応マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEHsJournalHeaderLinkInfo : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "HsJournalHeaderLinkInfo";

        /// <summary>マスタ名</summary>
        public const string MasterName = "連携先仕訳の対応";

        /// <summary>ID の見出し</summary>
        public const string IdCaption = "ID";
        /// <summary>連携先ID の見出し</summary>
        public const string HsIdCaption = "連携先ID";
        /// <summary>仕訳ヘッダーID の見出し</summary>
        public const string JournalHeaderIdCaption = "仕訳ヘッダーID";
        /// <summary>連携先の仕訳ヘッダーID の見出し</summary>
        public const string PartnerJournalHeaderIdCaption = "連携先の仕訳ヘッダーID";

        /// <summary>
        /// Only Validate writes this field and GetInvalidMessage reads it. It stays empty until a
        /// validation fails.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>連携先ID</summary>
        public int HsId { get; set; }

        /// <summary>仕訳ヘッダーID</summary>
        public int JournalHeaderId { get; set; }

        /// <summary>連携先の仕訳ヘッダーID</summary>
        public int PartnerJournalHeaderId { get; set; }

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            get { return MasterName; }
        }

        /// <summary>IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            // Hands the check to ValidateItemHelper as a lambda, along with throwOnError, and
            // returns that helper's bool.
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
            // this.Id is passed as the tag. Only TormetoBEException is caught, so other exceptions
            // propagate after the message has already been cleared.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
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
        public new BEHsJournalHeaderLinkInfo Clone()
        {
            // Returns CloneBySerializer cast to this type, as the partner entity does.
            return (BEHsJournalHeaderLinkInfo)base.CloneBySerializer();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
