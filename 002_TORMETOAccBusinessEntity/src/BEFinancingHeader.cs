/*
 * Holds one cash flow table pattern master record with an Id, a Name, an int Pattern, a Version
 * and an update time. There is no code field, so DisplayEntity and the checks use only the Id and
 * Name. Static ValidateId and ValidateName wrap EntityValidator checks in ValidateItemHelper. The
 * instance Validate runs both, stores their messages in m_InvalidMessage and returns false if any
 * check failed. GetInvalidMessage reads that stored text, and Clone returns a typed
 * serializer-based copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金繰り表パターンマスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEFinancingHeader : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "FinancingHeader";

        /// <summary>マスタ名</summary>
        public const string MasterName = "資金繰り表パターン";

        /// <summary>資金繰り表パターンID の見出し</summary>
        public const string IdCaption = "資金繰り表パターンID";
        /// <summary>資金繰り表パターン名 の見出し</summary>
        public const string NameCaption = "資金繰り表パターン名";
        /// <summary>資金繰り表パターン名 の長さの制限</summary>
        public const int NameLength = 40;
        /// <summary>データパターン の見出し</summary>
        public const string PatternCaption = "データパターン";
        /// <summary>バージョン の見出し</summary>
        public const string VersionCaption = "バージョン";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Written only by Validate, which clears it at the start of every call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>資金繰り表パターンID</summary>
        [ToStringParameter]
        public int Id { get; set; }

        /// <summary>資金繰り表パターン名</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>データパターン</summary>
        public int Pattern { get; set; }

        /// <summary>バージョン</summary>
        public int Version { get; set; }

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Has no code part. For example, Name "月次" gives "資金繰り表パターン 月次", and an empty Name
            // leaves a trailing space.
            get { return MasterName + " " + Name; }
        }

        /// <summary>資金繰り表パターンIDを検証します。</summary>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // id is checked against the bound 0. throwOnError decides, inside
                // ValidateItemHelper, whether a failure throws or returns false.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>資金繰り表パターン名を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Checks null, then emptiness, then the NameLength limit of 40. Unlike the code
                // fields of other masters, there is no CheckHarfCharacters step.
                EntityValidator.CheckNull(name, NameCaption, tag);
                EntityValidator.CheckEmpty(name, NameCaption, tag);
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
            });
        }

        /// <summary>全項目を検証し、誤りを1行ずつ保持します。</summary>
        public bool Validate()
        {
            var error = new StringBuilder();
            // Cleared before checking so an earlier failure's text does not outlive a passing
            // call.
            m_InvalidMessage = string.Empty;
            // The two checks are in separate try blocks, so a bad Id does not stop the Name check.
            // Each caught TormetoBEException message becomes one line.
            try { ValidateId(this.Id, true, this.Id); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Example: Id 0 and Name null give two stored lines and a return value of false. If
            // neither check fails, the method returns true and the message stays empty.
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
            // Returns string.Empty unless the last Validate call found errors.
            return m_InvalidMessage;
        }

        /// <summary>複製(明細も複製します)</summary>
        public new BEFinancingHeader Clone()
        {
            // Casts the base class's serializer-based clone to this type. Callers holding a
            // base-class reference reach the base Clone, because this method uses new rather than
            // override.
            return (BEFinancingHeader)base.CloneBySerializer();
        }

        /// <summary>
        /// Forwards ICloneable callers to the typed Clone above.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
