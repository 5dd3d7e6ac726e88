/*
 * Represents one partner master record, with the table name, field captions and a code length
 * limit as constants, plus self-validation. Validate clears the stored message, runs ValidateId in
 * throwing mode, catches TormetoBEException and keeps its text. GetInvalidMessage then returns
 * whatever the last Validate left, which is an empty string before any call or after a pass. Only
 * Id is checked, so Validate does not apply PartnerCodeLength.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 連携先マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEHs : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "Hs";

        /// <summary>マスタ名</summary>
        public const string MasterName = "連携先";

        /// <summary>連携先ID の見出し</summary>
        public const string IdCaption = "連携先ID";
        /// <summary>連携先コード の見出し</summary>
        public const string PartnerCodeCaption = "連携先コード";
        /// <summary>連携先コード の長さの制限</summary>
        public const int PartnerCodeLength = 4;
        /// <summary>コメント の見出し</summary>
        public const string CommentCaption = "コメント";
        /// <summary>作成日時 の見出し</summary>
        public const string CreationTimeCaption = "作成日時";
        /// <summary>作成回数 の見出し</summary>
        public const string CreationCountCaption = "作成回数";
        /// <summary>導入日時 の見出し</summary>
        public const string IntroductionTimeCaption = "導入日時";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Validate writes this field and GetInvalidMessage reads it. It starts empty.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>連携先ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>連携先コード</summary>
        public string PartnerCode { get; set; } = string.Empty;

        /// <summary>コメント</summary>
        public string Comment { get; set; } = string.Empty;

        /// <summary>作成日時</summary>
        public DateTime CreationTime { get; set; } = DateTime.MinValue;

        /// <summary>作成回数</summary>
        public int CreationCount { get; set; }

        /// <summary>導入日時</summary>
        public DateTime IntroductionTime { get; set; } = DateTime.MinValue;

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            get { return MasterName; }
        }

        /// <summary>連携先IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            // Hands the check to ValidateItemHelper as a lambda, together with throwOnError, and
            // returns that helper's bool. The check compares id against 0 under IdCaption and
            // passes tag through.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            // Cleared first so that a message from an earlier failed run does not survive a later
            // pass.
            m_InvalidMessage = string.Empty;
            // Passing true makes a failure arrive as an exception, which is caught here, and
            // this.Id serves as the tag. Exceptions of other types are not caught and leave the
            // message empty.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            if (error.Length > 0)
            {
                // AppendLine adds a line break after each message, so the stored text ends with a
                // newline.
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
        public new BEHs Clone()
        {
            // Uses CloneBySerializer and casts the result back to BEHs.
            return (BEHs)base.CloneBySerializer();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
