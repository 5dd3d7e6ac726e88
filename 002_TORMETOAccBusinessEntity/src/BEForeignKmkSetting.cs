/*
 * Holds one 外部科目設定 row (table ForeignKmkSetting) as a serializable entity. It pairs an external
 * account code and name and a remark with KmkId and HojoId. Validate checks only Id, through the
 * static ValidateId, and stores any TormetoBEException message for GetInvalidMessage. The code,
 * name and remark length constants are not applied by any method here. Unlike the other masters,
 * it does not implement IMasterCodeAndName, and DisplayEntity returns only the master name. Clone
 * copies through the base serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外部科目設定マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEForeignKmkSetting : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ForeignKmkSetting";

        /// <summary>マスタ名</summary>
        public const string MasterName = "外部科目設定";

        /// <summary>外部科目設定ID の見出し</summary>
        public const string IdCaption = "外部科目設定ID";
        /// <summary>外部科目コード の見出し</summary>
        public const string ForeignKmkCodeCaption = "外部科目コード";
        /// <summary>外部科目コード の長さの制限</summary>
        public const int ForeignKmkCodeLength = 20;
        /// <summary>外部科目名 の見出し</summary>
        public const string ForeignKmkNameCaption = "外部科目名";
        /// <summary>外部科目名 の長さの制限</summary>
        public const int ForeignKmkNameLength = 40;
        /// <summary>備考 の見出し</summary>
        public const string RemarksCaption = "備考";
        /// <summary>科目ID の見出し</summary>
        public const string KmkIdCaption = "科目ID";
        /// <summary>補助科目ID の見出し</summary>
        public const string HojoIdCaption = "補助科目ID";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Written only by Validate and read only by GetInvalidMessage; empty until a failing
        /// Validate call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>外部科目設定ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>外部科目コード</summary>
        public string ForeignKmkCode { get; set; } = string.Empty;

        /// <summary>外部科目名</summary>
        public string ForeignKmkName { get; set; } = string.Empty;

        /// <summary>備考</summary>
        public string Remarks { get; set; } = string.Empty;

        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>補助科目ID</summary>
        public int HojoId { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Contains no code or name, so every instance displays the same text.
            get { return MasterName; }
        }

        /// <summary>外部科目設定IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Compares id against 0 and labels any failure with IdCaption.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            // Cleared first so that a passing call removes an earlier failure's text.
            m_InvalidMessage = string.Empty;
            // Id is the only field checked, so the message has at most one line.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            if (error.Length > 0)
            {
                // Only a failing run stores the text and returns false.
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
        public new BEForeignKmkSetting Clone()
        {
            // The cast narrows the serializer copy to this type, and new hides the base Clone.
            return (BEForeignKmkSetting)base.CloneBySerializer();
        }

        /// <summary>
        /// Explicit ICloneable implementation forwarding to the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
