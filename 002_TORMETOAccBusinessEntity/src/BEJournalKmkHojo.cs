/*
 * Holds one account filter for journal rows and checks it field by field. The filter covers the
 * debit or credit side, the main, sub/middle and small account ids, and two number strings.
 * Validate runs each static ValidateXxx check in turn with throwOnError set to true and catches
 * TormetoBEException per field. It joins the messages into m_InvalidMessage, which
 * GetInvalidMessage returns after a false result. The static checks can also be called one at a
 * time. MatchNumber tests whether a journal remark's Number1 and Number2 contain this filter's
 * strings; BESlipRowCondition.MatchNumber calls it for every filter in its list.
 */
using System;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳科目補助指定情報
    /// </summary>
    public class BEJournalKmkHojo : BusinessEntityBase
    {
        #region 定数

        /// <summary>
        /// Limits handed to EntityValidator.CheckLength in ValidateNumber1 and ValidateNumber2, so
        /// changing them changes which Number1 and Number2 values Validate accepts.
        /// </summary>
        public const int Number1Length = 6;
        public const int Number2Length = 23;

        #endregion

        #region インスタンス変数

        //チェックエラーメッセージ
        string m_InvalidMessage = string.Empty;

        #endregion

        #region パブリックプロパティ

        /// <summary>
        /// 貸借区分キャプション
        /// </summary>
        public const string DrCrModeCaption = "貸借区分";

        /// <summary>
        /// 主科目IDキャプション
        /// </summary>
        public const string KmkIdCaption = "主科目ID";

        /// <summary>
        /// 補助・中科目IDキャプション
        /// </summary>
        public const string HojoIdCaption = "補助・中科目ID";
        
        /// <summary>
        /// 小科目IDキャプション
        /// </summary>
        public const string ShoIdCaption = "小科目ID";

        /// <summary>
        /// 数字１キャプション
        /// </summary>
        public const string Number1Caption = "数字１";

        /// <summary>
        /// 数字２キャプション
        /// </summary>
        public const string Number2Caption = "数字２";
        
        /// <summary>
        /// 貸借区分
        /// </summary>
        public DrCrMode DrCrMode { get; set; }

        /// <summary>
        /// 主科目ID
        /// </summary>
        public int KmkId { get; set; }

        /// <summary>
        /// 補助・中科目ID
        /// </summary>
        public int HojoId { get; set; }
        
        /// <summary>
        /// 小科目ID
        /// </summary>
        public int ShoId { get; set; }

        /// <summary>
        /// 数字１
        /// </summary>
        public string Number1 { get; set; } = string.Empty;

        /// <summary>
        /// 数字２
        /// </summary>
        public string Number2 { get; set; } = string.Empty;
        #endregion

        #region プライベートプロパティ

        /// <summary>
        /// 数字１，２の指定があるか
        /// </summary>
        internal bool IsSpecifiedNumber
        {
            get
            {
                // False only when both strings are null or empty. For example, Number1 = "" and
                // Number2 = "12" gives !(true && false), which is true.
                return !(string.IsNullOrEmpty(Number1) && string.IsNullOrEmpty(Number2));
            }
        }
        


        #endregion

        #region コンストラクタ

        /// <summary>
        /// 仕訳科目補助指定情報
        /// </summary>
        public BEJournalKmkHojo()
        {
            // Starts at DrCrMode.None, which ValidateDrCrMode refuses outright, so a caller must
            // set a real side before Validate can return true.
            DrCrMode = DrCrMode.None;
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製</returns>
        public override object Clone()
        {
            // The copy itself is made by BusinessEntityBase.Clone; the as cast only gives it this
            // type before it is handed back as object.
            return base.Clone() as BEJournalKmkHojo;
        }


        /// <summary>
        /// Validate時のエラーメッセージを返却する。<br/>
        /// Validateメソッドがfalseを返却した時のみ呼びだすこと。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the latest Validate call, one message per line.
            return m_InvalidMessage;
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>Validate結果</returns>
        public bool Validate()
        {
            //エラーメッセージ
            StringBuilder result = new StringBuilder();
            // Cleared first so that a message from an earlier failed call does not survive a later
            // call that passes.
            m_InvalidMessage = string.Empty;

            //貸借区分
            try
            {
                // Each field has its own try block, so one failing check does not stop the others
                // and every failure caught here adds one line. The field value itself is passed as
                // the tag.
                ValidateDrCrMode(this.DrCrMode, true, this.DrCrMode);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }
            //主科目ID
            try
            {
                // KmkId is checked against a bound of 1, while HojoId and ShoId use 0, so the main
                // account id is held to a higher lower limit than the other two.
                ValidateKmkId(KmkId, true, KmkId);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }
            //補助・中科目ID
            try
            {
                ValidateHojoId(HojoId, true, HojoId);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }
            //小科目ID
            try
            {
                ValidateShoId(ShoId, true, ShoId);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }
            //数字１
            try
            {
                // Number1 and Number2 are checked even when empty, and an empty value is what
                // MatchNumber treats as matching anything.
                ValidateNumber1(Number1, true, Number1);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }
            //数字２
            try
            {
                ValidateNumber2(Number2, true, Number2);
            }
            catch (TormetoBEException e)
            {
                result.AppendLine(e.Message);
            }

            // A non-empty builder means at least one field failed. The whole text, each message
            // ending in a newline, becomes what GetInvalidMessage returns.
            if (0 < result.Length)
            {
                m_InvalidMessage = result.ToString();
                return false;
            }
            return true;
        }


        #endregion


        #region チェック用メソッド

        /// <summary>
        /// 空白でないかチェック
        /// </summary>
        /// <param name="drCrMode">貸借区分</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEEnumException" />
        /// <seealso cref="TORMETO.Acc.BusinessEntity.DrCrMode"/>
        public static bool ValidateDrCrMode(DrCrMode drCrMode, bool throwOnError, object tag)
        {
            // Two separate rules apply. The value goes through EntityValidator.CheckEnum for
            // DrCrMode, and then DrCrMode.None is refused with a TormetoBEEnumException that
            // carries the caller's tag, even though it is a member of the enum.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型チェック
                EntityValidator.CheckEnum(drCrMode, typeof(DrCrMode), DrCrModeCaption, tag);

                // 指定なしチェック
                if (drCrMode == DrCrMode.None)
                {
                    throw new TormetoBEEnumException(
                        DrCrModeCaption,
                        string.Format(
                            "{0}にDrCrMode.None(指定なし)を設定することはできません。",
                            DrCrModeCaption),
                        tag);
                }
            });
        }

        /// <summary>
        /// 空白であるかチェック
        /// </summary>
        /// <param name="kmkId">主科目ID</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateKmkId(int kmkId, bool throwOnError, object tag)
        {
            // Only the lower bound is tested here; whether an account with this id exists is not
            // looked at.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(kmkId, 1, KmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 空白であるかチェック
        /// </summary>
        /// <param name="hojoId">補助・中科目ID</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateHojoId(int hojoId, bool throwOnError, object tag)
        {
            // HojoId and ShoId use the same bound of 0, so their checks differ only in the caption
            // named in the error.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(hojoId, 0, HojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 空白であるかチェック
        /// </summary>
        /// <param name="shoId">小科目ID</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateShoId(int shoId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(shoId, 0, ShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 文字数オーバーをチェック
        /// </summary>
        /// <param name="number1">数字１</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateNumber1(string number1, bool throwOnError, object tag)
        {
            // The three checks run in order inside one lambda. If CheckLength throws, the
            // half-width and leading-space checks are never reached, so at most one message comes
            // out for the field.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckLength(number1, BEJournalKmkHojo.Number1Length, BEJournalKmkHojo.Number1Caption, tag);
                //半角以外の文字が入力されていないか
                EntityValidator.CheckHarfCharacters(number1, BEJournalKmkHojo.Number1Caption, tag);
                //先頭にスペースが入っていないか
                AccEntityValidator.CheckSpace(number1, BEJournalKmkHojo.Number1Caption, tag);
            });
        }

        /// <summary>
        /// 文字数オーバーをチェック
        /// </summary>
        /// <param name="number2">数字２</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateNumber2(string number2, bool throwOnError, object tag)
        {
            // Same three checks as ValidateNumber1, with Number2Length (23) as the limit instead
            // of 6.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckLength(number2, BEJournalKmkHojo.Number2Length, BEJournalKmkHojo.Number2Caption, tag);
                EntityValidator.CheckHarfCharacters(number2, BEJournalKmkHojo.Number2Caption, tag);
                //先頭にスペースが入っていないか
                AccEntityValidator.CheckSpace(number2, BEJournalKmkHojo.Number2Caption, tag);
            });
        }

        #endregion

        /// <summary>
        /// 指定科目をチェック
        /// </summary>
        /// <param name="journalRem">明細摘要マスタ</param>
        /// <returns>摘要マスタ値の一致結果</returns>
        internal bool MatchNumber(BEJournalRem journalRem)
        {
            // Both strings must pass a substring test, joined with &&. String.Contains returns
            // true for an empty argument, so an empty Number1 or Number2 in the filter accepts any
            // remark value. For example, a filter Number1 of "34" matches a remark Number1 of
            // "123456" but not "1243".
            return  //数字１，数字２の条件に一致するか
                journalRem.Number1.Contains(Number1) &&
                journalRem.Number2.Contains(Number2);
        }
    }
}
