/*
 * Holds the conditions for totalling electronic disclosure system data: a financial statements
 * header ID, an end date, an end journal class, an account content setting, four output flags and
 * a list of page entries, with a Japanese caption constant for each. Validate runs one static
 * validator for each of five fields and gathers every failure into m_InvalidMessage, which
 * GetInvalidMessage then returns. The page entry list check in turn calls each WamDataPageEntry's
 * own Validate. The four bool flags are not validated, and CopyTo and Clone defer to
 * BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public class BEWamDataCondition : BusinessEntityBase, IMasterEntity
    {
        #region プロパティ
        /// <summary>
        /// 決算書ヘッダーID
        /// </summary>
        public int FinancialStatementsHeaderId
        {
            get;
            set;
        }

        /// <summary>
        /// 集計日付(終了)※必須
        /// </summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>
        /// 仕訳区分(終了)
        /// </summary>
        /// <remarks>
        /// 仕訳区分
        /// </remarks>
        public JournalClass JournalClassTo { get; set; }

        /// <summary>
        /// 科目内容の設定
        /// </summary>
        /// <remarks>
        /// 科目設定オプションの科目内容の設定
        /// </remarks>
        public KmkExpandCondition KmkExpandCondition
        {
            get;
            set;
        }

        /// <summary>
        /// 税込で出力する
        /// </summary>
        public bool IsInTax
        {
            get;
            set;
        }

        /// <summary>
        /// 現金預金の内訳出力
        /// </summary>
        public bool IsBSAnalysisSheet
        {
            get;
            set;
        }

        /// <summary>
        /// 前年度の集計を加算するかどうか
        /// </summary>
        public bool IsPreviousTotal
        {
            get;
            set;
        }

        /// <summary>
        /// 基本金・国庫補助金等特別積立金の内訳を出力
        /// </summary>
        public bool IsFundsAndNationalSubsidies
        {
            get;
            set;
        }

        /// <summary>
        /// ページの内容
        /// </summary>
        public List<WamDataPageEntry> WamDataPageEntryList { get; set; } = 
            new List<WamDataPageEntry>();

        #endregion

        #region プロパティ名
        /// <summary>
        /// プロパティ名
        /// </summary>
        public const string Caption = "電子開示システムデータ集計条件";


        /// <summary>
        /// 決算書ヘッダーID
        /// </summary>
        public const string FinancialStatementsHeaderIdCaption = "決算書ヘッダーID";

        /// <summary>
        /// 集計日付(終了)※必須
        /// </summary>
        public const string CalcDateToCaption = "集計日付(終了)";

        /// <summary>
        /// 仕訳区分(終了)
        /// </summary>
        public const string JournalClassToCaption = "仕訳区分(終了)";

        /// <summary>
        /// 科目内容の設定
        /// </summary>
        public const string KmkExpandConditionCaption = "科目内容の設定";

        /// <summary>
        /// 税込で出力する
        /// </summary>
        public const string IsInTaxCaption = "税込で出力する";

        /// <summary>
        /// 貸借対照表の現金預金の内訳を出力する
        /// </summary>
        public const string IsBSAnalysisSheetCaption = "貸借対照表の現金預金の内訳を出力する";

        /// <summary>
        /// 前年度実績を期末日まで集計する
        /// </summary>
        public const string IsPreviousTotalCaption = "前年度実績を期末日まで集計する";

        /// <summary>
        /// 基本金・国庫補助金等特別積立金の内訳を出力する
        /// </summary>
        public const string IsFundsAndNationalSubsidiesCaption = "基本金・国庫補助金等特別積立金の内訳を出力する";

        /// <summary>
        /// ページ内容リスト
        /// </summary>
        public const string WamDataPageEntryListCaption = "ページ内容リスト";

        #endregion

        private const string ErrorMessageFormat = "{0}に設定可能な値ではありません。";

        /// <summary>
        /// 表示名
        /// </summary>
        public string DisplayEntity
        {
            // Every instance reports the same display name, the Caption constant, whatever its
            // field values are.
            get { return Caption; }
        }

        /// <summary>
        /// IBusinessEntity実装 無効メッセージを返す
        /// </summary>
        /// <returns>無効メッセージ</returns>
        /// <remarks>IBusinessEntityBaseに対応する為に親クラスの実装を子クラスで上書きする</remarks>
        public new string GetInvalidMessage()
        {
            // Holds only what the last Validate call left: empty before any call and after a
            // passing one, otherwise one line per failing field.
            return m_InvalidMessage;
        }

        /// <summary>
        /// IBusinessEntity実装 整合性検証
        /// </summary>
        /// <returns>検証結果</returns>
        /// <remarks>IBusinessEntityBaseに対応する為に親クラスの実装を子クラスで上書きする</remarks>
        public new bool Validate()
        {
            // Same pattern as the page entry: each check throws TormetoBEException, which is
            // caught and collected, so all problems are reported together.
            var sb = new StringBuilder();
            // Cleared first so that a message from an earlier failed call does not survive a later
            // call that passes.
            m_InvalidMessage = string.Empty;

            try
            {
                // The property value is passed both as the value to check and as the tag attached
                // to any exception raised for it.
                ValidateHeaderId(FinancialStatementsHeaderId, true, FinancialStatementsHeaderId);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                ValidateDate(CalcDateTo, true, CalcDateTo);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                ValidateJournalClass(JournalClassTo, true, JournalClassTo);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                ValidateKmkExpandCondition(KmkExpandCondition, true, KmkExpandCondition);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            try
            {
                // A failing page entry list contributes only the first invalid entry's messages,
                // because the list validator throws at that entry and stops.
                ValidateWamDataPageEntryList(WamDataPageEntryList, true, WamDataPageEntryList);
            }
            catch (TormetoBEException e)
            {
                sb.AppendLine(e.Message);
            }

            // Any collected text means at least one check failed; each message ends with the
            // newline from AppendLine, so a failing date and a failing journal class give a
            // two-line message.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }

            // Validate and GetInvalidMessage hide the base members with new, so only callers
            // holding a BEWamDataCondition-typed reference reach these versions; a call through a
            // BusinessEntityBase reference runs the base members instead.
            return true;
        }

        /// <summary>
        /// 整合性検証の結果 無効メッセージ
        /// </summary>
        private string m_InvalidMessage = String.Empty;

        #region Clone

        /// <summary>
        /// 指定したインスタンスに値をコピーします
        /// </summary>
        /// <param name="obj">コピー先のインスタンス</param>
        public void CopyTo(BEWamDataCondition obj)
        {
            // Only the base-class copy runs here; this method copies no field of this class
            // separately.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        public new BEWamDataCondition Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object that is not a
            // BEWamDataCondition.
            return (BEWamDataCondition)base.Clone();
        }

        #endregion

        #region Validate

        /// <summary>
        /// 決算書ヘッダーIDの値を検証する
        /// </summary>
        /// <param name="financialStatementsHeaderId">決算書ヘッダーID</param>
        /// <param name="throwOnError">エラー時に例外をスローする場合はtrue、例外をスローせずにfalseを返す場合はfalse</param>
        /// <param name="tag">エラー発生時、対象インスタンスに情報を埋め込みたい場合に使用する任意の値</param>
        /// <returns>検証結果</returns>
        public static bool ValidateHeaderId(int financialStatementsHeaderId, bool throwOnError, object tag)
        {
            // All static validators below share this shape: the checks throw inside the lambda,
            // and ValidateItemHelper receives throwOnError to decide how a failure is reported, as
            // the parameter description states.
            return ValidateItemHelper(throwOnError, () => //関数
            {
                # region 検証

                // A new instance's default ID of 0 lies below the bound of 1 given here.
                EntityValidator.CheckGreater(financialStatementsHeaderId, 1, FinancialStatementsHeaderIdCaption, tag);

                #endregion
            });
        }

        /// <summary>
        /// 集計日付(終了)※必須の値を検証する
        /// </summary>
        /// <param name="dateTo">終了日</param>
        /// <param name="throwOnError">エラー時に例外をスローする場合はtrue、例外をスローせずにfalseを返す場合はfalse</param>
        /// <param name="tag">エラー発生時、対象インスタンスに情報を埋め込みたい場合に使用する任意の値</param>
        /// <returns>検証結果</returns>
        public static bool ValidateDate(IntDate dateTo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                # region 検証

                EntityValidator.CheckDateEmpty(dateTo, false, CalcDateToCaption, tag);

                #endregion
            });
        }

        /// <summary>
        /// 仕訳区分(終了)の値を検証する
        /// </summary>
        /// <param name="journalClassTo">仕訳区分(終了)</param>
        /// <param name="throwOnError">エラー時に例外をスローする場合はtrue、例外をスローせずにfalseを返す場合はfalse</param>
        /// <param name="tag">エラー発生時、対象インスタンスに情報を埋め込みたい場合に使用する任意の値</param>
        /// <returns>検証結果</returns>
        public static bool ValidateJournalClass(JournalClass journalClassTo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                # region 検証

                // The enum check runs first; if it throws, CheckJournalClassZan is never reached,
                // so this field yields at most one message.
                EntityValidator.CheckEnum(journalClassTo, typeof(JournalClass), JournalClassToCaption, tag);
                AccEntityValidator.CheckJournalClassZan(journalClassTo, JournalClassToCaption, tag);

                #endregion
            });
        }

        /// <summary>
        /// 科目内容の値を検証する
        /// </summary>
        /// <param name="kmkExpandCondition">科目内容</param>
        /// <param name="throwOnError">エラー時に例外をスローする場合はtrue、例外をスローせずにfalseを返す場合はfalse</param>
        /// <param name="tag">エラー発生時、対象インスタンスに情報を埋め込みたい場合に使用する任意の値</param>
        /// <returns>検証結果</returns>
        public static bool ValidateKmkExpandCondition(KmkExpandCondition kmkExpandCondition, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                # region 検証

                // Only a null check; the content of the setting is not inspected here.
                EntityValidator.CheckNull(kmkExpandCondition, KmkExpandConditionCaption, tag);

                #endregion
            });
        }

        public static bool ValidateWamDataPageEntryList(List<WamDataPageEntry> wamPageEntryList,bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () => //関数
            {
                // If this check throws, the ForEach below is not reached, so no call is made on a
                // null list.
                EntityValidator.CheckNull(wamPageEntryList, WamDataPageEntryListCaption, tag);

                wamPageEntryList.ForEach(wamPageEntry =>
                {
                    // Runs before wamPageEntry.Validate() so that call is not reached with a null
                    // entry; this CheckNull overload takes no caption or tag.
                    EntityValidator.CheckNull(wamPageEntry);

                    // The static type here is WamDataPageEntry, so its new Validate is the one
                    // called rather than the base version.
                    if (!wamPageEntry.Validate())
                    {
                        // Throwing inside ForEach ends the loop, so entries after the first
                        // invalid one are not validated; with the second and fourth entries both
                        // invalid, only the second one's messages are reported.
                        throw new TormetoBEException(WamDataPageEntryListCaption, wamPageEntry.GetInvalidMessage(), tag);
                    }
                });
            });
        }
        #endregion
    }
}
