/*
 * Reads the data for a bill maturity report in three stages. SelectHeader finds journal headers
 * dated within the company's period whose JournalRem rows carry a Number1 inside the search range.
 * SelectRem fetches JournalRem rows for a list of header IDs, and SelectData fetches the
 * JournalData lines paired with a list of JournalRem IDs, so a caller can feed each stage the IDs
 * returned by the one before. Both list-driven selects split their input into chunks of 2000 IDs,
 * run one query per chunk and concatenate the results. The Number1 range shared by the header and
 * rem filters comes from CreateNumber1Collection, which depends on the calendar mode and era
 * boundaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.diagnostics;
using System.Data;
using System.Data.SqlClient;
using TORMETO.Acc.BusinessEntity;


using TORMETO.Acc.Common;


namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// 金銭支払期日表のDataAccessLayerです。
    /// </summary>
    [ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
    [SessionContext(SessionMode.FullAuto)]
    [LoggingContext]
    class DABillMaturityReport : ContextBoundObject
    {
        #region helper
        /// <summary>
        /// Maps one row of the SelectHeader query to a BEJournalHeader. The five reads follow that
        /// SELECT list exactly (Id, Date, Number, JournalClass, InputProgramClass), so adding or
        /// reordering columns there needs the same change here. Date is read as an int and cast to
        /// IntDate, and the two class columns are read as Int16 before the enum casts, so the
        /// column types must match those getters.
        /// </summary>
        protected static BEJournalHeader CreateFromReaderHeader(IDataReader reader)
        {
            BEJournalHeader beItem = new BEJournalHeader();

            // Select句で指定したカラムの順序に従って取得する。
            int index = 0;
            beItem.Id = reader.GetInt32(index++);
            beItem.Date = (IntDate)reader.GetInt32(index++);
            beItem.Number = reader.GetInt32(index++);
            beItem.JournalClass = (JournalClass)reader.GetInt16(index++);
            beItem.InputProgramClass = (InputProgramClass)reader.GetInt16(index++);
            return beItem;
        }

        /// <summary>
        /// Adds four conditions to the header query: header date within the company's
        /// StartDate..EndDate, ManageClass among the flags derived from the condition, State not
        /// equal to the Seiri state, and JR.Number1 between the two strings from
        /// CreateNumber1Collection. A null condition adds nothing. beComp is dereferenced without a
        /// check, so it must be non-null whenever a condition is given.
        /// </summary>
        protected static void AppendWherePhraseHeader(WhereQueryBuilder whereQuery, BEAccCondition beCondition, BEComp beComp)
        {
            if (beCondition == null)
            {
                return;
            }

            // 日付用のコレクションを作成する
            List<IntDate> dateCollection = new List<IntDate>() { beComp.StartDate, beComp.EndDate };
            // 期日支払日のコレクションを作成する
            List<String> number1Collection = CreateNumber1Collection(beCondition.KoyomiModeSetting,
                                                        beCondition.CalcDateFrom,
                                                        beCondition.CalcDateTo,
                                                        beComp);

            // 日付
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.Between,
                "JH.Date", (IntDate)0, dateCollection);

            // 使用区分
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.EqualAmong,
                "JH.ManageClass", (Int16)0, DAReport.GetManageClassFlags(beCondition.ManageClassType));

            // 整理仕訳除外
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.NotEqual,
                "JH.State", JournalState.Seiri, null);

            // 期日支払日
            WhereQueryBuilderHelper.AppendString(whereQuery, WhereQueryOperator.Between,
                "JR.Number1", string.Empty, number1Collection, 6);
        }

        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual List<BEJournalHeader> SelectHeader(BEAccCondition beCondition, BEComp beComp)
        {
            List<BEJournalHeader> resultCollection = new List<BEJournalHeader>();

            Database db = new Database();
            StringBuilder sbBuffer = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbBuffer);

            // DISTINCT is needed because the inner join to JournalRem yields one row per rem line,
            // so a header with several matching rem rows would otherwise be returned several
            // times.
            sbBuffer.Append("SELECT DISTINCT(JH.Id), JH.Date, JH.Number,");
            sbBuffer.Append("JH.JournalClass, JH.InputProgramClass ");
            sbBuffer.Append("FROM JournalHeader AS JH ");
            sbBuffer.Append("INNER JOIN JournalRem AS JR ");
            sbBuffer.Append("ON (JH.Id = JR.JournalHeaderId)");

            //検索条件設定
            if (beCondition != null)
            {
                AppendWherePhraseHeader(whereQuery, beCondition, beComp);
            }
            //並び順
            sbBuffer.Append(" ORDER BY ");
            sbBuffer.Append("JH.Id ASC, JH.Number ASC, JH.Date ASC, JH.JournalClass ASC, JH.InputProgramClass ASC");

            // The SQL text and the parameters are both filled in while the conditions are
            // appended, so every condition must be added before ToString is called or the text and
            // parameter list fall out of step.
            using (IDataReader reader = db.ExecuteReader(sbBuffer.ToString(), whereQuery.Parameters.ToArray(), System.Data.CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    resultCollection.Add(CreateFromReaderHeader(reader));
                }
            }

            return resultCollection;
        }

        /// <summary>
        /// Maps one row of the SelectRemCore query. The six reads follow its SELECT list order, and
        /// the three text columns are read through TableGateway.FromDBString.
        /// </summary>
        protected static BEJournalRem CreateFromReaderRem(IDataReader reader)
        {
            BEJournalRem beItem = new BEJournalRem();

            // Select句で指定したカラムの順序に従って取得する。
            int index = 0;
            beItem.Id = reader.GetInt32(index++);
            beItem.HeaderId = reader.GetInt32(index++);
            beItem.LineNumber = reader.GetInt32(index++);
            beItem.Number1 = TableGateway.FromDBString(reader, index++);
            beItem.Number2 = TableGateway.FromDBString(reader, index++);
            beItem.Summary = TableGateway.FromDBString(reader, index++);
            return beItem;
        }

        /// <summary>
        /// Restricts the rem query to the given header IDs and to the same Number1 range as the
        /// header query, so only rem rows whose Number1 is in range come back, even for headers
        /// that also have other rem rows. Unlike the header variant it has no null check, so
        /// beCondition must be non-null.
        /// </summary>
        protected static void AppendWherePhraseRem(WhereQueryBuilder whereQuery,
             BEAccCondition beCondition, List<int> headerIdCollection, BEComp beComp)
        {
            // 期日支払日のコレクションを作成する
            List<String> number1Collection = CreateNumber1Collection(beCondition.KoyomiModeSetting,
                                                        beCondition.CalcDateFrom,
                                                        beCondition.CalcDateTo,
                                                        beComp);

            // 伝票IDリスト
            whereQuery.AppendCollection("JR.JournalHeaderId", headerIdCollection);

            // 期日支払日
            WhereQueryBuilderHelper.AppendString(whereQuery, WhereQueryOperator.Between,
                "JR.Number1", string.Empty, number1Collection, 6);
        }

        // 期日支払検索表用SQLでは一つのステートメントに設定されたパラメータ数は2000個を超える事が
        // できないため対応する処理を記述
        private List<BEJournalRem> SelectRemCore(BEAccCondition beCondition
            , List<int> journalHeaderIdList, BEComp beComp)
        {
            List<BEJournalRem> resultCollection = new List<BEJournalRem>();

            Database db = new Database();
            StringBuilder sbBuffer = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbBuffer);

            sbBuffer.Append("SELECT JR.Id, JR.JournalHeaderId, JR.LineNumber, JR.Number1, JR.Number2, JR.Summary ");
            sbBuffer.Append("FROM JournalRem AS JR INNER JOIN JournalHeader AS JH ON (JR.JournalHeaderId = JH.Id)");

            // No ORDER BY is added, so rows within a chunk come back in whatever order the
            // database returns them.
            AppendWherePhraseRem(whereQuery, beCondition, journalHeaderIdList, beComp);

            using (IDataReader reader = db.ExecuteReader(sbBuffer.ToString(), whereQuery.Parameters.ToArray(), System.Data.CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    resultCollection.Add(CreateFromReaderRem(reader));
                }
            }

            return resultCollection;
        }
        #endregion
        #region Method
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BEJournalRem> SelectRem(BEAccCondition beCondition, List<int> journalHeaderIdList, BEComp beComp)
        {
            // Splits the header IDs into consecutive chunks of at most 2000 and concatenates each
            // chunk's rows in chunk order. For 4500 IDs the loop runs with i = 0, 2000 and 4000,
            // taking ranges of 2000, 2000 and 500. An empty list runs no query and returns an
            // empty list, while a null list throws on Count.
            List<BEJournalRem> bankAccountIdList = new List<BEJournalRem>();

            int i = 0;
            while (i < journalHeaderIdList.Count)
            {
                List<int> reMakeList = null;

                // When exactly 2000 IDs remain, this test is false and the else branch takes Count
                // - i, which is also 2000, so both branches yield the same chunk.
                if (i + 2000 < journalHeaderIdList.Count)
                {
                    reMakeList = journalHeaderIdList.GetRange(i, 2000);
                }
                else
                {
                    reMakeList = journalHeaderIdList.GetRange(i, journalHeaderIdList.Count - i);
                }

                bankAccountIdList.AddRange(SelectRemCore(beCondition
                    , reMakeList, beComp));

                i += 2000;
            }

            return bankAccountIdList;
        }
        #endregion

        #region データクラスへの変換
        /// <summary>
        /// Maps one row of SelectDataCore. The nine reads follow its SELECT list: DrCrMode is read
        /// as Int16 before the enum cast, Money as decimal, and the account and sub-account IDs
        /// through TableGateway.FromDBInt.
        /// </summary>
        protected static BEJournalData CreateFromReaderData(IDataReader reader)
        {
            BEJournalData beItem = new BEJournalData();

            // Select句で指定したカラムの順序に従って取得する。
            int index = 0;
            beItem.Id = reader.GetInt32(index++);
            beItem.HeaderId = reader.GetInt32(index++);
            beItem.DrCrMode = (DrCrMode)reader.GetInt16(index++);
            beItem.LineNumber = reader.GetInt32(index++);
            beItem.KmkId = TableGateway.FromDBInt(reader, index++);
            beItem.HojoId = TableGateway.FromDBInt(reader, index++);
            beItem.Money = reader.GetDecimal(index++);
            beItem.MatchKmkId = TableGateway.FromDBInt(reader, index++);
            beItem.MatchHojoId = TableGateway.FromDBInt(reader, index++);
            return beItem;
        }

        /// <summary>
        /// Filters data rows by the IDs of the JournalRem rows they are joined to, not by
        /// JournalData IDs.
        /// </summary>
        protected static void AppendWherePhraseData(WhereQueryBuilder whereQuery,
            List<int> journalRemIdCollection)
        {
            // 仕訳明細ID
            WhereQueryBuilderHelper.Append(whereQuery, WhereQueryOperator.EqualAmong,
                "JR.Id", 0, journalRemIdCollection);
        }

        private List<BEJournalData> SelectDataCore(List<int> journalRemIdList)
        {
            List<BEJournalData> resultCollection = new List<BEJournalData>();

            Database db = new Database();
            StringBuilder sbBuffer = new StringBuilder();
            WhereQueryBuilder whereQuery = new WhereQueryBuilder(sbBuffer);
            
            // JournalData is paired with a rem row by header ID and line number, so each data line
            // comes back once for every rem row that pairs with it and passes the ID filter.
            sbBuffer.Append("SELECT JD.Id, JD.JournalHeaderId, JD.DrCrMode, JD.LineNumber, JD.KmkId, ");
            sbBuffer.Append("JD.HojoId, JD.Money, JD.MatchKmkId, JD.MatchHojoId FROM JournalData AS JD ");
            sbBuffer.Append("INNER JOIN JournalRem AS JR ");
            sbBuffer.Append("ON (JD.JournalHeaderId = JR.JournalHeaderId) ");
            sbBuffer.Append("AND (JD.LineNumber = JR.LineNumber)");

            // With an empty list no condition is added and the query would return every paired
            // data row. SelectData never passes an empty chunk, because each GetRange there takes
            // at least one ID.
            if (journalRemIdList.Count > 0)
            {
                AppendWherePhraseData(whereQuery, journalRemIdList);
            }

            // Ordering by header, line and then DrCrMode keeps the debit and credit rows of the
            // same line next to each other within a chunk.
            sbBuffer.Append(" ORDER BY ");
            sbBuffer.Append("JD.JournalHeaderId ASC, JD.LineNumber ASC, JD.DrCrMode ASC");

            using (IDataReader reader = db.ExecuteReader(sbBuffer.ToString(), whereQuery.Parameters.ToArray(), System.Data.CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    resultCollection.Add(CreateFromReaderData(reader));
                }
            }

            return resultCollection;
        }
        #endregion
        #region Method
        [TransactionSupport(TransactionMode.Required)]
        [MethodExceptionAttribute(ExceptionVerbType.Get)]
        public virtual List<BEJournalData> SelectData(List<int> journalRemIdList)
        {
            // Uses the same chunking as SelectRem, in chunks of 2000 rem IDs. An empty list
            // returns an empty list without querying.
            List<BEJournalData> bankAccountIdList = new List<BEJournalData>();

            int i = 0;
            while (i < journalRemIdList.Count)
            {
                List<int> reMakeList = null;

                if (i + 2000 < journalRemIdList.Count)
                {
                    reMakeList = journalRemIdList.GetRange(i, 2000);
                }
                else
                {
                    reMakeList = journalRemIdList.GetRange(i, journalRemIdList.Count - i);
                }

                bankAccountIdList.AddRange(SelectDataCore(reMakeList));

                i += 2000;
            }

            return bankAccountIdList;
        }
        #endregion

        /// <summary>
        /// Returns the lower and upper bound strings for the BETWEEN test on JR.Number1, always
        /// exactly two items. In Seireki mode the search dates are formatted as two-digit year,
        /// month and day. In the other mode the Wareki form is used only when the company's
        /// StartDate, calcDateFrom and calcDateTo all fall in one era. Otherwise the bounds widen
        /// to the whole range from 010101 to 991231, so the Number1 condition admits any value in
        /// that string range.
        /// </summary>
        private static List<String> CreateNumber1Collection(KoyomiMode koyomiMode, IntDate calcDateFrom, IntDate calcDateTo, BEComp beComp)
        {
            List<String> number1Collection = new List<string>();

            if (koyomiMode == KoyomiMode.Seireki)
            {
                // 西暦モードの場合は単純に『期日支払日」を計算できる範囲をSQLに設定する
                number1Collection.Add(calcDateFrom.ToSeirekiString("{0,2:yy}" + "{0,2:MM}" + "{0,2:dd}"));
                number1Collection.Add(calcDateTo.ToSeirekiString("{0,2:yy}" + "{0,2:MM}" + "{0,2:dd}"));
            }
            else
            {
                // 和暦モードの場合 ////////////////

                if (IsSameGengo(beComp.StartDate, calcDateTo) && IsSameGengo(calcDateFrom, calcDateTo))
                {
                    // 会計期間の和暦と検索条件で指定した和暦が同じ場合は
                    // 同な検索条件範囲設定をしても問題ないので設定する
                    number1Collection.Add(calcDateFrom.ToWarekiString("{0,2:yy}" + "{0,2:MM}" + "{0,2:dd}"));
                    number1Collection.Add(calcDateTo.ToWarekiString("{0,2:yy}" + "{0,2:MM}" + "{0,2:dd}"));

                }
                else
                {
                    // 期日支払日は西暦で保存されているので
                    // 検索条件は文字列としては最大範囲を設定する

                    number1Collection.Add("010101");
                    number1Collection.Add("991231");
                }
            }

            return number1Collection;
        }

        /// <summary>
        /// 和暦の年が同じであるかのチェックを行います
        /// </summary>
        private static bool IsSameGengo(IntDate date1, IntDate date2)
        {
            // Both dates are converted to DateTime and their era index from WarekiDateInfo is
            // compared. The DateTime constructor throws ArgumentOutOfRangeException if an IntDate
            // holds a date that does not exist, such as month 13.
            DateTime d1 = new DateTime(date1.Year, date1.Month, date1.Day);
            DateTime d2 = new DateTime(date2.Year, date2.Month, date2.Day);

            return (WarekiDateInfo.Instance.GetIndex(d1) == WarekiDateInfo.Instance.GetIndex(d2));
        }
    }
}
