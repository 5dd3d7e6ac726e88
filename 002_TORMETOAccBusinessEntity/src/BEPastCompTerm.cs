/*
 * Represents one prior fiscal period of a company, keyed by an ID and a year offset (YearBefore),
 * with start and end dates, an update time and a list of past month ranges. Each static validator
 * wraps one rule in ValidateItemHelper. The instance Validate runs all four and catches
 * TormetoBEException from each, so every failing rule adds one line to the stored message.
 * CheckChain and GetCheckChainMessage both run CheckChainCore. That method walks the year offsets
 * allowed by the company's period count, nearest first, and checks that each past period ends the
 * day before the following period starts. It then calls CheckMonthlyChain to check that month
 * numbers continue across the same boundaries. The first break found ends the walk and supplies
 * the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 過年度会計期間クラス
    /// </summary>
    [Serializable]
    public class BEPastCompTerm : BusinessEntityBase, ICloneable, IBusinessEntityBase, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        #region フィールド

        /// <summary>月度範囲のキャプション</summary>
        private const string PastMonthRangeListCaption = "月度範囲";

        /// <summary>物理テーブル名</summary>
        public const string PhysicalTableName = "PastCompTerm";

        /// <summary>マスタ名</summary>
        public const string MasterName = "過年度会計期間";

        #region ID

        /// <summary>IDのキャプション</summary>
        public const string IdCaption = "ID";

        /// <summary>ID</summary>
        private int m_Id;

        #endregion

        #region 年区分

        /// <summary>年区分のキャプション</summary>
        public const string YearBeforeCaption = "年区分";

        /// <summary>年区分</summary>
        private YearBefore m_YearBefore;

        #endregion

        #region 期首日

        /// <summary>期首日のキャプション</summary>
        public const string StartDateCaption = "期首日";

        /// <summary>期首日</summary>
        private IntDate m_StartDate;

        #endregion

        #region 期末日

        /// <summary>期末日のキャプション</summary>
        public const string EndDateCaption = "期末日";

        /// <summary>期末日</summary>
        private IntDate m_EndDate;

        #endregion

        #region 更新日時

        /// <summary>更新日付時間のキャプション</summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>更新日付時間</summary>
        private DateTime m_UpdateTime;

        #endregion

        /// <summary>過年度月度範囲リスト</summary>
        public List<BEPastMonthRange> PastMonthRangeList { get; set; }

        /// <summary>検証結果メッセージ</summary>
        private string m_InvalidMessage = string.Empty;

        #endregion


        #region コンストラクタ

        /// <summary>
        /// 過年度会計期間クラスのインスタンスを初期化します。
        /// </summary>
        public BEPastCompTerm()
        {
            // The list starts empty rather than null, so ValidatePastMonthRangeList and
            // CheckMonthlyChain can iterate a freshly built instance without failing on null.
            PastMonthRangeList = new List<BEPastMonthRange>();
        }

        #endregion


        #region チェイン関係メソッド

        /// <summary>
        /// 年区分のリストを作成して返します。<br />
        /// 戻り値の要素数は、会社の会計期間数によって可変となるので、<br />
        /// 登録削除画面、年次繰越登録画面を作る場合、完全に同一ロジックを使って<br />
        /// チェーンチェックをかけたい場合にご活用下さい。
        /// </summary>
        /// <param name="beComp">会社クラスのインスタンス</param>
        /// <returns>会社の会計期間数から成る年区分クラスのインスタンスのリスト</returns>
        private static List<YearBefore> GetYearBeforeList( BEComp beComp )
        {
            // Offsets are added nearest first, and the chain walk depends on that order. Example:
            // Number 3 gives [Before1Year, Before2Year]; Number 1 or less gives an empty list, so
            // the chain walk has nothing to compare; any Number above 4 still gives only the four
            // offsets.
            List<YearBefore> yearBeforeList = new List<YearBefore>();

            // 会計期間が2期以上の場合
            if ( beComp.Number > 1 )
            {
                yearBeforeList.Add( YearBefore.Before1Year );
            }

            // 会計期間が3期以上の場合
            if ( beComp.Number > 2 )
            {
                yearBeforeList.Add( YearBefore.Before2Year );
            }

            // 会計期間が4期以上の場合
            if ( beComp.Number > 3 )
            {
                yearBeforeList.Add( YearBefore.Before3Year );
            }

            // 会計期間が5期以上の場合
            if ( beComp.Number > 4 )
            {
                yearBeforeList.Add( YearBefore.Before4Year );
            }

            return yearBeforeList;
        }

        /// <summary>
        /// 自年度の期首年月日と過年度の期末年月日、
        /// 自年度の最初の月度と過年度の最後の月度が連続しているかチェックします。
        /// </summary>
        /// <param name="beXComp">今年度の会社クラスのインスタンス</param>
        /// <param name="bePastCompTermList">過年度会計期間クラスのインスタンスリスト</param>
        /// <returns>チェック結果</returns>
        public static bool CheckChain(
            BEXComp beXComp, IList<BEPastCompTerm> bePastCompTermList )
        {
            // チェック結果を返します。
            return CheckChainCore( beXComp, bePastCompTermList ).State;
        }

        /// <summary>
        /// 自年度の期首年月日と過年度の期末年月日、
        /// 自年度の最初の月度と過年度の最後の月度が連続しているかチェックします。
        /// </summary>
        /// <param name="beXComp">今年度の会社クラスのインスタンス</param>
        /// <param name="bePastCompTermList">過年度会計期間クラスのインスタンスリスト</param>
        /// <returns>チェック結果</returns>
        public static string GetCheckChainMessage(
            BEXComp beXComp, IList<BEPastCompTerm> bePastCompTermList )
        {
            // The whole check runs again here. A caller that needs both the state and the text
            // repeats the work by calling CheckChain as well. A passing chain yields an empty
            // message.
            return CheckChainCore( beXComp, bePastCompTermList ).Message;
        }

        /// <summary>
        /// 自年度の期首年月日と過年度の期末年月日、
        /// 自年度の最初の月度と過年度の最後の月度が連続しているかチェックします。
        /// </summary>
        /// <param name="beXComp">今年度の会社クラスのインスタンス</param>
        /// <param name="bePastCompTermList">過年度会計期間クラスのインスタンスリスト</param>
        /// <returns>チェック結果</returns>
        private static CheckChainResult CheckChainCore(
            BEXComp beXComp, IList<BEPastCompTerm> bePastCompTermList )
        {
            // 入力値をチェックする結果を返すためのクラス
            CheckChainResult checkChainResult = new CheckChainResult();

            // nullチェック
            if ( beXComp == null || bePastCompTermList == null )
            {
                // Both arguments are required; a null throws before any result is built.
                throw new TormetoArgumentException( "引数に null を設定することはできません。" );
            }

            // 過年度の件数が0ならチェックを行わない。
            if ( 0 == bePastCompTermList.Count )
            {
                // An empty list is treated as a passing chain: State true and Message empty.
                return checkChainResult;
            }

            // 会社の会計期間数から、年区分のリストを取得します。
            List<YearBefore> yearBeforeList = GetYearBeforeList( beXComp.Comp );

            // 今年度の会社の期首年月日がチェック対象です。
            IntDate startDate = beXComp.Comp.StartDate;
            // 会社の会計期間数をチェック対象に入力しておくことで、
            // 該当する過年度がなかった場合に、
            // どの会計期間のチェックがおかしかったかがわかるようになります。
            int number = beXComp.Comp.Number;

            // 今年度の会社の期首年月日がチェック対象です。
            // 名称をわかりやすくするため、startYearTitle という変数名です。
            string startYearTitle = "今年度";
            // 空登録チェック用
            BEPastCompTerm emptyCompTerm = null;
            // 年区分のリストを反復して、
            // 自年度の期首年月日と過年度の期末年月日、
            // 自年度の最初の月度と過年度の最後の月度が連続しているかをチェックします。
            foreach ( YearBefore yearBefore in yearBeforeList )
            {
                // 過年度会計期間クラスのインスタンスリストから、
                // 年区分が一致する要素を取得します。
                BEPastCompTerm bePastCompTerm = bePastCompTermList.FirstOrDefault(
                    delegate( BEPastCompTerm target )
                    {
                        // FirstOrDefault takes the first entry with a matching offset, so a later
                        // duplicate for the same offset is never examined.
                        return target.YearBefore == yearBefore;
                    } );

                // bePastCompTermがnullなら以降の年度のチェックを行わない。
                if ( bePastCompTerm == null )
                {
                    // A missing offset ends the date walk. Older offsets are not checked even if
                    // present, but the monthly check still runs afterwards.
                    break;
                }

                // 過年度の期末年月日が設定されていない＆
                // 自年度の期首年月日が設定されているなら、誤った順番で登録されていることになりチェックNG
                if ( emptyCompTerm != null && bePastCompTerm.EndDate != IntDate.Empty )
                {
                    // emptyCompTerm is set once a nearer period was found with no end date.
                    // Finding an older period that does have one means the periods were filled out
                    // of order. The message names the previous period's title (startYearTitle) and
                    // this offset.
                    checkChainResult.Message = string.Format(
                        "{0}は登録されていますが、{1}は正しく登録されていません。",
                        startYearTitle,
                        YearBeforeEx.ToStringEx( yearBefore, number ) );
                    // The result is returned with State false, so CheckMonthlyChain does not run
                    // for this input.
                    checkChainResult.State = false;
                    return checkChainResult;
                }
                // 直前の要素の期首年月日が設定されているなら、チェック
                else if ( bePastCompTerm.EndDate != IntDate.Empty )
                {
                    // まずは、年区分が連続しているかをチェックします。
                    if ( bePastCompTerm.EndDate.AddDays( 1 ) != startDate )
                    {
                        // 年区分が連続していなければ、
                        // 引数のリストが誤っています。
                        checkChainResult.Message = string.Format(
                            "{0}の期末日と{1}の期首日が連続していません。",
                            YearBeforeEx.ToStringEx( yearBefore, number ),
                            startYearTitle );
                        // Continuity means this period's end date plus one day equals the start
                        // date of the period after it. On the first pass that is the current
                        // company's start date. Any gap or overlap of even one day fails here.
                        checkChainResult.State = false;
                        return checkChainResult;
                    }
                }
                // 期首年月日が未入力の場合、エラーチェック用に保持する
                else
                {
                    // A period with no end date is remembered instead of being compared. Every
                    // older period must then also lack an end date, or the out-of-order branch
                    // above fires.
                    emptyCompTerm = bePastCompTerm;
                }

                // 過年度の期首年月日なら、過年度の期末年月日のチェックになるように、
                // 現在の年度の期首年月日がチェック対象となるよう編集します。
                YearBefore startYear = yearBefore;
                // The next, older period is compared against this one, so its title becomes the
                // second name used in a later message.
                startYearTitle = YearBeforeEx.ToStringEx( startYear, number );
                // startDate moves to this period's start date, which is the date the next older
                // period's end must lead into. For an empty period it holds whatever StartDate
                // contains.
                startDate = bePastCompTerm.StartDate;
            }

            // 自年度の期首年月日と過年度の期末年月日、
            // 自年度の最初の月度と過年度の最後の月度が連続しているかチェックします。
            return CheckMonthlyChain( beXComp, bePastCompTermList, yearBeforeList,
                number, ref startYearTitle, emptyCompTerm );
        }

        /// <summary>
        /// 自年度の最初の月度と過年度の最後の月度が連続しているかチェックします。
        /// </summary>
        /// <param name="beXComp">今年度の会社クラスのインスタンス</param>
        /// <param name="bePastCompTermList">過年度会計期間クラスのインスタンスリスト</param>
        /// <param name="yearBeforeList">年区分のリスト</param>
        /// <param name="number">会社の会計期間数</param>
        /// <param name="startYearTitle">
        /// 呼出時には、期末月とチェックする年区分のタイトル。戻り値時には現在の年区分のタイトル。
        /// </param>
        /// <returns>チェック結果</returns>
        private static CheckChainResult CheckMonthlyChain(
            BEXComp beXComp,
            IList<BEPastCompTerm> bePastCompTermList,
            List<YearBefore> yearBeforeList,
            int number,
            ref string startYearTitle,
            BEPastCompTerm emptyCompTerm )
        {
            // 入力値をチェックする結果を返すためのクラス
            CheckChainResult checkChainResult = new CheckChainResult();
            // 検証対象となる期首月
            BEMonthRange monthRange = null;
            // Among the current year's month ranges whose State is true, the one with the smallest
            // OrderNumber is taken as the first month of the year.
            foreach ( BEMonthRange tempMonthRange in beXComp.MonthRanges )
            {
                if ( tempMonthRange.State )
                {
                    if ( monthRange == null || tempMonthRange.OrderNumber < monthRange.OrderNumber )
                    {
                        // 順番が若いものを期首月とする
                        monthRange = tempMonthRange;
                    }
                }
            }

            // chainMonth is the month that the older period's last month must come directly
            // before. startYearTitle is passed by ref, so the caller's variable is also reset to
            // the current-year title.
            int chainMonth = monthRange.Month;
            // 今年度の会社の期首月がチェック対象です。
            // 名称をわかりやすくするため、startYearTitle という変数名です。
            startYearTitle = "今年度";

            // 年区分のリストを反復して過年度の月度範囲をチェックします。
            foreach ( YearBefore yearBefore in yearBeforeList )
            {
                // 過年度会計期間クラスのインスタンスリストから、
                // 年区分が一致する要素を取得します。
                BEPastCompTerm bePastCompTerm = bePastCompTermList.FirstOrDefault(
                    delegate( BEPastCompTerm target )
                    {
                        // As in CheckChainCore, the first entry matching the offset is used.
                        return target.YearBefore == yearBefore;
                    } );

                // bePastCompTermがnullなら以降の年度のチェックを行わない。
                if ( bePastCompTerm == null )
                {
                    // A missing offset ends the monthly walk with the result still passing.
                    break;
                }
                if ( emptyCompTerm != null && bePastCompTerm == emptyCompTerm )
                {
                    // The period that CheckChainCore found without an end date stops the monthly
                    // walk, so neither it nor any older period has its months checked.
                    break;
                }
                // 過年度の月度範囲の最大の順序を求めます。
                BEPastMonthRange maxRange = null;
                // Inactive ranges (State false) are skipped. min and max are tracked by
                // OrderNumber, not by month number.
                BEPastMonthRange minRange = null;

                foreach ( BEPastMonthRange tempRange in bePastCompTerm.PastMonthRangeList )
                {
                    if ( tempRange.State )
                    {
                        if ( minRange == null )
                        {
                            minRange = tempRange;
                            maxRange = tempRange;
                        }
                        else
                        {
                            if ( tempRange.OrderNumber < minRange.OrderNumber )
                            {
                                minRange = tempRange;
                            }
                            if ( tempRange.OrderNumber > maxRange.OrderNumber )
                            {
                                maxRange = tempRange;
                            }
                        }
                    }
                }

                if ( minRange == null )
                {
                    // A period with no active range returns a passing result immediately, so older
                    // periods are not checked.
                    return checkChainResult;
                }
                // chainMonthをチェックする前に一つ増やす
                int currentChainMonth = maxRange.Month + 1;
                // Month numbers wrap after 12. Example: a last month of 12 gives 13, which becomes
                // 1 and must equal the next period's first month; a last month of 3 requires the
                // next period to start in month 4.
                if ( currentChainMonth > 12 )
                {
                    currentChainMonth -= 12;
                }
                // まずは、年区分が連続しているかをチェックします。
                if ( currentChainMonth != chainMonth )
                {
                    // 年区分が連続していなければ、
                    // 引数のリストが誤っています。
                    checkChainResult.Message = string.Format(
                        "{0}の月度と{1}の月度が連続していません。",
                        YearBeforeEx.ToStringEx( yearBefore, number ),
                        startYearTitle );
                    // State false with a message. The break leads straight to the return below,
                    // which has the same effect as returning here.
                    checkChainResult.State = false;
                    break;
                }

                // 三つ目のチェックを行うため、期首月を編集して現在の年度もに戻します。
                chainMonth = minRange.Month;
                // chainMonth now holds this period's first month, which the next older period's
                // last month must precede.
                startYearTitle = YearBeforeEx.ToStringEx( yearBefore, number );
            }

            // チェックが連続しているかをチェックします。
            return checkChainResult;
        }

        #endregion


        #region 静的入力検証メソッド


        #region ID

        /// <summary>
        /// IDの妥当性を検証します。<br />
        /// [エラー条件] 0以下の値<br />
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">入力値がエラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">エラーの場合に入力値の情報を伝えるためのオブジェクト</param>
        /// <returns>検証結果　true:正常 false:異常</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">id が異常です。</exception>
        public static bool ValidateId( int id,
            bool throwOnError, object tag )
        {
            // CheckGreater against 0 means only positive IDs pass. Example: id 0 or -1 fails, id 1
            // passes.
            return ValidateItemHelper( throwOnError,
                delegate()
                {
                    EntityValidator.CheckGreater<int>( id, 0, IdCaption, tag );
                } );
        }

        #endregion

        #region 年区分

        /// <summary>
        /// 年区分の妥当性を検証します。<br />
        /// [エラー条件]YearBefore.Noneを設定した場合<br />
        /// </summary>
        /// <param name="yearBefore">年区分</param>
        /// <param name="throwOnError">入力値がエラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">エラーの場合に入力値の情報を伝えるためのオブジェクト</param>
        /// <returns>検証結果　true:正常 false:異常</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">yearBefore が異常です。</exception>
        public static bool ValidateYearBefore( YearBefore yearBefore,
            bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError,
                delegate()
                {
                    // CheckEnum runs first. None is then rejected on its own, because it is a
                    // declared member of YearBefore but is not allowed for a stored period.
                    EntityValidator.CheckEnum( yearBefore, typeof( YearBefore ), YearBeforeCaption, tag );

                    if ( yearBefore == YearBefore.None )
                    {
                        // 年区分にYearBefore.None(指定なし)を設定することはできません。
                        throw new TormetoBEEnumException(
                            YearBeforeCaption,
                            string.Format( "{0}にYearBefore.None(指定なし)を設定することはできません。",
                            YearBeforeCaption ),
                            tag );
                    }
                } );
        }

        #endregion

        #region 期首日&期末日

        /// <summary>
        /// 期首日＋期末日の妥当性を検証します。<br />
        /// </summary>
        /// <param name="startDate">開始日</param>
        /// <param name="endDate">終了日</param>
        /// <param name="throwOnError">入力値がエラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">エラーの場合に入力値の情報を伝えるためのオブジェクト</param>
        /// <returns>検証結果　true:正常 false:異常</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">startDate, endDate が異常です。</exception>
        public static bool ValidateStartAndEndDate( IntDate startDate, IntDate endDate,
            bool throwOnError, object tag )
        {
            return ValidateItemHelper( throwOnError,
                delegate()
                {
                    // Both dates empty is allowed and means the period is not filled in. That is
                    // the state the chain checks treat as an empty registration.
                    if ( startDate == IntDate.Empty && endDate == IntDate.Empty )
                    {
                        return;
                    }
                    // Exactly one empty date is an error, and the caption shows which side is
                    // missing.
                    if ( startDate == IntDate.Empty )
                    {
                        //開始日のみを未設定にはできません。
                        throw new TormetoBEException( StartDateCaption, "開始日のみを未設定にはできません。", tag );
                    }
                    if ( endDate == IntDate.Empty )
                    {
                        //終了日のみを未設定にはできません。
                        throw new TormetoBEException( EndDateCaption, "終了日のみを未設定にはできません。", tag );
                    }
                    // Only a pair with both dates set reaches the period check.
                    AccEntityValidator.CheckPeriodEndDate( startDate, endDate, EndDateCaption, tag );
                } );
        }

        #endregion

        /// <summary>
        /// 過年度月度範囲リストの妥当性を検証します。
        /// </summary>
        /// <param name="pastMonthRangeList">過年度月度範囲リスト</param>
        /// <param name="throwOnError">入力値がエラーの場合に例外を発生させるかどうか</param>
        /// <param name="tag">エラーの場合に入力値の情報を伝えるためのオブジェクト</param>
        /// <returns>検証結果　true:正常 false:異常</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// pastMonthRangeList が異常です。
        /// またリスト内の要素に不正な値が含まれている。
        /// </exception>
        public static bool ValidatePastMonthRangeList(
            List<BEPastMonthRange> pastMonthRangeList,
            bool throwOnError, object tag )
        {
            // A null list fails CheckNull before the loop runs. Inside the loop, each element is
            // null-checked and then validated through its own Validate, and the first failure
            // throws and ends the ForEach.
            return ValidateItemHelper( throwOnError,
                delegate()
                {
                    // 過年度月度範囲リストがnullの場合
                    EntityValidator.CheckNull( pastMonthRangeList, PastMonthRangeListCaption, tag );

                    pastMonthRangeList.ForEach( delegate( BEPastMonthRange pastMonthRange )
                    {
                        // 過年度月度範囲の要素がnullの場合
                        EntityValidator.CheckNull( pastMonthRange, "月度範囲の要素", pastMonthRange );

                        // 月度範囲の検証
                        if ( !pastMonthRange.Validate() )
                        {
                            // The message gives only the index, not the element's own validation
                            // text. IndexOf reports the first occurrence, so an element present
                            // twice is reported at its earlier position.
                            throw new TormetoBEException(
                                string.Format( "index {0} 番目の月度範囲が不正です。",
                                pastMonthRangeList.IndexOf( pastMonthRange ) ) );
                        }
                    } );
                } );
        }

        #endregion


        #region カスタムコード

        #region 入力値検証用

        /// <summary>
        /// 不変条件チェックメソッド
        /// </summary>
        /// <returns>検証結果</returns>
        public bool Validate()
        {
            // エラーメッセージリサイクル用
            StringBuilder sb = new StringBuilder();

            // エラーメッセージのクリア
            m_InvalidMessage = string.Empty;

            // 各プロパティ毎のValidate
            try
            {
                // Each rule has its own try block, so a failure does not stop the later rules and
                // every failing rule adds one line via AppendLine. The tag arguments carry the
                // value that was checked.
                ValidateId( Id, true, Id );
            }
            catch ( TormetoBEException exp )
            {
                sb.AppendLine( exp.Message );
            }
            try
            {
                ValidateYearBefore( this.YearBefore, true, this.YearBefore );
            }
            catch ( TormetoBEException exp )
            {
                sb.AppendLine( exp.Message );
            }
            try
            {
                // The dates are checked together so the one-empty-date rules apply. The tag is the
                // year offset, identifying which period failed.
                ValidateStartAndEndDate( StartDate, EndDate, true, this.YearBefore );
            }
            catch ( TormetoBEException exp )
            {
                sb.AppendLine( exp.Message );
            }
            try
            {
                // A null PastMonthRangeList is caught here as a validation message rather than an
                // exception out of Validate.
                ValidatePastMonthRangeList( PastMonthRangeList, true, PastMonthRangeList );
            }
            catch ( TormetoBEException exp )
            {
                sb.AppendLine( exp.Message );
            }

            // 全てのValidateの結果を確認
            if ( 0 < sb.Length )
            {
                // The message was cleared at the start, so a later passing run resets
                // GetInvalidMessage to empty.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region IBusinessEntityBase関連


        /// <summary>
        /// IDプロパティ
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// 年区分プロパティ
        /// </summary>
        public YearBefore YearBefore
        {
            get { return m_YearBefore; }
            set { m_YearBefore = value; }
        }

        /// <summary>
        /// 期首日プロパティ
        /// </summary>
        public IntDate StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        /// <summary>
        /// 期末日プロパティ
        /// </summary>
        public IntDate EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        /// <summary>
        /// 更新日付時間プロパティ
        /// </summary>
        public DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// エラー情報メッセージを取得する
        /// </summary>
        /// <returns>エラー情報メッセージ</returns>
        public string GetInvalidMessage()
        {
            // Returns the text stored by the latest Validate call; it is empty if none ran or the
            // last one passed.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数で指定した過年度会計期間クラスにプロパティの値をコピーする（浅いコピー）
        /// </summary>
        /// <param name="obj">過年度会計期間クラスのインスタンス</param>
        public void CopyTo( BEPastCompTerm obj )
        {
            // プロパティのコピー
            base.CopyTo( obj );
        }

        /// <summary>
        /// 自身のクローンを作成する（浅いコピー）
        /// </summary>
        /// <returns>自身のクローン</returns>
        public new BEPastCompTerm Clone()
        {
            // The cast throws InvalidCastException if base.Clone returns an object of another
            // type.
            return ( BEPastCompTerm ) base.Clone();
        }

        #endregion

        /// <summary>
        /// エンティティー名
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The result is always the MasterName constant alone.
                StringBuilder displayEntity = new StringBuilder();
                displayEntity.Append( MasterName );
                return displayEntity.ToString();
            }
        }
        #endregion


        #region チェイン関係メソッド用

        /// <summary>
        /// 自年度の期首年月日と過年度の期末年月日、
        /// 自年度の最初の月度と過年度の最後の月度が連続しているか検証する機能で使う結果クラス
        /// </summary>
        private class CheckChainResult
        {
            /// <summary>
            /// 連続状態
            /// </summary>
            public bool State { get; set; }

            /// <summary>
            /// 連続性に関するエラーメッセージ
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// 初期化
            /// </summary>
            public CheckChainResult()
            {
                // A new result reports success with an empty message, so any path that returns
                // before recording a failure counts as a continuous chain.
                State = true;
                Message = String.Empty;
            }
        }

        #endregion
    }
}
