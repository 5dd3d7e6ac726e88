/*
 * Holds one allocation calculation item master record together with its entry lines. The static
 * Validate methods each run a chain of EntityValidator checks and pass throwOnError on to
 * ValidateItemHelper. The instance Validate calls them with throwing on, catches
 * TormetoBEException per field and gathers the messages for GetInvalidMessage. SetEntryLineNumber
 * renumbers the entries in list order, and Clone copies the record through the serializer so the
 * entry list is duplicated along with it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦計算項目マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEAllocationCalculatedItem : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IMasterCodeAndName, IMasterName, IAccIntId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "AllocationCalculatedItem";

        /// <summary>マスタ名</summary>
        public const string MasterName = "配賦計算項目";

        /// <summary>配賦計算項目ID の見出し</summary>
        public const string IdCaption = "配賦計算項目ID";
        /// <summary>配賦計算項目コード の見出し</summary>
        public const string CodeCaption = "配賦計算項目コード";
        /// <summary>配賦計算項目コード の長さの制限</summary>
        public const int CodeLength = 4;
        /// <summary>配賦計算項目名 の見出し</summary>
        public const string NameCaption = "配賦計算項目名";
        /// <summary>配賦計算項目名 の長さの制限</summary>
        public const int NameLength = 34;
        /// <summary>配賦計算項目名ﾌﾘｶﾞﾅ の見出し</summary>
        public const string KanaCaption = "配賦計算項目名ﾌﾘｶﾞﾅ";
        /// <summary>配賦計算項目名ﾌﾘｶﾞﾅ の長さの制限</summary>
        public const int KanaLength = 5;
        /// <summary>企業別ID の見出し</summary>
        public const string OrgIdCaption = "企業別ID";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Holds the messages from the latest Validate call. It is empty before any call and after
        /// a passing call, so read GetInvalidMessage only after Validate.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>配賦計算項目ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>配賦計算項目コード</summary>
        [ToStringParameter]
        public string Code { get; set; } = string.Empty;

        /// <summary>配賦計算項目名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>配賦計算項目名ﾌﾘｶﾞﾅ</summary>
        public string Kana { get; set; } = string.Empty;

        /// <summary>企業別ID</summary>
        public int OrgId { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>明細</summary>
        public List<BEAllocationCalculatedItemEntry> AllocationCalculatedItemEntryList { get; set; } = new List<BEAllocationCalculatedItemEntry>();

        /// <summary>
        /// 明細の行番号を1から順に振り直します。
        /// </summary>
        public void SetEntryLineNumber()
        {
            // Numbering restarts at 1 and follows list order, so entries with old numbers 5, 2 and
            // 9 become 1, 2 and 3. An empty list is left unchanged.
            int lineNumber = 1;
            foreach (var entry in AllocationCalculatedItemEntryList)
            {
                entry.LineNumber = lineNumber++;
            }
        }

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Plain concatenation: Code "0001" and Name "Rent" give MasterName + " 0001 Rent"; an
            // empty Code leaves two spaces side by side.
            get { return MasterName + " " + Code + " " + Name; }
        }

        /// <summary>配賦計算項目IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The Id must be above 0, so a record still holding the default 0 fails.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>配賦計算項目コードを検証します。</summary>
        public static bool ValidateCode(string code, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The checks run in order and any of them may throw, so with throwOnError only the
                // first failure is reported. The code must be non-null, non-empty, within
                // CodeLength (4) and pass CheckHarfCharacters.
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
            });
        }

        /// <summary>配賦計算項目名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same null, empty and length chain as the code, with limit NameLength (34), but
                // without the CheckHarfCharacters step.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>配賦計算項目名ﾌﾘｶﾞﾅを検証します。</summary>
        public static bool ValidateKana(string kana, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // There is no CheckEmpty step, so an empty kana passes; null, a length over
                // KanaLength (5) and a failed CheckHarfCharacters are rejected.
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            // Each field gets its own try, so one failure does not hide the others; Id 0 together
            // with an empty Code gives two lines. OrgId, UpdateTime and the entry list are not
            // checked, and exceptions other than TormetoBEException propagate.
            var error = new StringBuilder();
            // Clearing first stops messages from an earlier failed call from surviving a later
            // passing call.
            m_InvalidMessage = string.Empty;
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateCode(this.Code, true, this.Code); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateKana(this.Kana, true, this.Kana); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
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
        public new BEAllocationCalculatedItem Clone()
        {
            // Uses the serializer-based copy instead of base.Clone, so the whole object graph,
            // including AllocationCalculatedItemEntryList and its entries, is copied, and edits to
            // the copy's entries do not reach the original.
            return (BEAllocationCalculatedItem)base.CloneBySerializer();
        }

        /// <summary>
        /// The explicit ICloneable member sends the call to the typed Clone, so both paths return
        /// the same kind of copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
