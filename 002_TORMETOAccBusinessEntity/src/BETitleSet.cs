/*
 * Carries one report title set: a book type, a set name, and title text for the cover and for
 * seven statements (balance sheet, profit and loss, manufacturing cost, selling and administrative
 * expenses, equity changes, notes, cash flow). Validate checks only Id and Name, calling the
 * static ValidateId and ValidateName with throwOnError true and catching each TormetoBEException,
 * so one failed check does not stop the next. The collected lines are kept in m_InvalidMessage and
 * returned by GetInvalidMessage. The title strings start empty and, like BookType, are not checked
 * here. Clone uses the serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 帳票タイトルマスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BETitleSet : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "TitleSet";

        /// <summary>マスタ名</summary>
        public const string MasterName = "帳票タイトル";

        /// <summary>ID の見出し</summary>
        public const string IdCaption = "ID";
        /// <summary>帳票の種類 の見出し</summary>
        public const string BookTypeCaption = "帳票の種類";
        /// <summary>タイトルセット名 の見出し</summary>
        public const string NameCaption = "タイトルセット名";
        /// <summary>タイトルセット名 の長さの制限</summary>
        public const int NameLength = 40;
        /// <summary>表紙のタイトル の見出し</summary>
        public const string CoverTitleCaption = "表紙のタイトル";
        /// <summary>貸借対照表のタイトル の見出し</summary>
        public const string BSTitleCaption = "貸借対照表のタイトル";
        /// <summary>損益計算書のタイトル の見出し</summary>
        public const string PLTitleCaption = "損益計算書のタイトル";
        /// <summary>製造原価報告書のタイトル の見出し</summary>
        public const string CRTitleCaption = "製造原価報告書のタイトル";
        /// <summary>販売費及び一般管理費のタイトル の見出し</summary>
        public const string SGTitleCaption = "販売費及び一般管理費のタイトル";
        /// <summary>株主資本等変動計算書のタイトル の見出し</summary>
        public const string SETitleCaption = "株主資本等変動計算書のタイトル";
        /// <summary>注記表のタイトル の見出し</summary>
        public const string NTTitleCaption = "注記表のタイトル";
        /// <summary>キャッシュ・フロー計算書のタイトル の見出し</summary>
        public const string CFTitleCaption = "キャッシュ・フロー計算書のタイトル";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Written only by Validate: it is emptied first, then set to the joined messages if any
        /// check failed. It is empty until Validate is first called.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>帳票の種類</summary>
        public BookType BookType { get; set; }

        /// <summary>タイトルセット名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>表紙のタイトル</summary>
        public string CoverTitle { get; set; } = string.Empty;

        /// <summary>貸借対照表のタイトル</summary>
        public string BSTitle { get; set; } = string.Empty;

        /// <summary>損益計算書のタイトル</summary>
        public string PLTitle { get; set; } = string.Empty;

        /// <summary>製造原価報告書のタイトル</summary>
        public string CRTitle { get; set; } = string.Empty;

        /// <summary>販売費及び一般管理費のタイトル</summary>
        public string SGTitle { get; set; } = string.Empty;

        /// <summary>株主資本等変動計算書のタイトル</summary>
        public string SETitle { get; set; } = string.Empty;

        /// <summary>注記表のタイトル</summary>
        public string NTTitle { get; set; } = string.Empty;

        /// <summary>キャッシュ・フロー計算書のタイトル</summary>
        public string CFTitle { get; set; } = string.Empty;

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Master name, a space, then Name. With the default empty Name, the text is the master
            // name followed by a trailing space.
            get { return MasterName + " " + Name; }
        }

        /// <summary>IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            // throwOnError goes to ValidateItemHelper; Validate passes true and relies on a
            // failure arriving as TormetoBEException.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>タイトルセット名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The checks run in this order: null, then empty, then the 40-character NameLength
                // limit.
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
            // Id is passed as its own tag. A failure here is caught, so the Name check below still
            // runs.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Name is passed as its own tag. Exceptions of any other type leave Validate uncaught.
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // If both checks fail, the message holds two lines, Id first and then Name, each ended
            // by AppendLine, and false is returned.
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
            // Returns whatever the last Validate left. It is not recomputed, so changes made after
            // Validate are not reflected.
            return m_InvalidMessage;
        }

        /// <summary>複製(明細も複製します)</summary>
        public new BETitleSet Clone()
        {
            // Returns the CloneBySerializer result cast to this type; new hides the base Clone for
            // callers holding this type.
            return (BETitleSet)base.CloneBySerializer();
        }

        /// <summary>
        /// The explicit ICloneable member forwards to the typed Clone, so both paths copy the same
        /// way.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
