/*
 * Holds one beginning-balance record: a BeginningBalanceType, the MgrId, BuId, KmkId and HojoId it
 * belongs to, a debit or credit side, an amount, an update time and three lock types. Each static
 * ValidateXxx method wraps one EntityValidator check in BusinessEntityBase.ValidateItemHelper, so
 * other classes can run a single rule on its own. The condition classes reuse
 * ValidateBeginningBalanceType, ValidateKmkId and ValidateHojoId this way. Validate runs all seven
 * rules with throwOnError true and collects the exception messages into m_InvalidMessage.
 * GetInvalidMessage only reflects the latest Validate run. Clone and CopyTo hand the work to the
 * base class and only narrow the type.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 期首残高情報
    /// </summary>
    [Serializable]
    public class BEBeginningBalance : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IBuMasterLock, IKmkMasterLock, IMgrMasterLock
    {
        #region 定数
        /// <summary>マスター名</summary>
        public const string MasterName = "期首残高";
        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "BeginningBalance";
        /// <summary>残高区分の項目名</summary>
        public const string BeginningBalanceTypeCaption = "残高区分";
        /// <summary>主科目IDの項目名</summary>
        public const string KmkIdCaption = "主科目ID";
        /// <summary>補助IDの項目名</summary>
        public const string HojoIdCaption = "補助ID";
        /// <summary>貸借区分の項目名</summary>
        public const string DrCrModeCaption = "貸借区分";
        /// <summary>期首残高の項目名</summary>
        public const string MoneyCaption = "期首残高";
        /// <summary>更新日付時間の項目名</summary>
        public const string UpdateTimeCaption = "更新日付時間";
        /// <summary>会計区分IDの項目名</summary>
        public static readonly string MgrIdCaption = string.Format("{0}ID", TermTool.会計区分);
        /// <summary>事業IDの項目名</summary>
        public static readonly string BuIdCaption = string.Format("{0}ID", TermTool.事業);
        #endregion

        #region 列挙体定義
        /// <summary>
        /// 残高区分
        /// </summary>
        [ToStringParameter]
        public BeginningBalanceType BeginningBalanceType { get; set; }
        #endregion

        #region プロパティ
        /// <summary>会計区分ユニークキー</summary>
        [ToStringParameter]
        public int MgrId { get; set; }
        /// <summary>科目ID</summary>
        [ToStringParameter]
        public int KmkId { get; set; }
        /// <summary>主科目ユニークキー</summary>
        [ToStringParameter]
        public int BuId { get; set; }
        /// <summary>補助ID</summary>
        [ToStringParameter]
        public int HojoId { get; set; }
        /// <summary>貸借区分列挙体</summary>
        [ToStringParameter]
        public DrCrMode DrCrMode
        {
            get
            {
                return this.m_DrCrMode;
            }
            set
            {
                // The setter does no checking, so a value such as DrCrMode.None is only caught
                // when Validate or ValidateDrCrMode runs.
                this.m_DrCrMode = value;
            }
        }
        /// <summary>期首残高</summary>
        [ToStringParameter]
        public decimal Money { get; set; }
        /// <summary>更新日付・時間</summary>
        [ToStringParameter]
        public DateTime UpdateTime { get; set; }
        #endregion

        #region Validate関連
        /// <summary>
        /// 残高区分列挙体の検証をおこなう
        /// </summary>
        /// <param name="type">残高区分</param>
        /// <param name="throwOnError">trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        /// <returns>エラーが発生したらfalseを返す。エラーがなければtrueを返す</returns>
        /// <exception cref="TormetoBEException"></exception>
        public static bool ValidateBeginningBalanceType(BeginningBalanceType type, bool throwOnError, object tag)
        {
            // ValidateItemHelper decides the outcome: with throwOnError true the
            // TormetoBEException reaches the caller, with false only the return value reports the
            // failure.
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () => EntityValidator.CheckEnum(type,
                typeof(BeginningBalanceType),
                BeginningBalanceTypeCaption,
                tag));

        }

        /// <summary>会計区分IDの検証をおこなう</summary>
        /// <param name
        /// ="mgrId">会計区分ID</param>
        /// <param name="
        /// throwOnError">trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        /// <returns>エラーが発生したらfalseを返す。エラーがなければtrueを返す</returns>
        public static bool ValidateMgrId(int mgrId, bool throwOnError, object tag)
        {
            // The lower bound passed to CheckGreater is 1 here, while BuId and HojoId pass 0. The
            // exact comparison is decided inside EntityValidator, so the bound is the only thing
            // that differs between these rules.
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () => EntityValidator.CheckGreater(mgrId, 1, MgrIdCaption, tag));
        }

        /// <summary>科目IDの検証をおこなう</summary>
        /// <param name="kmkId">科目ID</param>
        /// <param name="throwOnError">trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        /// <returns>エラーが発生したらfalseを返す。エラーがなければtrueを返す</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            // KmkId uses the same bound of 1 as MgrId. BEBeginningBalanceCondition and
            // BEBeginningBalanceReportListCondition also call this rule for their kmk ids, so
            // changing the bound changes their validation too.
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () => EntityValidator.CheckGreater(kmkId, 1, KmkIdCaption, tag));
        }

        /// <summary>事業IDの検証をおこなう</summary>
        /// <param name="buId">事業ID</param>
        /// <param name="throwOnError">trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        /// <returns>エラーが発生したらfalseを返す。エラーがなければtrueを返す</returns>
        public static bool ValidateBuId(int buId, bool throwOnError, object tag)
        {
            // The caption comes from BuIdCaption, which is built from TermTool when the type is
            // initialized, so the message wording follows that term rather than a fixed string.
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () => EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag));
        }


        /// <summary>補助IDの検証をおこなう</summary>
        /// <param name="hojoId">補助ID</param>
        /// <param name="throwOnError">trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        /// <returns>エラーが発生したらfalseを返す。エラーがなければtrueを返す</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            // The bound is 0, as for BuId. Both condition classes call this rule for their hojo
            // ids, and the list condition calls it even for a hojo id of 0.
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () => EntityValidator.CheckGreater(hojoId, 0, HojoIdCaption, tag));
        }

        /// <summary>貸借区分列挙体の検証をおこなう</summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="throwOnError">trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        /// <returns>エラーが発生したらfalseを返す。エラーがなければtrueを返す</returns>
        /// <exception cref="TormetoBEException"></exception>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // Two checks share one lambda, so the caller gets at most one failure from this
            // method.
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The enum check runs first. If it throws, the None test below is not reached,
                    // so one bad value produces one message.
                    EntityValidator.CheckEnum(drCrMode,
                        typeof(DrCrMode),
                        DrCrModeCaption,
                        tag);

                    // None is refused separately by throwing inside the lambda, so it reaches
                    // ValidateItemHelper the same way the EntityValidator failures do. The caption
                    // and tag are the same ones the enum check receives.
                    if (drCrMode == DrCrMode.None)
                        throw new TormetoBEEnumException(
                            DrCrModeCaption,
                            string.Format("{0}にDrCrMode.None(指定なし)を設定することはできません。", DrCrModeCaption),
                            tag);
                });
        }

        /// <summary>期首残高の検証をおこなう</summary>
        /// <param name="money">期首残</param>
        /// <param name="throwOnError">trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        /// <returns>エラーが発生したらfalseを返す。エラーがなければtrueを返す</returns>
        public static bool ValidateMoney(decimal money, bool throwOnError, object tag)
        {
            // CheckZeroEnd receives the amount, the argument 0 and the caption. Which amounts it
            // accepts is decided there, not in this class.
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () => EntityValidator.CheckZeroEnd(money, 0, MoneyCaption, tag));
        }

        #endregion

        /// <summary>
        /// エラーメッセージの内容を返却する
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns the text from the latest Validate run. It is empty before any run and after
            // a passing run; otherwise it holds one line per failed field.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// Clone and Copy the target class.
        /// コピー先の参照先は同一。
        /// </summary>
        /// <param name="obj">Destination of copy.</param>
        public void CopyTo(BEBeginningBalance obj)
        {
            // The whole copy is done by BusinessEntityBase.CopyTo; this overload only fixes the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// plone Target clone.
        /// コピー先の参照先は同一。
        /// </summary>
        public new BEBeginningBalance Clone()
        {
            // Hides the base Clone with new so that callers get a typed result. The cast relies on
            // base.Clone returning an object of this runtime type.
            return (BEBeginningBalance)base.Clone();
        }

        /// <summary>独自でValidateメソッドで使用する文字列</summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// Starting at Dr means an instance created without setting DrCrMode does not fail the None
        /// rule in ValidateDrCrMode.
        /// </summary>
        private DrCrMode m_DrCrMode = DrCrMode.Dr;

        #region IMasterEntity メンバ

        /// <summary>
        /// DisplayEntity
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // Returns the same MasterName constant for every instance, whatever the field
                // values are.
                return MasterName;
            }
        }

        /// <summary>
        /// Validateをおこなう
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            // A new builder is made on each call, and its length alone decides the result at the
            // end.
            StringBuilder invalidBuilder = new StringBuilder();
            // Cleared first so that a message from an earlier failed run does not survive a later
            // passing run.
            this.m_InvalidMessage = string.Empty;

            // Each field has its own try, so every failing field adds one line to the message
            // instead of stopping at the first. Only TormetoBEException is caught; any other
            // exception leaves Validate.
            try
            {
                // Each field's own value is passed as the tag, here and in every block below. The
                // value that failed is therefore what the rule receives as its tag.
                ValidateBeginningBalanceType(BeginningBalanceType, true, BeginningBalanceType);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            try
            {
                // The message lines follow the order of these blocks, not the order of the
                // properties: the kmk line comes before the mgr line, for example.
                ValidateKmkId(KmkId, true, KmkId);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            try
            {
                ValidateMgrId(MgrId, true, MgrId);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            try
            {
                ValidateBuId(BuId, true, BuId);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            try
            {
                ValidateHojoId(HojoId, true, HojoId);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            try
            {
                // Reads the property, which returns m_DrCrMode, so an instance that was never set
                // is checked as Dr.
                ValidateDrCrMode(this.DrCrMode, true, DrCrMode);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            try
            {
                // Money is checked last, so its message, if any, is the final line.
                ValidateMoney(Money, true, Money);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }


            // Example: if the kmk and DrCrMode rules both throw, m_InvalidMessage holds their two
            // messages, each ending in a newline, and the result is false.
            if (0 < invalidBuilder.Length)
            {
                this.m_InvalidMessage = invalidBuilder.ToString();
                return false;
            }
            // Reached only when no rule threw a TormetoBEException.
            return true;
        }

        #endregion

        /// <summary>事業ロック種別</summary>
        public MasterLockType BuLockType { get; set; }

        /// <summary>科目ロック種別</summary>
        public MasterLockType KmkLockType { get; set; }

        /// <summary>会計ロック種別</summary>
        public MasterLockType MgrLockType { get; set; }
    }
}
