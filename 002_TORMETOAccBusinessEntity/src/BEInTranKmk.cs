/*
 * Represents one internal-transaction elimination account record, holding its ID, the main account
 * ID, an update timestamp and an account lock setting. The public static Validate methods hold the
 * rule for each item. BEInTranKmkCondition reuses them, so tightening one here also tightens the
 * condition. Validate calls each rule with throwOnError true inside its own try block, so one
 * failing item does not stop the others from being checked. It joins the raw exception messages
 * line by line into the text that GetInvalidMessage returns.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    /// 内部取引消去科目エンティティクラスです｡
    /// </summary>
    [Serializable()]
    public class BEInTranKmk : BusinessEntityBase, System.ICloneable, IMasterIntId
    {
        /// <summary>
        /// 科目権限ロックの項目名
        /// </summary>
        public const string KmkLockTypeCaption = "科目権限ロック";

        #region フィールド定義

        /// <summary>
        /// 物理テーブル名
        /// </summary>
        public const string PhysicalTableName = "InTranKmk";

        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "内部取引消去科目";

        /// <summary>
        /// ＩＤの項目名
        /// </summary>
        public const string IdCaption = "ID";
        /// <summary>
        /// Backing field for Id; no constructor here sets it, so a new instance carries 0 until it
        /// is assigned.
        /// </summary>
        private int m_Id;

        /// <summary>
        /// 主科目ＩＤの項目名
        /// </summary>
        public const string KmkIdCaption = "主科目ID";
        private int m_KmkId;

        /// <summary>
        /// 更新日付時間の項目名
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>
        /// Holds the default DateTime until assigned; the UpdateTime rule applies only CheckNull,
        /// so this class enforces no date range.
        /// </summary>
        private DateTime m_UpdateTime;

        #endregion

        #region フィールド定義(プロパティに付随していないフィールド定義)

        /// <summary>
        /// Holds the text from the most recent Validate call, one line per failing item, and is
        /// cleared at every call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ定義

        /// <summary>
        /// 科目権限ロック
        /// </summary>
        public MasterLockType KmkLockType { get; set; }

        #endregion

        #region 静的メソッド

        /// <summary>
        /// ＩＤを検証します｡
        /// </summary>
        /// <param name="id">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // Both checks name the item with IdCaption. BEInTranKmkCondition forwards to this
            // rule, so its bound also governs the condition's Id and every element of its
            // IdCollection.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // NULLチェック
                EntityValidator.CheckNull(id, IdCaption, tag);
                // 境界チェック
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 主科目ＩＤを検証します｡
        /// </summary>
        /// <param name="kmkId">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            // Same shape as ValidateId but captioned with KmkIdCaption; the condition class
            // forwards both single values and list elements here.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // NULLチェック
                EntityValidator.CheckNull(kmkId, KmkIdCaption, tag);
                // 境界チェック
                EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 更新日付時間を検証します｡
        /// </summary>
        /// <param name="updateTime">検証対象</param>
        /// <param name="throwOnError">エラー時に例外をスローするかどうか</param>
        /// <param name="tag">タグ情報</param>
        /// <returns>チェック結果(true=正常／false=異常)</returns>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // NULLチェック
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }

        /// <summary>
        /// マスタロックの検証を行います。
        /// </summary>
        /// <param name="kmkLockType">マスタロック</param>
        /// <param name="throwOnError">検証失敗に例外をスローするかどうか</param>
        /// <param name="tag">エラー対象に渡す追加情報</param>
        /// <returns>True/False</returns>
        /// <exception cref="TormetoBEException">不正なマスタロックが指定された時</exception>
        public static bool ValidateKmkLockType(MasterLockType kmkLockType, bool throwOnError, object tag)
        {
            // Only checks that the value is a defined MasterLockType member; the auto-property
            // starts at the enum's zero value.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型の有効値であるか(科目権限ロック)
                EntityValidator.CheckEnum(kmkLockType, typeof(MasterLockType), KmkLockTypeCaption, tag);
            });
        }

        #endregion

        #region メソッド

        /// <summary>
        /// エンティティの情報が有効であるかを確認します｡
        /// </summary>
        /// <returns>有効性を表す値(True=可／False=無)</returns>
        public bool Validate()
        {
            // Each item gets its own try, so four bad items give four lines, in the order Id,
            // KmkId, UpdateTime, KmkLockType.
            StringBuilder invalidMessage = new StringBuilder();
            m_InvalidMessage = string.Empty;
            try
            {
                // The checked value is also passed as the tag, unlike the report and name
                // condition classes, which pass null.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException ex)
            {
                // Uses the exception's own message rather than MessageTool formatting, and
                // AppendLine adds a line break after each message.
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkId(this.KmkId, true, this.KmkId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }
            try
            {
                ValidateKmkLockType(this.KmkLockType, true, this.KmkLockType);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            // Any appended line makes the length non-zero, so a single failing item is enough to
            // return false.
            if (invalidMessage.Length > 0)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// ＩＤを取得／設定します。
        /// </summary>
        [ToStringParameter()]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 主科目ＩＤを取得／設定します。
        /// </summary>
        [ToStringParameter()]
        public int KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }

        /// <summary>
        /// 更新日付時間を取得／設定します。
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// 無効時のメッセージを取得します。
        /// </summary>
        /// <returns>無効時のメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// ターゲットオブジェクトに自身をコピーします。
        /// </summary>
        /// <param name="obj">ターゲットオブジェクト</param>
        public void CopyTo(BEInTranKmk obj)
        {
            // Typed wrapper; all copying is done by the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製を生成します。
        /// </summary>
        /// <returns>複製</returns>
        public new BEInTranKmk Clone()
        {
            // The cast succeeds only while the base returns an instance of this class.
            return (BEInTranKmk)base.Clone();
        }

        /// <summary>
        /// エンティティの表示名(マスタ名)を取得します。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result always equals MasterName; the StringBuilder holds only that one
                // constant.
                StringBuilder displayEntity = new StringBuilder();

                displayEntity.Append(MasterName);
                return displayEntity.ToString();
            }
        }

        #endregion
    }
}
