/*
 * Represents one row of the tax filing linkage item master: its id, name, target paper, display
 * order, update time and a list of entries. ValidateId and ValidateName check a single value and
 * throw by default. Validate calls both with throwing on, catches each TormetoBEException and
 * joins the messages, one per line, into a field that GetInvalidMessage returns. That field
 * reflects only the most recent Validate call. Clone copies through the base serializer, and the
 * ICloneable form forwards to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税務申告連動項目マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BETsConnectionItem : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "TsConnectionItem";

        /// <summary>マスタ名</summary>
        public const string MasterName = "税務申告連動項目";

        /// <summary>税務申告連動項目ID の見出し</summary>
        public const string IdCaption = "税務申告連動項目ID";
        /// <summary>税務申告連動項目名 の見出し</summary>
        public const string NameCaption = "税務申告連動項目名";
        /// <summary>税務申告連動項目名 の長さの制限</summary>
        public const int NameLength = 40;
        /// <summary>連動先の帳票 の見出し</summary>
        public const string TsPaperTypeCaption = "連動先の帳票";
        /// <summary>表示順 の見出し</summary>
        public const string OrderNumberCaption = "表示順";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Empty until Validate finds an error, and reset at the start of each Validate call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>税務申告連動項目ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>税務申告連動項目名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>連動先の帳票</summary>
        public TsPaperType TsPaperType { get; set; }

        /// <summary>表示順</summary>
        public int OrderNumber { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>明細</summary>
        public List<BETsConnectionItemEntry> TsConnectionItemEntryList { get; set; } = new List<BETsConnectionItemEntry>();

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Example: a Name of Cash gives 税務申告連動項目 Cash. An empty Name leaves a trailing space.
            get { return MasterName + " " + Name; }
        }

        /// <summary>税務申告連動項目IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>税務申告連動項目名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // If a check throws, the later checks in this lambda do not run, so only the first
                // error for the name is reported. NameLength is 40.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            m_InvalidMessage = string.Empty;
            // Each check has its own try, so an id error does not stop the name check and both
            // messages can be collected. The checked value itself is passed as the tag.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // False whenever any line was appended. The stored message then ends with the line
            // break that AppendLine adds.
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
        public new BETsConnectionItem Clone()
        {
            return (BETsConnectionItem)base.CloneBySerializer();
        }

        /// <summary>
        /// Explicit implementation, so ICloneable callers get the same result as the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
