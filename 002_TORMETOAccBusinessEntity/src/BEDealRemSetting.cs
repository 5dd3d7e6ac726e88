/*
 * Holds one row of the deal remark setting master: ID, priority, item kind, item number, free text
 * and update time. Static Validate* methods wrap individual field rules in ValidateItemHelper. The
 * instance Validate applies the ID, priority and item-kind rules plus a length-only check on Text,
 * joins all failures line by line into m_InvalidMessage, and reports whether none occurred.
 * Setters store values as given, except Text, which becomes a non-null, right-trimmed string.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取引仕訳摘要設定マスタへのアクセスに使用する業務エンティティ
    /// </summary>
    [Serializable]
    public class BEDealRemSetting :
        BusinessEntityBase, ICloneable, IBusinessEntityBase,
        IMasterEntity, IMasterIntId, IEntityUpdateTime
    {
        /// <summary> 物理テーブル名
        /// </summary>
        public const string PhysicalTableName =                 "DealRemSetting";

        /// <summary> マスタ名
        /// </summary>
        public const string MasterName =                        "取引仕訳摘要設定";

        /// <summary> ID の見出し
        /// </summary>
        public const string IdCaption =                         "ID";
        private Int32 m_Id;

        /// <summary> 優先順位 の見出し
        /// </summary>
        public const string PriorityCaption =                   "優先順位";
        /// <summary>
        /// Priority has no initialiser, so a new entity starts at 0.
        /// </summary>
        private Int32 m_Priority;

        /// <summary> 項目種類 の見出し
        /// </summary>
        public const string ItemTypeCaption =                   "項目種類";
        /// <summary>
        /// Defaults to DealRemItemType.None, which is the value CheckEnum sees if the caller never
        /// sets the kind.
        /// </summary>
        private DealRemItemType m_ItemType = DealRemItemType.None;

        /// <summary> 項目番号 の見出し
        /// </summary>
        public const string DealItemSettingNumberCaption =           "項目番号";
        /// <summary>
        /// Not validated anywhere here; any Int32 is accepted.
        /// </summary>
        private Int32 m_DealItemSettingNumber = 0;

        /// <summary> 任意文字列 の見出し
        /// </summary>
        public const string TextCaption =                       "任意文字列";

        /// <summary> 任意文字列 の長さの制限
        /// </summary>
        public const Int32 TextLength =                         256;
        private String m_Text = String.Empty;

        /// <summary> 更新日付時間 の見出し
        /// </summary>
        public const String UpdateTimeCaption =                 "更新日付時間";
        private DateTime m_UpdateTime = DateTime.MinValue;

        #region ValidateMethod
        
        /// <summary>
        /// Static rule checks: with throwOnError true each one throws TormetoBEException on
        /// failure, otherwise it returns the result.
        /// </summary>
        public static Boolean ValidateId
            (Int32 id, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(
                            throwOnError, delegate()
            {
                EntityValidator.CheckGreater(id, 0,                     IdCaption,          tag);
            });
        }

        /// <summary>
        /// Priority is checked with CheckGreater against 0, the same rule as the ID.
        /// </summary>
        public static Boolean ValidatePriority
            (Int32 priority, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(
                            throwOnError, delegate()
            {
                EntityValidator.CheckGreater(priority, 0,               PriorityCaption,      tag);
            });
        }

        /// <summary>
        /// CheckEnum receives the enum type, so the value is checked against DealRemItemType.
        /// </summary>
        public static Boolean ValidateItemType
            (DealRemItemType itemType, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(
                            throwOnError, delegate()
            {
                EntityValidator.CheckEnum(itemType, typeof(DealRemItemType), ItemTypeCaption, tag);
            });
        }

        /// <summary>
        /// Full text rule: null, then maximum length TextLength (256), then empty. Validate does
        /// not call this method.
        /// </summary>
        public static Boolean ValidateText
            (String text, Boolean throwOnError, Object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(
                            throwOnError, delegate()
            {
                EntityValidator.CheckNull(text,                             TextCaption,            tag);
                EntityValidator.CheckLength(text, TextLength,               TextCaption,            tag);
                EntityValidator.CheckEmpty(text,                            TextCaption,            tag);
            });
        }

        #endregion


        #region パブリックメソッド

        /// <summary>
        /// Set only by Validate and reset at the start of each call.
        /// </summary>
        private String m_InvalidMessage = String.Empty;

        /// <summary> コントロールへセットする前にチェックし、エラーメッセージを保持する。
        /// </summary>
        /// <remarks> CSV取込み時使用（入出力の内容をビジネスエンティティへ読み込む際もチェック・保持する）
        /// </remarks>
        /// <returns>チェックOKならTrue</returns>
        public Boolean Validate()
        {
            StringBuilder error = new StringBuilder();

            this.m_InvalidMessage = String.Empty;

            // Each rule has its own try, so every failing field adds a line; the field's current
            // value is passed as the tag.
            try { ValidateId(this.Id,                                       true, this.Id); }               catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidatePriority(this.Priority,                           true, this.Priority); }           catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            try { ValidateItemType(this.ItemType,                           true, this.ItemType); }           catch (TormetoBEException ex) { error.AppendLine(ex.Message); }
            // Text gets only the length check here, so an empty Text passes Validate, although
            // ValidateText would run its empty check. The setter turns null into an empty string,
            // so the value here is never null.
            try { EntityValidator.CheckLength(this.Text, TextLength,        TextCaption, this.Text); }        catch (TormetoBEException ex) { error.AppendLine(ex.Message); }

            if (0 < error.Length)
            {
                this.m_InvalidMessage = error.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns></returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        #endregion

        #region プロパティ実体

        /// <summary> ID プロパティ
        /// </summary>
        [ToStringParameter]
        public Int32 Id
        {
            get { return this.m_Id; }
            set
            {
                this.m_Id = value;
            }
        }

        /// <summary> 優先順位 プロパティ
        /// </summary>
        public Int32 Priority
        {
            get { return this.m_Priority; }
            set
            {
                this.m_Priority = value;
            }
        }

        /// <summary> 項目種類 プロパティ
        /// </summary>
        [ToStringParameter]
        public DealRemItemType ItemType
        {
            get { return this.m_ItemType; }
            set
            {
                this.m_ItemType = value;
            }
        }

        /// <summary> 項目番号 プロパティ
        /// </summary>
        public Int32 DealItemSettingNumber
        {
            get { return this.m_DealItemSettingNumber; }
            set
            {
                this.m_DealItemSettingNumber = value;
            }
        }

        /// <summary> 任意文字列 プロパティ
        /// </summary>
        public String Text
        {
            get { return this.m_Text; }
            set
            {
                // Trailing whitespace is trimmed by TrimEnd with an empty array, so "abc   " is
                // stored as "abc" and counts as 3 characters against TextLength.
                this.m_Text = (value ?? String.Empty).TrimEnd(new Char[]{});
            }
        }

        /// <summary> レコードの更新日付時間 プロパティ
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }

        #endregion


        #region メソッド

        /// <summary> 自分のコピーを作成する
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEDealRemSetting obj)
        {
            // Delegates to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分のクローンを作成する
        /// </summary>
        /// <returns>作成されたクローン</returns>
        public new BEDealRemSetting Clone()
        {
            return (BEDealRemSetting)base.Clone();
        }


        #endregion

        #region インタフェースメンバ

        /// <summary> ユーザーインターフェイスに表示する文字列。
        /// </summary>
        /// <remarks> 代表的な値のみ。空欄もあり得る。このロジックは表示専用。</remarks>
        public String DisplayEntity
        {
            get
            {
                // Returns only the master name and no field values, so every row displays the same
                // text.
                StringBuilder sb = new StringBuilder();

                sb.Append(MasterName);
                return sb.ToString();
            }
        }

        #endregion
    }
}
