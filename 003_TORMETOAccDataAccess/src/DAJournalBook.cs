/*
 * Builds parameterized SQL over the JournalHeader, JournalData and JournalRem tables and reads the
 * results into journal ID groups, header and detail entities, and lists of used accounts. Each
 * public method picks a path: a large department or customer list is either dropped from the SQL
 * and matched in memory against a dictionary, or split into blocks whose results are merged;
 * otherwise a Core method joins a CreateSelect string, AppendWhere text and parameters, and a
 * CreateOrderBy clause. Reader rows are folded into groups by a JournalBookId accumulator, so the
 * last group is flushed after each loop.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections;
using TORMETO.BusinessComponent;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 帳票 伝票のパフォーマンス向上対応のためのDataAccess
	/// </summary>
	[ExceptionContext("帳票", "DAREP", ServerLayerType.DataAccess)]
	[SessionContext(SessionMode.FullAuto)]
	[LoggingContext]
	internal class DAJournalBook : ContextBoundObject
	{

		/// <summary>
		/// IN句の中の要素最大数
		/// </summary>
		protected const int MaxBuCount = 1000;

        /// <summary>
        /// 1ブロックでのIN句最大数
        /// </summary>
        public const int UseInParamBlockMaxCount = 1000;

		/// <summary>
		/// 入力区分指定のビット値
		/// </summary>
		private const int InTranTypeFlagJournal = 1;
		/// <summary>
		/// Bits of the InTranType value. Each set bit adds one InTranType to the JR.InTranType IN
		/// list in both BEAccFindCondition query builders. For example, a value of 5 sets bits 1
		/// and 4 and selects Journal and Tax; a value of 0 sets none and adds no entry-type filter.
		/// </summary>
		private const int InTranTypeFlagSaleary = 2;
		private const int InTranTypeFlagTax = 4;
		/// <summary>
		/// The query builders test Bonus before Tax, so the IN list is not in bit order; the order
		/// of values inside an IN list does not change which rows match.
		/// </summary>
		private const int InTranTypeFlagBonus = 8;

		#region	グループ指定により課or部門の情報が指定数以上を処理する
		/// <summary>
		/// 課・部門コードが多い場合処理かどうか
		/// （指定日付の本日が実際に作成される課・部門が多い場合処理かどうか）
		/// </summary>
		/// <param name="beCondition"></param>
		protected virtual bool IsBuIdOver(BEJournalBookIdCondition beCondition)
		{
			// A null condition counts as not over. More than 1000 IDs, for example 1001, sends
			// SelectIdList and SelectUsedKmkId to their split or in-memory paths; exactly 1000
			// stays on the single-query path.
			return beCondition != null && beCondition.BuIdList.Count > MaxBuCount;
		}

		/// <summary>
		/// 課・部門コードが多い場合処理かどうか
		/// （指定日付の本日が実際に作成される課・部門が多い場合処理かどうか）
		/// </summary>
		/// <param name="beCondition"></param>
		protected virtual bool IsBuIdOver(BEAccFindCondition beCondition)
		{
			// Counts only the expanded members of a Bu1 group. A single department, or a Bu1 that
			// is not a group, counts as zero and so never selects the split path.
			return GetBuIdCount(beCondition) > MaxBuCount;
		}

		protected virtual bool IsMgrBuIdOver(BEAccFindCondition beCondition)
		{
			// Same test against the manager group. In the BEAccFindCondition overload of
			// SelectIdList, either test being true is enough to route to SelectIdListWithBuId.
			return GetMgrGroupBuIdCount(beCondition) > MaxBuCount;
		}

		/// <summary>
		/// 指定条件内での課・部門数を取得する。
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		protected int GetBuIdCount(BEAccFindCondition condition)
		{
			// Returns zero instead of throwing for a null condition, a null Bu1 or a non-group
			// Bu1, so callers can add this count to the manager count without checks.
			if (condition == null || condition.Bu1 == null || !condition.Bu1.IsGroup) return 0;

			// ExpandIdList holds the member department IDs of the group; its length is what is
			// compared with MaxBuCount and used to size the in-memory filter.
			return condition.Bu1.BuGroup.ExpandIdList.Count;
		}

		/// <summary>
		/// 指定条件内での課・部門数を取得する。
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		protected int GetMgrGroupBuIdCount(BEAccFindCondition condition)
		{
			// Returns zero for a null condition, a null manager condition or a manager condition
			// that is not a group.
			if (condition == null || condition.MgrCondition == null || !condition.MgrCondition.IsGroup) return 0;

			// Count of the manager group's expanded department IDs; SelectIdListWithBuId adds it
			// to the department count to choose between one query and the in-memory filter.
			return condition.MgrCondition.MgrGroup.ExpandIdList.Count;
		}
		#endregion

		/// <summary>
		/// Dに対するCRをBEJournalBookIdに格納する
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected void SetJournalBookIdListFromReader(IDataReader reader
			, JournalBookId journalBookId, List<BEJournalBookId> result)
		{
			// Folds one reader row into the running group in journalBookId. Rows are expected
			// grouped by header; when the header ID changes, the previous group is closed into
			// result. The caller must flush the last open group after the read loop, as every Core
			// method here does.
			DrCrId drCrId = new DrCrId();

			// Columns are read by position: 0 is the header ID, 1 the debit row ID, 2 the credit
			// row ID, matching the 'SELECT JH.Id, JDDR.Id, JDCR.Id' start of every select builder
			// used with this method.
			int columnOrder = 0;
			// Pre-increment below keeps columnOrder equal to the index just read, so positions 0,
			// 1 and 2 are read in turn.
			int currenntJournalBookId = TableGateway.FromDBInt(reader, columnOrder);
			drCrId.DrId = TableGateway.FromDBInt(reader, ++columnOrder);
			drCrId.CrId = TableGateway.FromDBInt(reader, ++columnOrder);

			// 伝票IDが変化した場合、伝票Idに紐づく明細がなかった場合のチェック
			if (currenntJournalBookId != journalBookId.Id)
			{
				// On the first row the accumulator's list is still empty, so the change of ID only
				// records the new header and emits nothing. Later changes emit the group that has
				// been collected.
				if (journalBookId.DrCrIdList.Any())
				{
					BEJournalBookId beJournalBookId = new BEJournalBookId();
					beJournalBookId.HeaderId = journalBookId.Id;
					// The pairs are copied into a new array before Clear, so the emitted entity
					// keeps its lines while the same accumulator is reused for the next header.
					beJournalBookId.DrCrIdList = new DrCrId[journalBookId.DrCrIdList.Count];
					journalBookId.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
					result.Add(beJournalBookId);
					journalBookId.DrCrIdList.Clear();
				}

				// The accumulator now tracks the new header; the current row's pair is added below
				// for both a new and a continuing header.
				journalBookId.Id = currenntJournalBookId;
			}

			journalBookId.DrCrIdList.Add(drCrId);
		}

		/// <summary>
		/// 課部門を伝票行に出力
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="journalBookId">伝票ID</param>
		/// <param name="result">返り値</param>
		/// <param name="dicTargetBuId">抽出対象の課部門</param>
		protected void SetJournalBookIdWithBuIdListFromReader(IDataReader reader
			, JournalBookId journalBookId, List<BEJournalBookId> result, Dictionary<int, int> dicTargetBuId)
		{
			// Same grouping as SetJournalBookIdListFromReader with two extra columns, the debit
			// and credit department IDs, used to drop rows before grouping. Order is JH.Id,
			// JDDR.Id, JDCR.Id, JDDR.BuId, JDCR.BuId, as produced when the select builder is asked
			// for department columns.
			int columnOrder = 0;
			// Post-increment here reads index 0 and leaves columnOrder at 1 for the next read.
			int currenntJournalBookId = TableGateway.FromDBInt(reader, columnOrder++);

			// SELECT JH.Id, JDDR.Id, JDCR.Id, JDDR.BuId, JDCR.BuId
			DrCrId drCrId = new DrCrId 
			{
				DrId = TableGateway.FromDBInt(reader, columnOrder++),
				CrId = TableGateway.FromDBInt(reader, columnOrder++),
			};

			// 抽出対象の部門で絞り込み
			List<int> BuIdList = new List<int>
				{
					TableGateway.FromDBInt(reader, columnOrder++),
					TableGateway.FromDBInt(reader, columnOrder++),
				};
			// A row is kept when either side's department is a key of the target dictionary. For
			// example, with targets {10, 20}, a row with debit 10 and credit 30 is kept, and a row
			// with debit 30 and credit 40 is skipped.
			if ( ! BuIdList.Exists(target => dicTargetBuId.ContainsKey(target)) )
			{
				// Returning before the header check means a skipped row never changes the current
				// header, so a header whose rows are all skipped yields no group at all.
				return;
			}

			// 伝票IDが変化した場合、伝票Idに紐づく明細がなかった場合のチェック
			if (currenntJournalBookId != journalBookId.Id)
			{
				// As in the plain reader helper, a new header only emits the previous group when
				// it has collected at least one kept pair.
				if (journalBookId.DrCrIdList.Any())
				{
					BEJournalBookId beJournalBookId = new BEJournalBookId();
					beJournalBookId.HeaderId = journalBookId.Id;
					beJournalBookId.DrCrIdList = new DrCrId[journalBookId.DrCrIdList.Count];
					// Copied into a fresh array before the list is cleared, so the emitted entity
					// is independent of the accumulator.
					journalBookId.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
					result.Add(beJournalBookId);
					journalBookId.DrCrIdList.Clear();
				}

				// The open group now belongs to the new header; the row that passed the filter is
				// added just below.
				journalBookId.Id = currenntJournalBookId;
			}

			journalBookId.DrCrIdList.Add(drCrId);
		}

		/// <summary>
		/// Dに対するCRをBEJournalBookIdに格納する
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected SearchKmkTax SetJournalBookIdListKmkFromReader(IDataReader reader)
		{
			// Reads four columns by position: column 0 into KmkId, column 1 (HojoId in the SELECT)
			// into CyuId, column 2 into ShoId and column 3 (TaxClassId) into TaxId, matching the
			// SELECT DISTINCT order of CreateSelectUsedKmkQuery.
			SearchKmkTax searchKmkTax = new SearchKmkTax();

			int columnOrder = 0;
			searchKmkTax.KmkId = TableGateway.FromDBInt(reader, columnOrder++);
			searchKmkTax.CyuId = TableGateway.FromDBInt(reader, columnOrder++);
			searchKmkTax.ShoId = TableGateway.FromDBInt(reader, columnOrder++);
			searchKmkTax.TaxId = TableGateway.FromDBInt(reader, columnOrder++);

			return searchKmkTax;
		}

		/// <summary>
		/// Dに対するCRをBEJournalBookIdに格納する
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected SearchKmkTax SetJournalBookIdListKmkFromReaderWithHojoCustomer(IDataReader reader)
		{
			// Same four positions as SetJournalBookIdListKmkFromReader plus a fifth column,
			// jh_id_list.hojoId from CreateSelectUsedKmkQueryWithHojoCustomer, stored in
			// HojoCustomer; using it on the four-column query would read past the last column.
			SearchKmkTax searchKmkTax = new SearchKmkTax();

			int columnOrder = 0;
			searchKmkTax.KmkId = TableGateway.FromDBInt(reader, columnOrder++);
			searchKmkTax.CyuId = TableGateway.FromDBInt(reader, columnOrder++);
			searchKmkTax.ShoId = TableGateway.FromDBInt(reader, columnOrder++);
			searchKmkTax.TaxId = TableGateway.FromDBInt(reader, columnOrder++);
			searchKmkTax.HojoCustomer = TableGateway.FromDBInt(reader, columnOrder++);

			return searchKmkTax;
		}

		#region 検索SQL文作成

		/// <summary>
		/// 科目属性テーブルを結合するかどうかを判定する
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		private static bool IsAppendKmkAttributeRange(BEJournalBookIdCondition beCondition)
		{
			// 課部門管理が階層部門で、且つ、課部門の指定がある時
			if (beCondition.BuManageMode == BuManageMode.AllKmk
				&& beCondition.BuIdList.Count > 0)
			{
				// True only for BuManageMode.AllKmk with at least one department. Callers then
				// join Kmk and exclude accounts whose KmkAttributeLinkNumber lies between 100000
				// and 199999, so both the join and the range depend on this single test.
				return true;
			}

			return false;
		}

		/// <summary>
		/// 伝票行テーブルを結合するかどうかを判定する
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		private static bool IsAppendJournalRem(BEJournalBookIdCondition beCondition)
		{
			// A label setting that exists and is not empty needs the JournalRem join, because the
			// label filters read JR.LabelId and JR.LabelString.
			if (beCondition.LabelSetting != null
				&& ! beCondition.LabelSetting.IsEmpty)
			{
				return true;
			}

			if (beCondition.UsedDetails)
			{
				// With detail conditions, the join is needed only when a summary test will be
				// written: an empty-summary request, or a non-empty summary text. An empty Rem
				// without IsRemEmpty adds no JR reference.
				if (beCondition.IsRemEmpty || !string.IsNullOrEmpty(beCondition.Rem))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// SQL文のSELECT部を作る
		/// </summary>
		/// <returns></returns>
		private string CreateSelectPartQuery(BEJournalBookIdCondition beCondition
			, bool selectBuId)
		{
			// select 部
			StringBuilder queryString = new StringBuilder();

			// A null condition yields an empty string rather than a SELECT.
			if (beCondition == null) return queryString.ToString();

			// {0} adds the two department columns only when selectBuId is true;
			// SetJournalBookIdWithBuIdListFromReader reads them at positions 3 and 4, so the flag
			// and the chosen reader helper must agree.
			queryString.AppendFormat("SELECT JH.Id, JDDR.Id, JDCR.Id {0} "
                + "FROM ", selectBuId ? ", JDDR.BuId, JDCR.BuId" : string.Empty );

            #region FROM 句のテーブル結合

            //借方データテーブルと貸方データテーブルの結合は、どの場合（ジャーナル検索/伺書検索）でも必要
            queryString.Append("JournalData AS JDDR "
                + "INNER JOIN JournalData AS JDCR ON "
                + "(JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) ");

            //伝票ヘッダとの結合も、どの検索条件でも必須
            queryString.Append("INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) ");
            
            //伝票行テーブルとの結合は検索条件による
            if( DAJournalBook.IsAppendJournalRem( beCondition ) )
            {
                // JournalRem is matched by header and the debit row's line number, the same line
                // number that paired the debit and credit rows, so its columns belong to the pair.
                queryString.Append( "INNER JOIN JournalRem AS JR ON (JH.Id = JR.HeaderId) AND (JDDR.LineNumber = JR.LineNumber) " );
            }

            //科目属性テーブルとの結合は検索条件次第
			if (IsAppendKmkAttributeRange(beCondition))
			{
				// LEFT JOIN keeps pairs whose account has no Kmk row in the FROM result; the
				// aliases DrKmk and CrKmk are the ones the department fragments in the
				// AppendWherePhrase builders filter on.
				queryString.Append("LEFT JOIN Kmk AS DrKmk ON (JDDR.KmkId = DrKmk.Id) ");
				queryString.Append("LEFT JOIN Kmk AS CrKmk ON (JDCR.KmkId = CrKmk.Id) ");
			}

            #endregion

            return queryString.ToString();
		}

		/// <summary>
		/// SQL文のSELECT部を作る
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
        private string CreateSelectKmkPartQuery(BEJournalBookIdCondition beCondition
			, JbSearchType searchType, WhereQueryBuilder whereQuery)
		{
			// select 部
			StringBuilder queryString = new StringBuilder();
			// queryString1 holds only the selected column. Debit and credit variants of Kmk and
			// Hojo share one column because this query reads JournalData through a single alias JD
			// instead of a debit/credit pair.
			StringBuilder queryString1 = new StringBuilder();

			switch (searchType)
			{
				case JbSearchType.CrKmk:
				case JbSearchType.Kmk:
					queryString1.Append(" DISTINCT JD.KmkId ");
					break;
				case JbSearchType.CrHojo:
				case JbSearchType.Hojo:
					queryString1.Append(" DISTINCT JD.HojoId ");
					break;
				case JbSearchType.Sho:
					queryString1.Append(" DISTINCT JD.ShoId ");
					break;
				default:
					break;
			}

			// DISTINCT inside {0} applies to the whole selected row, so each (ID, header) pair
			// appears once; SelectKmkIdListCore reads column 0 as the ID and column 1 as the
			// header ID.
			queryString.AppendFormat("SELECT {0}, JD.HeaderId FROM ", queryString1.ToString());

			#region FROM 句のテーブル結合

			//ジャーナル検索の場合借方データテーブルと貸方データテーブルの結合が必要無し
			queryString.Append("JournalData AS JD "); 

			//伝票ヘッダとの結合も、どの検索条件でも必須
			queryString.Append("INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JD.HeaderId = JH.Id) ");

			// The customer join registers its @HojoId parameters on whereQuery while the FROM text
			// is being built, so it must run with the same builder that later receives the WHERE
			// parameters.
			if (beCondition.HojoCustomerIdList.Count > 0)
			{
				StringBuilder JournalHeaderSubQuery = new StringBuilder();
				AppendJoinPhraseForSelectUsedKmk(JournalHeaderSubQuery, whereQuery, beCondition);
				// Appended as text; the subquery's parameters are already on whereQuery and are
				// sent with the finished query.
				queryString.Append(JournalHeaderSubQuery + " ");
			}

            //伝票行テーブルとの結合は検索条件による
            if( (beCondition.LabelSetting != null && ! beCondition.LabelSetting.IsEmpty) 
                || beCondition.UsedDetails )
            {
                // Here UsedDetails alone triggers the join, whereas IsAppendJournalRem also asks
                // for a summary filter, because AppendWhereKmkPhrase may test JR.Summary under
                // UsedDetails.
                queryString.Append( "INNER JOIN JournalRem AS JR ON (JH.Id = JR.HeaderId) AND (JD.LineNumber = JR.LineNumber) " );
            }

			//科目属性テーブルとの結合は検索条件次第
			if (IsAppendKmkAttributeRange(beCondition))
			{
				// The alias Kmk matches the 'Kmk.KmkAttributeLinkNumber' text that
				// AppendWhereKmkPhrase adds under the same IsAppendKmkAttributeRange test.
				queryString.Append("LEFT JOIN Kmk AS Kmk ON (JD.KmkId = Kmk.Id) ");
			}

			#endregion

			return queryString.ToString();
		}

		/// <summary>
		/// 振替伝票一覧のSQL文のSELECT部を作る
		/// </summary>
		/// <returns></returns>
		private string CreateAllocationSelectPartQuery()
		{
			// select 部
			StringBuilder queryString = new StringBuilder();

			// Fixed shape with no department columns and no optional joins;
			// SelectAllocationIdListCore adds the WHERE keyword and its allocation filters itself.
			queryString.AppendFormat("SELECT JH.Id, JDDR.Id, JDCR.Id "
                + " FROM ");

            #region FROM 句のテーブル結合

            //借方データテーブルと貸方データテーブルの結合は、どの場合（ジャーナル検索/伺書検索）でも必要
            queryString.Append("JournalData AS JDDR "
                + "INNER JOIN JournalData AS JDCR ON "
                + "(JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) ");

            //伝票ヘッダとの結合も、どの検索条件でも必須
            queryString.Append("INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) ");

            #endregion

            return queryString.ToString();
		}

		/// <summary>
		/// 伝票条件のWhere句を作る
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected static void AppendWherePhraseJournalBook(WhereQueryBuilder whereQuery
			, BEJournalBookIdCondition beCondition)
		{
			// Adds the journal-book filters: input date range, journal number range, input user,
			// input module, department list and the detail block. Each department ID becomes its
			// own parameter @BuId0, @BuId1, and so on, so the builder must not already hold those
			// names.
			StringBuilder drKmkQuery = new StringBuilder();
			StringBuilder crKmkQuery = new StringBuilder();

			// 入力日
			if (!beCondition.InputDateFrom.IsEmpty())
			{
				// The input date filter is applied only when both ends are set; a From without a
				// To adds nothing.
				if (!beCondition.InputDateTo.IsEmpty())
				{
					DateTime inputDateFrom = (DateTime)beCondition.InputDateFrom;
					DateTime inputDateTo = (DateTime) beCondition.InputDateTo;
					// The upper bound is the day after To and is exclusive, so every time on the
					// To day matches. For example, From day 1 and To day 3 gives day 1 00:00 <=
					// InputDateTime < day 4 00:00.
					whereQuery.AppendRange("JH.InputDateTime"
						, new BERangeCondition<DateTime>(inputDateFrom, true, inputDateTo.AddDays(1), false));
				}
			}

			// 伝票番号
			whereQuery.AppendRange("JH.Number"
				, new BERangeCondition<int>(beCondition.JournalNumberFrom, true
				, beCondition.JournalNumberTo, true));

			// 入力者指定
			if (beCondition.InputUser > 0)
			{
				// Zero or a negative value means no input user filter.
				whereQuery.Append("JH.InputAreaUserId", beCondition.InputUser, true);
			}

			// 入力モジュール指定
			// 会計／汎用取込／伺書転送を指定する際は、DBカラムが別のため、特別扱い
			if (!string.IsNullOrEmpty(beCondition.InputModule))
			{
				// Three fixed module names are stored in JH.InputMode rather than as a name, so
				// they map to JournalInputMode values; any other non-empty name is compared with
				// JH.InputModuleName, with 64 passed as its size.
				if (beCondition.InputModule == "会計")
				{
					whereQuery.Append("JH.InputMode", JournalInputMode.Manual);
				}
				else if (beCondition.InputModule == "汎用受入")
				{
					whereQuery.Append("JH.InputMode", JournalInputMode.TextFile);
				}
				else if (beCondition.InputModule == "伺書転送")
				{
					whereQuery.Append("JH.InputMode", JournalInputMode.Other);
				}
				else
				{
					whereQuery.AppendString("JH.InputModuleName"
						, beCondition.InputModule, 64);
				}
			}

			// 課部門
			if (beCondition.BuIdList.Count > 0)
			{
				// Builds '@BuId0, @BuId1, ...' with one parameter per ID, skipping the separator
				// after the last entry. For three IDs the text is '@BuId0, @BuId1, @BuId2'.
				StringBuilder	buIdListParam = new StringBuilder();
                List<int> buIds = beCondition.BuIdList;
				for (int i = 0; i < buIds.Count; i++)
				{
					string paramName = string.Format("@BuId{0}", i);
					buIdListParam.Append(paramName);
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, buIds[i]));
					if (i < buIds.Count - 1)
					{
						buIdListParam.Append(", ");
					}
				}

				// Where句で科目属性に制限をするかを判定する
				string drKmkAttrRange = string.Empty;
				string crKmkAttrRange = string.Empty;
				// The attribute range parameters are added once and shared by the debit and credit
				// fragments, which both refer to the same names.
				if (IsAppendKmkAttributeRange(beCondition))
				{
					drKmkAttrRange = "AND DrKmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To";
					crKmkAttrRange = "AND CrKmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To";
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_From", 100000));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_To", 199999));
				}

				// After substitution the debit text reads like '(JDDR.BuId IN (@BuId0, @BuId1) AND
				// DrKmk.KmkAttributeLinkNumber NOT BETWEEN ...)', with the attribute part empty
				// when the range is not used.
				drKmkQuery.AppendFormat("({0}.BuId IN ({1}) {2}) ", "JDDR", buIdListParam, drKmkAttrRange);
				crKmkQuery.AppendFormat("({0}.BuId IN ({1}) {2}) ", "JDCR", buIdListParam, crKmkAttrRange);

				// A debit/credit pair matches when either its debit side or its credit side is in
				// the department list.
				whereQuery.AppendQueryFormat("AND ( ({0}) OR ({1}) )", drKmkQuery.ToString(), crKmkQuery.ToString());
			}

			// 摘要条件指定
			// ジャーナル以外の摘要条件指定時のみ有効
			if (beCondition.UsedDetails)
			{
				// Called last, so its money and account fragment is ANDed after the department
				// fragment.
				AppendWherePhraseDetailsCondition(whereQuery, beCondition);
			}
		}

		/// <summary>
		/// 摘要条件のWhere句を作る
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected static void AppendWherePhraseDetailsCondition(WhereQueryBuilder whereQuery
			, BEJournalBookIdCondition beCondition)
		{
			// 摘要
			if (beCondition.IsRemEmpty)
			{
				// IsRemEmpty takes precedence; the summary text filter is used only when an empty
				// summary is not requested.
				whereQuery.AppendNull("JR.Summary", true);
			}
			else if (!string.IsNullOrEmpty(beCondition.Rem))
			{
				whereQuery.AppendLike("JR.Summary", beCondition.Rem, false, 256);
			}

			StringBuilder drMoneyQuery = new StringBuilder();
			StringBuilder crMoneyQuery = new StringBuilder();

			// @MoneyFrom and @MoneyTo are registered once, before the branches, and every fragment
			// below refers to them whichever branch is taken.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom", DbType.Decimal, beCondition.MoneyFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo", DbType.Decimal, beCondition.MoneyTo));

			// 科目指定
			if (beCondition.KmkId == 0)
			{
				// KmkId 0 means no account filter: any side with an account, or in the
				// tax-excluded branch a tax account, whose amount is in range matches. The
				// tax-excluded form tests the net Money against the account and TaxMoney against
				// the tax account separately.
				if (beCondition.IsInTax)
				{
					// 科目が未指定の場合はすべてを検索対象とする
					drMoneyQuery.AppendFormat("(JDDR.KmkId IS NOT NULL) AND ((JDDR.Money + JDDR.TaxMoney) BETWEEN {0} AND {1})", "@MoneyFrom", "@MoneyTo");
					crMoneyQuery.AppendFormat("(JDCR.KmkId IS NOT NULL) AND ((JDCR.Money + JDCR.TaxMoney) BETWEEN {0} AND {1})", "@MoneyFrom", "@MoneyTo");
				}
				else
				{
					// 科目が未指定の場合はすべてを検索対象とする
					drMoneyQuery.AppendFormat("(((JDDR.KmkId IS NOT NULL) AND (JDDR.Money BETWEEN {0} AND {1})) OR ((JDDR.TaxKmkId IS NOT NULL) AND (JDDR.TaxMoney BETWEEN {0} AND {1})))", "@MoneyFrom", "@MoneyTo");
					crMoneyQuery.AppendFormat("(((JDCR.KmkId IS NOT NULL) AND (JDCR.Money BETWEEN {0} AND {1})) OR ((JDCR.TaxKmkId IS NOT NULL) AND (JDCR.TaxMoney BETWEEN {0} AND {1})))", "@MoneyFrom", "@MoneyTo");
				}
			}
			else if (beCondition.KmkGroupList.Count > 0)
			{
				// Reached only when KmkId is non-zero and a group list exists; the group then
				// replaces KmkId. Parameters are named @KmkId_0, @KmkId_1, and Zip pairs each name
				// with the ID at the same position.
				IEnumerable<string> parameterNames = from index in Enumerable.Range(0, beCondition.KmkGroupList.Count)
														select "@KmkId_" + index; 
				string kmkIdParams = string.Join(", ", parameterNames);
				whereQuery.Parameters.AddRange(parameterNames.Zip(beCondition.KmkGroupList, (param, kmkId) =>
					DatabaseFactory.CreateParameter(param, DbType.Int32, kmkId)));

				// Tax-included group match: the account must be in the group and Money plus
				// TaxMoney in range.
				if (beCondition.IsInTax)
				{
					drMoneyQuery.AppendFormat("(JDDR.KmkId IN ({0})) AND ((JDDR.Money + JDDR.TaxMoney) BETWEEN {1} AND {2})", kmkIdParams, "@MoneyFrom", "@MoneyTo");
					crMoneyQuery.AppendFormat("(JDCR.KmkId IN ({0})) AND ((JDCR.Money + JDCR.TaxMoney) BETWEEN {1} AND {2})", kmkIdParams, "@MoneyFrom", "@MoneyTo");
				}
				else
				{
					// Tax-excluded group match: either the account is in the group with Money in
					// range, or the tax account is in the group with TaxMoney in range.
					drMoneyQuery.AppendFormat("(((JDDR.KmkId IN ({0})) AND (JDDR.Money BETWEEN {1} AND {2})) OR ((JDDR.TaxKmkId IN ({0})) AND (JDDR.TaxMoney BETWEEN {1} AND {2})))", kmkIdParams, "@MoneyFrom", "@MoneyTo");
					crMoneyQuery.AppendFormat("(((JDCR.KmkId IN ({0})) AND (JDCR.Money BETWEEN {1} AND {2})) OR ((JDCR.TaxKmkId IN ({0})) AND (JDCR.TaxMoney BETWEEN {1} AND {2})))", kmkIdParams, "@MoneyFrom", "@MoneyTo");
				}
			}
			else
			{
				// 科目指定ありの場合はここにくる
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, beCondition.KmkId));

				// Single account: @KmkId is compared with KmkId and, in the tax-excluded branch,
				// also with TaxKmkId.
				if (beCondition.IsInTax)
				{
					drMoneyQuery.AppendFormat("(JDDR.KmkId = {0}) AND ((JDDR.Money + JDDR.TaxMoney) BETWEEN {1} AND {2})", "@KmkId", "@MoneyFrom", "@MoneyTo");
					crMoneyQuery.AppendFormat("(JDCR.KmkId = {0}) AND ((JDCR.Money + JDCR.TaxMoney) BETWEEN {1} AND {2})", "@KmkId", "@MoneyFrom", "@MoneyTo");
				}
				else
				{
					drMoneyQuery.AppendFormat("(((JDDR.KmkId = {0}) AND (JDDR.Money BETWEEN {1} AND {2})) OR ((JDDR.TaxKmkId = {0}) AND (JDDR.TaxMoney BETWEEN {1} AND {2})))", "@KmkId", "@MoneyFrom", "@MoneyTo");
					crMoneyQuery.AppendFormat("(((JDCR.KmkId = {0}) AND (JDCR.Money BETWEEN {1} AND {2})) OR ((JDCR.TaxKmkId = {0}) AND (JDCR.TaxMoney BETWEEN {1} AND {2})))", "@KmkId", "@MoneyFrom", "@MoneyTo");
				}
			}

            //補助
			if (beCondition.HojoId != 0)
			{
				// Sub-account and Sho filters are appended to both fragments, so they narrow
				// whichever side matched the account and amount test.
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, beCondition.HojoId));
				drMoneyQuery.AppendFormat(" AND (JDDR.HojoId = {0})", "@HojoId");
				crMoneyQuery.AppendFormat(" AND (JDCR.HojoId = {0})", "@HojoId");
			}

            //消費税交通
			if (beCondition.ShoId != 0)
			{
				// Same pattern for ShoId; zero means no filter.
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, beCondition.ShoId));
				drMoneyQuery.AppendFormat(" AND (JDDR.ShoId = {0})", "@ShoId");
				crMoneyQuery.AppendFormat(" AND (JDCR.ShoId = {0})", "@ShoId");
			}

			// SQL文のWHERE句へ
			whereQuery.AppendQueryFormat(" AND ( ({0}) OR ({1}) )", drMoneyQuery.ToString(), crMoneyQuery.ToString());
		}

		/// <summary>
		/// 伺書条件のWhere句を作る
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected static void AppendWherePhraseStampAccounts(WhereQueryBuilder whereQuery
			, BEJournalBookIdCondition beCondition)
		{
			// Builds matching debit and credit fragments that start from the Stamp test, add
			// account, sub-account, Sho and department filters, and are ORed at the end. Debit and
			// credit get separately named account parameters, JDDR_KmkId_n and JDCR_KmkId_n,
			// carrying the same values.
			StringBuilder drKmkQuery = new StringBuilder();
			StringBuilder crKmkQuery = new StringBuilder();

			drKmkQuery.Append("JDDR.Stamp = @Stamp ");
			crKmkQuery.Append("JDCR.Stamp = @Stamp ");
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Stamp", beCondition.Stamp));

            //科目
			if (beCondition.KmkId > 0)
			{
				// A positive KmkId with a group list uses the group; otherwise the single ID. With
				// KmkId 0, the usable-account list, when present, limits accounts instead.
				if (beCondition.KmkGroupList.Count > 0)
				{
                    int paramIndex = 0;
					foreach (int kmkId in beCondition.KmkGroupList)
					{
                        // The first element opens the IN list and later ones add a comma. For IDs
                        // 5 and 7 the debit text is ' AND JDDR.KmkId IN (@JDDR_KmkId_0,
                        // @JDDR_KmkId_1) '.
                        if (paramIndex == 0)
                        {
                            drKmkQuery.Append(" AND JDDR.KmkId IN (");
                            crKmkQuery.Append(" AND JDCR.KmkId IN (");
                        }
                        else
                        {
                            drKmkQuery.Append(", ");
                            crKmkQuery.Append(", ");
                        }
						drKmkQuery.AppendFormat("@{0}{1}", "JDDR_KmkId_", paramIndex.ToString());
						crKmkQuery.AppendFormat("@{0}{1}", "JDCR_KmkId_", paramIndex.ToString());
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDDR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDCR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));

						paramIndex++;
					}

					drKmkQuery.Append(") ");
					crKmkQuery.Append(") ");
				}
				else
				{
					drKmkQuery.Append("AND JDDR.KmkId = @KmkId ");
					crKmkQuery.Append("AND JDCR.KmkId = @KmkId ");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkId", beCondition.KmkId));
				}
			}
			else
			{
				// The usable-account branch reuses the same parameter names as the group branch;
				// only one of the two runs per call, so they never collide.
				if (beCondition.KmkUsableList.Count > 0)
				{
                    int paramIndex = 0;
					foreach (int kmkId in beCondition.KmkUsableList)
					{
                        if (paramIndex == 0)
                        {
                            drKmkQuery.Append(" AND JDDR.KmkId IN (");
                            crKmkQuery.Append(" AND JDCR.KmkId IN (");
                        }
                        else
                        {
                            drKmkQuery.Append(", ");
                            crKmkQuery.Append(", ");
                        }
						drKmkQuery.AppendFormat("@{0}{1}", "JDDR_KmkId_", paramIndex.ToString());
						crKmkQuery.AppendFormat("@{0}{1}", "JDCR_KmkId_", paramIndex.ToString());
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDDR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDCR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));

						paramIndex++;
					}

					drKmkQuery.Append(") ");
					crKmkQuery.Append(") ");
				}
			}

            //補助
			if (beCondition.HojoId > 0)
			{
				// Each filter here starts with 'AND' because the fragment already begins with the
				// Stamp test.
				drKmkQuery.Append("AND JDDR.HojoId = @HojoId ");
				crKmkQuery.Append("AND JDCR.HojoId = @HojoId ");
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoId", beCondition.HojoId));
			}

            //消費税交通
			if (beCondition.ShoId > 0)
			{
				drKmkQuery.Append("AND JDDR.ShoId = @ShoId ");
				crKmkQuery.Append("AND JDCR.ShoId = @ShoId ");
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ShoId", beCondition.ShoId));
			}

			// 部課
			if (beCondition.BuIdList.Count > 0)
			{
				// Same '@BuId0, @BuId1, ...' construction as in AppendWherePhraseJournalBook.
				StringBuilder paramIds = new StringBuilder();
                List<int> buIds = beCondition.BuIdList;
				for (int i = 0; i < buIds.Count; i++)
				{
					string paramName = string.Format("@BuId{0}", i);
					paramIds.Append(paramName);
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, buIds[i]));
					if (i < buIds.Count - 1)
					{
						paramIds.Append(", ");
					}
				}

				// Where句で科目属性に制限をするかを判定する
				string drKmkAttrRange = string.Empty;
				string crKmkAttrRange = string.Empty;
				if (IsAppendKmkAttributeRange(beCondition))
				{
					drKmkAttrRange = "AND DrKmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To";
					crKmkAttrRange = "AND CrKmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To";
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_From", 100000));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_To", 199999));
				}

				// Prefixed with AND here, unlike the journal-book version, because the fragment
				// already holds the Stamp and account tests.
				drKmkQuery.AppendFormat("AND ({0}.BuId IN ({1}) {2}) ", "JDDR", paramIds, drKmkAttrRange);
				crKmkQuery.AppendFormat("AND ({0}.BuId IN ({1}) {2}) ", "JDCR", paramIds, crKmkAttrRange);
			}

			// Debit and credit fragments are ORed, so one matching side is enough for a pair.
			whereQuery.AppendQueryFormat("AND ( ({0}) OR ({1}) )", drKmkQuery.ToString(), crKmkQuery.ToString());
		}

		/// <summary>
		/// 課税対象科目全体のWhere句を作る
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected static void AppendWherePhraseTaxAccounts(WhereQueryBuilder whereQuery
			, BEJournalBookIdCondition beCondition)
		{
			// Same structure as AppendWherePhraseStampAccounts with TaxClassId as the base test,
			// plus an optional amount range, a customer subquery and, under UsedDetails, number
			// and summary filters.
			StringBuilder drKmkQuery = new StringBuilder();
			StringBuilder crKmkQuery = new StringBuilder();

			drKmkQuery.Append("JDDR.TaxClassId = @TaxClassId ");
			crKmkQuery.Append("JDCR.TaxClassId = @TaxClassId ");
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@TaxClassId", beCondition.TaxClassId));

            //科目
            if (beCondition.KmkId > 0)
			{
				// Group list takes priority over the single KmkId when KmkId is positive; with
				// KmkId 0 the usable-account list applies instead.
				if (beCondition.KmkGroupList.Count > 0)
				{
                    int paramIndex = 0;
					foreach (int kmkId in beCondition.KmkGroupList)
					{
                        if (paramIndex == 0)
                        {
                            drKmkQuery.Append(" AND JDDR.KmkId IN (");
                            crKmkQuery.Append(" AND JDCR.KmkId IN (");
                        }
                        else
                        {
                            drKmkQuery.Append(", ");
                            crKmkQuery.Append(", ");
                        }
						drKmkQuery.AppendFormat("@{0}{1}", "JDDR_KmkId_", paramIndex.ToString());
						crKmkQuery.AppendFormat("@{0}{1}", "JDCR_KmkId_", paramIndex.ToString());

						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDDR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDCR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));

						paramIndex++;
					}

					drKmkQuery.Append(") ");
					crKmkQuery.Append(") ");
				}
				else
				{
					drKmkQuery.Append("AND JDDR.KmkId = @KmkId ");
					crKmkQuery.Append("AND JDCR.KmkId = @KmkId ");
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkId", beCondition.KmkId));
				}
			}
			else
			{
				if (beCondition.KmkUsableList.Count > 0)
				{
                    int paramIndex = 0;
					foreach (int kmkId in beCondition.KmkUsableList)
					{
                        if (paramIndex == 0)
                        {
                            drKmkQuery.Append(" AND JDDR.KmkId IN (");
                            crKmkQuery.Append(" AND JDCR.KmkId IN (");
                        }
                        else
                        { 
                            drKmkQuery.Append(", ");
                            crKmkQuery.Append(", ");
                        }
						drKmkQuery.AppendFormat("@{0}{1}", "JDDR_KmkId_", paramIndex.ToString());
						crKmkQuery.AppendFormat("@{0}{1}", "JDCR_KmkId_", paramIndex.ToString());

						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDDR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@" + "JDCR_KmkId_" + paramIndex.ToString(), DbType.Int32, kmkId));

						paramIndex++;
					}

					drKmkQuery.Append(") ");
					crKmkQuery.Append(") ");
				}
			}

            //補助
			if (beCondition.HojoId > 0)
			{
				drKmkQuery.Append("AND JDDR.HojoId = @HojoId ");
				crKmkQuery.Append("AND JDCR.HojoId = @HojoId ");
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoId", beCondition.HojoId));
			}

            //消費税交通
			if (beCondition.ShoId > 0)
			{
				drKmkQuery.Append("AND JDDR.ShoId = @ShoId ");
				crKmkQuery.Append("AND JDCR.ShoId = @ShoId ");
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@ShoId", beCondition.ShoId));
			}

			// 課部門
			if (beCondition.BuIdList.Count > 0)
			{
				StringBuilder paramIds = new StringBuilder();
                List<int> buIds = beCondition.BuIdList;
				for (int i = 0; i < buIds.Count; i++)
				{
					string paramName = string.Format("@BuId{0}", i);
					paramIds.Append(paramName);
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, buIds[i]));
					if (i < buIds.Count - 1)
					{
						paramIds.Append(", ");
					}
				}

				// Where句で科目属性に制限をするかを判定する
				string drKmkAttrRange = string.Empty;
				string crKmkAttrRange = string.Empty;
				if (IsAppendKmkAttributeRange(beCondition))
				{
					drKmkAttrRange = "AND DrKmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To";
					crKmkAttrRange = "AND CrKmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To";
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_From", 100000));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_To", 199999));
				}

				drKmkQuery.AppendFormat("AND ({0}.BuId IN ({1}) {2}) ", "JDDR", paramIds, drKmkAttrRange);
				crKmkQuery.AppendFormat("AND ({0}.BuId IN ({1}) {2}) ", "JDCR", paramIds, crKmkAttrRange);
			}

			// The amount range uses the tax-included sum on each side and is inclusive at both
			// ends.
			if (beCondition.UsedDetails)
			{
				// 金額範囲指定の追加
				drKmkQuery.Append(" AND (JDDR.Money + JDDR.TaxMoney >= @MoneyFrom AND JDDR.Money + JDDR.TaxMoney <= @MoneyTo) ");
				crKmkQuery.Append(" AND (JDCR.Money + JDCR.TaxMoney >= @MoneyFrom AND JDCR.Money + JDCR.TaxMoney <= @MoneyTo) ");
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom", beCondition.MoneyFrom));
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo", beCondition.MoneyTo));
			}

			whereQuery.AppendQueryFormat("AND ( ({0}) OR ({1}) )", drKmkQuery.ToString(), crKmkQuery.ToString());

			#region 顧問先指定された場合
            #region SQL Server用SQL文

            // Restricts headers to those having a debit or credit sub-account whose HojoUnionId
            // equals the customer ID. The subquery reuses the aliases JDDR, JDCR and JH inside its
            // own scope, and GROUP BY lists each header once.
            if (beCondition.HojoCustomerId > 0)
			{
				whereQuery.AppendQuery(" AND JH.Id IN ( ");
                whereQuery.AppendQuery(" SELECT JH.Id  FROM JournalData AS JDDR ");
				whereQuery.AppendQuery(" INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) ");
				whereQuery.AppendQuery(" INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) ");
				whereQuery.AppendQuery(" INNER JOIN Hojo AS H ON H.Id = JDDR.HojoId OR H.Id = JDCR.HojoId ");
				whereQuery.AppendQueryFormat(" WHERE H.HojoUnionId = {0} ", "@HojoCustomerId");
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@HojoCustomerId", beCondition.HojoCustomerId));
                whereQuery.AppendQuery(" GROUP BY JH.Id ) ");
			}
			#endregion
			#endregion

			// Number and summary filters are added after the ORed fragments and the customer
			// subquery, so they apply to the pair as a whole rather than to one side.
			if (beCondition.UsedDetails)
			{
				// 伝票番号範囲指定の追加
				whereQuery.AppendRange("JH.Number"
					, new BERangeCondition<int>(beCondition.JournalNumberFrom, true
					, beCondition.JournalNumberTo, true));

				// 摘要条件指定
				// ジャーナル以外の摘要条件指定時のみ有効
				if (beCondition.IsRemEmpty)
				{
					whereQuery.AppendNull("JR.Summary", true);
				}
				else if (!string.IsNullOrEmpty(beCondition.Rem))
				{
					whereQuery.AppendLike("JR.Summary", beCondition.Rem, 256);
				}
			}
		}

		/// <summary>
		/// SQL文のWHERE部を作る
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected void AppendWherePhrase(WhereQueryBuilder whereQuery, BEJournalBookIdCondition beCondition)
		{
			// 基準日付からくる伝票日付
			int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom
				, beCondition.JournalClassFrom);
			// Both ends of the period are turned into DateClass values from the calc date and
			// journal class by BEJournalTool.GetDateClass, and the JH.DateClass range is inclusive
			// at both ends. This builder then adds manager, a FindIdType block, labels and states,
			// in that order.
			int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo
				, beCondition.JournalClassTo);

			// 年度
			whereQuery.AppendRange("JH.DateClass", new BERangeCondition<int>(dateClassFrom
				, true, dateClassTo, true));

			// 課部門
			if (beCondition.Mgrbu.Type == MgrBuConditionType.Mgr && beCondition.Mgrbu.Id != 0)
			{
				// Manager filter only when the condition type is Mgr with a non-zero ID.
				whereQuery.Append("JH.MgrId", beCondition.Mgrbu.Id);
			}

			//select句の条件が判定する
			switch (beCondition.FindIdType)
			{
				// Only three FindIdType values add a block; any other value leaves only the
				// period, manager, label and state filters.
				case JournalBookFindIdType.JournalBook:
					AppendWherePhraseJournalBook(whereQuery, beCondition);
					break;
				case JournalBookFindIdType.StampAccounts:
					AppendWherePhraseStampAccounts(whereQuery, beCondition);
					break;
				case JournalBookFindIdType.TaxAccounts:
					AppendWherePhraseTaxAccounts(whereQuery, beCondition);
					break;
				default:
					break;
			}

			if (beCondition.LabelSetting != null)
			{
				//Where句の条件を判定する
				if (beCondition.LabelSetting.IdList.Count > 0
					|| beCondition.LabelSetting.IncludeNoLabel)
				{
					// IncludeNoLabel appends a null entry to the nullable ID list and passes true
					// to AppendCollection. For example, IDs {3} with IncludeNoLabel gives the list
					// {3, null}.
					if (beCondition.LabelSetting.IncludeNoLabel)
					{
						//ラベルIDがNullでも抽出できるようにする
						var idList = new List<int?>();
						idList.AddRange(from id in beCondition.LabelSetting.IdList select (int?)id);
						//id条件にNullを追加する
						idList.Add(null);
						//Null値も指定する
						whereQuery.AppendCollection<int>("JR.LabelId", idList, true);
					}
					else
					{
						//IDの指定があるので、IN句による
						whereQuery.AppendCollection<int>("JR.LabelId", beCondition.LabelSetting.IdList, true);
					}
				}

				if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
				{
					// Label text is matched with AppendLike with 30 passed as its size.
					whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
				}
			}

			// Allowed journal states from the condition are added last, after all other filters.
			whereQuery.AppendCollection<JournalState>("JH.State", beCondition.JournalStateList);
		}

		/// <summary>
		/// WHERE builder paired with CreateSelectKmkPartQuery: it uses the single alias JD instead
		/// of debit and credit aliases, always filters JD.TaxClassId, and otherwise follows
		/// AppendWherePhrase with the tax-account detail filters added under UsedDetails.
		/// </summary>
		protected void AppendWhereKmkPhrase(WhereQueryBuilder whereQuery, BEJournalBookIdCondition beCondition)
		{
			// 基準日付からくる伝票日付
			int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom
				, beCondition.JournalClassFrom);
			int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo
				, beCondition.JournalClassTo);

			// 年度
			whereQuery.AppendRange("JH.DateClass", new BERangeCondition<int>(dateClassFrom
				, true, dateClassTo, true));

			// 課部門
			if (beCondition.Mgrbu.Type == MgrBuConditionType.Mgr && beCondition.Mgrbu.Id != 0)
			{
				whereQuery.Append("JH.MgrId", beCondition.Mgrbu.Id);
			}

			// 消費税／対象
			whereQuery.AppendQuery(" AND JD.TaxClassId = @TaxClassId ");
			// The tax class filter is unconditional, so every search type on this path is limited
			// to one TaxClassId.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@TaxClassId", beCondition.TaxClassId));

			// 課部門
			if (beCondition.BuIdList.Count > 0)
			{
				// Same '@BuId0, @BuId1, ...' list as the debit/credit builders, applied to the one
				// JD alias.
				StringBuilder paramIds = new StringBuilder();
				for (int i = 0; i < beCondition.BuIdList.Count; i++)
				{
					string paramName = string.Format("@BuId{0}", i);
					paramIds.Append(paramName);
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, beCondition.BuIdList[i]));
					if (i < beCondition.BuIdList.Count - 1)
					{
						paramIds.Append(", ");
					}
				}

				// Where句で科目属性に制限をするかを判定する
				string kmkAttrRange = string.Empty;
				// The attribute exclusion needs the Kmk join that CreateSelectKmkPartQuery adds
				// under the same IsAppendKmkAttributeRange test.
				if (IsAppendKmkAttributeRange(beCondition))
				{
					// 科目属性番号 100000～199999 の科目を対象としない
					kmkAttrRange = "AND Kmk.KmkAttributeLinkNumber NOT BETWEEN @KmkAttributeNumber_From AND @KmkAttributeNumber_To";
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_From", 100000));
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkAttributeNumber_To", 199999));
				}

				// A plain AND rather than an OR of two sides, since there is only one journal-data
				// alias here.
				whereQuery.AppendQueryFormat("AND ({0}.BuId IN ({1}) {2}) ", "JD", paramIds, kmkAttrRange);
			}

			//Where句の条件を判定する
			if (beCondition.LabelSetting != null)
			{
				// Label IDs and the no-label case are handled exactly as in AppendWherePhrase.
				if (beCondition.LabelSetting.IdList.Count > 0 || beCondition.LabelSetting.IncludeNoLabel)
				{
					if (beCondition.LabelSetting.IncludeNoLabel)
					{
						//ラベルIDがNullでも抽出できるようにする
						var idList = new List<int?>();
						idList.AddRange(from id in beCondition.LabelSetting.IdList select (int?)id);
						//id条件にNullを追加する
						idList.Add(null);
						//Null値も指定する
						whereQuery.AppendCollection<int>("JR.LabelId", idList, true);
					}
					else
					{
						//IDの指定があるので、IN句による
						whereQuery.AppendCollection<int>("JR.LabelId", beCondition.LabelSetting.IdList, true);
					}
				}

				if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
				{
					// あいまい
					whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
				}
			}

			whereQuery.AppendCollection<JournalState>("JH.State", beCondition.JournalStateList);

            //摘要条件指定
            //ジャーナル以外の摘要条件指定時のみ有効
			if (beCondition.UsedDetails)
			{
                // These names differ from @MoneyFrom and @MoneyTo used in the debit/credit
                // builders; in this builder they are the only money parameters.
                string str1 = "@JD_TaxKmk_MoneyFrom"; //税込み金額From
                string str2 = "@JD_TaxKmk_MoneyTo"; //税込み金額To

                // Inclusive range on the tax-included amount of the single JD row.
                whereQuery.AppendQuery("AND ((JD.Money + JD.TaxMoney >= " + str1
                                    + " AND JD.Money + JD.TaxMoney <= " + str2 + "))");

                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(str1, beCondition.MoneyFrom));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(str2, beCondition.MoneyTo));

                // 伝票番号範囲指定の追加
                whereQuery.AppendRange("JH.Number"
                    , new BERangeCondition<int>(beCondition.JournalNumberFrom, true
                    , beCondition.JournalNumberTo, true));

				// 摘要条件指定
				// ジャーナル以外の摘要条件指定時のみ有効
				if (beCondition.IsRemEmpty)
				{
					whereQuery.AppendNull("JR.Summary", true);
				}
				else if (!string.IsNullOrEmpty(beCondition.Rem))
				{
					whereQuery.AppendLike("JR.Summary", beCondition.Rem, 256);
				}
			}
		}

		#endregion

		/// <summary>
		/// 伝票IDリストテーブル取得
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEJournalBookId> SelectIdList(BEJournalBookIdCondition beCondition
																			, JournalNumberMode journalNumberMode)
		{
			// 課・部門数が多い場合には、分割して処理する
			if (IsBuIdOver(beCondition))
			{
				// More than 1000 departments: one query without the department filter, with rows
				// matched against the list in memory. At or below 1000: the department IN list
				// stays in the SQL.
				return SelectIdListCoreOverBuId(beCondition, journalNumberMode);
			}

			// Single-query path with the department list written into the WHERE clause.
			return SelectIdListCore(beCondition, journalNumberMode);
		}

		/// <summary>
		/// 科目税区分による伝票IDリストテーブル取得
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<NeighborKmkTaxInfomation> SelectKmkIdList(BEJournalBookIdCondition beCondition
			, JbSearchType searchType)
		{
            //部門のIN句が多いとエラーが発生するため、2000件ごとのブロックに分割して処理する。
            if (beCondition.BuIdList != null && beCondition.BuIdList.Count > 2000)
            {
                //HashSetにしているのは、重複行が来るため
	            var resultHashSet = (HashSet<NeighborKmkTaxInfomation>)null;
                // Splits the department list into blocks of 2000, calls this method again per
                // block on a clone, and merges results in a HashSet so a pair found in two blocks
                // is kept once. For example, 4500 IDs run as blocks of 2000, 2000 and 500.
                int TakesTime = 0;


                // Each block is assigned to the clone's BuIdList; since a block holds at most 2000
                // IDs, the recursive call takes the SelectKmkIdListCore branch.
                BEJournalBookIdCondition tempCondition = beCondition.Clone();
                for (; TakesTime < beCondition.BuIdList.Count; TakesTime += 2000)
                {
                    List<int> getBuIdList = null;
                    // The last block takes whatever remains. With 4500 IDs and TakesTime 4000,
                    // 4000 + 2000 >= 4500, so the range is (4000, 500); with exactly 4000 IDs the
                    // second block is (2000, 2000).
                    if (TakesTime + 2000 >= beCondition.BuIdList.Count)
                    {
                        getBuIdList = beCondition.BuIdList.GetRange(TakesTime, beCondition.BuIdList.Count - TakesTime);
                    }
                    else
                    {
                        getBuIdList = beCondition.BuIdList.GetRange(TakesTime, 2000);
                    }

                    tempCondition.BuIdList = getBuIdList;
                    var kmkInformationList = SelectKmkIdList(tempCondition, searchType);

                    //最初のみ初期化し内容をコピー。それ以外は追加。
                    if (TakesTime == 0)
                    {
                        // The first block seeds the set; later blocks add into it, and duplicates
                        // are ignored by HashSet.Add.
                        resultHashSet = new HashSet<NeighborKmkTaxInfomation>(kmkInformationList);
                    }
                    else
                    {
                        kmkInformationList.ForEach(target => resultHashSet.Add(target));
                    }
                }
                // HashSet enumeration order is not defined, so the merged list has no particular
                // order.
                return resultHashSet.ToList();
            }

			// At or below 2000 departments, a single query.
			return SelectKmkIdListCore(beCondition, searchType);
		}
		
		/// <summary>
		/// 伝票ID取得処理 ( 課部門コードが多い場合処理 )
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected virtual List<BEJournalBookId> SelectIdListCoreOverBuId(BEJournalBookIdCondition beCondition
																				, JournalNumberMode journalNumberMode)
		{
			// 指定課部門コードを保存
			List<int> saveBuIdList = new List<int>(beCondition.BuIdList);

			// 部門IDのItemと、位置の取得
			Dictionary<int, int> saveBuIdListDic = beCondition.BuIdList.ToDictionary(item => item);
			// 比較用の課部門コードはクリアし再度取得を行う
			beCondition.BuIdList = new List<int>();

			// The department list was copied and turned into a dictionary keyed by ID, then
			// cleared on the condition, so the query built below has no department IN list; rows
			// are filtered against the dictionary as they are read. ToDictionary throws if the
			// list holds a duplicate ID.
			Database database = new Database();
			
			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			// true adds the two department columns that the in-memory filter reads at positions 3
			// and 4.
			queryString.Append(CreateSelectPartQuery(beCondition, true));
			// Where句へ
			if (beCondition != null)
			{
				// With BuIdList empty, IsAppendKmkAttributeRange is false as well, so neither the
				// Kmk join nor the attribute exclusion appears in this query.
				AppendWherePhrase(queryBuilder ,beCondition);
			}

			// Order句へ
			queryString.Append(CreateOrderByPartQueryWithLineNumber(beCondition.SortOrderType, journalNumberMode));

			// 実行
			JournalBookId currentJournal = new JournalBookId();
			List<BEJournalBookId> result = new List<BEJournalBookId>();

			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					// Rows whose debit and credit departments are both outside the saved list are
					// dropped here instead of in SQL.
					SetJournalBookIdWithBuIdListFromReader(reader, currentJournal, result, saveBuIdListDic);
				}
			}

			// 最後の要素取得
			if (currentJournal.DrCrIdList.Any())
			{
				// The last header's pairs are still in the accumulator when the loop ends, so they
				// are emitted here.
				BEJournalBookId beJournalBookId = new BEJournalBookId();
				beJournalBookId.HeaderId = currentJournal.Id;
				beJournalBookId.DrCrIdList = new DrCrId[currentJournal.DrCrIdList.Count];
				currentJournal.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
				result.Add(beJournalBookId);
			}

			// 退避した課部門コードをセットする
			beCondition.BuIdList = saveBuIdList;

			return result;
		}


		/// <summary>
		/// 伝票ID取得処理
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected virtual List<BEJournalBookId> SelectIdListCore(BEJournalBookIdCondition beCondition
															, JournalNumberMode journalNumberMode)
		{
			// Single-query path: SELECT without department columns, the full WHERE, and an ORDER
			// BY ending in JDDR.LineNumber so pairs within a header come in line order.
			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			queryString.Append(CreateSelectPartQuery(beCondition, false));
			// Where句へ
			if (beCondition != null)
			{
				AppendWherePhrase(queryBuilder, beCondition);
			}

			// Order句へ
			queryString.Append(CreateOrderByPartQueryWithLineNumber(beCondition.SortOrderType, journalNumberMode));

			// 実行
			JournalBookId currentJournal = new JournalBookId();
			List<BEJournalBookId> result = new List<BEJournalBookId>();

			// Parameters collected on queryBuilder during the WHERE build are sent with the
			// finished text.
			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					// Each row either extends the current group or closes it and starts a new one.
					SetJournalBookIdListFromReader(reader, currentJournal, result);
				}
			}

			// 最後の要素取得
			if (currentJournal.DrCrIdList.Any())
			{
				// Emits the final group; with no rows read the list is empty and nothing is added.
				BEJournalBookId beJournalBookId = new BEJournalBookId();
				beJournalBookId.HeaderId = currentJournal.Id;
				beJournalBookId.DrCrIdList = new DrCrId[currentJournal.DrCrIdList.Count];
				currentJournal.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
				result.Add(beJournalBookId);
			}

			return result;
		}

		/// <summary>
		/// 科目税区分による伝票ID取得処理
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected List<NeighborKmkTaxInfomation> SelectKmkIdListCore(BEJournalBookIdCondition beCondition
			, JbSearchType searchType)
		{
			// Builds the single-alias JD query. CreateSelectKmkPartQuery runs before the WHERE
			// builder because it may add customer parameters to queryBuilder.
			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			//HashSetにしているのは、重複行が来るため
			HashSet<NeighborKmkTaxInfomation> resultHashSet = new HashSet<NeighborKmkTaxInfomation>();

			queryString.Append(CreateSelectKmkPartQuery(beCondition, searchType, queryBuilder));
			// Where句へ
			if (beCondition != null)
			{
				AppendWhereKmkPhrase(queryBuilder, beCondition);
			}

			// 実行
			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					// Column 0 is the chosen ID and column 1 the header ID; the set drops entries
					// that compare equal under NeighborKmkTaxInfomation's equality.
					resultHashSet.Add(new NeighborKmkTaxInfomation(TableGateway.FromDBInt(reader, 0)
						, TableGateway.FromDBInt(reader, 1)));
				}
			}

			return resultHashSet.ToList();
		}

		/// <summary>
		/// SQL文のSELECT部を作る
		/// </summary>
		/// <param name="buManageMode"></param>
		/// <returns></returns>
		protected string CreateSelectPartQuery(BuManageMode buManageMode, bool selectBuId)
		{
			// select 部
			StringBuilder queryString = new StringBuilder();
			// Used by the BEAccFindCondition search. It always joins JournalRem as JR and fills
			// {0} and {1} with the Dr and Cr DrCrMode values; department columns are added only
			// when selectBuId is true and the mode is not NotManage.
			queryString.Append(string.Format("SELECT JH.Id, JDDR.Id, JDCR.Id {2} FROM JournalData AS JDDR INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = {0}) AND (JDCR.DrCrMode = {1}) INNER JOIN JournalHeader AS JH ON (JH.Id IS NOT NULL) AND (JDDR.HeaderId = JH.Id) INNER JOIN JournalRem AS JR ON (JH.Id = JR.HeaderId) AND (JDDR.LineNumber = JR.LineNumber)"
																														, (short)DrCrMode.Dr, (short)DrCrMode.Cr, selectBuId && buManageMode != BuManageMode.NotManage ? ", JDDR.BuId, JDCR.BuId " : string.Empty));

			// 階層部門のときは、科目属性テーブルを結合する
			if (buManageMode == BuManageMode.AllKmk)
			{
				// Kmk1 and Kmk2 are the aliases AppendWherePhraseJournalCondition and
				// AppendWherePhraseBuCondition use for the debit and credit attribute range; both
				// builders add that range only under AllKmk, the same condition as this join.
				queryString.Append(" LEFT JOIN Kmk AS Kmk1 ON JDDR.KmkId = Kmk1.Id LEFT JOIN Kmk AS Kmk2 ON JDCR.KmkId = Kmk2.Id");
			}

			return queryString.ToString();
		}

		/// <summary>
		/// 伝票条件　WHERE文 
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="journalCondition"></param>
		/// <param name="conditionIndex"></param>
		/// <param name="buManageMode"></param>
		protected void AppendWherePhraseJournalCondition(WhereQueryBuilder whereQuery
			, JournalCondition journalCondition, int conditionIndex, BuManageMode buManageMode)
		{
			// conditionIndex is appended to every parameter name so several conditions can share
			// one builder; for example, index 0 gives @JC_JDDR_Money0.
			string currentNumber = conditionIndex.ToString();

			// 伝票条件
			if (journalCondition.DrMoney != Decimal.Zero)
			{
				// A zero amount means no filter. The amount is compared with Money plus TaxMoney
				// when the row's TaxCalcMode is TaxInnerCalc, and with Money alone otherwise. For
				// 1100, an inner-tax row of 1000 plus 100 matches, while another mode needs Money
				// of 1100.
				whereQuery.AppendQueryFormat(" AND (JDDR.KmkId IS NOT NULL AND ((JDDR.TaxCalcMode = {0} AND JDDR.Money + JDDR.TaxMoney = {1}) OR (JDDR.TaxCalcMode != {0} AND JDDR.Money = {1})))", "@JC_JDDR_TaxCalcMode" + currentNumber, "@JC_JDDR_Money" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDDR_TaxCalcMode" + currentNumber, TaxCalcMode.TaxInnerCalc));
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDDR_Money" + currentNumber, journalCondition.DrMoney));
			}
			if (journalCondition.CrMoney != Decimal.Zero)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.KmkId IS NOT NULL AND ((JDCR.TaxCalcMode = {0} AND JDCR.Money + JDCR.TaxMoney = {1}) OR (JDCR.TaxCalcMode != {0} AND JDCR.Money = {1})))", "@JC_JDCR_TaxCalcMode" + currentNumber, "@JC_JDCR_Money" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDCR_TaxCalcMode" + currentNumber, TaxCalcMode.TaxInnerCalc));
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDCR_Money" + currentNumber, journalCondition.CrMoney));
			}
			// Each positive ID adds an equality on its own side; the debit and credit filters of
			// this block are all ANDed, unlike the ORed side fragments of the other builders.
			if (journalCondition.DrKmk > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.KmkId = {0})", "@JC_JDDR_KmkId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDDR_KmkId" + currentNumber, journalCondition.DrKmk));
			}
			if (journalCondition.CrKmk > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.KmkId = {0})", "@JC_JDCR_KmkId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDCR_KmkId" + currentNumber, journalCondition.CrKmk));
			}
			if (journalCondition.DrHojo > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.HojoId = {0})", "@JC_JDDR_HojoId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDDR_HojoId" + currentNumber, journalCondition.DrHojo));
			}
			if (journalCondition.CrHojo > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.HojoId = {0})", "@JC_JDCR_HojoId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDCR_HojoId" + currentNumber, journalCondition.CrHojo));
			}
			if (journalCondition.DrSho > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.ShoId = {0})", "@JC_JDDR_ShoId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDDR_ShoId" + currentNumber, journalCondition.DrSho));
			}
			if (journalCondition.CrSho > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.ShoId = {0})", "@JC_JDCR_ShoId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDCR_ShoId" + currentNumber, journalCondition.CrSho));
			}
			// With a debit department, no debit account and AllKmk, accounts numbered 100000 to
			// 199999 are excluded through Kmk1; these two numbers are formatted into the SQL text
			// rather than sent as parameters.
			if (journalCondition.DrBu > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.BuId = {0})", "@JC_JDDR_BuId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDDR_BuId" + currentNumber, journalCondition.DrBu));

				// 階層の場合
				if (buManageMode == BuManageMode.AllKmk && journalCondition.DrKmk == 0)
				{
					// 科目指定がない場合は、入力不可の識別科目(100000～199999)を対象としない
					whereQuery.AppendQueryFormat(" AND (Kmk1.KmkAttributeLinkNumber NOT BETWEEN {0} AND {1})", 100000, 199999);
				}
			}
			// Credit side of the same rule, through Kmk2.
			if (journalCondition.CrBu > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.BuId = {0})", "@JC_JDCR_BuId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDCR_BuId" + currentNumber, journalCondition.CrBu));

				// 階層の場合
				if (buManageMode == BuManageMode.AllKmk && journalCondition.CrKmk == 0)
				{
					// 科目指定がない場合は、入力不可の識別科目(100000～199999)を対象としない
					whereQuery.AppendQueryFormat(" AND (Kmk2.KmkAttributeLinkNumber NOT BETWEEN {0} AND {1})", 100000, 199999);
				}
			}
			// Tax class filters, one per side, zero meaning no filter.
			if (journalCondition.DrTax > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.TaxClassId = {0})", "@JC_JDDR_TaxClassId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDDR_TaxClassId" + currentNumber, journalCondition.DrTax));
			}
			if (journalCondition.CrTax > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.TaxClassId = {0})", "@JC_JDCR_TaxClassId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_JDCR_TaxClassId" + currentNumber, journalCondition.CrTax));
			}
			// The summary pattern wraps the escaped text in % on both sides, so it matches
			// anywhere in JR.Summary; EscapeLikeString is applied before the % signs are added.
			if (!string.IsNullOrEmpty(journalCondition.Rem))
			{
				whereQuery.AppendQueryFormat(" AND (JR.Summary LIKE {0})", "@JC_Summary" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_Summary" + currentNumber, DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(journalCondition.Rem) + "%"));
			}
			// Number1 and Number2 use the same contains-match pattern, with 8 and 25 passed as
			// parameter sizes.
			if (!string.IsNullOrEmpty(journalCondition.Number1))
			{
				whereQuery.AppendQueryFormat(" AND (JR.Number1 LIKE {0})", "@JC_Number1_" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_Number1_" + currentNumber, DbType.String, 8, "%" + DatabaseFactory.EscapeLikeString(journalCondition.Number1) + "%"));
			}
			if (!string.IsNullOrEmpty(journalCondition.Number2))
			{
				whereQuery.AppendQueryFormat(" AND (JR.Number2 LIKE {0})", "@JC_Number2_" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JC_Number2_" + currentNumber, DbType.String, 25, "%" + DatabaseFactory.EscapeLikeString(journalCondition.Number2) + "%"));
			}
		}

		/// <summary>
		/// WHERE句に課部門コードによる絞込みを追加する
		/// </summary>
		private void AppendWherePhraseBuCondition(WhereQueryBuilder whereQuery, MgrCondition mgrCondition, BuCondition buCondition, BuManageMode buManageMode
																		, int kmkId, string kmkTableName, string jdTableName, string targetColumn, string equalParamName
																		, string inParamName, string conditionNumber)
		{
			// 課部門コードが未設定で、管理グループが選択されていない時は指定なしとして扱う。
			if (buCondition.BuId == 0)
			{
				// No department and no manager group means no filter. A department of 0 continues
				// only when a non-zero manager is given as a group.
				if (mgrCondition.MgrId == 0 || !mgrCondition.IsGroup) return;
			}

			// 課部門グループ選択による処理
			if (buCondition.IsGroup || mgrCondition.IsGroup)
			{
				// 課部門グループ選択時
				List<int> buIdList = new List<int>();

				// BuGroup is preferred over MgrGroup when both are set; with neither, the list
				// stays empty and the method returns without writing any text.
				if (buCondition.BuGroup != null)
				{
					buIdList.AddRange(buCondition.BuGroup.ExpandIdList);
				}
				else if (mgrCondition.MgrGroup != null)
				{
					buIdList.AddRange(mgrCondition.MgrGroup.ExpandIdList);
				}

				// 課部門コードが0件の場合は、条件を追加しない
				if (buIdList.Count == 0) return;

				// Without an account, AllKmk also excludes accounts numbered 100000 to 199999
				// through the Kmk alias passed in.
				if (buManageMode == BuManageMode.AllKmk && kmkId == 0)
				{
					// 科目指定がない場合は、入力不可の識別科目(100000～199999)を対象としない
					whereQuery.AppendQueryFormat(" AND ({0}.KmkAttributeLinkNumber NOT BETWEEN {1} AND {2} AND {3}.{4} IN(", kmkTableName, 100000, 199999, jdTableName, targetColumn);
				}
				else
				{
					whereQuery.AppendQueryFormat(" AND ({0}.{1} IN(", jdTableName, targetColumn);
				}

				// Parameter names are inParamName, conditionNumber, '_' and the index; for the
				// debit side with condition 0 and two IDs they are @JDDR_BuId_IN0_0 and
				// @JDDR_BuId_IN0_1.
				int index = 0;
				buIdList.ForEach(id =>
				{
					if (index > 0) whereQuery.AppendQuery(", ");

					whereQuery.AppendQuery(inParamName + conditionNumber + "_" + index.ToString());
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(inParamName + conditionNumber + "_" + index.ToString(), id));
					index++;
				});

				// Closes both the IN list and the outer parenthesis opened by whichever format was
				// written above.
				whereQuery.AppendQuery("))");
				return;
			}

			// 通常の課部門コード選択時
			if (buManageMode == BuManageMode.AllKmk && kmkId == 0)
			{
				// 科目指定がない場合は、入力不可の識別科目(100000～199999)を対象としない
				whereQuery.AppendQueryFormat(" AND ({0}.KmkAttributeLinkNumber NOT BETWEEN {1} AND {2} AND {3}.{4} = {5})", kmkTableName, 100000, 199999, jdTableName, targetColumn, equalParamName + conditionNumber);
			}
			else
			{
				// Single department: equality against the equality parameter name plus
				// conditionNumber, with the same attribute exclusion rule as the group case.
				whereQuery.AppendQueryFormat(" AND ({0}.{1} = {2})", jdTableName, targetColumn, equalParamName + conditionNumber);
			}

			// The department value is bound once for whichever of the two texts was written.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(equalParamName + conditionNumber, buCondition.BuId));
		}

		/// <summary>
		/// WHERE句に科目ベースの絞込み条件を追加する
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		/// <param name="conditionNumber"></param>
		/// <param name="buManageMode"></param>
		private void AppendWherePhraseJDPartNormal(WhereQueryBuilder whereQuery
			, BEAccFindCondition beCondition, string conditionNumber, BuManageMode buManageMode)
		{
			// Builds ' AND ((debit block) OR (credit block))'. Each block starts with the amount
			// test and ANDs the account, sub-account, Sho and department filters, so a pair
			// matches when either side meets all of them.
			whereQuery.AppendQuery(" AND ((");

			// Inclusive range: inner-tax rows compare Money plus TaxMoney, other rows compare
			// Money alone.
			whereQuery.AppendQueryFormat("(JDDR.KmkId IS NOT NULL AND ((JDDR.TaxCalcMode = {0} AND JDDR.Money + JDDR.TaxMoney >= {1} AND JDDR.Money + JDDR.TaxMoney <= {2}) OR (JDDR.TaxCalcMode != {0} AND JDDR.Money >= {1} AND JDDR.Money <= {2})))", "@JDDR_TaxCalcMode" + conditionNumber, "@JDDR_Money_From" + conditionNumber, "@JDDR_Money_To" + conditionNumber);
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_TaxCalcMode" + conditionNumber, TaxCalcMode.TaxInnerCalc));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_Money_From" + conditionNumber, beCondition.MoneyFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_Money_To" + conditionNumber, beCondition.MoneyTo));

			//　科目
			if (beCondition.Kmk1 > 0)
			{
				// KmkGroup1 goes through AppendCollection, which writes its own list, while the
				// single ID uses a conditionNumber-suffixed parameter.
				if (beCondition.KmkGroup1.Count > 0)
				{
					whereQuery.AppendCollection("JDDR.KmkId", beCondition.KmkGroup1);

				}
				else
				{
					whereQuery.AppendQueryFormat(" AND (JDDR.KmkId = {0})", "@JDDR_KmkId" + conditionNumber);

					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_KmkId" + conditionNumber, beCondition.Kmk1));
				}
			}

			//補助
			if (beCondition.Hojo1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.HojoId = {0})", "@JDDR_HojoId" + conditionNumber);

				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_HojoId" + conditionNumber, beCondition.Hojo1));
			}

			//消費税交通
			if (beCondition.Sho1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.ShoId = {0})", "@JDDR_ShoId" + conditionNumber);

				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_ShoId" + conditionNumber, beCondition.Sho1));
			}

			// 課部門コードの条件追加。科目の指定がないときは、識別科目(100000-199999)を抽出しないように条件追加
			AppendWherePhraseBuCondition(whereQuery, beCondition.MgrCondition, beCondition.Bu1, buManageMode, beCondition.Kmk1
																		, "Kmk1", "JDDR", "BuId", "@JDDR_BuId", "@JDDR_BuId_IN", conditionNumber);

			//=========================

			whereQuery.AppendQuery(") OR (");

			//=========================

			whereQuery.AppendQueryFormat("(JDCR.KmkId IS NOT NULL AND ((JDCR.TaxCalcMode = {0} AND JDCR.Money + JDCR.TaxMoney >= {1} AND JDCR.Money + JDCR.TaxMoney <= {2}) OR (JDCR.TaxCalcMode != {0} AND JDCR.Money >= {1} AND JDCR.Money <= {2})))", "@JDCR_TaxCalcMode" + conditionNumber, "@JDCR_Money_From" + conditionNumber, "@JDCR_Money_To" + conditionNumber);
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_TaxCalcMode" + conditionNumber, TaxCalcMode.TaxInnerCalc));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_Money_From" + conditionNumber, beCondition.MoneyFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_Money_To" + conditionNumber, beCondition.MoneyTo));

			//　科目
			if (beCondition.Kmk1 > 0)
			{
				if (beCondition.KmkGroup1.Count > 0)
				{
					whereQuery.AppendCollection("JDCR.KmkId", beCondition.KmkGroup1);
				}
				else
				{
					whereQuery.AppendQueryFormat(" AND (JDCR.KmkId = {0})", "@JDCR_KmkId" + conditionNumber);

					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_KmkId" + conditionNumber, beCondition.Kmk1));
				}
			}

			//補助
			if (beCondition.Hojo1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.HojoId = {0})", "@JDCR_HojoId" + conditionNumber);

				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_HojoId" + conditionNumber, beCondition.Hojo1));
			}

			//消費税交通
			if (beCondition.Sho1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.ShoId = {0})", "@JDCR_ShoId" + conditionNumber);

				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_ShoId" + conditionNumber, beCondition.Sho1));
			}

			// 課部門コードの条件追加。科目の指定がないときは、識別科目(100000-199999)を抽出しないように条件追加
			AppendWherePhraseBuCondition(whereQuery, beCondition.MgrCondition, beCondition.Bu1, buManageMode, beCondition.Kmk1
																			  , "Kmk2", "JDCR", "BuId", "@JDCR_BuId", "@JDCR_BuId_IN", conditionNumber);

			// Closes the credit block and the outer parenthesis opened at the start.
			whereQuery.AppendQuery("))");
		}

		/// <summary>
		/// WHERE句に相手科目ベースの絞込み条件を追加する（借方分）
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		/// <param name="conditionNumber"></param>
		/// <param name="buManageMode"></param>
		private void AppendWherePhraseJDPartBaseAndPartnerJDDR(WhereQueryBuilder whereQuery
			, BEAccFindCondition beCondition, string conditionNumber, BuManageMode buManageMode)
		{
			// Debit block for the account-and-partner search: the same amount and account tests as
			// the normal search, plus tests on the debit row's MatchKmkId, MatchHojoId and
			// MatchShoId from Kmk2, Hojo2 and Sho2. The caller supplies the surrounding
			// parentheses.
			whereQuery.AppendQueryFormat("(JDDR.KmkId IS NOT NULL AND ((JDDR.TaxCalcMode = {0} AND JDDR.Money + JDDR.TaxMoney >= {1} AND JDDR.Money + JDDR.TaxMoney <= {2}) OR (JDDR.TaxCalcMode != {0} AND JDDR.Money >= {1} AND JDDR.Money <= {2})))", "@JDDR_TaxCalcMode" + conditionNumber, "@JDDR_Money_From" + conditionNumber, "@JDDR_Money_To" + conditionNumber);
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_TaxCalcMode" + conditionNumber, TaxCalcMode.TaxInnerCalc));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_Money_From" + conditionNumber, beCondition.MoneyFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_Money_To" + conditionNumber, beCondition.MoneyTo));

			//　科目
			if (beCondition.Kmk1 > 0)
			{
				if (beCondition.KmkGroup1.Count > 0)
				{
					whereQuery.AppendCollection("JDDR.KmkId", beCondition.KmkGroup1);

				}
				else
				{
					whereQuery.AppendQueryFormat(" AND (JDDR.KmkId = {0})", "@JDDR_KmkId" + conditionNumber);
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_KmkId" + conditionNumber, beCondition.Kmk1));
				}
			}

			//　相手科目
			if (beCondition.Kmk2 > 0)
			{
				// The partner account group takes priority over the single partner account,
				// following the same rule as the main account.
				if (beCondition.KmkGroup2.Count > 0)
				{
					whereQuery.AppendCollection("JDDR.MatchKmkId", beCondition.KmkGroup2);
				}
				else
				{
					whereQuery.AppendQueryFormat(" AND (JDDR.MatchKmkId = {0})", "@JDDR_MatchKmkId" + conditionNumber);
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_MatchKmkId" + conditionNumber, beCondition.Kmk2));
				}
			}

			//補助
			if (beCondition.Hojo1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.HojoId = {0})", "@JDDR_HojoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_HojoId" + conditionNumber, beCondition.Hojo1));
			}

			//相手補助
			if (beCondition.Hojo2 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.MatchHojoId = {0})", "@JDDR_MatchHojoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_MatchHojoId" + conditionNumber, beCondition.Hojo2));
			}

			//消費税交通
			if (beCondition.Sho1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.ShoId = {0})", "@JDDR_ShoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_ShoId" + conditionNumber, beCondition.Sho1));
			}

			//相手消費税交通
			if (beCondition.Sho2 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDDR.MatchShoId = {0})", "@JDDR_MatchShoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDDR_MatchShoId" + conditionNumber, beCondition.Sho2));
			}

			// 課部門コードの条件追加。科目の指定がないときは、識別科目(100000-199999)を抽出しないように条件追加
			AppendWherePhraseBuCondition(whereQuery, beCondition.MgrCondition, beCondition.Bu1, buManageMode, beCondition.Kmk1
																		, "Kmk1", "JDDR", "BuId", "@JDDR_BuId", "@JDDR_BuId_IN", conditionNumber);
		}

		/// <summary>
		/// WHERE句に相手科目ベースの絞込み条件を追加する（貸方分）
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		/// <param name="conditionNumber"></param>
		/// <param name="buManageMode"></param>
		private void AppendWherePhraseJDPartBaseAndPartnerJDCR(WhereQueryBuilder whereQuery
			, BEAccFindCondition beCondition, string conditionNumber, BuManageMode buManageMode)
		{
			// Credit counterpart of the debit block, with JDCR names and the Kmk2 attribute alias.
			whereQuery.AppendQueryFormat("(JDCR.KmkId IS NOT NULL AND ((JDCR.TaxCalcMode = {0} AND JDCR.Money + JDCR.TaxMoney >= {1} AND JDCR.Money + JDCR.TaxMoney <= {2}) OR (JDCR.TaxCalcMode != {0} AND JDCR.Money >= {1} AND JDCR.Money <= {2})))", "@JDCR_TaxCalcMode" + conditionNumber, "@JDCR_Money_From" + conditionNumber, "@JDCR_Money_To" + conditionNumber);
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_TaxCalcMode" + conditionNumber, TaxCalcMode.TaxInnerCalc));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_Money_From" + conditionNumber, beCondition.MoneyFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_Money_To" + conditionNumber, beCondition.MoneyTo));

			//　科目
			if (beCondition.Kmk1 > 0)
			{
				if (beCondition.KmkGroup1.Count > 0)
				{
					whereQuery.AppendCollection("JDCR.KmkId", beCondition.KmkGroup1);
				}
				else
				{
					whereQuery.AppendQueryFormat(" AND (JDCR.KmkId = {0})", "@JDCR_KmkId" + conditionNumber);
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_KmkId" + conditionNumber, beCondition.Kmk1));
				}
			}

			//　相手科目
			if (beCondition.Kmk2 > 0)
			{
				if (beCondition.KmkGroup2.Count > 0)
				{
					whereQuery.AppendCollection("JDCR.MatchKmkId", beCondition.KmkGroup2);
				}
				else
				{
					whereQuery.AppendQueryFormat(" AND (JDCR.MatchKmkId = {0})", "@JDCR_MatchKmkId" + conditionNumber);
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_MatchKmkId" + conditionNumber, beCondition.Kmk2));
				}
			}

			//補助
			if (beCondition.Hojo1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.HojoId = {0})", "@JDCR_HojoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_HojoId" + conditionNumber, beCondition.Hojo1));
			}

			//相手補助
			if (beCondition.Hojo2 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.MatchHojoId = {0})", "@JDCR_MatchHojoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_MatchHojoId" + conditionNumber, beCondition.Hojo2));
			}

			//消費税交通
			if (beCondition.Sho1 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.ShoId = {0})", "@JDCR_ShoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_ShoId" + conditionNumber, beCondition.Sho1));
			}

			//相手消費税交通
			if (beCondition.Sho2 > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JDCR.MatchShoId = {0})", "@JDCR_MatchShoId" + conditionNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JDCR_MatchShoId" + conditionNumber, beCondition.Sho2));
			}

			// 課部門コードの条件追加。科目の指定がないときは、識別科目(100000-199999)を抽出しないように条件追加
			AppendWherePhraseBuCondition(whereQuery, beCondition.MgrCondition, beCondition.Bu1, buManageMode, beCondition.Kmk1
																			  , "Kmk2", "JDCR", "BuId", "@JDCR_BuId", "@JDCR_BuId_IN", conditionNumber);
		}

		/// <summary>
		/// WHERE句に相手科目ベースの絞込み条件を追加する
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		/// <param name="conditionNumber"></param>
		/// <param name="buManageMode"></param>
		private void AppendWherePhraseJDPartBaseAndPartner(WhereQueryBuilder whereQuery
																				, BEAccFindCondition beCondition, string conditionNumber
																				, BuManageMode buManageMode)
		{
			// Wraps the two side blocks as ' AND ((debit) OR (credit))', so either side meeting
			// its filters is enough.
			whereQuery.AppendQuery(" AND ((");

			AppendWherePhraseJDPartBaseAndPartnerJDDR(whereQuery, beCondition, conditionNumber, buManageMode);

			whereQuery.AppendQuery(") OR (");

			AppendWherePhraseJDPartBaseAndPartnerJDCR(whereQuery, beCondition, conditionNumber, buManageMode);

			whereQuery.AppendQuery("))");
		}

		/// <summary>
		/// WHERE句に絞込み条件を追加する（伝票データ）
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected void AppendWherePhraseJournalDataPart(WhereQueryBuilder whereQuery
			, BEAccFindCondition beCondition, int conditionIndex, BuManageMode buManageMode)
		{
			string currentNumber = conditionIndex.ToString();

			// 科目ベース
			if (beCondition.FindType == FindType.Normal)
			{
				// FindType values other than Normal and BaseAndPartner add no journal-data filter.
				AppendWherePhraseJDPartNormal(whereQuery, beCondition, currentNumber, buManageMode);
			}
			// 相手科目ベース
			else if (beCondition.FindType == FindType.BaseAndPartner)
			{
				AppendWherePhraseJDPartBaseAndPartner(whereQuery, beCondition, currentNumber, buManageMode);
			}
		}

		/// <summary>
		/// WHERE句に絞込み条件を追加する
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected void AppendWherePhraseFind(WhereQueryBuilder whereQuery
			, BEAccFindCondition beCondition, int conditionIndex, BuManageMode buManageMode)
		{
			// Starts without a leading AND because the caller has already written ' WHERE (';
			// every later filter begins with ' AND'.
			string currentNumber = conditionIndex.ToString();
	
			// 日付
			whereQuery.AppendQueryFormat("(JH.Date >= {0} AND JH.Date <= {1})", "@JH_DateFrom" + currentNumber, "@JH_DateTo" + currentNumber);
			// Dates are sent as ints cast from CalcDateFrom and CalcDateTo, and the range is
			// inclusive at both ends.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_DateFrom" + currentNumber, (int)beCondition.CalcDateFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_DateTo" + currentNumber, (int)beCondition.CalcDateTo));

			// 伝票区分
			whereQuery.AppendQueryFormat(" AND (JH.JournalClass >= {0} AND JH.JournalClass <= {1})", "@JH_JournalClassFrom" + currentNumber, "@JH_JournalClassTo" + currentNumber);
			// Journal class range, inclusive at both ends.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_JournalClassFrom" + currentNumber, beCondition.JournalClassFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_JournalClassTo" + currentNumber, beCondition.JournalClassTo));

			// 入力日
			whereQuery.AppendQueryFormat(" AND (JH.InputDateTime >= {0} AND JH.InputDateTime < {1})", "@JH_InputDateTimeFrom" + currentNumber, "@JH_InputDateTimeTo" + currentNumber);

			// AppendRangeで書くと To を <= にしてしまうので、ここで加工
			var beginDate = (DateTime)beCondition.InputDateFrom;
			var endDate = (DateTime)beCondition.InputDateTo;
			// The upper bound is the midnight after InputDateTo, and the SQL test is <. For
			// example, To day 12 sends day 13 00:00:00.
			DateTime endDateTime = endDate.AddDays(1);

			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputDateTimeFrom" + currentNumber, TableGateway.ToDBDateTime(beginDate)));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputDateTimeTo" + currentNumber, TableGateway.ToDBDateTime(endDateTime)));

			// 伝票番号
			whereQuery.AppendQueryFormat(" AND (JH.Number >= {0} AND JH.Number <= {1})", "@JH_NumberFrom" + currentNumber, "@JH_NumberTo" + currentNumber);
			// Journal number range, inclusive at both ends.
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_NumberFrom" + currentNumber, beCondition.JournalNumFrom));
			whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_NumberTo" + currentNumber, beCondition.JournalNumTo));

			// 課部門
			if (!beCondition.MgrCondition.IsGroup && beCondition.MgrCondition.MgrId > 0)
			{
				// A manager that is not a group is filtered on JH.MgrId here; a manager group is
				// handled by AppendWherePhraseBuCondition through the journal data part.
				whereQuery.AppendQueryFormat(" AND (JH.MgrId = {0})", "@JH_MgrId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_MgrId" + currentNumber, beCondition.MgrCondition.MgrId));
			}

			// ラベル条件
			if (beCondition.LabelSetting != null)
			{
				//Where句の条件を判定する
				if (beCondition.LabelSetting.IncludeNoLabel)
				{
					//ラベルIDがNullでも抽出できるようにする
					DAJournalBookTools.AppendQueryInCollectionIncludeNullCustom(beCondition.LabelSetting.IdList,
																			  whereQuery,
																			  "JR.LabelId",
																			  "@JR_LabelId" + currentNumber);
				}
				else
				{
					//IDの指定があるので、IN句による
					DAJournalBookTools.AppendQueryInCollectionCustom(beCondition.LabelSetting.IdList,
																		whereQuery,
																		"JR.LabelId",
																		"@JR_LabelId" + currentNumber);
				}

				// Label text uses a contains-match on JR.LabelString with 32 passed as the
				// parameter size.
				if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
				{
					whereQuery.AppendQueryFormat(" AND (JR.LabelString LIKE {0})", "@JR_LabelString" + currentNumber);
					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JR_LabelString" + currentNumber, DbType.String, 32, "%" + DatabaseFactory.EscapeLikeString(beCondition.LabelSetting.Text) + "%"));
				}
			}

			// 入力者
			if (beCondition.InputUser > 0)
			{
				whereQuery.AppendQueryFormat(" AND (JH.InputAreaUserId = {0})", "@JH_InputAreaUserId" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputAreaUserId" + currentNumber, beCondition.InputUser));
			}

			// 摘要
			if (beCondition.IsRemEmpty)
			{
				// IsRemEmpty takes precedence over the summary text.
				whereQuery.AppendNull("JR.Summary", true);
			}
			else if (!string.IsNullOrEmpty(beCondition.Rem))
			{
				whereQuery.AppendQueryFormat(" AND (JR.Summary LIKE {0})", "@JR_Summary" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JR_Summary" + currentNumber, DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem) + "%"));
			}

			// 付箋１
			if (!string.IsNullOrEmpty(beCondition.Number1))
			{
				whereQuery.AppendQueryFormat(" AND (JR.Number1 LIKE {0})", "@JR_Number1_" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JR_Number1_" + currentNumber, DbType.String, 8, "%" + DatabaseFactory.EscapeLikeString(beCondition.Number1) + "%"));
			}

			// 付箋２
			if (!string.IsNullOrEmpty(beCondition.Number2))
			{
				whereQuery.AppendQueryFormat(" AND (JR.Number2 LIKE {0})", "@JR_Number2_" + currentNumber);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JR_Number2_" + currentNumber, DbType.String, 25, "%" + DatabaseFactory.EscapeLikeString(beCondition.Number2) + "%"));
			}

			// 伝票条件
			if (beCondition.JournalCondition != null)
			{
				// The journal condition uses the same conditionIndex suffix, so its @JC_ names
				// stay apart from the @JH_ and @JR_ names here.
				AppendWherePhraseJournalCondition(whereQuery, beCondition.JournalCondition, conditionIndex, buManageMode);
			}

			// 承認者
			if (beCondition.ApproveUser > 0)
			{
				// The same approver ID is bound to five separate parameters, one per approval
				// slot, so a match in any slot is enough.
				whereQuery.AppendQueryFormat(" AND (JH.ApprovalAreaUserId1 = {0} OR JH.ApprovalAreaUserId2 = {1} OR JH.ApprovalAreaUserId3 = {2} OR JH.ApprovalAreaUserId4 = {3} OR JH.ApprovalAreaUserId5 = {4})"
																		, "@JH_ApprovalAreaUserId1_" + currentNumber, "@JH_ApprovalAreaUserId2_" + currentNumber, "@JH_ApprovalAreaUserId3_" + currentNumber, "@JH_ApprovalAreaUserId4_" + currentNumber, "@JH_ApprovalAreaUserId5_" + currentNumber);

				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_ApprovalAreaUserId1_" + currentNumber, beCondition.ApproveUser));
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_ApprovalAreaUserId2_" + currentNumber, beCondition.ApproveUser));
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_ApprovalAreaUserId3_" + currentNumber, beCondition.ApproveUser));
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_ApprovalAreaUserId4_" + currentNumber, beCondition.ApproveUser));
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_ApprovalAreaUserId5_" + currentNumber, beCondition.ApproveUser));
			}

			// 入力モジュール
			// 会計／汎用取込／伺書転送を指定する際は、DBカラムが別のため、特別扱い	
			if (!string.IsNullOrEmpty(beCondition.InputModule))
			{
				// All three fixed names and the free-text case share the name @JH_InputModuleName
				// plus index; only one branch runs, so it is added once.
				if (beCondition.InputModule == "会計")
				{
					whereQuery.AppendQueryFormat(" AND (JH.InputMode = {0})", "@JH_InputModuleName" + currentNumber);

					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputModuleName" + currentNumber, JournalInputMode.Manual));
				}
				else if (beCondition.InputModule == "汎用受入")
				{
					whereQuery.AppendQueryFormat(" AND (JH.InputMode = {0})", "@JH_InputModuleName" + currentNumber);

					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputModuleName" + currentNumber, JournalInputMode.TextFile));
				}
				else if (beCondition.InputModule == "伺書転送")
				{
					whereQuery.AppendQueryFormat(" AND (JH.InputMode = {0})", "@JH_InputModuleName" + currentNumber);

					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputModuleName" + currentNumber, JournalInputMode.Other));
				}
				else
				{
					whereQuery.AppendQueryFormat(" AND (JH.InputModuleName = {0})", "@JH_InputModuleName" + currentNumber);

					whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputModuleName" + currentNumber, DbType.String, 64, beCondition.InputModule));
				}
			}

			// None means no program-class filter.
			if (beCondition.InputProgramClass != InputProgramClass.None)
			{
				whereQuery.AppendQueryFormat(" AND (JH.InputProgramClass = {0})", "@JH_InputProgramClass" + currentNumber);

				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@JH_InputProgramClass" + currentNumber, beCondition.InputProgramClass));
			}

			// Journal data filters come last; their text opens with ' AND ((' and follows the
			// header filters directly.
			AppendWherePhraseJournalDataPart(whereQuery, beCondition, conditionIndex, buManageMode);
		}

		#region 共通部品
		/// <summary>
		/// DAJournalBook用共通部品
		/// (旧：仕訳帳財務DataAccess)
		/// </summary>

		#region パブリックメソッド
		#region 仕訳帳テーブル取得
		/// <summary>
		/// 仕訳帳IDリストテーブル取得
		/// </summary>
		/// <param name="beCondition"></param>
		/// <param name="buManageMode"></param>
		/// <returns></returns>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEJournalBookId> SelectIdList(BEAccFindCondition beCondition
																						, BuManageMode buManageMode
																						, JournalNumberMode journalNumberMode)
		{
			// The split path is taken when either the department group or the manager group
			// exceeds 1000 members.
			if (IsBuIdOver(beCondition)
					|| IsMgrBuIdOver(beCondition))
			{
				// 課部門ごとに分割して処理する場合
				return SelectIdListWithBuId(beCondition, buManageMode, journalNumberMode);
			}
			else
			{
				// 課部門を分割して処理を行わない場合
				return SelectIdListCore(beCondition, buManageMode, journalNumberMode);
			}
		}

		/// <summary>
		/// 振替伝票一覧用-伝票IDリスト取得処理
		/// </summary>
		/// <param name="beJournalAllocationIdList"></param>
		/// <returns></returns>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEJournalBookId> SelectAllocationList(List<int> beJournalAllocationIdList, bool isOmitDeletedData)
		{
			// Passes straight to the core method; the transaction and exception attributes apply
			// at this entry point.
			return SelectAllocationIdListCore(beJournalAllocationIdList, isOmitDeletedData);
		}
		
		/// <summary>
		/// 伝票ID全データ取得処理
		/// </summary>
		/// <param name="beCondition"></param>
		/// <param name="journalNumberMode"></param>
		/// <returns></returns>
		protected virtual List<BEJournalBookId> SelectIdListCore(BEAccFindCondition beCondition
																					, BuManageMode buManageMode
																					, JournalNumberMode journalNumberMode)
		{
			// Single-query path for BEAccFindCondition. The find condition is wrapped in
			// parentheses so the state and entry-type filters added afterwards bind to it as a
			// whole.
			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			queryString.Append(CreateSelectPartQuery(buManageMode, false));
			int currentNumber = 0;

			queryString.Append(" WHERE (");
			// Where句へ
			AppendWherePhraseFind(queryBuilder, beCondition, currentNumber, buManageMode);
			queryString.Append(") ");
			currentNumber++;

			// 伝票状態
			if (beCondition.OtherCondition.IsDelLine)
			{
				// IsDelLine adds the two deleted states; otherwise only temporary and registered
				// journals are returned.
				queryBuilder.AppendCollection("JH.State", new List<JournalState>()
					{
						JournalState.Temporary
						, JournalState.Registered
						, JournalState.TemporaryDeleted
						, JournalState.Deleted
					});
			}
			else
			{
				queryBuilder.AppendCollection("JH.State", new List<JournalState>()
				{
					JournalState.Temporary
					, JournalState.Registered
				});
			}

			// 入力区分
			List<InTranType> inTranTypeList = new List<InTranType>();

			// Each bit of InTranType maps to one entry type, as described by the flag constants.
			if (((int)beCondition.InTranType & InTranTypeFlagJournal) == InTranTypeFlagJournal)
			{
				inTranTypeList.Add(InTranType.Journal);
			}
			if (((int)beCondition.InTranType & InTranTypeFlagSaleary) == InTranTypeFlagSaleary)
			{
				inTranTypeList.Add(InTranType.Saleary);
			}

			if (((int)beCondition.InTranType & InTranTypeFlagBonus) == InTranTypeFlagBonus)
			{
				inTranTypeList.Add(InTranType.Bonus);
			}
			if (((int)beCondition.InTranType & InTranTypeFlagTax) == InTranTypeFlagTax)
			{
				inTranTypeList.Add(InTranType.Tax);
			}

			// With no bit set, no entry-type filter is added rather than an empty IN list.
			if (inTranTypeList.Count > 0)
			{
				queryBuilder.AppendCollection<InTranType>("JR.InTranType", inTranTypeList);
			}

			// ORDER BY ends with JDDR.LineNumber when a sort is chosen.
			queryString.Append(CreateOrderByPartQueryWithLineNumber(beCondition.SortOrderType, journalNumberMode));

			// 実行
			JournalBookId currentJournal = new JournalBookId();
			List<BEJournalBookId> result = new List<BEJournalBookId>();

			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					SetJournalBookIdListFromReader(reader, currentJournal, result);
				}
			}

			// 最後の要素取得
			if (currentJournal.DrCrIdList.Any())
			{
				// The final group is emitted after the loop, as in the other Core methods.
				var beJournalBookId = new BEJournalBookId
				{
					HeaderId = currentJournal.Id,
					DrCrIdList = new DrCrId[currentJournal.DrCrIdList.Count]
				};
				currentJournal.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
				result.Add(beJournalBookId);
			}

			return result;
		}

		/// <summary>
		/// 伝票ID振替伝票一覧用取得処理
		/// </summary>
		/// <param name="beJournalAllocationIdList"></param>
		/// <returns></returns>
		protected List<BEJournalBookId> SelectAllocationIdListCore(List<int> beJournalAllocationIdList, bool isOmitDeletedData)
		{
			// Lists the ID groups of journals tied to the given allocations, using the fixed
			// allocation SELECT and its own ORDER BY.
			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			queryString.Append(CreateAllocationSelectPartQuery());

			// Where句へ
			queryString.Append(" WHERE JH.JournalAllocationId > 0");

			// With isOmitDeletedData false, the annulled and deleted states are included, the same
			// as with IsDelLine.
			if (!isOmitDeletedData)
			{
				queryBuilder.AppendCollection("JH.State", new List<JournalState>()
					{
						JournalState.Temporary
						, JournalState.Registered
						, JournalState.TemporaryDeleted
						, JournalState.Deleted
					});
			}
			else
			{
				queryBuilder.AppendCollection("JH.State", new List<JournalState>()
				{
					JournalState.Temporary
					, JournalState.Registered
				});
			}

			// Restricts to the given allocation IDs in addition to the positive-ID check above.
			queryBuilder.AppendCollection<int>("JH.JournalAllocationId", beJournalAllocationIdList);

			// Fixed order, newest input first, then header ID descending; all rows of one header
			// share both keys, so they stay adjacent for grouping.
			queryString.Append(" ORDER BY JH.InputDateTime DESC, JH.Id DESC,JH.Number ASC, JH.Date ASC");
    
			// 実行
			JournalBookId currentJournal = new JournalBookId();
			List<BEJournalBookId> result = new List<BEJournalBookId>();

			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					SetJournalBookIdListFromReader(reader, currentJournal, result);
				}
			}

			// 最後の要素取得
			if (currentJournal.DrCrIdList.Any())
			{
				var beJournalBookId = new BEJournalBookId
				{
					HeaderId = currentJournal.Id,
					DrCrIdList = new DrCrId[currentJournal.DrCrIdList.Count]
				};
				currentJournal.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
				result.Add(beJournalBookId);
			}

			return result;
		}

		/// <summary>
		/// 伝票ID取得処理 ( 課部門コードが多い場合処理 )
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected virtual List<BEJournalBookId> SelectIdListWithBuId(BEAccFindCondition beCondition
			, BuManageMode buManageMode, JournalNumberMode journalNumberMode)
		{
			// Bu1 is cloned first so it can be assigned back after being replaced below.
			BuCondition saveBuCondition = beCondition.Bu1.Clone();
			int buIdCount = GetBuIdCount(beCondition);
			int mgrGroupCount = GetMgrGroupBuIdCount(beCondition);

			// Below 1000 combined members a single query with the IN lists is used. For example,
			// 600 departments plus 300 manager members is 900 and runs on the core path.
			if (buIdCount + mgrGroupCount < MaxBuCount)
			{
				// 全データを同時に抽出する
				return SelectIdListCore(beCondition, buManageMode, journalNumberMode);
			}
			else
			{
				Dictionary<int, int> buIdsDictionary;

				// The department group takes priority; the manager group is used only when the
				// department count is zero. Only the chosen group is removed from the condition
				// and becomes the in-memory filter.
				if (buIdCount > 0)
				{
					// ToDictionary throws if the group holds a duplicate ID.
					buIdsDictionary = beCondition.Bu1.BuGroup.ExpandIdList.ToDictionary(item => item);
					// 課部門グループは取り出したので、比較条件から削除
					beCondition.Bu1 = new BuCondition();
				}
				else
				{
					buIdsDictionary = beCondition.MgrCondition.MgrGroup.ExpandIdList.ToDictionary(item => item);
					// 課部門グループは取り出したので、比較条件から削除
					beCondition.MgrCondition = new MgrCondition();
				}
				

				// 課部門コードを条件から外して再度検索する
				Database database = new Database();

				StringBuilder queryString = new StringBuilder();
				WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

				// true adds the department columns that SetJournalBookIdWithBuIdListFromReader
				// reads at positions 3 and 4.
				queryString.Append(CreateSelectPartQuery(buManageMode, true));

				queryString.Append(" WHERE (");
				// Where句へ
				AppendWherePhraseFind(queryBuilder, beCondition, 0, buManageMode);
				queryString.Append(") ");

				// 伝票状態
				if (beCondition.OtherCondition.IsDelLine)
				{
					queryBuilder.AppendCollection("JH.State", new List<JournalState>()
					{
						JournalState.Temporary
						, JournalState.Registered
						, JournalState.TemporaryDeleted
						, JournalState.Deleted
					});
				}
				else
				{
					queryBuilder.AppendCollection("JH.State", new List<JournalState>()
				{
					JournalState.Temporary
					, JournalState.Registered
				});
				}

				// 入力区分
				List<InTranType> inTranTypeList = new List<InTranType>();

				if (((int)beCondition.InTranType & InTranTypeFlagJournal) == InTranTypeFlagJournal)
				{
					inTranTypeList.Add(InTranType.Journal);
				}
				if (((int)beCondition.InTranType & InTranTypeFlagSaleary) == InTranTypeFlagSaleary)
				{
					inTranTypeList.Add(InTranType.Saleary);
				}

				if (((int)beCondition.InTranType & InTranTypeFlagBonus) == InTranTypeFlagBonus)
				{
					inTranTypeList.Add(InTranType.Bonus);
				}
				if (((int)beCondition.InTranType & InTranTypeFlagTax) == InTranTypeFlagTax)
				{
					inTranTypeList.Add(InTranType.Tax);
				}

				if (inTranTypeList.Count > 0)
				{
					queryBuilder.AppendCollection<InTranType>("JR.InTranType", inTranTypeList);
				}

				queryString.Append(CreateOrderByPartQueryWithLineNumber(beCondition.SortOrderType, journalNumberMode));

				// 実行
				JournalBookId currentJournal = new JournalBookId();
				List<BEJournalBookId> result = new List<BEJournalBookId>();

				using (IDataReader reader = database.ExecuteReader(queryString.ToString()
																								 , queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
				{
					while (reader.Read())
					{
						// Rows are matched against the removed group's IDs as they are read.
						SetJournalBookIdWithBuIdListFromReader(reader, currentJournal, result, buIdsDictionary);
					}
				}

				// 最後の要素取得
				if (currentJournal.DrCrIdList.Any())
				{
					var beJournalBookId = new BEJournalBookId
					{
						HeaderId = currentJournal.Id,
						DrCrIdList = new DrCrId[currentJournal.DrCrIdList.Count]
					};
					currentJournal.DrCrIdList.CopyTo(beJournalBookId.DrCrIdList);
					result.Add(beJournalBookId);
				}

				// 課部門ベースの条件を元に戻す
				beCondition.Bu1 = saveBuCondition;

				return result;
			}
		}
		#endregion

		#region 伝票取得
		/// <summary>
		/// Orderby句を作る
		/// </summary>
		/// <param name="flags"></param>
		/// <returns></returns>
		protected string CreateOrderByPartQuery(SortOrderTypeFlags flags, JournalNumberMode journalNumberMode)
		{
			// Returns an ORDER BY for six exact flag combinations and an empty string for anything
			// else, including combinations with extra bits set.
			StringBuilder queryString = new StringBuilder();

			queryString.Append(" ORDER BY ");

			// オーダー句追加
			if (flags == (SortOrderTypeFlags.DealDate | SortOrderTypeFlags.Asc))
			{
				// JH.Id is the last key in every branch, so rows of one header stay together when
				// dates and numbers tie.
				queryString.Append("JH.Date ASC, JH.Number ASC, JH.Id ASC");
			}
			else if (flags == (SortOrderTypeFlags.DealDate | SortOrderTypeFlags.Desc))
			{
				queryString.Append("JH.Date DESC, JH.Number DESC, JH.Id DESC");
			}
			else if (flags == (SortOrderTypeFlags.InpDate | SortOrderTypeFlags.Asc))
			{
				queryString.Append("JH.InputDateTime ASC, JH.Id ASC");
			}
			else if (flags == (SortOrderTypeFlags.InpDate | SortOrderTypeFlags.Desc))
			{
				queryString.Append("JH.InputDateTime DESC, JH.Id DESC");
			}
			else if (flags == (SortOrderTypeFlags.JournalNumber | SortOrderTypeFlags.Asc))
			{
				// With manual or unused numbering, a subquery first orders by the OrderNumber of
				// the MonthRange row whose FromDate to ToDate contains JH.Date, then by number.
				if (journalNumberMode == JournalNumberMode.Manually || journalNumberMode == JournalNumberMode.NotUse)
				{
					queryString.Append("(SELECT OrderNumber FROM MonthRange WHERE JH.Date BETWEEN FromDate AND ToDate) ASC, JH.Number ASC, JH.Date ASC, JH.Id ASC");
				}
				else
				{
					queryString.Append("JH.Number ASC, JH.Date ASC, JH.Id ASC");
				}
			}
			else if (flags == (SortOrderTypeFlags.JournalNumber | SortOrderTypeFlags.Desc))
			{
				if (journalNumberMode == JournalNumberMode.Manually || journalNumberMode == JournalNumberMode.NotUse)
				{
					queryString.Append("(SELECT OrderNumber FROM MonthRange WHERE JH.Date BETWEEN FromDate AND ToDate) DESC, JH.Number DESC, JH.Date DESC, JH.Id DESC");
				}
				else
				{
					queryString.Append("JH.Number DESC, JH.Date DESC, JH.Id DESC");
				}
			}
			else
			{
				// SortKeyがNoneなどの場合
				return string.Empty;
			}
			
			return queryString.ToString();
		}
		
		/// <summary>
		/// オーダー句に明細行番号の昇順を追加する。
		/// </summary>
		/// <param name="flags"></param>
		/// <param name="journalNumberMode"></param>
		/// <returns></returns>
		protected virtual string CreateOrderByPartQueryWithLineNumber(SortOrderTypeFlags flags, JournalNumberMode journalNumberMode)
		{
			// Adds JDDR.LineNumber as a final key only when there is an ORDER BY, so the query it
			// is appended to must have a JDDR alias; GetHeaderListCore, which reads only JH, uses
			// CreateOrderByPartQuery instead.
			StringBuilder queryString = new StringBuilder();

			queryString.Append(CreateOrderByPartQuery(flags, journalNumberMode));
			if (queryString.Length > 0)
			{
				queryString.Append(", JDDR.LineNumber ASC");
			}

			return queryString.ToString();
		}

		#region ヘッダリストの取得
		/// <summary>
		/// 仕訳帳ヘッダリスト取得処理
		/// </summary>
		/// <param name="journalBookIdList"></param>
		/// <returns></returns>
		private List<BEJournalBookHeader> GetHeaderListCore(List<BEJournalBookId> journalBookIdList
																, SortOrderTypeFlags sortOrderType, JournalNumberMode journalNumberMode)
		{
			// An empty input returns at once, so no query with an empty ID list is sent.
			List<BEJournalBookHeader> result = new List<BEJournalBookHeader>();

			// 件数ゼロの時
			if (journalBookIdList.Count == 0)
			{
				return result;
			}

			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			// Column order here is the order CreateHeaderFromReader reads by position; adding or
			// moving a column needs the same change there.
			queryString.Append("SELECT JH.Id, JH.Date, JH.Number, JH.JournalClass"
				+ ", JH.State, JH.InputDateTime, JH.InputAreaUserId,  JH.DeleteDateTime"
				+ ", JH.InputProgramClass, JH.InputMode, JH.InputModuleName"
				+ ", JH.Reserve1, JH.Reserve2, JH.Reserve3"
				+ ", JH.ReserveMoney1, JH.ReserveMoney2, JH.ReserveMoney3"
				+ ", JH.ReserveString1, JH.ReserveString2, JH.ReserveString3"
				+ ", JH.UpdateTime,JH.MgrId");

			// 振替関係
			queryString.Append(",JA.Id, JA.TaxCalcMode,JA.CalcPeriodFrom, JA.CalcPeriodTo, JA.JournalClassCalcFrom"
				+ ", JA.JournalClassCalcTo, JA.FundTradeMode, JA.AllocationSplitMode, JA.AllocationTempKmkUseMode, JA.AllocationBasisId, JA.MgrId"
				+ ", JA.BuId, JA.KmkId, JA.HojoId, JA.ShoId ");

			queryString.Append(",JK.Remarks,JK.DetailInputStyle ");

			// LEFT JOINs keep headers without an allocation row or a JournalKeiri row; those
			// columns then come back null, which CreateHeaderFromReader checks for.
			queryString.Append("FROM JournalHeader AS JH"
				+ " LEFT JOIN JournalAllocation AS JA ON (JH.JournalAllocationId = JA.Id)"
				+ " LEFT JOIN JournalKeiri AS JK ON (JH.Id = JK.HeaderId) ");

			// 伝票IDのIN句追加
			queryBuilder.AppendCollection("JH.Id", journalBookIdList.ConvertAll(target => target.HeaderId));

			// Order句へ
			queryString.Append(CreateOrderByPartQuery(sortOrderType, journalNumberMode));

			// 実行
			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(CreateHeaderFromReader(reader));
				}
			}

			return result;
		}

		/// <summary>
		/// Queries headers in blocks of 2000 IDs, twice MaxBuCount, and concatenates the results,
		/// so ordering holds within each block only. For example, 4500 IDs run as blocks of 2000,
		/// 2000 and 500.
		/// </summary>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEJournalBookHeader> GetHeaderList(List<BEJournalBookId> journalBookIdList
																, SortOrderTypeFlags sortOrderType, JournalNumberMode journalNumberMode)
		{
			List<BEJournalBookHeader> result = new List<BEJournalBookHeader>();

			// The last block takes the remaining IDs; with exactly 4000 the second block is (2000,
			// 2000).
			for (int lineCounter = 0; lineCounter < journalBookIdList.Count; lineCounter += (MaxBuCount * 2))
			{
				List<BEJournalBookId> tempList;
				// 最後のブロックのみで処理
				if (lineCounter + (MaxBuCount * 2) >= journalBookIdList.Count)
				{// getRange(開始Index, Count)
					tempList = journalBookIdList.GetRange(lineCounter, journalBookIdList.Count - lineCounter);
				}
				else
				{
					tempList = journalBookIdList.GetRange(lineCounter, (MaxBuCount * 2));
				}

				result.AddRange(GetHeaderListCore(tempList, sortOrderType, journalNumberMode));
			}

			return result;
		}

		/// <summary>
		/// Readerからヘッダ情報へ格納する
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected BEJournalBookHeader CreateHeaderFromReader(IDataReader reader)
		{
			// Reads columns strictly by position in the SELECT order of GetHeaderListCore. Columns
			// read directly with GetInt32, GetInt16 or GetDecimal would throw on a database null,
			// so they are expected non-null; the FromDB helpers and IsDBNull checks handle the
			// joined columns.
			BEJournalBookHeader beJournalBookHeader = new BEJournalBookHeader();
			int columnOrder = 0;

			beJournalBookHeader.JournalHeaderId = reader.GetInt32(columnOrder++);
			beJournalBookHeader.Date = (IntDate)reader.GetInt32(columnOrder++);
			beJournalBookHeader.Number = reader.GetInt32(columnOrder++);
			beJournalBookHeader.JournalClass = (JournalClass)reader.GetInt16(columnOrder++);
			beJournalBookHeader.State = (JournalState)reader.GetInt16(columnOrder++);
			beJournalBookHeader.InputDateTime = TableGateway.FromDBDateTime(reader, columnOrder++);
			beJournalBookHeader.InputAreaUserId = reader.GetInt32(columnOrder++);
			beJournalBookHeader.DeleteDateTime = TableGateway.FromDBDateTime(reader, columnOrder++);
			beJournalBookHeader.InputProgramClass = (InputProgramClass)reader.GetInt16(columnOrder++);
			beJournalBookHeader.InputMode = (JournalInputMode)reader.GetInt16(columnOrder++);
			beJournalBookHeader.InputModuleName = TableGateway.FromDBString(reader, columnOrder++);
			beJournalBookHeader.Reserve1 = reader.GetInt32(columnOrder++);
			beJournalBookHeader.Reserve2 = reader.GetInt32(columnOrder++);
			beJournalBookHeader.Reserve3 = reader.GetInt32(columnOrder++);
			beJournalBookHeader.ReserveMoney1 = reader.GetDecimal(columnOrder++);
			beJournalBookHeader.ReserveMoney2 = reader.GetDecimal(columnOrder++);
			beJournalBookHeader.ReserveMoney3 = reader.GetDecimal(columnOrder++);
			beJournalBookHeader.ReserveString1 = TableGateway.FromDBString(reader, columnOrder++);
			beJournalBookHeader.ReserveString2 = TableGateway.FromDBString(reader, columnOrder++);
			beJournalBookHeader.ReserveString3 = TableGateway.FromDBString(reader, columnOrder++);
			beJournalBookHeader.UpdateTime = TableGateway.FromDBDateTime(reader, columnOrder++);
			beJournalBookHeader.MgrId = reader.GetInt32(columnOrder++);
			// 振替関係
			beJournalBookHeader.JournalAllocationId = TableGateway.FromDBInt(reader, columnOrder++);
			// nullの場合は設定しない
			if (!reader.IsDBNull(columnOrder)) beJournalBookHeader.AllocationTaxAccountMode = (TaxAccountMode)(int)reader.GetInt16(columnOrder);
			// columnOrder advances outside the null check so a null column is still skipped.
			columnOrder++;
			beJournalBookHeader.AllocationCalcPeriodFrom = (IntDate)TableGateway.FromDBInt(reader, columnOrder++);
			beJournalBookHeader.AllocationCalcPeriodTo = (IntDate)TableGateway.FromDBInt(reader, columnOrder++);

			if (!reader.IsDBNull(columnOrder)) beJournalBookHeader.AllocationJournalClassCalcFrom = (JournalClass)reader.GetInt16(columnOrder);
			columnOrder++;
			if (!reader.IsDBNull(columnOrder)) beJournalBookHeader.AllocationJournalClassCalcTo = (JournalClass)reader.GetInt16(columnOrder);
			columnOrder++;
			
			// A non-zero short maps to true and zero to false.
			if (!reader.IsDBNull(columnOrder)) beJournalBookHeader.AllocationFundTradeMode = TableGateway.FromDBShort(reader, columnOrder) == 0 ? false : true;
			columnOrder++;
			if (!reader.IsDBNull(columnOrder)) beJournalBookHeader.AllocationSplitMode = (AllocationSplitMode)reader.GetInt16(columnOrder);
			columnOrder++;
			if (!reader.IsDBNull(columnOrder)) beJournalBookHeader.AllocationTempKmkUseMode = (AllocationTempKmkUseMode)reader.GetInt16(columnOrder);
			columnOrder++;

			beJournalBookHeader.AllocationBasisId = TableGateway.FromDBInt(reader, columnOrder++);
			beJournalBookHeader.AllocationMgrId = TableGateway.FromDBInt(reader, columnOrder++);
			beJournalBookHeader.AllocationBuId = TableGateway.FromDBInt(reader, columnOrder++);
			beJournalBookHeader.AllocationKmkId = TableGateway.FromDBInt(reader, columnOrder++);
			beJournalBookHeader.AllocationHojoId = TableGateway.FromDBInt(reader, columnOrder++);
			beJournalBookHeader.AllocationShoId = TableGateway.FromDBInt(reader, columnOrder++);

			beJournalBookHeader.Remarks = TableGateway.FromDBString(reader, columnOrder++);

			// The last column; the index advances only inside the check, which does not matter
			// because nothing is read after it.
			if (!reader.IsDBNull(columnOrder)) beJournalBookHeader.DetailInputStyle = (DetailInputStyle)reader.GetInt16(columnOrder++);

			return beJournalBookHeader;
		}
		#endregion

		#region 明細リストの取得
		/// <summary>
		/// 仕訳帳明細取得処理
		/// </summary>
		/// <param name="detailIdList"></param>
		/// <returns></returns>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		private List<BEJournalBookDetail> GetDetailListCore(List<int> detailIdList
																, SortOrderTypeFlags sortOrderType, JournalNumberMode journalNumberMode)
		{
			List<BEJournalBookDetail> result = new List<BEJournalBookDetail>();

			// 件数ゼロの時
			if (detailIdList.Count == 0)
			{
				// An empty input returns at once, so no query with an empty ID list is sent.
				return result;
			}

			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			// Column order here is the order CreateDetailFromReader reads by position.
			queryString.Append("SELECT JDDR.HeaderId, JDDR.LineNumber, JDDR.Id"
					+ ", JDDR.TaxCalcMode, JDDR.BuId, JDDR.KmkId, JDDR.HojoId, JDDR.ShoId"
					+ ", JDDR.TaxClassId, JDDR.TaxKmkId, JDDR.Money, JDDR.TaxMoney, JDDR.TaxOrgMoney"
					+ ", JDDR.Stamp, JDDR.Reserve1, JDDR.Reserve2, JDDR.Reserve3"
					+ ", JDCR.Id, JDCR.TaxCalcMode, JDCR.BuId, JDCR.KmkId, JDCR.HojoId, JDCR.ShoId"
					+ ", JDCR.TaxClassId, JDCR.TaxKmkId, JDCR.Money, JDCR.TaxMoney, JDCR.TaxOrgMoney"
					+ ", JDCR.Stamp, JDCR.Reserve1, JDCR.Reserve2, JDCR.Reserve3"
					+ ", JR.Id, JR.Number1, JR.Number2, JR.LabelId, JR.LabelString, JR.InTranType, JR.Summary "
					+ ", JDDR.LineType ");

			// Inner joins mean a pair is returned only when it has both a debit and a credit row
			// and a JournalRem row for its line.
			queryString.Append("FROM JournalData AS JDDR INNER JOIN JournalData AS JDCR ON (JDDR.HeaderId = JDCR.HeaderId) "
				+ "AND (JDDR.LineNumber = JDCR.LineNumber) AND (JDDR.DrCrMode = 1) AND (JDCR.DrCrMode = 2) INNER JOIN "
				+ "JournalRem AS JR ON (JR.HeaderId = JDDR.HeaderId) AND (JR.LineNumber = JDDR.LineNumber) INNER JOIN "
				+ "JournalHeader AS JH ON (JDDR.HeaderId = JH.Id) ");

			// 伝票明細IDのIN句追加
			queryBuilder.AppendCollection("JDDR.Id", detailIdList);

			// Order句へ
			queryString.Append(CreateOrderByPartQueryWithLineNumber(sortOrderType, journalNumberMode));

			// 実行
			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(CreateDetailFromReader(reader));
				}
			}

			return result;
		}

		/// <summary>
		/// Collects each distinct debit row ID from all groups, then loads details in blocks of
		/// 2000. Debit IDs are enough because the detail query pairs each debit row with its credit
		/// row by header and line number.
		/// </summary>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<BEJournalBookDetail> GetDetailList(List<BEJournalBookId> journalBookIdList
																, SortOrderTypeFlags sortOrderType, JournalNumberMode journalNumberMode)
		{
			List<BEJournalBookDetail> result = new List<BEJournalBookDetail>();

			// 件数ゼロの時
			if (journalBookIdList.Count == 0)
			{
				return result;
			}

			List<int> idCollection = new List<int>();
			journalBookIdList.ForEach(beJournalBookId =>
					{
						foreach (var drCrId in beJournalBookId.DrCrIdList)
						{
							// Duplicates are skipped, so a debit row listed under two groups is
							// fetched once.
							if (!idCollection.Contains(drCrId.DrId))
							{
								idCollection.Add(drCrId.DrId);
							}
						}
					});

			// Same 2000-ID blocking as GetHeaderList; results are concatenated block by block.
			for (int lineCounter = 0; lineCounter < idCollection.Count; lineCounter += (MaxBuCount * 2))
			{
				List<int> tempList;
				// 最後のブロックのみで処理
				if (lineCounter + (MaxBuCount * 2) >= idCollection.Count)
				{// getRange(開始Index, Count)
					tempList = idCollection.GetRange(lineCounter, idCollection.Count - lineCounter);
				}
				else
				{
					tempList = idCollection.GetRange(lineCounter, (MaxBuCount * 2));
				}

				result.AddRange(GetDetailListCore(tempList, sortOrderType, journalNumberMode));
			}

			return result;
		}

		/// <summary>
		/// Readerから明細情報へ格納する
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		protected BEJournalBookDetail CreateDetailFromReader(IDataReader reader)
		{
			// Positions follow GetDetailListCore: 17 debit columns from HeaderId to Reserve3, 15
			// credit columns from Id to Reserve3, 7 JournalRem columns, then LineType, 40 in all.
			BEJournalBookData beData = new BEJournalBookData();
			int columnOrder = 0;

			// 借方
			beData.HeaderId = reader.GetInt32(columnOrder++);
			beData.LineNumber = reader.GetInt32(columnOrder++);
			beData.DrId = reader.GetInt32(columnOrder++);
			beData.DrTaxCalcMode = (TaxCalcMode)reader.GetInt16(columnOrder++);
			beData.DrBuId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.DrKmkId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.DrHojoId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.DrShoId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.DrTaxClassId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.DrTaxKmkId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.DrMoney = reader.GetDecimal(columnOrder++);
			beData.DrTaxMoney = reader.GetDecimal(columnOrder++);
			beData.DrTaxOrgMoney = reader.GetDecimal(columnOrder++);
			beData.DrStamp = (StampMode)reader.GetInt16(columnOrder++);
			beData.DrReserve1 = reader.GetInt32(columnOrder++);
			beData.DrReserve2 = reader.GetInt32(columnOrder++);
			beData.DrReserve3 = reader.GetInt32(columnOrder++);

			// 貸方
			beData.CrId = reader.GetInt32(columnOrder++);
			// Credit columns start at position 17, right after the debit Reserve3.
			beData.CrTaxCalcMode = (TaxCalcMode)reader.GetInt16(columnOrder++);
			beData.CrBuId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.CrKmkId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.CrHojoId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.CrShoId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.CrTaxClassId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.CrTaxKmkId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.CrMoney = reader.GetDecimal(columnOrder++);
			beData.CrTaxMoney = reader.GetDecimal(columnOrder++);
			beData.CrTaxOrgMoney = reader.GetDecimal(columnOrder++);
			beData.CrStamp = (StampMode)reader.GetInt16(columnOrder++);
			beData.CrReserve1 = reader.GetInt32(columnOrder++);
			beData.CrReserve2 = reader.GetInt32(columnOrder++);
			beData.CrReserve3 = reader.GetInt32(columnOrder++);

			// 行
			beData.RemId = reader.GetInt32(columnOrder++);
			// JournalRem columns follow the credit Reserve3.
			beData.Number1 = TableGateway.FromDBString(reader, columnOrder++);
			beData.Number2 = TableGateway.FromDBString(reader, columnOrder++);
			beData.LabelId = TableGateway.FromDBInt(reader, columnOrder++);
			beData.LabelString = TableGateway.FromDBString(reader, columnOrder++);
			beData.InTranType = (InTranType)reader.GetInt16(columnOrder++);
			beData.Summary = TableGateway.FromDBString(reader, columnOrder++);

			// 行区分
			beData.LineType = (LineType)reader.GetInt16(columnOrder++);

			// ラッピング
			var resultFormat = new BEJournalBookDetail
												{
													Data = beData
												};

			// The flat data object is returned wrapped in a detail entity.
			return resultFormat;
		}
		#endregion
		#endregion

		#region プロテクテッドメソッド
		/// <summary>
		/// 仕訳帳 集計対象科目と集計対象科目税区分リストの取得
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected string CreateSelectUsedKmkQuery(BEJournalBookIdCondition beCondition)
		{
			// select 部
			StringBuilder queryString = new StringBuilder();

			// A null condition yields an empty string rather than a SELECT.
			if (beCondition == null) return queryString.ToString();

			// Column order matches SetJournalBookIdListKmkFromReader; DISTINCT keeps one row per
			// combination of the four IDs.
			queryString.Append("SELECT DISTINCT KmkId,HojoId,ShoId,TaxClassId FROM JournalData AS JD ");

			// FROM 句のテーブル結合
			// 伝票ヘッダ
			queryString.Append("INNER JOIN JournalHeader AS JH ON JD.HeaderId = JH.Id ");

			// 摘要(伝票行テーブル) 伝票行条件指定の時のみ必要
			if (IsAppendJournalRem(beCondition))
			{
				// JournalRem is joined only under the same test used for the ID query, since the
				// WHERE builder references JR in those cases.
				queryString.Append("INNER JOIN JournalRem AS JR ON (JH.Id = JR.HeaderId) AND (JD.LineNumber = JR.LineNumber) ");
			}

			// 科目属性
			if (IsAppendKmkAttributeRange(beCondition))
			{
				// Joined without an alias, so the table name Kmk is its own qualifier.
				queryString.Append("LEFT JOIN Kmk ON (JD.KmkId = Kmk.Id) ");
			}

			return queryString.ToString();
		}

		/// <summary>
		/// 仕訳帳 集計対象科目と集計対象科目税区分リストの取得
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected string CreateSelectUsedKmkQueryWithHojoCustomer(BEJournalBookIdCondition beCondition
			, WhereQueryBuilder whereQuery)
		{
			// select 部
			StringBuilder queryString = new StringBuilder();

			// A null condition yields an empty string rather than a SELECT.
			if (beCondition == null) return queryString.ToString();
			// JD.HojoId is qualified to tell it apart from jh_id_list.hojoId, the fifth column
			// read as the customer ID.
			queryString.Append("SELECT DISTINCT KmkId, JD.HojoId, ShoId, TaxClassId, jh_id_list.hojoId FROM JournalData AS JD ");
			
			// FROM 句のテーブル結合
			// 伝票ヘッダ
			queryString.Append("INNER JOIN JournalHeader AS JH ON JD.HeaderId = JH.Id ");
			// 顧問先
			StringBuilder JournalHeaderSubQuery = new StringBuilder();
			// The subquery adds its @HojoId parameters to whereQuery while the FROM text is built.
			AppendJoinPhraseForSelectUsedKmk(JournalHeaderSubQuery, whereQuery, beCondition);
			queryString.Append(JournalHeaderSubQuery + " ");

			// 摘要(伝票行テーブル) 伝票行条件指定の時のみ必要
			if (IsAppendJournalRem(beCondition))
			{
				queryString.Append("INNER JOIN JournalRem AS JR ON (JH.Id = JR.HeaderId) AND (JD.LineNumber = JR.LineNumber) ");
			}

			// 科目属性
			if (IsAppendKmkAttributeRange(beCondition))
			{
				queryString.Append("LEFT JOIN Kmk ON (JD.KmkId = Kmk.Id) ");
			}

			return queryString.ToString();
		}

		/// <summary>
		/// 仕訳帳 集計対象科目と集計対象科目税区分リストの取得 Where句
		/// </summary>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		protected void AppendWherePhraseForSelectUsedKmk(WhereQueryBuilder whereQuery, BEJournalBookIdCondition beCondition)
		{
			// 基準日付からくる伝票日付
			int dateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom
				, beCondition.JournalClassFrom);
			// The period is converted to DateClass values as in AppendWherePhrase, inclusive at
			// both ends.
			int dateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo
				, beCondition.JournalClassTo);

			// 年度
			whereQuery.AppendRange("JH.DateClass", new BERangeCondition<int>(dateClassFrom, true, dateClassTo, true));

			// 検索種別により抽出するデータが異なる。										
			switch (beCondition.FindIdType)
			{
				// Stamp searches filter only on JD.Stamp here; account lists are not applied in
				// this query.
				case JournalBookFindIdType.StampAccounts:
					// 伺書
					whereQuery.Append("JD.Stamp", beCondition.Stamp);
					break;
				case JournalBookFindIdType.TaxAccounts:
					// 対象
					// 対象科目全体の条件に摘要条件指定したものを追加している
					if (beCondition.UsedDetails)
					{
						// 金額指定時母集団を減らすため
						string attrMoneyFrom0 = "@JD_TaxKmk_MoneyFrom";
						// Tax-account detail filters use their own money parameter names and an
						// inclusive tax-included range.
						string attrMoneyTo0 = "@JD_TaxKmk_MoneyTo";

						whereQuery.AppendQuery("AND ((JD.Money + JD.TaxMoney >= " + attrMoneyFrom0
							                    + " AND JD.Money + JD.TaxMoney <= " + attrMoneyTo0 + "))");
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(attrMoneyFrom0, beCondition.MoneyFrom));
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(attrMoneyTo0, beCondition.MoneyTo));

						// 伝票番号範囲指定の追加
						whereQuery.AppendRange("JH.Number"
							, new BERangeCondition<int>(beCondition.JournalNumberFrom, true
							, beCondition.JournalNumberTo, true));

						// 摘要条件指定
						// ジャーナル以外の摘要条件指定時のみ有効
						if (beCondition.IsRemEmpty)
						{
							whereQuery.AppendNull("JR.Summary", true);
						}
						else if (!string.IsNullOrEmpty(beCondition.Rem))
						{
							whereQuery.AppendLike("JR.Summary", beCondition.Rem, 256);
						}
					}
					break;
				case JournalBookFindIdType.JournalBook:
					// 摘要条件指定
					// ジャーナル以外の摘要条件指定時のみ有効
					if (beCondition.UsedDetails)
					{
						if (beCondition.IsRemEmpty)
						{
							whereQuery.AppendNull("JR.Summary", true);
						}
						else if (!string.IsNullOrEmpty(beCondition.Rem))
						{
							whereQuery.AppendLike("JR.Summary", beCondition.Rem, false, 256);
						}

						// @MoneyFrom and @MoneyTo are added before the branch, so every branch
						// below can use them.
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyFrom", DbType.Decimal, beCondition.MoneyFrom));
						whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@MoneyTo", DbType.Decimal, beCondition.MoneyTo));

						// 税込み金額で比較するとき
						if (beCondition.IsInTax)
						{
							// Tax-included: a group list takes priority over a single KmkId; with
							// neither, only the amount range applies.
							whereQuery.AppendQueryFormat(" AND ((JD.Money + JD.TaxMoney) BETWEEN {0} AND {1})", "@MoneyFrom", "@MoneyTo");

							if (beCondition.KmkGroupList.Count > 0)
							{
								whereQuery.AppendCollection<int>("JD.KmkId", beCondition.KmkGroupList);
							}
							else if (beCondition.KmkId != 0)
							{
								whereQuery.Append("JD.KmkId", beCondition.KmkId);
							}
						}

						// 税抜き金額で比較するとき
						else
						{
							// Tax-excluded: KmkId 0 means no account filter even if a group list
							// exists, because this check comes first.
							if (beCondition.KmkId == 0)
							{
								whereQuery.AppendQueryFormat(" AND (((JD.KmkId IS NOT NULL) AND (JD.Money BETWEEN {0} AND {1})) OR ((JD.TaxKmkId IS NOT NULL) AND (JD.TaxMoney BETWEEN {0} AND {1})))", "@MoneyFrom", "@MoneyTo");
							}
							else if (beCondition.KmkGroupList.Count > 0)
							{
								// Group parameters are named @KmkId_0, @KmkId_1, paired with the
								// IDs by position through Zip.
								IEnumerable<string> parameterNames = from index in Enumerable.Range(0, beCondition.KmkGroupList.Count)
																		select "@KmkId_" + index; 
								string kmkIdParams = string.Join(", ", parameterNames);
								whereQuery.Parameters.AddRange(parameterNames.Zip(beCondition.KmkGroupList, (parameter, kmkId) =>
									DatabaseFactory.CreateParameter(parameter, DbType.Int32, kmkId)));
								whereQuery.AppendQueryFormat(" AND (((JD.KmkId IN ({0})) AND (JD.Money BETWEEN {1} AND {2})) OR ((JD.TaxKmkId IN ({0})) AND (JD.TaxMoney BETWEEN {1} AND {2})))", kmkIdParams, "@MoneyFrom", "@MoneyTo");
							}
							else
							{
								whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, beCondition.KmkId));
								whereQuery.AppendQueryFormat(" AND (((JD.KmkId = {0}) AND (JD.Money BETWEEN {1} AND {2})) OR ((JD.TaxKmkId = {0}) AND (JD.TaxMoney BETWEEN {1} AND {2})))", "@KmkId", "@MoneyFrom", "@MoneyTo");
							}
						}

						// Sub-account and Sho equality filters, zero meaning no filter.
						if (beCondition.HojoId != 0)
						{
							whereQuery.Append("JD.HojoId", beCondition.HojoId);
						}

						if (beCondition.ShoId != 0)
						{
							whereQuery.Append("JD.ShoId", beCondition.ShoId);
						}
					}
					break;
				default:
					break;
			}

			whereQuery.AppendNull("JD.KmkId", false);

			// 課部門
			if (beCondition.Mgrbu.Type == MgrBuConditionType.Mgr && beCondition.Mgrbu.Id != 0)
			{
				// A manager filter replaces the department filter; otherwise one department uses
				// equality, several use an IN list, and none adds nothing.
				whereQuery.Append("JD.MgrId", beCondition.Mgrbu.Id);
			}
			else if (beCondition.BuIdList.Count == 1)
			{
				whereQuery.Append("JD.BuId", beCondition.BuIdList[0]);
			}
			else if (beCondition.BuIdList.Count > 1)
			{
				whereQuery.AppendCollection<int>("JD.BuId", beCondition.BuIdList);
			}
	
			if (beCondition.LabelSetting != null)
			{
				//Where句の条件を判定する
				if (IsLabelIdSelected(beCondition.LabelSetting))
				{
					// GetIdList supplies the IDs plus a trailing null when rows without a label
					// are wanted.
					whereQuery.AppendCollection<int>("JR.LabelId", GetIdList(beCondition.LabelSetting), true);
				}

				if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text))
				{
					// あいまい
					whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text, 30);
				}
			}

			// Allowed journal states are added last.
			whereQuery.AppendCollection<JournalState>("JH.State", beCondition.JournalStateList);
		}

		/// <summary>
		/// True when there are label IDs or rows without a label are wanted, which is when a
		/// JR.LabelId list filter is needed.
		/// </summary>
		private static bool IsLabelIdSelected(LabelSetting labelSetting)
		{
			return labelSetting.IdList.Any() || labelSetting.IncludeNoLabel;
		}

		/// <summary>
		/// Returns the IDs as nullable ints followed by one null when IncludeNoLabel is set; new
		/// int?[1] is a one-element array whose element is null. For IDs {2, 5} with IncludeNoLabel
		/// the result is {2, 5, null}.
		/// </summary>
		private static IEnumerable<int?> GetIdList(LabelSetting labelSetting)
		{
			var idList = from id in labelSetting.IdList select (int?)id;
			var emptyList = labelSetting.IncludeNoLabel ? new int?[1] : Enumerable.Empty<int?>();

			IEnumerable<int?> result = idList.Concat(emptyList);
			return result;
		}

		/// <summary>
		/// 仕訳帳 集計対象科目と集計対象科目税区分リストの取得 顧問先情報の結合句を作る
		/// </summary>
		/// <param name="subQueryString"></param>
		/// <param name="whereQuery"></param>
		/// <param name="beCondition"></param>
		private void AppendJoinPhraseForSelectUsedKmk(StringBuilder subQueryString, WhereQueryBuilder whereQuery,
			BEJournalBookIdCondition beCondition)
		{
			// Builds an inner join to a grouped subquery listing each header with the HojoUnionId
			// of its sub-accounts that are in the customer list; a header matching two customers
			// yields two subquery rows, so outer rows repeat once per customer.
			StringBuilder paramIds = new StringBuilder();

			List<int> hojoIds = beCondition.HojoCustomerIdList;

			// Parameters are named @HojoId0, @HojoId1, and so on, with a comma after every entry
			// but the last.
			for (int i = 0; i < hojoIds.Count; i++)
			{
				string paramName = string.Format("@HojoId{0}", i);
				paramIds.Append(paramName);
				whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(paramName, hojoIds[i]));
				if (i < hojoIds.Count - 1)
				{
					paramIds.Append(", ");
				}
			}

			// The list is substituted into the IN clause; callers reach this only when the
			// customer list has entries, so the IN list is never empty.
			subQueryString.AppendFormat("INNER JOIN (SELECT JD1.HeaderId as id, hojo.HojoUnionId as hojoId " +

				"FROM JournalData AS JD1 INNER JOIN Hojo AS hojo on JD1.HojoId = hojo.Id " +

				"WHERE hojo.HojoUnionId IN ({0}) " +

				"GROUP BY JD1.HeaderId, hojo.HojoUnionId)" +

				"jh_id_list" +

				" on JH.Id = jh_id_list.id", paramIds);
		}

		#endregion

		#region 科目取得処理
		#region パブリックメソッド
		/// <summary>
		/// 科目リスト取得
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		[MethodException]
		[TransactionSupport(TransactionMode.Required)]
		public virtual List<SearchKmkTax> SelectUsedKmkId(BEJournalBookIdCondition beCondition)
		{
			// Over 1000 departments the list is processed in blocks; otherwise one pass.
			List<SearchKmkTax> result = new List<SearchKmkTax>();

			// 課・部門数が多い場合には、分割して処理する
			if (IsBuIdOver(beCondition))
			{
				result = SelectUsedKmkIdCoreOverBuId(beCondition);
			}
			else
			{
				result = SelectUsedKmkIdCore(beCondition);
			}

			return result;
		}
		#endregion
		#region プロテクテッドメソッド
		/// <summary>
		/// 科目ID取得処理
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected virtual List<SearchKmkTax> SelectUsedKmkIdCore(BEJournalBookIdCondition beCondition)
		{
			List<SearchKmkTax> result = new List<SearchKmkTax>();

			// Customer IDs are processed in blocks of 1000 by replacing the contents of the
			// condition's own list; the full list is copied back afterwards.
			if (beCondition.HojoCustomerIdList.Count > 0)
			{
				// A separate copy of the customer IDs, since the condition's list is cleared and
				// refilled for each block.
				List<int> sourceExpandIdList = new List<int>();

				beCondition.HojoCustomerIdList.ForEach(id =>
				{
					sourceExpandIdList.Add(id);
				});

				// 顧問先リストをブロックに分割して集計する
				foreach (IEnumerable<int> expandIds in DACommonTool.SplitCollection(sourceExpandIdList, 1000))
				{
					// Clear and AddRange act on the list object held by the condition, so the
					// query builders see only the current block.
					beCondition.HojoCustomerIdList.Clear();
					beCondition.HojoCustomerIdList.AddRange(expandIds);
					List<SearchKmkTax> tempSearchKmkTax = SelectUsedKmkIdOrHojoCustomerCoreWithHojoCustomer(beCondition);
					// Each block's rows are appended without removing duplicates across blocks.
					if (tempSearchKmkTax != null)
					{
						result.AddRange(tempSearchKmkTax);
					}
				}

				// Puts the full customer list back into the same list object.
				beCondition.HojoCustomerIdList.Clear();
				beCondition.HojoCustomerIdList.AddRange(sourceExpandIdList);
			}
			else
			{
				// Without customers, one query with the four-column reader.
				result = SelectUsedKmkIdOrHojoCustomerCore(beCondition);
			}

			return result;
		}

		/// <summary>
		/// 科目IDリスト取得処理
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		private List<SearchKmkTax> SelectUsedKmkIdOrHojoCustomerCore(BEJournalBookIdCondition beCondition)
		{
			// One query: SELECT from CreateSelectUsedKmkQuery, WHERE from
			// AppendWherePhraseForSelectUsedKmk, four columns per row.
			List<SearchKmkTax> result = new List<SearchKmkTax>();

			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			// SELECT & FROM 句
			queryString.Append(CreateSelectUsedKmkQuery(beCondition));

			// Where句へ
			if (beCondition != null)
			{
				AppendWherePhraseForSelectUsedKmk(queryBuilder, beCondition);
			}

			// 実行
			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					result.Add(SetJournalBookIdListKmkFromReader(reader));
				}
			}

			return result;
		}

		/// <summary>
		/// 科目IDリスト取得処理
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		private List<SearchKmkTax> SelectUsedKmkIdOrHojoCustomerCoreWithHojoCustomer(BEJournalBookIdCondition beCondition)
		{
			// One query for the current customer block; the SELECT builder registers the customer
			// parameters before the WHERE builder adds its own.
			List<SearchKmkTax> result = new List<SearchKmkTax>();

			Database database = new Database();

			StringBuilder queryString = new StringBuilder();
			WhereQueryBuilder queryBuilder = new WhereQueryBuilder(queryString);

			// SELECT & FROM 句
			queryString.Append(CreateSelectUsedKmkQueryWithHojoCustomer(beCondition, queryBuilder));

			// Where句へ
			if (beCondition != null)
			{
				AppendWherePhraseForSelectUsedKmk(queryBuilder, beCondition);
			}

			// 実行
			using (IDataReader reader = database.ExecuteReader(queryString.ToString()
				, queryBuilder.Parameters.ToArray(), CommandBehavior.Default))
			{
				while (reader.Read())
				{
					// Rows carry the fifth customer column, so the five-column reader is used.
					result.Add(SetJournalBookIdListKmkFromReaderWithHojoCustomer(reader));
				}
			}

			return result;
		}
		
		/// <summary>
		/// 科目ID取得処理（課部門コードが多い場合の処理）
		/// </summary>
		/// <param name="beCondition"></param>
		/// <returns></returns>
		protected virtual List<SearchKmkTax> SelectUsedKmkIdCoreOverBuId(BEJournalBookIdCondition beCondition)
		{
			// Splits departments into blocks of UseInParamBlockMaxCount, 1000, editing the
			// condition's list in place, and concatenates each block's rows. For 2500 IDs, blocks
			// start at 0, 1000 and 2000 with counts 1000, 1000 and 500.
			List<SearchKmkTax> result = new List<SearchKmkTax>();

			// 指定課部門コードを退避する
			List<int> saveBuIdList = new List<int>(beCondition.BuIdList);

			for (int lineCounter = 0, allBuIdCount = saveBuIdList.Count
				; lineCounter * UseInParamBlockMaxCount < allBuIdCount; lineCounter++)
			{
				// saveBuIdList is a separate copy, so clearing the condition's list does not lose
				// the IDs.
				beCondition.BuIdList.Clear();
				int startIndex = lineCounter * UseInParamBlockMaxCount;
				int count = UseInParamBlockMaxCount;

				// 範囲チェック
				if (startIndex + count > allBuIdCount) count = allBuIdCount - startIndex;

				// The block is copied into the condition's list; the last count was shortened so
				// GetRange stays inside the saved list.
				beCondition.BuIdList.AddRange(saveBuIdList.GetRange(startIndex, count));

				// Each block also passes through the customer splitting inside
				// SelectUsedKmkIdCore.
				List<SearchKmkTax> tempSearchKmkTaxList = SelectUsedKmkIdCore(beCondition);

				if (tempSearchKmkTaxList != null)
				{
					result.AddRange(tempSearchKmkTaxList);
				}
			}

			// The saved copy becomes the condition's list, replacing the list object used for the
			// blocks.
			beCondition.BuIdList = saveBuIdList;

			return result;
		}
		#endregion

		#endregion
		#endregion
		#endregion

		#region クラス
		/// <summary>
		/// Mutable accumulator for the header being grouped: Id is the header of the open group and
		/// DrCrIdList its pairs so far. The reader helpers flush and clear the list when Id
		/// changes, so one instance serves a whole read loop.
		/// </summary>
		protected class JournalBookId
		{
			private int m_id;
			public int Id
			{
				get { return this.m_id; }
				set { this.m_id = value; }
			}
			private List<DrCrId> m_drCrIdList;
			public List<DrCrId> DrCrIdList
			{
				get { return this.m_drCrIdList; }
				set { this.m_drCrIdList = value; }
			}
			public JournalBookId()
			{
				// The list starts empty so the first row never triggers a flush.
				this.DrCrIdList = new List<DrCrId>();
			}
		}

		/// <summary>
		/// Same shape as JournalBookId, with entries that also carry department IDs.
		/// </summary>
		protected class JournalBookIdWithBuId
		{
			private int m_id;
			public int Id
			{
				get { return this.m_id; }
				set { this.m_id = value; }
			}
			private List<DrCrIdWithBuId> m_drCrIdList;
			public List<DrCrIdWithBuId> DrCrIdList
			{
				get { return this.m_drCrIdList; }
				set { this.m_drCrIdList = value; }
			}
			public JournalBookIdWithBuId()
			{
				this.DrCrIdList = new List<DrCrIdWithBuId>();
			}
		}

		/// <summary>
		/// Pairs a DrCrId with a set of department IDs; the set starts empty and a repeated ID is
		/// stored once.
		/// </summary>
		protected class DrCrIdWithBuId
		{
            private HashSet<int> m_BuIds;
			public HashSet<int> BuIdList
			{
                get { return this.m_BuIds; }
                set { this.m_BuIds = value; }
			}
            private DrCrId m_dcCrId;
            public DrCrId DrCrId
			{
                get { return this.m_dcCrId; }
                set { this.m_dcCrId = value; }

			}

			public DrCrIdWithBuId()
			{
                this.BuIdList = new HashSet<int>();
			}

		}
		#endregion

        private static class ParamNames
        {
            //伝票日付
            public const string JHDateFrom = "@JH_DateFrom";
            public const string JHDateTo = "@JH_DateTo";

            //伝票区分
            public const string JHJournalClassFrom = "@JH_JournalClassFrom";
            public const string JHJournalClassTo = "@JH_JournalClassTo";

            //入力日
            public const string JHInputDateFrom = "@JH_InputDateTimeFrom";
            public const string JHInputDateTo = "@JH_InputDateTimeTo";

            //伝票番号
            public const string JHNumberFrom = "@JH_NumberFrom";
            public const string JHNumberTo = "@JH_NumberTo";

            //管理者
            public const string JHMgrId = "@JH_MgrId";

            //ラベルID

            public const string JRLabelId = "@JR_LabelId";

            //ラベル名
            public const string JRLabelString = "@JR_LabelString";

            //入力者
            public const string JHInputAreaUserId = "@JH_InputAreaUserId";

            //伝票摘要
            public const string JRSummary = "@JR_Summary";

            //付箋
            public const string JRNumber1 = "@JR_Number1_";
            public const string JRNumber2 = "@JR_Number2_";

            //承認者
            public const string JHApprovalAreaUserId1 = "@JH_ApprovalAreaUserId1_";
            public const string JHApprovalAreaUserId2 = "@JH_ApprovalAreaUserId2_";
            public const string JHApprovalAreaUserId3 = "@JH_ApprovalAreaUserId3_";
            public const string JHApprovalAreaUserId4 = "@JH_ApprovalAreaUserId4_";
            public const string JHApprovalAreaUserId5 = "@JH_ApprovalAreaUserId5_";

            //モジュール参照
            public const string JHInputMode = "@JH_InputMode";
            public const string JHInputModuleName = "@JH_InputModuleName";

            //入力プログラム区分
            public const string JHInputProgramClass = "@JH_InputProgramClass";

            //集計対象借方消費税区分
            public const string JDDrTaxCalcMode = "@JDDR_TaxCalcMode";

            //集計対象貸方消費税区分
            public const string JDCrTaxCalcMode = "@JDCR_TaxCalcMode";

            //集計対象借方金額from
            public const string JDDrMoneyFrom = "@JDDR_Money_From";

            //集計対象借方金額to
            public const string JDDrMoneyTo = "@JDDR_Money_To";

            //集計対象貸方金額from
            public const string JDCrMoneyFrom = "@JDCR_Money_From";

            //集計対象貸方金額to
            public const string JDCrMoneyTo = "@JDCR_Money_To";

            //集計対象借方科目
            public const string JDDrKmk = "@JDDR_KmkId";

            //集計対象貸方科目
            public const string JDCrKmk = "@JDCR_KmkId";

            //集計対象借方補助科目
            public const string JDDrHojo = "@JDDR_HojoId";

            //集計対象貸方補助科目
            public const string JDCrHojo = "@JDCR_HojoId";

            //集計対象借方消費税交通科目
            public const string JDDrSho = "@JDDR_ShoId";

            //集計対象貸方消費税交通科目
            public const string JDCrSho = "@JDCR_ShoId";

            //集計対象借方課部門
            public const string JDDrBu = "@JDDR_BuId";

            //集計対象貸方課部門
            public const string JDCrBu = "@JDCR_BuId";
            public const string JDDrBuIn = "@JDDR_BuId_IN";
            public const string JDCrBuIn = "@JDCR_BuId_IN";

            //集計対象借方相手科目
            public const string JDDrMatchKmk = "@JDDR_MatchKmkId";

            //集計対象貸方相手科目
            public const string JDCrMatchKmk = "@JDCR_MatchKmkId";

            //集計対象借方相手補助科目
            public const string JDDrMatchHojo = "@JDDR_MatchHojoId";

            //集計対象貸方相手補助科目
            public const string JDCrMatchHojo = "@JDCR_MatchHojoId";

            //集計対象借方相手消費税交通
            public const string JDDrMatchSho = "@JDDR_MatchShoId";

            //集計対象貸方相手消費税交通
            public const string JDCrMatchSho = "@JDCR_MatchShoId";

            //集計対象借方相手課部
            public const string JDDrMatchBu = "@JDDR_MatchBuId";

            //集計対象貸方相手課部
            public const string JDCrMatchBu = "@JDCR_MatchBuId";
            public const string JDDrMatchBuIn = "@JDDR_MatchBuId_IN";
            public const string JDCrMatchBuIn = "@JDCR_MatchBuId_IN";

            //伝票条件借方消費税区分
            public const string JCDrTaxCalcMode = "@JC_JDDR_TaxCalcMode";

            //伝票条件貸方消費税区分
            public const string JCCrTaxCalcMode = "@JC_JDCR_TaxCalcMode";

            //伝票条件借方金額
            public const string JCDrMoney = "@JC_JDDR_Money";

            //伝票条件貸方金額
            public const string JCCrMoney = "@JC_JDCR_Money";

            //伝票条件借方科目
            public const string JCDrKmk = "@JC_JDDR_KmkId";

            //伝票条件貸方科目
            public const string JCCrKmk = "@JC_JDCR_KmkId";

            //伝票条件借方補助科目
            public const string JCDrHojo = "@JC_JDDR_HojoId";

            //伝票条件貸方補助科目
            public const string JCCrHojo = "@JC_JDCR_HojoId";

            //伝票条件借方消費税交通
            public const string JCDrSho = "@JC_JDDR_ShoId";

            //伝票条件貸方消費税交通
            public const string JCCrSho = "@JC_JDCR_ShoId";

            //伝票条件借方課部門
            public const string JCDrBu = "@JC_JDDR_BuId";

            //伝票条件貸方課部門
            public const string JCCrBu = "@JC_JDCR_BuId";

            //伝票条件借方消費税区分
            public const string JCDrTaxClass = "@JC_JDDR_TaxClassId";

            //伝票条件貸方消費税区分
            public const string JCCrTaxClass = "@JC_JDCR_TaxClassId";

            //摘要
            public const string JCSummary = "@JC_Summary";

            //付箋
            public const string JCNumber1 = "@JC_Number1_";
            public const string JCNumber2 = "@JC_Number2_";
        }

    }
}
