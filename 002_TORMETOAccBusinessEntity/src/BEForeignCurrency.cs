/*
 * Holds one row of the 外貨 master (table ForeignCurrency) as a serializable entity. It keeps Code,
 * Name, Kana, ISO code, decimal places and company Id. The static validators each wrap
 * EntityValidator checks in a lambda passed to ValidateItemHelper. Validate runs the Id, Code,
 * Name and Kana validators with throwOnError true, catches each TormetoBEException, and stores the
 * messages for GetInvalidMessage. ISOCurrencyCode, DecimalPlaces and OrgId are not checked by
 * Validate. Clone copies through the base serializer, and the explicit ICloneable.Clone routes to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 外貨マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEForeignCurrency : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IMasterCodeAndName, IMasterName, IAccIntId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ForeignCurrency";

        /// <summary>マスタ名</summary>
        public const string MasterName = "外貨";

        /// <summary>外貨ID の見出し</summary>
        public const string IdCaption = "外貨ID";
        /// <summary>外貨コード の見出し</summary>
        public const string CodeCaption = "外貨コード";
        /// <summary>外貨コード の長さの制限</summary>
        public const int CodeLength = 3;
        /// <summary>外貨名 の見出し</summary>
        public const string NameCaption = "外貨名";
        /// <summary>外貨名 の長さの制限</summary>
        public const int NameLength = 40;
        /// <summary>外貨名ﾌﾘｶﾞﾅ の見出し</summary>
        public const string KanaCaption = "外貨名ﾌﾘｶﾞﾅ";
        /// <summary>外貨名ﾌﾘｶﾞﾅ の長さの制限</summary>
        public const int KanaLength = 5;
        /// <summary>ISO通貨コード の見出し</summary>
        public const string ISOCurrencyCodeCaption = "ISO通貨コード";
        /// <summary>ISO通貨コード の長さの制限</summary>
        public const int ISOCurrencyCodeLength = 3;
        /// <summary>小数点以下の桁数 の見出し</summary>
        public const string DecimalPlacesCaption = "小数点以下の桁数";
        /// <summary>企業別ID の見出し</summary>
        public const string OrgIdCaption = "企業別ID";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Written only by Validate and read only by GetInvalidMessage; empty until a failing
        /// Validate call fills it.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>外貨ID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>外貨コード</summary>
        [ToStringParameter]
        public string Code { get; set; } = string.Empty;

        /// <summary>外貨名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>外貨名ﾌﾘｶﾞﾅ</summary>
        public string Kana { get; set; } = string.Empty;

        /// <summary>ISO通貨コード</summary>
        public string ISOCurrencyCode { get; set; } = string.Empty;

        /// <summary>小数点以下の桁数</summary>
        public short DecimalPlaces { get; set; }

        /// <summary>企業別ID</summary>
        public int OrgId { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Joins the master name, Code and Name with single spaces: with Code "ABC" and Name
            // "X" the result is the master name followed by " ABC X". Empty parts still leave
            // their spaces.
            get { return MasterName + " " + Code + " " + Name; }
        }

        /// <summary>外貨IDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Compares id against 0 and labels any failure with IdCaption.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>外貨コードを検証します。</summary>
        public static bool ValidateCode(string code, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // If a check throws, the later ones in the lambda do not run, so a null code is
                // reported only as null.
                EntityValidator.CheckNull(code, CodeCaption, tag);
                EntityValidator.CheckEmpty(code, CodeCaption, tag);
                // CodeLength is 3 for this master, against 4 for 資金繰り項目.
                EntityValidator.CheckLength(code, CodeLength, CodeCaption, tag);
                EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
            });
        }

        /// <summary>外貨名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>外貨名ﾌﾘｶﾞﾅを検証します。</summary>
        public static bool ValidateKana(string kana, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Kana gets no CheckEmpty, so an empty Kana is not rejected by the checks in this
                // lambda, while a null Kana still is.
                EntityValidator.CheckNull(kana, KanaCaption, tag);
                // KanaLength is 5.
                EntityValidator.CheckLength(kana, KanaLength, KanaCaption, tag);
                EntityValidator.CheckHarfCharacters(kana, KanaCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            // Cleared first so that a passing call does not keep an earlier failure's text.
            m_InvalidMessage = string.Empty;
            // Each check has its own try, so every failing field adds its own line, and the
            // field's value goes in as the tag. If Code and Kana both throw, the message has two
            // lines and Validate returns false.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateCode(this.Code, true, this.Code); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateKana(this.Kana, true, this.Kana); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            if (error.Length > 0)
            {
                // Only a failing run stores the text; a passing run keeps the empty string set
                // above.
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
        public new BEForeignCurrency Clone()
        {
            // The cast narrows the serializer copy to this type, and new hides the base Clone.
            return (BEForeignCurrency)base.CloneBySerializer();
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
