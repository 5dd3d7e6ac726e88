/*
 * Holds a trial balance header: its ID, name, product type, financial statement layout pattern,
 * data pattern, version and update time. Each static Validate* method checks one field. Five of
 * them default to throwOnError true and a null tag, so a single value can be checked with one
 * argument. The instance Validate runs all seven with throwOnError true and collects each
 * TormetoBEException message as a line for GetInvalidMessage. Copy and clone are passed to
 * BusinessEntityBase.
 */
namespace TORMETO.Acc.BusinessEntity
{
    #region usings
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using TORMETO.BaseFramework;
    #endregion usings

    /// <summary>
    /// 合計残高試算表ヘッダーエンティティクラス
    /// </summary>
    [Serializable]
    public class BETrialBalanceHeader : BusinessEntityBase, IMasterName, IDataPattern, ICloneable
    {
        /// <summary>物理テーブル</summary>
        public const string PhysicalTableName = "TrialBalance";
        /// <summary>エンティティ名</summary>
        public const string MasterName = "試算表ヘッダー";
        /// <summary>試算表ヘッダーIDキャプション</summary>
        public const string IdCaption = "試算表ヘッダーID";
        /// <summary>試算表ヘッダーID</summary>
        private int m_Id;
        /// <summary>試算表ヘッダー名称キャプション</summary>
        public const string NameCaption = "試算表ヘッダー名称";
        /// <summary>試算表ヘッダー名称の長さ</summary>
        public const int NameLength = 40;
        /// <summary>試算表ヘッダー名称</summary>
        private string m_Name = string.Empty;
        /// <summary>製品種別キャプション</summary>
        public const string ProductTypeCaption = "製品種別";
        /// <summary>製品種別</summary>
        private NpcProductType m_ProductType;
        /// <summary>財務諸表レイアウトパターンキャプション</summary>
        public const string LayoutPatternCaption = "財務諸表レイアウトパターン";
        /// <summary>財務諸表レイアウトパターン</summary>
        private AccLayoutPatternType m_LayoutPattern;
        /// <summary>データパターンキャプション</summary>
        public const string PatternCaption = "データパターン";
        /// <summary>データパターン</summary>
        private int m_Pattern;
        /// <summary>データバージョンキャプション</summary>
        public const string VersionCaption = "データバージョン";
        /// <summary>データバージョン</summary>
        private int m_Version;
        /// <summary>更新日付時間キャプション</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>更新日付時間</summary>
        private DateTime m_UpdateTime;

        /// <summary>無効メッセージ領域</summary>
        private string m_InvalidMessage = string.Empty;

        #region 入力チェック
        /// <summary>ID２水準チェック</summary>
        /// <param name="id">試算表ヘッダーID</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns> true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 試算表ヘッダーIDが入力されない場合。
        /// </exception>
        public static bool ValidateId(int id, bool throwOnError = true, object tag = null)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // If CheckNull throws, CheckGreater is not reached. The ID must be above 0, so a
                // new header with ID 0 fails.
                EntityValidator.CheckNull(id, IdCaption, tag);
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>試算表ヘッダー名称の２水準チェック</summary>
        /// <param name="name">名称</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 試算表ヘッダー名称が入力されていない場合、もしくは試算表ヘッダー名称が上限文字数を超える場合。
        /// </exception>
        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // 必須チェック
                EntityValidator.CheckNull(name, NameCaption, tag);
                // 文字数チェック
                EntityValidator.CheckLength(name, NameLength, NameCaption, tag);
                // CheckEmpty runs after the length check, so an overlong name reports its length
                // and never reaches this line. The setter has already trimmed trailing white
                // space, so a name made only of spaces arrives here empty.
                EntityValidator.CheckEmpty(name, NameCaption, tag);
            });
        }

        /// <summary>製品種別の２水準チェック</summary>
        /// <param name="productType">製品種別</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 製品種別が入力されていない場合、もしくは規定値以外が入力された場合。
        /// </exception>
        public static bool ValidateProductType(NpcProductType productType, bool throwOnError = true, object tag = null)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // 必須チェック
                EntityValidator.CheckNull(productType, ProductTypeCaption, tag);
                // CheckEnum rejects a value that is not a defined member of NpcProductType, for
                // example an integer cast to the enum.
                EntityValidator.CheckEnum(productType, typeof(NpcProductType), ProductTypeCaption, tag);
            });
        }

        /// <summary>財務諸表レイアウトパターン２水準チェック</summary>
        /// <param name="layoutPattern">財務諸表レイアウトパターン</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 財務諸表レイアウトパターンが入力されていない場合、もしくは規定値以外が入力された場合。
        /// </exception>
        public static bool ValidateLayoutPattern(AccLayoutPatternType layoutPattern, bool throwOnError = true, object tag = null)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(layoutPattern, LayoutPatternCaption, tag);
                // The layout pattern is held to the same test against the members of
                // AccLayoutPatternType.
                EntityValidator.CheckEnum(layoutPattern, typeof(AccLayoutPatternType), LayoutPatternCaption, tag);
            });
        }

        /// <summary>データパターンの２水準チェック</summary>
        /// <param name="pattern">データパターン</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// データパターンが入力されていない場合。
        /// </exception>
        public static bool ValidatePattern(int pattern, bool throwOnError = true, object tag = null)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // 必須チェック
                EntityValidator.CheckNull(pattern, PatternCaption, tag);
                // The data pattern must be above 0, so a header left at the default 0 fails here.
                EntityValidator.CheckGreater(pattern, 0, PatternCaption, tag);
            });
        }

        /// <summary>データバージョンの２水準チェック</summary>
        /// <param name="version">データバージョン</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// データバージョンが入力されていない場合。
        /// </exception>
        public static bool ValidateVersion(int version, bool throwOnError = true, object tag = null)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // 必須チェック
                EntityValidator.CheckNull(version, VersionCaption, tag);
                // The version follows the same rule as the pattern: 0 or below is rejected.
                EntityValidator.CheckGreater(version, 0, VersionCaption, tag);
            });
        }

        /// <summary>更新日付時間の２水準チェック</summary>
        /// <param name="updateTime">更新日付時間</param>
        /// <param name="throwOnError">例外処理フラグ</param>
        /// <param name="tag">エラータグ</param>
        /// <returns>true : 正常  false : エラー</returns>
        /// <exception cref="TormetoBEException">
        /// 更新日付時間が入力されていない場合。
        /// </exception>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            //２水準チェック
            return ValidateItemHelper(throwOnError, () =>
            {
                // The update time is checked only by CheckNull, with no range check.
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }

        /// <summary>３水準チェック</summary>
        /// <returns>true : 正常  false : エラー</returns>
        public bool Validate()
        {
            // Every failing field adds one line here, so a single call lists all problems at once.
            System.Text.StringBuilder invalidMessage = new System.Text.StringBuilder();

            // Cleared first so that an earlier failure is not reported after a later run that
            // passes.
            m_InvalidMessage = string.Empty;

            //３水準チェック
            try
            {
                // throwOnError is true so that the catch can gather failures, and the value itself
                // is passed as the tag.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                // Each check has its own try, so a bad product type does not stop the checks on
                // layout pattern, pattern, version or update time.
                ValidateProductType(this.ProductType, true, this.ProductType);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }
            try
            {
                ValidateLayoutPattern(this.LayoutPattern, true, this.LayoutPattern);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }
            try
            {
                ValidatePattern(this.Pattern, true, this.Pattern);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateVersion(this.Version, true, this.Version);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            try
            {
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException e)
            {
                invalidMessage.AppendLine(e.Message);
            }

            // Any text marks the header invalid and is kept for GetInvalidMessage.
            if (0 < invalidMessage.Length)
            {
                m_InvalidMessage = invalidMessage.ToString();
                return false;
            }


            // On success m_InvalidMessage stays empty from the reset above.
            return true;
        }
        #endregion

        #region アクセサ
        /// <summary>
        /// 試算表ヘッダーID
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }
        /// <summary>
        /// 試算表ヘッダー名称
        /// </summary>
        [ToStringParameter]
        public string Name
        {
            get { return this.m_Name; }
            // null becomes empty and trailing white space is removed, which is the form
            // ValidateName then measures and tests for emptiness.
            set { this.m_Name = (value ?? string.Empty).TrimEnd(Array.Empty<char>()); }
        }
        /// <summary>
        /// 製品種別
        /// </summary>
        [ToStringParameter]
        public NpcProductType ProductType
        {
            get { return this.m_ProductType; }
            set { this.m_ProductType = value; }
        }
        /// <summary>
        /// 財務諸表レイアウトパターン
        /// </summary>
        public AccLayoutPatternType LayoutPattern
        {
            get { return this.m_LayoutPattern; }
            set { this.m_LayoutPattern = value; }
        }
        /// <summary>
        /// データパターン
        /// </summary>
        public int Pattern
        {
            get { return this.m_Pattern; }
            set { this.m_Pattern = value; }
        }
        /// <summary>
        /// データバージョン
        /// </summary>
        public int Version
        {
            get { return this.m_Version; }
            set { this.m_Version = value; }
        }
        /// <summary>
        /// 更新日付時間
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this.m_UpdateTime; }
            set { this.m_UpdateTime = value; }
        }
        #endregion

        #region コンストラクタ
        #endregion

        #region ユーティリティメソッド
        /// <summary>無効メッセージを取得する</summary>
        public string GetInvalidMessage()
        {
            // Returns the text from the most recent Validate: empty before any call or after a
            // pass, otherwise one line for each failed check.
            return m_InvalidMessage;
        }

        /// <summary>情報をコピーする</summary>
        /// <param name="obj">複写先</param>
        public void CopyTo(BETrialBalanceHeader obj)
        {
            // The cast selects the base class overload, which does all the copying.
            base.CopyTo((BusinessEntityBase)obj);
        }

        /// <summary>インスタンスの複製を行う</summary>
        /// <returns>インスタンスを複製した結果を返す</returns>
        new public BETrialBalanceHeader Clone()
        {
            // new hides the base Clone and returns the derived type. The cast throws
            // InvalidCastException if base.Clone yields another type.
            return (BETrialBalanceHeader)base.Clone();
        }

        /// <summary>マスタの表示名の取得</summary>
        public string DisplayEntity
        {
            get
            {
                // Always yields just MasterName; the builder adds nothing else.
                System.Text.StringBuilder displayName = new System.Text.StringBuilder();

                displayName.Append(MasterName);

                return displayName.ToString();
            }
        }
        #endregion
    }
}
