/*
 * Filter conditions for journal rows. They cover slip date and slip number ranges, lists of
 * journal classes, states, account filters (BEJournalKmkHojo), allocation ids and line types, and
 * a tax calculation flag. Validate checks each field and adds an order check when both ends of a
 * date or number range are given. It also checks each list element, collecting every message into
 * m_InvalidMessage for GetInvalidMessage. The static ValidateXxx methods each wrap one rule in
 * ValidateItemHelper and can be called on their own. MatchNumber decides whether a journal row
 * passes the account-filter list by asking each BEJournalKmkHojo to match the row's remark.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳行集計条件 エンティティ
    /// </summary>
    public class BESlipRowCondition : BusinessEntityBase
    {
        #region インスタンス変数

        //チェックエラーメッセージ
        string m_InvalidMessage = string.Empty;

        #endregion

        #region プロパティ

        /// <summary>
        /// 伝票日付(開始)キャプション
        /// </summary>
        public const string DateFromCaption = "伝票日付(開始)";

        /// <summary>
        /// 伝票日付(終了)キャプション
        /// </summary>
        public const string DateToCaption = "伝票日付(終了)";

        /// <summary>
        /// 伝票番号(開始)キャプション
        /// </summary>
        public const string NumberFromCaption = "伝票番号(開始)";

        /// <summary>
        /// 伝票番号(終了)キャプション
        /// </summary>
        public const string NumberToCaption = "伝票番号(終了)";

        /// <summary>
        /// 仕訳区分一覧キャプション
        /// </summary>
        public const string JournalClassListCaption = "仕訳区分一覧";

        /// <summary>
        /// 状態区分一覧キャプション
        /// </summary>
        public const string StateListCaption = "状態区分一覧";

        /// <summary>
        /// 科目指定一覧キャプション
        /// </summary>
        public const string BEJournalKmkHojoListCaption = "主科目・補助・中・小科目指定一覧";

        /// <summary>
        /// 仕訳配賦ID指定一覧キャプション
        /// </summary>
        public const string JournalAllocationIdListCaption = "仕訳配賦ID指定一覧";

        /// <summary>
        /// 仕訳行区分指定一覧キャプション
        /// </summary>
        public const string LineTypeListCaption = "仕訳行区分指定一覧";

        /// <summary>
        /// 伝票日付(開始)
        /// </summary>
        public IntDate DateFrom { get; set; }

        /// <summary>
        /// 伝票日付(終了)
        /// </summary>
        public IntDate DateTo { get; set; }

        /// <summary>
        /// 伝票番号(開始)
        /// </summary>
        public int NumberFrom { get; set; }

        /// <summary>
        /// 伝票番号(終了)
        /// </summary>
        public int NumberTo { get; set; }

        /// <summary>
        /// 仕訳区分一覧
        /// </summary>
        public List<JournalClass> JournalClassList { get; set; }

        /// <summary>
        /// 状態区分一覧
        /// </summary>
        public List<JournalState> StateList { get; set; }

        /// <summary>
        /// 科目指定一覧
        /// </summary>
        public List<BEJournalKmkHojo> BEJournalKmkHojoList { get; set; }

        /// <summary>
        /// 仕訳配賦ID指定一覧
        /// </summary>
        public List<int> JournalAllocationIdList { get; set; }

        /// <summary>
        /// 仕訳行区分指定一覧
        /// </summary>
        public List<LineType> LineTypeList { get; set; }

        /// <summary>
        /// 消費税計算フラグ
        /// </summary>
        public bool IsCalculateTaxMoney { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BESlipRowCondition()
        {
            //初期化
            JournalClassList = new List<JournalClass>();
            // All lists start empty rather than null, so MatchNumber can read
            // BEJournalKmkHojoList.Count on a fresh object. Validate still checks each list for
            // null because a caller, or BESlipRowConditionForApi.ConvertEntity, may set one to
            // null.
            StateList = new List<JournalState>();
            BEJournalKmkHojoList = new List<BEJournalKmkHojo>();
            JournalAllocationIdList = new List<int>();
            LineTypeList = new List<LineType>();
            // Off by default, and Validate does not look at this flag.
            IsCalculateTaxMoney = false;
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製</returns>
        public override object Clone()
        {
            // The copy is made by BusinessEntityBase.Clone; the as cast only gives it this type
            // before it is returned as object again.
            return base.Clone() as BESlipRowCondition;
        }

        /// <summary>
        /// Validate時のエラーメッセージを返却する。<br/>
        /// Validateメソッドがfalseを返却した時のみ呼びだすこと。
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// Validate
        /// </summary>
        /// <returns>Validate結果</returns>
        public bool Validate()
        {
            //エラーメッセージ
            StringBuilder message = new StringBuilder();
            // Reset first so that a later passing call leaves GetInvalidMessage returning an empty
            // string instead of an old message.
            m_InvalidMessage = string.Empty;

            //伝票日付(開始)
            try
            {
                // Every rule has its own try block, so all failures are gathered instead of
                // stopping at the first one. The checked value is passed as the tag.
                ValidateDateFrom(DateFrom, true, DateFrom);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //伝票日付(終了)
            try
            {
                // The tag passed here is DateTo, so the exception for an empty end
                // date carries the end date as its tag.
                ValidateDateTo(DateTo, true, DateTo);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //伝票日付(範囲チェック)
            try
            {
                // The order check runs only when both dates are set. An empty date is therefore
                // reported once, by ValidateDateFrom or ValidateDateTo, and not again as an order
                // error.
                if (!DateFrom.IsEmpty() && !DateTo.IsEmpty())
                {
                    ValidateDateFromTo(DateFrom, DateTo, true, DateTo);
                }
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //伝票番号(開始)
            try
            {
                // The start number has only a lower bound of 0, and the end number only an upper
                // bound of 99999. How the two relate is left to ValidateNumberFromTo.
                ValidateNumberFrom(NumberFrom, true, NumberFrom);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //伝票番号(終了)
            try
            {
                ValidateNumberTo(NumberTo, true, NumberTo);
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //伝票番号(範囲チェック)
            try
            {
                // Zero stands for an end that was not given, so the order check runs only when
                // both numbers are non-zero. For example, NumberFrom 10 with NumberTo 0 skips it.
                if (NumberFrom != 0 && NumberTo != 0)
                {
                    ValidateNumberFromTo(NumberFrom, NumberTo, true, NumberTo);
                }
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //仕訳区分一覧
            try
            {
                if (JournalClassList != null)
                {
                    // List.ForEach stops at the first element whose check throws, and the single
                    // catch outside it records that one message. A list with two invalid classes
                    // therefore reports only the first.
                    JournalClassList.ForEach(entity =>
                    {
                        ValidateJournalClass(entity, true, entity);
                    }
                    );
                }
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //状態区分一覧
            try
            {
                if (StateList != null)
                {
                    // Same pattern as the class list: at most one message for the whole state
                    // list.
                    StateList.ForEach(entity => 
                    {
                        ValidateState(entity, true, entity);
                    }
                    );
                }
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //科目指定一覧
            try
            {
                if (BEJournalKmkHojoList != null)
                {
                    // Unlike the other lists, every invalid entry here adds its messages, because
                    // each entry's Validate collects its own errors instead of throwing. Append is
                    // enough, since those messages already end in newlines.
                    BEJournalKmkHojoList.ForEach(entity =>
                    {
                        if (!entity.Validate())
                        {
                            message.Append(entity.GetInvalidMessage());
                        }
                    }
                    );
                }
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //仕訳配賦ID指定一覧
            try
            {
                if (JournalAllocationIdList != null)
                {
                    // The first id that fails ends the loop, so at most one allocation-id message
                    // is recorded.
                    JournalAllocationIdList.ForEach(entity => 
                    {
                        ValidateJournalAllocationId(entity, true, entity);
                    }
                    );
                }
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            //仕訳行区分指定一覧
            try
            {
                if (LineTypeList != null)
                {
                    // Same single-message pattern as the other enum lists.
                    LineTypeList.ForEach(entity => 
                    {
                        ValidateLineType(entity, true, entity);
                    }
                    );
                }
            }
            catch (TormetoBEException e)
            {
                message.AppendLine(e.Message);
            }

            // A non-empty builder means at least one rule failed. The gathered text becomes what
            // GetInvalidMessage returns, and the result is false.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }

            return true;
        }

        #endregion

        #region チェック用メソッド

        /// <summary>
        /// 大小関係をチェック
        /// </summary>
        /// <param name="dateFrom">伝票日付(開始)</param>
        /// <param name="dateTo">伝票日付(終了)</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateDateFromTo(IntDate dateFrom, IntDate dateTo, bool throwOnError, object tag)
        {
            // Validate calls this only when neither date is empty, with DateTo as the tag.
            return ValidateItemHelper(throwOnError, () =>
            {
                AccEntityValidator.CheckMagnitudeCorrelationDate(dateFrom, dateTo, DateToCaption, DateFromCaption, tag);
            });
        }

        /// <summary>
        /// 空白でないかチェック
        /// </summary>
        /// <param name="dateFrom">伝票日付(開始)</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateDateFrom(IntDate dateFrom, bool throwOnError, object tag)
        {
            // Each date is checked for emptiness on its own here; Validate depends on these two
            // checks to report a missing date, since its order check skips empty dates.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckDateEmpty(dateFrom, true, DateFromCaption, tag);
            });
        }

        /// <summary>
        /// 空白でないかチェック
        /// </summary>
        /// <param name="dateTo">伝票日付(終了)</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateDateTo(IntDate dateTo, bool throwOnError, object tag)
        {
            // Same as ValidateDateFrom, with the end-date caption in the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckDateEmpty(dateTo, true, DateToCaption, tag);
            });
        }

        /// <summary>
        /// 大小関係をチェック
        /// </summary>
        /// <param name="numberFrom">伝票番号(開始)</param>
        /// <param name="numberTo">伝票番号(終了)</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateNumberFromTo(int numberFrom, int numberTo, bool throwOnError, object tag)
        {
            // Validate calls this only when both numbers are non-zero, with NumberTo as the tag.
            return ValidateItemHelper(throwOnError, () =>
            {
                AccEntityValidator.CheckMagnitudeCorrelationInt(numberFrom, numberTo, NumberFromCaption, NumberToCaption, tag);
            });
        }

        /// <summary>
        /// 空白でないかチェック
        /// </summary>
        /// <param name="numberFrom">伝票番号(開始)</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateNumberFrom(int numberFrom, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater<int>(numberFrom, 0, NumberFromCaption, tag);
            });
        }

        /// <summary>
        /// 上限値をチェック
        /// </summary>
        /// <param name="numberTo">伝票番号(終了)</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateNumberTo(int numberTo, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // 99999 is the fixed upper limit given for the end slip number; the start number
                // has no matching upper limit.
                EntityValidator.CheckLessThan<int>(numberTo, 99999, NumberToCaption, tag);
            });
        }

        /// <summary>
        /// 空白でない場合に、Enumの値をチェック
        /// </summary>
        /// <param name="journalClass">仕訳区分</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEEnumException" />
        /// <seealso cref="TORMETO.Acc.BusinessEntity.JournalClass"/>
        public static bool ValidateJournalClass(JournalClass journalClass, bool throwOnError, object tag)
        {
            // Besides the enum check, JournalClass.Zan is refused with its own
            // TormetoBEEnumException, so the opening-balance class cannot be used as a filter
            // value.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型チェック
                EntityValidator.CheckEnum(journalClass, typeof(JournalClass), JournalClassListCaption, tag);
                        
                // 期首残高チェック
                if (journalClass == JournalClass.Zan)
                    throw new TormetoBEEnumException(
                        JournalClassListCaption, string.Format("{0}にJournalClass.Zan(期首残高)を設定することはできません。",
                        JournalClassListCaption), tag);
            });
        }

        /// <summary>
        /// 空白でない場合に、Enumの値をチェック
        /// </summary>
        /// <param name="state">状態区分</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEEnumException" />
        /// <seealso cref="TORMETO.Acc.BusinessEntity.JournalState"/>
        public static bool ValidateState(JournalState state, bool throwOnError, object tag)
        {
            // State values have nothing excluded beyond the enum check, unlike JournalClass, which
            // also refuses Zan.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型チェック
                EntityValidator.CheckEnum(state, typeof(JournalState), StateListCaption, tag);
            });
        }

        /// <summary>
        /// 空白であるかチェック
        /// </summary>
        /// <param name="journalAllocationId">仕訳配賦ID</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        public static bool ValidateJournalAllocationId(int journalAllocationId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Allocation ids use a bound of 1, the same bound ValidateKmkId uses for the main
                // account id.
                EntityValidator.CheckGreater<int>(journalAllocationId, 1, JournalAllocationIdListCaption, tag);
            });
        }

        /// <summary>
        /// 空白でない場合に、Enumの値をチェック
        /// </summary>
        /// <param name="lineType">仕訳行区分</param>
        /// <param name="throwOnError">Validate失敗時に例外をスローするかどうか</param>
        /// <param name="tag">エラー時に「TormetoBEExceptionのTag」に設定される</param>
        /// <returns>Validate結果</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEEnumException" />
        /// <seealso cref="TORMETO.Acc.BusinessEntity.LineType"/>
        public static bool ValidateLineType(LineType lineType, bool throwOnError, object tag)
        {
            // Line types, like states, get only the enum check.
            return ValidateItemHelper(throwOnError, () =>
            {
                // 列挙型チェック
                EntityValidator.CheckEnum(lineType, typeof(LineType), LineTypeListCaption, tag);
            });
        }

        #endregion


        /// <summary>
        /// 科目指定をチェック
        /// </summary>
        /// <param name="journalRow">仕訳明細</param>
        /// <returns>指定科目一致結果</returns>
        internal bool MatchNumber(BEJournalRow journalRow)
        {
            // An empty account-filter list places no restriction, so every row matches.
            if (BEJournalKmkHojoList.Count == 0)
            {
                return true;
            }
            else
            {
                // Otherwise a row matches when at least one filter accepts its JournalRem. For
                // example, filters with Number1 "12" and "99" accept a remark whose Number1 is
                // "512" through the first filter.
                return BEJournalKmkHojoList.Any(
                    journalKmkHojo =>
                        journalKmkHojo.MatchNumber(journalRow.JournalRem));
            }
        }
    }
}
