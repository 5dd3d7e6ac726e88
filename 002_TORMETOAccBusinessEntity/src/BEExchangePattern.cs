/*
 * Holds one exchange gain/loss pattern record: its code, name and kana, the DrKmkId/DrHojoId and
 * CrKmkId/CrHojoId pairs, how the business is chosen, and the list of target entries. Each static
 * Validate method wraps its EntityValidator checks in ValidateItemHelper, so a single value can be
 * checked before an entity exists. The instance Validate runs the Id, Code, Name and Kana checks
 * on this object and stores every failure message in m_InvalidMessage. GetInvalidMessage reads
 * that text back, so it is only meaningful after Validate has run. Clone returns a typed copy made
 * by the base class's serializer-based clone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 為替差損益パターンマスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEExchangePattern : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IMasterCodeAndName, IMasterName, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ExchangePattern";

        /// <summary>マスタ名</summary>
        public const string MasterName = "為替差損益パターン";

        /// <summary>為替差損益パターンID の見出し</summary>
        public const string IdCaption = "為替差損益パターンID";
        /// <summary>為替差損益パターンコード の見出し</summary>
        public const string CodeCaption = "為替差損益パターンコード";
        /// <summary>為替差損益パターンコード の長さの制限</summary>
        public const int CodeLength = 4;
        /// <summary>為替差損益パターン名 の見出し</summary>
        public const string NameCaption = "為替差損益パターン名";
        /// <summary>為替差損益パターン名 の長さの制限</summary>
        public const int NameLength = 40;
        /// <summary>為替差損益パターン名ﾌﾘｶﾞﾅ の見出し</summary>
        public const string KanaCaption = "為替差損益パターン名ﾌﾘｶﾞﾅ";
        /// <summary>為替差損益パターン名ﾌﾘｶﾞﾅ の長さの制限</summary>
        public const int KanaLength = 5;
        /// <summary>借方科目ID の見出し</summary>
        public const string DrKmkIdCaption = "借方科目ID";
        /// <summary>借方補助科目ID の見出し</summary>
        public const string DrHojoIdCaption = "借方補助科目ID";
        /// <summary>貸方科目ID の見出し</summary>
        public const string CrKmkIdCaption = "貸方科目ID";
        /// <summary>貸方補助科目ID の見出し</summary>
        public const string CrHojoIdCaption = "貸方補助科目ID";
        /// <summary>事業の指定方法 の見出し</summary>
        public const string BuOrderTypeCaption = "事業の指定方法";
        /// <summary>事業ID の見出し</summary>
        public const string BuIdCaption = "事業ID";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Written only by Validate. It stays empty until Validate finds an error, and each new
        /// Validate call clears it first.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>為替差損益パターンID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>為替差損益パターンコード</summary>
        [ToStringParameter]
        public string Code { get; set; } = string.Empty;

        /// <summary>為替差損益パターン名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>為替差損益パターン名ﾌﾘｶﾞﾅ</summary>
        public string Kana { get; set; } = string.Empty;

        /// <summary>借方科目ID</summary>
        public int DrKmkId { get; set; }

        /// <summary>借方補助科目ID</summary>
        public int DrHojoId { get; set; }

        /// <summary>貸方科目ID</summary>
        public int CrKmkId { get; set; }

        /// <summary>貸方補助科目ID</summary>
        public int CrHojoId { get; set; }

        /// <summary>事業の指定方法</summary>
        public BuOrderType BuOrderType { get; set; }

        /// <summary>事業ID</summary>
        public int BuId { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>明細</summary>
        public List<BEExchangePatternEntry> ExchangePatternEntryList { get; set; } = new List<BEExchangePatternEntry>();

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Joins the master name, code and name with single spaces. For example, Code "A001"
            // and Name "USD" give "為替差損益パターン A001 USD". An empty Code leaves two spaces in a row.
            get { return MasterName + " " + Code + " " + Name; }
        }

        /// <summary>為替差損益パターンIDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            // Throws or returns false depending on throwOnError, as ValidateItemHelper handles it.
            // The id is checked against the bound 0 with IdCaption as the field label.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>為替差損益パターンコードを検証します。</summary>
        public static bool ValidateCode(string code, bool throwOnError = true, object tag = null)
        {
            // The checks run in this order: null, then empty, then length up to CodeLength (4),
            // then CheckHarfCharacters. tag is passed through to every check unchanged.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
            });
        }

        /// <summary>為替差損益パターン名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>為替差損益パターン名ﾌﾘｶﾞﾅを検証します。</summary>
        public static bool ValidateKana(string kana, bool throwOnError = true, object tag = null)
        {
            // Unlike Code and Name, Kana has no CheckEmpty step. It is limited to KanaLength (5)
            // and checked with CheckHarfCharacters.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            // Cleared before any check runs, so a message from an earlier failed call cannot
            // survive a call that passes.
            m_InvalidMessage = string.Empty;
            // Each check has its own try, so one failure does not stop the later checks. Only
            // TormetoBEException is caught; any other exception leaves Validate. The value itself
            // is passed as the tag.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateCode(this.Code, true, this.Code); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateKana(this.Kana, true, this.Kana); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Example: Id 0 and Code "" each add one message, so the stored text has two lines,
            // each ending in a line break from AppendLine.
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
            // Returns string.Empty if Validate has not run or last returned true.
            return m_InvalidMessage;
        }

        /// <summary>複製(明細も複製します)</summary>
        public new BEExchangePattern Clone()
        {
            // The cast is needed because the base clone is not typed to this class. The new
            // modifier hides the base Clone only for callers holding a BEExchangePattern
            // reference.
            return (BEExchangePattern)base.CloneBySerializer();
        }

        /// <summary>
        /// Routes ICloneable callers to the typed Clone above, so both paths give the same copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
