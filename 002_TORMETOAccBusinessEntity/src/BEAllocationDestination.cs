/*
 * Represents one allocation destination row: the target accounting division, business and three
 * levels of account ids, a ratio, and the ids of its pattern and source. Each field has a static
 * validator that wraps EntityValidator checks in BusinessEntityBase.ValidateItemHelper. The ratio
 * validator is the exception: it is an instance method, because its allowed range depends on the
 * entity's current KmkId. Validate runs every validator with throwOnError true, catches
 * TormetoBEException from each, and joins the messages one per line, so a single call reports
 * every failing field. The text is kept for GetInvalidMessage until the next Validate.
 */
using System;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using System.Runtime.CompilerServices;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦先情報エンティティクラス。
    /// </summary>
    [Serializable]
    public class BEAllocationDestination : BusinessEntityBase, IMasterEntity
    {
        #region 定数

        /// <summary>
        /// テーブル名
        /// </summary>
        public const string PhysicalTableName = "AllocationDestination";

        /// <summary>
        /// テーブル日本語名
        /// </summary>
        public const string MasterName = "配賦先情報";

        /// <summary>
        /// 最小配賦比率（主科目）
        /// </summary>
        private static readonly decimal MinimumRatioKmk = -999.99M;

        /// <summary>
        /// 最小配賦比率（事業）
        /// </summary>
        private static readonly decimal MinimumRatioBu = -99999999999.99M;

        /// <summary>
        /// 最大配賦比率（主科目）
        /// </summary>
        private static readonly decimal MaxRatioKmk = 9999.99M;

        /// <summary>
        /// 最大配賦比率（事業）
        /// </summary>
        private static readonly decimal MaxRatioBu = 999999999999.99M;

        ///<summary>配賦パターンIDの日本語名</summary>
        public const string AllocationPatternIdCaption = "配賦パターンID";

        ///<summary>配賦元情報IDの日本語名</summary>
        public const string AllocationSourceIdCaption = "配賦元情報ID";

        ///<summary>配賦先会計区分IDの日本語名</summary>
        public const string MgrIdCaption = "配賦先会計区分ID";

        ///<summary>配賦先事業IDの日本語名</summary>
        public const string BuIdCaption = "配賦先事業ID";

        ///<summary>配賦先主科目IDの日本語名</summary>
        public const string KmkIdCaption = "配賦先主科目ID";

        ///<summary>配賦先補助・中科目IDの日本語名</summary>
        public const string HojoIdCaption = "配賦先補助・中科目ID";

        ///<summary>配賦先小科目IDの日本語名</summary>
        public const string ShoIdCaption = "配賦先小科目ID";

        ///<summary>配賦比率の日本語名</summary>
        public const string RatioCaption = "配賦比率";

        #endregion  // 定数

        #region メンバー変数

        /// <summary>
        /// 配賦パターンID
        /// </summary>
        private int m_AllocationPatternId;

        /// <summary>
        /// 配賦元情報ID
        /// </summary>
        private int m_AllocationSourceId;

        /// <summary>
        /// 配賦先会計区分ID
        /// </summary>
        private int m_MgrId;

        /// <summary>
        /// 配賦先事業ID
        /// </summary>
        private int m_BuId;

        /// <summary>
        /// 配賦先主科目ID
        /// </summary>
        private int m_KmkId;

        /// <summary>
        /// 配賦先補助・中科目ID
        /// </summary>
        private int m_HojoId;

        /// <summary>
        /// 配賦先小科目ID
        /// </summary>
        private int m_ShoId;

        /// <summary>
        /// 配賦比率
        /// </summary>
        private decimal m_Ratio;

        /// <summary>
        /// 無効な入力情報へのエラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion  // メンバー変数

        #region バリデート

        /// <summary>
        /// 配賦パターンIDのバリデート
        /// </summary>
        /// <param name="allocationPatternId">配賦パターンID</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public static bool ValidateAllocationPatternId(int allocationPatternId, bool throwOnError, object tag)
        {
            // The check runs inside a lambda so ValidateItemHelper decides from throwOnError
            // whether a failure is thrown or only reported through the returned bool.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(allocationPatternId, 0, AllocationPatternIdCaption, tag);
                });  // BusinessEntityBase.ValidateItemHelper
        }  // ValidateAllocationPatternId()

        /// <summary>
        /// 配賦元情報IDのバリデート
        /// </summary>
        /// <param name="allocationSourceId">配賦元情報ID</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public static bool ValidateAllocationSourceId(int allocationSourceId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(allocationSourceId, 0, AllocationSourceIdCaption, tag);
                });  // BusinessEntityBase.ValidateItemHelper
        }  // ValidateAllocationSourceId()

        /// <summary>
        /// 配賦先会計区分IDのバリデート
        /// </summary>
        /// <param name="mgrId">配賦先会計区分ID</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    // MgrId and BuId are checked against 1, while the pattern, source and
                    // account-level ids are checked against 0.
                    EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag);
                });  // BusinessEntityBase.ValidateItemHelper
        }  // ValidateMgrId()

        /// <summary>
        /// 配賦先事業IDのバリデート
        /// </summary>
        /// <param name="buId">配賦先事業ID</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(buId, 1, BuIdCaption, tag);
                });  // BusinessEntityBase.ValidateItemHelper
        }  // ValidateBuId()

        /// <summary>
        /// 配賦先主科目IDのバリデート
        /// </summary>
        /// <param name="kmkId">配賦先主科目ID</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
                });  // BusinessEntityBase.ValidateItemHelper
        }  // ValidateKmkId()

        /// <summary>
        /// 配賦先補助・中科目IDのバリデート
        /// </summary>
        /// <param name="hojoId">配賦先補助・中科目ID</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
                });  // BusinessEntityBase.ValidateItemHelper
        }  // ValidateHojoId()

        /// <summary>
        /// 配賦先小科目IDのバリデート
        /// </summary>
        /// <param name="shoId">配賦先小科目ID</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () =>
                {
                    EntityValidator.CheckGreater(shoId, 0, ShoIdCaption, tag);
                });  // BusinessEntityBase.ValidateItemHelper
        }  // ValidateShoId()

        /// <summary>
        /// 配賦比率のバリデート
        /// </summary>
        /// <param name="ratio">配賦比率</param>
        /// <param name="throwOnError">エラー時例外発生の有無</param>
        /// <param name="tag">例外時付与データ</param>
        /// <returns>整合性確認結果</returns>
        public bool ValidateRatio(decimal ratio, bool throwOnError, object tag)
        {
            // The range depends on the entity's KmkId rather than on a parameter, so KmkId must be
            // set before this is called. KmkId 0 selects the business bounds, -99999999999.99 to
            // 999999999999.99; any other value selects -999.99 to 9999.99. For example, a ratio of
            // 12000.00 is within range with KmkId 0 but exceeds 9999.99 once KmkId is 7.
            if (0 == this.KmkId)
            {
                // Both branches run the same two-decimal-place check first; only the bound
                // constants differ.
                return BusinessEntityBase.ValidateItemHelper(throwOnError,
                    () =>
                    {
                        // 小数点以下の桁数のチェック
                        EntityValidator.CheckZeroEnd((decimal)ratio, 2, RatioCaption, tag);

                        // 配賦比率の値の範囲
                        EntityValidator.CheckGreater(ratio, MinimumRatioBu, RatioCaption, tag);
                        EntityValidator.CheckLessThan(ratio, MaxRatioBu);
                    });  // BusinessEntityBase.ValidateItemHelper
            }
            else
            {
                return BusinessEntityBase.ValidateItemHelper(throwOnError,
                    () =>
                    {
                        // 小数点以下の桁数のチェック
                        EntityValidator.CheckZeroEnd((decimal)ratio, 2, RatioCaption, tag);

                        // 配賦比率の値の範囲
                        EntityValidator.CheckGreater(ratio, MinimumRatioKmk, RatioCaption, tag);
                        EntityValidator.CheckLessThan(ratio, MaxRatioKmk);
                    });  // BusinessEntityBase.ValidateItemHelper
            }
        }  // ValidateRatio()

        #endregion  // バリデート

        #region IBusinessEntityBase メンバ

        // コメントは IBusinessEntityBase と同一です。
        public bool Validate()
        {
            // Messages are gathered here and stored only at the end, so a failure in one field
            // does not stop the later fields from being checked.
            StringBuilder invalidMessage = new StringBuilder();
            // Clears the previous run's message so a passing run leaves GetInvalidMessage empty.
            this.m_InvalidMessage = string.Empty;

            // Only TormetoBEException is caught. Any other exception type leaves Validate and the
            // stored message is not updated.
            try
            {
                // The value itself is passed as tag, so the exception carries the rejected value.
                ValidateAllocationPatternId(this.AllocationPatternId, true, this.AllocationPatternId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                // Each validator sits in its own try block so one failure does not skip the rest;
                // the order of these blocks is the order of lines in the message.
                ValidateAllocationSourceId(this.AllocationSourceId, true, this.AllocationSourceId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                // For example, an invalid MgrId and an invalid Ratio give a two-line message with
                // the MgrId line first.
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateBuId(this.BuId, true, this.BuId);
            }
            catch (TormetoBEException ex)
            {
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
                ValidateHojoId(this.HojoId, true, this.HojoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                ValidateShoId(this.ShoId, true, this.ShoId);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            try
            {
                // Runs last and picks its range from KmkId as currently set, even when KmkId
                // itself failed the check above.
                ValidateRatio(this.Ratio, true, this.Ratio);
            }
            catch (TormetoBEException ex)
            {
                invalidMessage.AppendLine(ex.Message);
            }

            // AppendLine always adds at least a line break, so a non-zero length means some check
            // failed; the stored text ends with a line break.
            if (invalidMessage.Length > 0)
            {
                this.m_InvalidMessage = invalidMessage.ToString();
                // The collected lines stay readable through GetInvalidMessage after this false
                // result.
                return false;
            }
            else
            {
                return true;
            }
        }  // Validate()

        #endregion  // IBusinessEntityBase メンバ

        #region プロパティ

        /// <summary>
        /// 配賦パターンID
        /// </summary>
        [ToStringParameter]
        public int AllocationPatternId
        {
            get { return this.m_AllocationPatternId; }
            set { this.m_AllocationPatternId = value; }
        }

        /// <summary>
        /// 配賦元情報ID
        /// </summary>
        [ToStringParameter]
        public int AllocationSourceId
        {
            get { return this.m_AllocationSourceId; }
            set { this.m_AllocationSourceId = value; }
        }

        /// <summary>
        /// 配賦先会計区分ID
        /// </summary>
        [ToStringParameter]
        public int MgrId
        {
            get { return this.m_MgrId; }
            set { this.m_MgrId = value; }
        }

        /// <summary>
        /// 配賦先事業ID
        /// </summary>
        [ToStringParameter]
        public int BuId
        {
            get { return this.m_BuId; }
            set { this.m_BuId = value; }
        }

        /// <summary>
        /// 配賦先主科目ID
        /// </summary>
        [ToStringParameter]
        public int KmkId
        {
            // KmkId also decides which ratio range ValidateRatio applies.
            get { return this.m_KmkId; }
            set { this.m_KmkId = value; }
        }

        /// <summary>
        /// 配賦先補助・中科目ID
        /// </summary>
        [ToStringParameter]
        public int HojoId
        {
            get { return this.m_HojoId; }
            set { this.m_HojoId = value; }
        }

        /// <summary>
        /// 配賦先小科目ID
        /// </summary>
        [ToStringParameter]
        public int ShoId
        {
            get { return this.m_ShoId; }
            set { this.m_ShoId = value; }
        }

        /// <summary>
        /// 配賦比率
        /// </summary>
        public decimal Ratio
        {
            get { return this.m_Ratio; }
            set { this.m_Ratio = value; }
        }
        #endregion  // プロパティ

        #region ディープコピー

        #region CopyTo

        /// <summary>
        /// 配賦先情報エンティティの内容を指定されたオブジェクトにコピーします。
        /// </summary>
        /// <param name="obj">対象の配賦先情報エンティティ</param>
        public void CopyTo(BEAllocationDestination obj)
        {
            // Copying is delegated entirely to the base class; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        #endregion // CopyTo

        #region Clone

        /// <summary>
        /// ディープコピーを作成します。
        /// </summary>
        /// <returns>配賦先情報エンティティのディープコピー</returns>
        /// <remarks>目的にあったコピー処理で使用してください。</remarks>
        public new BEAllocationDestination Clone()
        {
            // Uses base.Clone, whereas BEAllocationPattern.Clone uses CloneBySerializer; the cast
            // gives callers the derived type.
            return (BEAllocationDestination)(base.Clone());
        }

        #endregion // Clone

        #endregion // ディープコピー

        #region IBusinessEntityBase メンバ

        /// <summary>
        /// 無効な入力情報へのエラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージを返します。</returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the latest Validate call: empty before any call or after a
            // passing one.
            return this.m_InvalidMessage;
        }

        #endregion  // IBusinessEntityBase メンバ

        #region IMasterEntity メンバ

        /// <summary>
        /// メッセージ表示用の名称を取得する読み取り専用プロパティ。
        /// </summary>
        public string DisplayEntity
        {
            // Always yields the fixed table caption with no row values, unlike the pattern entity,
            // which adds its code and name.
            get { return new StringBuilder(MasterName).ToString(); }
        }

        #endregion  // IMasterEntity メンバ
    }  // クラス BEAllocationDestination
}  // namespace TORMETO.Acc.BusinessEntity
