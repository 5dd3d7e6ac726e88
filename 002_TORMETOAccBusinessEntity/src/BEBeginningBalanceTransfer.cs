/*
 * Defines the data used to calculate balance carry-forward transfers, plus the filter for looking
 * them up. The shared base holds the transfer flag and three amounts. A parent entry adds an
 * account ID and a list of children, and each child adds three more IDs. A separate condition type
 * holds the transfer type and the source and destination IDs. A result type wraps a list of parent
 * entries with a CanTransfer flag. Every Validate method calls static checkers with throwOnError
 * true, catches each TormetoBEException, and joins the messages line by line for
 * GetInvalidMessage. Only IDs and the transfer type are checked: amounts and Children are not.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 繰越処理画面での計算用データ構造です
    /// </summary>
    public class BEBeginningBalanceTransferBase : TORMETO.BaseFramework.BusinessEntityBase
    {
        /// <summary>
        /// 「振替可能」のラベルです
        /// </summary>
        public const string CanTransferCaption = "振替可能";
        /// <summary>
        /// 「振替元金額」のラベルです
        /// </summary>
        public const string SourceMoneyCaption = "振替元金額";
        /// <summary>
        /// 「振替先金額」のラベルです
        /// </summary>
        public const string DestinationMoneyCaption = "振替先金額";
        /// <summary>
        /// 「振替後金額」のラベルです
        /// </summary>
        public const string AfterTransferMoneyCaption = "振替後金額";
        /// <summary>
        /// 振替可能かどうかを取得.設定します。
        /// </summary>
        public bool CanTransfer { get; set; }
        /// <summary>
        /// 振替元金額を取得.設定します。
        /// </summary>
        public decimal SourceMoney { get; set; }
        /// <summary>
        /// 振替先金額を取得.設定します。
        /// </summary>
        public decimal DestinationMoney { get; set; }
        /// <summary>
        /// 振替後金額を取得.設定します。
        /// </summary>
        public decimal AfterTransferMoney { get; set; }
    }
    /// <summary>
    /// 繰越処理画面での計算用データ構造です
    /// </summary>
    public class BEBeginningBalanceTransfer : BEBeginningBalanceTransferBase, TORMETO.BaseFramework.IBusinessEntityBase
    {
        /// <summary>
        /// 「科目ID」のラベルです
        /// </summary>
        public const string KmkIdCaption = "科目ID";
        /// <summary>
        /// 科目IDを取得.設定します。
        /// </summary>
        public int KmkId { get; set; }
        /// <summary>
        /// 取得または設定します。
        /// 振替先の情報リストです。
        /// </summary>
        /// <remarks>
        /// 1対1の場合にはList要素数を1としてください。
        /// 1対多の場合は振替先の数だけ要素を追加してください
        /// 多対1の場合は非サポートとします
        ///  多対多も非サポートとします。
        /// </remarks>
        public List<BEBeginningBalanceTransferChild> Children { get; set; }

        /// <summary>
        /// 科目IDの検証をします。
        /// </summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, Object tag)
        {
            // ValidateItemHelper, inherited from the base class, runs the delegate. Validate below
            // passes true and catches TormetoBEException, so on that path a failure arrives as an
            // exception.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // Uses 0 as the bound for CheckGreater, whereas the condition type's source and
                // destination checks use 1.
                BaseFramework.EntityValidator.CheckGreater(kmkId, 0, KmkIdCaption, tag);
            }
              );
        }
        #region Interface IBusinessEntityBaseのメンバ
        #region メンバ変数
        /// <summary>
        /// Each instance keeps its own message. It is overwritten on every Validate call and
        /// returned by GetInvalidMessage.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region Interface IBusinessEntityBaseメソッド
        /// <summary>
        /// すべてのプロパティが正しいかチェックし、不正があったらfalseを返す。
        /// </summary>
        /// <returns>
        /// true : バリデート成功。
        /// false : バリデート失敗。
        /// </returns>
        public bool Validate()
        {
            StringBuilder stb = new StringBuilder();
            // Clears the result of any earlier call, so a fixed entry no longer reports an old
            // error.
            this.m_InvalidMessage = string.Empty;

            // The ID value itself is passed as the tag. Children is not validated here, so each
            // child needs its own Validate call.
            try { ValidateKmkId(this.KmkId, true, this.KmkId); }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }

            // The StringBuilder holds text only if the KmkId check failed. That text becomes the
            // stored message.
            if (0 < stb.Length)
            {
                this.m_InvalidMessage = stb.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {

            // Returns an empty string until a Validate call has failed.
            return this.m_InvalidMessage;
        }

        #endregion
        #endregion

    }
    /// <summary>
    /// 繰越処理画面での計算用データ構造です
    /// </summary>
    public class BEBeginningBalanceTransferChild : BEBeginningBalanceTransferBase, TORMETO.BaseFramework.IBusinessEntityBase
    {
        /// <summary>
        /// 「補助科目ID」のラベルです
        /// </summary>
        public const string HojoIdCaption = "補助科目ID";
        /// <summary>
        /// 「会計区分ID」のラベルです
        /// </summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        /// <summary>
        /// 「事業ID」のラベルです
        /// </summary>
        public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);
        /// <summary>
        /// 補助科目IDを取得.設定します。
        /// </summary>
        public int HojoId { get; set; }
        /// <summary>
        /// 会計区分IDを取得.設定します。
        /// </summary>
        public int MgrId { get; set; }
        /// <summary>
        /// 事業IDを取得.設定します。
        /// </summary>
        public int BuId { get; set; }
        #region Validate系メソッド
        /// <summary>
        /// 補助科目IDの検証をします。
        /// </summary>
        /// <param name="hojoId">補助科目ID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, Object tag)
        {
            // Same pattern as the parent's ValidateKmkId, with 0 as the bound and HojoIdCaption as
            // the label.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                BaseFramework.EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag);
            }
              );
        }
        /// <summary>
        /// 会計区分IDの検証をします。
        /// </summary>
        /// <param name="mgrId">会計区分ID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, Object tag)
        {
            // MgrIdCaption is built at type initialisation from TermTool.会計区分, so this label
            // follows that term.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                BaseFramework.EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            }
              );
        }
        /// <summary>
        /// 事業IDの検証をします。
        /// </summary>
        /// <param name="buId">事業ID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, Object tag)
        {
            // BuIdCaption is built from TermTool.事業 in the same way as MgrIdCaption.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                BaseFramework.EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            }
              );
        }
        #endregion

        #region Interface IBusinessEntityBaseのメンバ
        #region メンバ変数
        /// <summary>
        /// Separate from the parent's message. A child's errors stay on the child and are not
        /// copied to its parent.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region Interface IBusinessEntityBaseメソッド
        /// <summary>
        /// すべてのプロパティが正しいかチェックし、不正があったらfalseを返す。
        /// </summary>
        /// <returns>
        /// true : バリデート成功。
        /// false : バリデート失敗。
        /// </returns>
        public bool Validate()
        {
            StringBuilder stb = new StringBuilder();
            this.m_InvalidMessage = string.Empty;
            // Checks run in the order MgrId, BuId, HojoId. Each has its own try block, so all
            // failures are collected, one line each, instead of stopping at the first.
            try { ValidateMgrId(this.MgrId, true, this.MgrId); }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }
            try { ValidateBuId(this.BuId, true, this.BuId); }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }
            try { ValidateHojoId(this.HojoId, true, this.HojoId); }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }


            // Fails if any of the three checks added a line, and keeps all those lines as the
            // message.
            if (0 < stb.Length)
            {
                this.m_InvalidMessage = stb.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {

            // Returns an empty string until a Validate call has failed.
            return this.m_InvalidMessage;
        }

        #endregion
        #endregion
    }
    /// <summary>
    /// 繰越処理画面での検索条件書式の検査機能を実装したBusinessEntityです。
    /// </summary>
    public class BEBeginningBalanceTransferCondition : BaseFramework.BusinessEntityBase, BaseFramework.IBusinessEntityBase
    {
        /// <summary>
        /// 「振替種別」のラベルです
        /// </summary>
        public const string TransferTypeCaption = "振替種別";
        /// <summary>
        /// 「振替元マスターID」のラベルです
        /// </summary>
        public const string SourceIdCaption = "振替元マスターID";
        /// <summary>
        /// 「振替先マスターID」のラベルです
        /// </summary>
        public const string DestinationIdCaption = "振替先マスターID";
        /// <summary>
        /// 取得または設定します。
        /// 繰越情報種別。
        /// </summary>
        public BeginningBalanceTransferType TransferType { get; set; }
        /// <summary>
        /// 取得または設定します。
        /// 振替元のIDです。
        /// 種別が科目の場合には科目ID。事業の場合には事業ID。区分の場合には区分IDを指定してください。
        /// </summary>
        public int SourceId { get; set; }
        /// <summary>
        /// 取得または設定します。
        /// 振替先のIDです。
        /// 種別が科目の場合には科目ID。事業の場合には事業ID。区分の場合には区分IDを指定してください。
        /// </summary>
        public int DestinationId { get; set; }
        /// <summary>
        ///  <see cref="BEBeginningBalanceTransferCondition"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        public BEBeginningBalanceTransferCondition()
        {
            // Defaults the transfer type to Bu, so a new condition already holds a real enum value
            // for ValidateTransferType. SourceId and DestinationId stay 0.
            this.TransferType = BeginningBalanceTransferType.Bu;
        }
        #region Validate系メソッド
        /// <summary>
        /// 振替種別の検証をします。
        /// </summary>
        /// <param name="type">振替種別</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateTransferType(BeginningBalanceTransferType type, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // Rejects values outside BeginningBalanceTransferType, for example an integer cast
                // to the enum that no member defines.
                BaseFramework.EntityValidator.CheckEnum(type, typeof(BeginningBalanceTransferType), TransferTypeCaption, tag);
            }
              );
        }
        /// <summary>
        /// 振替元マスターIDの検証をします。
        /// </summary>
        /// <param name="sourceId">振替元マスターID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateSourceId(int sourceId, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // Uses 1 as the bound, unlike the 0 used for the entity IDs, so the default
                // SourceId of 0 is reported by Validate.
                BaseFramework.EntityValidator.CheckGreater(sourceId, 1, SourceIdCaption, tag);
            }
              );
        }
        /// <summary>
        /// 振替先マスターIDの検証をします。
        /// </summary>
        /// <param name="destinationId">振替先マスターID</param>
        /// <param name="throwOnError">検証失敗時の動作を指定します。</param>
        /// <param name="tag">任意のオブジェクト</param>
        /// <returns>検証結果</returns>
        public static bool ValidateDestinationId(int destinationId, bool throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // Same bound of 1 as SourceId, so a condition left with DestinationId 0 produces a
                // message.
                BaseFramework.EntityValidator.CheckGreater(destinationId, 1, DestinationIdCaption, tag);
            }
              );
        }
        #endregion

        #region Interface IBusinessEntityBaseのメンバ
        #region メンバ変数
        /// <summary>
        /// The condition's own message, overwritten on every Validate call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region Interface IBusinessEntityBaseメソッド
        /// <summary>
        /// すべてのプロパティが正しいかチェックし、不正があったらfalseを返す。
        /// </summary>
        /// <returns>
        /// true : バリデート成功。
        /// false : バリデート失敗。
        /// </returns>
        public bool Validate()
        {
            StringBuilder stb = new StringBuilder();
            this.m_InvalidMessage = string.Empty;
            // The transfer type is checked first, then SourceId, then DestinationId. Each check is
            // in its own try block, so the message lists every failure.
            try
            {
                ValidateTransferType(this.TransferType, true, this.TransferType);
            }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }
            try { ValidateSourceId(this.SourceId, true, this.SourceId); }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }
            try { ValidateDestinationId(this.DestinationId, true, this.DestinationId); }
            catch (BaseFramework.TormetoBEException ex) { stb.AppendLine(ex.Message); }
            // Any collected line means failure. The lines are stored for GetInvalidMessage.
            if (0 < stb.Length)
            {
                this.m_InvalidMessage = stb.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns an empty string until a Validate call has failed.
            return this.m_InvalidMessage;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// 繰越処理画面の内部情報一覧のデータ構造です。
    /// </summary>
    public class BIBeginningBalanceTransferResult : TORMETO.BaseFramework.BusinessEntityWithLockResult<List<BEBeginningBalanceTransfer>>
    {
        /// <summary>
        /// 振替可能かどうかを取得.設定します。
        /// </summary>
        public bool CanTransfer { get; set; }
    }
}
