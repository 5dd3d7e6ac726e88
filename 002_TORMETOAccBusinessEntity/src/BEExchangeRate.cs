/*
 * Holds one exchange rate master record with its code, name, formal name, kana, conversion unit
 * and the list of per-period rate entries. The static Validate methods let callers check a single
 * value through ValidateItemHelper. The instance Validate runs the Id, Code, Name and Kana checks
 * in turn and keeps every failure message in m_InvalidMessage for GetInvalidMessage to return.
 * Clone produces a typed copy through the base class's serializer-based clone, and ICloneable
 * callers are routed to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 為替レートマスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEExchangeRate : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IMasterCodeAndName, IMasterName, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ExchangeRate";

        /// <summary>マスタ名</summary>
        public const string MasterName = "為替レート";

        /// <summary>為替レートID の見出し</summary>
        public const string IdCaption = "為替レートID";
        /// <summary>為替レートコード の見出し</summary>
        public const string CodeCaption = "為替レートコード";
        /// <summary>為替レートコード の長さの制限</summary>
        public const int CodeLength = 10;
        /// <summary>為替レート名 の見出し</summary>
        public const string NameCaption = "為替レート名";
        /// <summary>為替レート名 の長さの制限</summary>
        public const int NameLength = 14;
        /// <summary>為替レート正式名 の見出し</summary>
        public const string FormalNameCaption = "為替レート正式名";
        /// <summary>為替レート正式名 の長さの制限</summary>
        public const int FormalNameLength = 40;
        /// <summary>為替レート名ﾌﾘｶﾞﾅ の見出し</summary>
        public const string KanaCaption = "為替レート名ﾌﾘｶﾞﾅ";
        /// <summary>為替レート名ﾌﾘｶﾞﾅ の長さの制限</summary>
        public const int KanaLength = 5;
        /// <summary>換算単位 の見出し</summary>
        public const string UnitCaption = "換算単位";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Set only by Validate, which clears it at the start of each call. It holds text only
        /// after a call that found errors.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>為替レートID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>為替レートコード</summary>
        [ToStringParameter]
        public string Code { get; set; } = string.Empty;

        /// <summary>為替レート名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>為替レート正式名</summary>
        public string FormalName { get; set; } = string.Empty;

        /// <summary>為替レート名ﾌﾘｶﾞﾅ</summary>
        public string Kana { get; set; } = string.Empty;

        /// <summary>換算単位</summary>
        public ExchangeRateUnit Unit { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>明細</summary>
        public List<BEExchangeRateEntry> ExchangeRateEntryList { get; set; } = new List<BEExchangeRateEntry>();

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Example: Code "USD" and Name "米ドル" give "為替レート USD 米ドル". FormalName is not part of
            // this text.
            get { return MasterName + " " + Code + " " + Name; }
        }

        /// <summary>為替レートIDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // id is checked against the bound 0. Whether a failure throws or returns false is
                // left to ValidateItemHelper through throwOnError.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>為替レートコードを検証します。</summary>
        public static bool ValidateCode(string code, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Null is checked first, then emptiness, then the CodeLength limit of 10, then
                // CheckHarfCharacters. The caption names the field in any message.
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
            });
        }

        /// <summary>為替レート名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                // Name is limited to NameLength (14); FormalName has its own limit,
                // FormalNameLength (40), which no method here checks.
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>為替レート名ﾌﾘｶﾞﾅを検証します。</summary>
        public static bool ValidateKana(string kana, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Kana skips the emptiness check that Code and Name have. Only null, the length of
                // 5 and CheckHarfCharacters apply.
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            // Reset first so a passing call does not return a message left from an earlier failing
            // one.
            m_InvalidMessage = string.Empty;
            // Each try is separate, so all four checks run even after a failure, and every
            // TormetoBEException message becomes one line. Other exception types propagate out of
            // Validate.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateCode(this.Code, true, this.Code); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateKana(this.Kana, true, this.Kana); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Example: an empty Name and a 6-character Kana give two lines in the stored message
            // and a return value of false.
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
            // Empty until Validate has returned false at least once since the last reset.
            return m_InvalidMessage;
        }

        /// <summary>複製(明細も複製します)</summary>
        public new BEExchangeRate Clone()
        {
            // Casts the base class's serializer-based clone to this type. The new modifier hides
            // the base Clone for callers typed as BEExchangeRate.
            return (BEExchangeRate)base.CloneBySerializer();
        }

        /// <summary>
        /// Explicit ICloneable implementation that forwards to the typed Clone, so both kinds of
        /// caller get the same copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
