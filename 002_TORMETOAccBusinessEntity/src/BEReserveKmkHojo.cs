/*
 * Carries one reserved account/sub-account set for an area user: a name, a display order and the
 * list of reserved IDs. Only the name is checked. The static ValidateName runs EntityValidator
 * checks through ValidateItemHelper, and Validate calls it with throwOnError true, catches
 * TormetoBEException and keeps the message in m_InvalidMessage for GetInvalidMessage. AreaUserId,
 * OrderNumber and ReserveIdList are not checked here. Clone goes through the serializer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予約科目・補助マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEReserveKmkHojo : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IEntityUpdateTime
    {
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "ReserveKmkHojo";

        /// <summary>マスタ名</summary>
        public const string MasterName = "予約科目・補助";

        /// <summary>領域ユーザーID の見出し</summary>
        public const string AreaUserIdCaption = "領域ユーザーID";
        /// <summary>名称 の見出し</summary>
        public const string NameCaption = "名称";
        /// <summary>名称 の長さの制限</summary>
        public const int NameLength = 30;
        /// <summary>表示順 の見出し</summary>
        public const string OrderNumberCaption = "表示順";
        /// <summary>予約した科目・補助のID の見出し</summary>
        public const string ReserveIdListCaption = "予約した科目・補助のID";
        /// <summary>更新日付時間 の見出し</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Written only by Validate, which resets it to empty on each run, so read it after calling
        /// Validate.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>領域ユーザーID</summary>
        public int AreaUserId { get; set; }

        /// <summary>名称</summary>
        [ToStringParameter]
        public string Name { get; set; } = string.Empty;

        /// <summary>表示順</summary>
        public short OrderNumber { get; set; }

        /// <summary>予約した科目・補助のID</summary>
        public List<int> ReserveIdList { get; set; } = new List<int>();

        /// <summary>更新日付時間</summary>
        public DateTime UpdateTime { get; set; } = DateTime.MinValue;

        /// <summary>登録、更新、表示に使用する名称</summary>
        public string DisplayEntity
        {
            // Master name, a space, then Name. With the default empty Name, the text ends in that
            // space.
            get { return MasterName + " " + Name; }
        }

        /// <summary>名称を検証します。</summary>
        public static bool ValidateName(string name, bool throwOnError = true, object tag = null)
        {
            // Validate passes throwOnError true and relies on a failure arriving as
            // TormetoBEException.
            return ValidateItemHelper(throwOnError, () =>
            {
                // The checks run in this order: null, then empty, then the 30-character NameLength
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
            // Name also serves as the tag. Exceptions other than TormetoBEException are not caught
            // here.
            try { ValidateName(this.Name, true, this.Name); } catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // With a single check, a failure gives one message line and false; success leaves the
            // message empty and gives true.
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
        public new BEReserveKmkHojo Clone()
        {
            // A typed copy made through CloneBySerializer.
            return (BEReserveKmkHojo)base.CloneBySerializer();
        }

        /// <summary>
        /// Forwards to the typed Clone so both entry points behave alike.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
