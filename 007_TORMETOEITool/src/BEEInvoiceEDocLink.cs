/*
 * Serializable entity for an eDOC link row, holding an id, a link type, a link id, a URL and an
 * update time. It also carries the captions and the URL length limit used in validation. The
 * static Validate methods each check one value through ValidateItemHelper. The instance Validate
 * calls them with throwOnError set to true, catches the framework's TormetoBEException, and
 * collects every message instead of stopping at the first failure. The collected text is kept in
 * m_InvalidMessage and read back through GetInvalidMessage, so it reflects only the most recent
 * Validate call. UpdateTime is not validated.
 */
using TORMETO.BaseFramework;
using System;
using System.Text;

namespace TORMETO.EITool
{
    /// <summary>
    /// eDOC連動ビジネスエンティティクラス
    /// </summary>
    [Serializable()]
    public class BEEInvoiceEDocLink : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        #region ItemName
        /// <summary>
        /// eDOC連動テーブル物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "EInvoiceEDocLink";

        /// <summary>
        /// eDOC連動エンティティ名
        /// </summary>
        public const string MasterName = "eDOC連動";

        /// <summary>
        /// ID の項目名
        /// </summary>
        public const string IdCaption = "ID";

        /// <summary>
        /// リンク種類 の項目名
        /// </summary>
        public const string LinkTypeCaption = "リンク種類";
        /// <summary>
        /// リンクID の項目名
        /// </summary>
        public const string LinkIdCaption = "リンクID";

        /// <summary>
        /// URL の項目名
        /// </summary>
        public const string URLCaption = "URL";

        /// <summary>
        /// URL の最大長
        /// </summary>
        public const int URLLength = 4000;

        /// <summary>
        /// 更新日付時間 の項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        #endregion

        /// <summary>
        /// ID を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public Int32 Id { get; set; }

        /// <summary>
        /// リンク種類 を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public EDocLinkType LinkType { get; set; }

        /// <summary>
        /// EDocLinkType
        /// </summary>
        public enum EDocLinkType
        {
            /// <summary>
            /// リテール請求データ
            /// </summary>
            Invoice = 0,
            /// <summary>
            /// リテール売上等請求データ
            /// </summary>
            SelfBilling = 1
        };

        /// <summary>
        /// リンクID を取得または設定します。
        /// </summary>
        [ToStringParameter()]
        public Int32 LinkId { get; set; }

        /// <summary>
        /// URL を取得または設定します。
        /// </summary>
        public String URL { get; set; }

        /// <summary>
        /// 更新日付時間 を取得または設定します。
        /// </summary>
        public DateTime UpdateTime { get; set; }

        #region Static Helper
        /// <summary>
        /// 無効の状態になっている理由を取得します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // This is empty until Validate finds a problem, and it is reset to empty at the start
            // of every Validate.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 渡されたクラスのプロパティに値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先のクラス</param>
        public void CopyTo(BEEInvoiceEDocLink obj)
        {
            // Casting the argument to BusinessEntityBase selects the base CopyTo instead of
            // calling this overload again.
            this.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>
        /// 現在のクラスの複製を作成します
        /// </summary>
        /// <returns>複製されたクラス</returns>
        public BEEInvoiceEDocLink Clone()
        {
            // The cast succeeds only if base.Clone returns a BEEInvoiceEDocLink instance.
            return (BEEInvoiceEDocLink)base.Clone();
        }
        #endregion

        /// <summary>
        /// ログに表示されるエンティティを取得します
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Only the entity name is appended; no field values appear in this display text.
                StringBuilder sb = new StringBuilder();
                sb.Append(BEEInvoiceEDocLink.MasterName);
                return sb.ToString();
            }
        }

        #region Static Validate
        /// <summary>
        /// ID の値が正しいかどうかを検証します。
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The id is compared against 0, and the Id caption is used in any resulting
                // message.
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// リンク種類 の値が正しいかどうかを検証します。
        /// </summary>
        public static bool ValidateLinkType(EDocLinkType linkType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
            });
        }

        /// <summary>
        /// リンクID の値が正しいかどうかを検証します。
        /// </summary>
        public static bool ValidateLinkId(int linkId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The link id is compared against 1, not against 0 as the Id is.
                EntityValidator.CheckGreater(linkId, 1, LinkIdCaption, tag);
            });
        }

        /// <summary>
        /// URL の値が正しいかどうかを検証します。
        /// </summary>
        public static bool ValidateURL(string uRL, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The URL is checked for null, then for length against URLLength (4000), then for
                // emptiness, in that order.
                EntityValidator.CheckNull(uRL, URLCaption, tag);
                EntityValidator.CheckLength(uRL, URLLength, URLCaption, tag);
                EntityValidator.CheckEmpty(uRL, URLCaption, tag);
            });
        }
        #endregion

        /// <summary>
        /// entityのチェックを行います
        /// </summary>
        /// <returns>entityが正常値であるかを返却する</returns>
        public bool Validate()
        {
            // Each field that fails its check adds one line here.
            StringBuilder messages = new StringBuilder();

            m_InvalidMessage = string.Empty;

            try
            {
                // Each field's own value is passed as the tag argument.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            try
            {
                ValidateLinkType(this.LinkType, true, this.LinkType);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            try
            {
                ValidateLinkId(this.LinkId, true, this.LinkId);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            try
            {
                ValidateURL(this.URL, true, this.URL);
            }
            catch (TORMETO.BaseFramework.TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            // Any caught message makes the entity invalid. The stored text lists the messages in
            // field order: Id, LinkType, LinkId, URL.
            if (0 < messages.Length)
            {
                m_InvalidMessage = messages.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 無効の状態になっている理由
        /// </summary>
        private string m_InvalidMessage = string.Empty;
    }
}
