/*
 * Writes delete entries to the local sync log for groups of tables before master data is erased or
 * reinitialised, and fills empty tax-account ids on journal and UkagaiData rows within a date
 * range. Each private WriteSyncLog_BC helper opens a LocalDatabase and logs a Delete for one table
 * and its child tables, with a condition that covers every row. Each public batch carries the
 * framework's exception and transaction attributes and chains the helpers needed for one kind of
 * erase. UpdateTaxKmk gets from UpdateTaxKmkIdQueryFactory one SQL text holding three UPDATE
 * statements, plus a parameter array, and runs them in a single ExecuteCommand call. The factory
 * builds each statement from a shared template whose subclasses supply table, alias and column
 * names, and separate subclasses reshape the UPDATE and FROM parts for PostgreSQL.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using System.Collections.Generic;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// データ保守関連の機能を提供します。
    /// </summary>
    internal partial class DAMaintenance : ContextBoundObject
    {
        /// <summary>
        /// 銀行テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCBu()
        {
            // Each helper creates its own LocalDatabase and keeps no state, so the batch methods
            // can combine helpers in any order and any number.
            LocalDatabase l = new LocalDatabase();
            // The third argument is where-clause text; Id > 0 takes every Bu row with a positive
            // Id.
            l.WriteSyncLog("Bu", SyncCommandType.Delete, "Id > 0");
		}
		
		/// <summary>
        /// 銀行グループテーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCBuGroup()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("BuGroup", SyncCommandType.Delete, "Id > 0");
            // Entry rows are selected by their parent key BuGroupId rather than their own Id, so
            // the entries of every group are covered.
            l.WriteSyncLog("BuGroupEntry", SyncCommandType.Delete, "BuGroupId > 0");
        }

        /// <summary>
        /// 部門グループテーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCMgrGroup()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("MgrGroup", SyncCommandType.Delete, "Id > 0");
            // As with the Bu groups, entries are taken through the parent key MgrGroupId.
            l.WriteSyncLog("MgrGroupEntry", SyncCommandType.Delete, "MgrGroupId > 0");
        }

        /// <summary>
        /// 部門テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCMgr()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("Mgr", SyncCommandType.Delete, "Id > 0");
        }

        /// <summary>
        /// 科目テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCKmk()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("Kmk", SyncCommandType.Delete, "Id > 0");
            // Besides Kmk itself, the memo, wind-lock and reference tables are logged with the
            // same all-rows condition.
            l.WriteSyncLog("KmkMemo", SyncCommandType.Delete, "Id > 0");
			l.WriteSyncLog("KmkWindLock", SyncCommandType.Delete, "Id > 0");
			l.WriteSyncLog("KmkReference", SyncCommandType.Delete, "Id > 0");
		}
		
	    /// <summary>
        /// 補助科目テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCHojo()
        {
            LocalDatabase l = new LocalDatabase();
            // HojoUnion is logged before Hojo; KmkWindLock is not part of this helper, unlike the
            // Kmk helper.
            l.WriteSyncLog("HojoUnion", SyncCommandType.Delete, "Id > 0");
            l.WriteSyncLog("Hojo", SyncCommandType.Delete, "Id > 0");
			l.WriteSyncLog("KmkMemo", SyncCommandType.Delete, "Id > 0");
			l.WriteSyncLog("KmkReference", SyncCommandType.Delete, "Id > 0");
		}

        /// <summary>
        /// 仕訳メモテーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCRem()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("Rem", SyncCommandType.Delete, "Id > 0");
            // RemEntry rows are taken through their parent key RemId.
            l.WriteSyncLog("RemEntry", SyncCommandType.Delete, "RemId > 0");
        }

        /// <summary>
        /// 付箋テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCReserve()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("Reserve", SyncCommandType.Delete, "Id > 0");
            // Both child tables of Reserve are keyed on ReserveId, so entries and user links of
            // every reserve are covered.
            l.WriteSyncLog("ReserveEntry", SyncCommandType.Delete, "ReserveId > 0");
            l.WriteSyncLog("ReserveUser", SyncCommandType.Delete, "ReserveId > 0");
        }

        /// <summary>
        /// 銀行引落テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCBankTransfer()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("BankTransfer", SyncCommandType.Delete, "Id > 0");
        }

        /// <summary>
        /// 科目口座連携テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCBankAccountConnectionKmk()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("BankAccountConnectionKmk", SyncCommandType.Delete, "Id > 0");
        }

        /// <summary>
        /// 仕訳整合テーブルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCJournalErrorMessage()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("JournalErrorMessage", SyncCommandType.Delete, "Id > 0");
            // Entry rows are taken through the parent key JournalErrorMessageId.
            l.WriteSyncLog("JournalErrorMessageEntry", SyncCommandType.Delete, "JournalErrorMessageId > 0");
        }

        /// <summary>
        /// 伝票タイトルの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCPaperTitle()
        {
            LocalDatabase l = new LocalDatabase();
            // PaperTitle is filtered on PaperType instead of Id, so every row with a positive
            // PaperType is logged.
            l.WriteSyncLog("PaperTitle", SyncCommandType.Delete, "PaperType > 0");
        }

        /// <summary>
        /// 預り金集計デザインの削除処理を行い、対象行がローカルDBにも反映されるように、同期情報をログに残します。
        /// </summary>
        private void WriteSyncLog_BCUkagaiPattern()
        {
            LocalDatabase l = new LocalDatabase();
            l.WriteSyncLog("UkagaiPattern", SyncCommandType.Delete, "Id > 0");
            // The parent key column of UkagaiPatternEntry is PatternId.
            l.WriteSyncLog("UkagaiPatternEntry", SyncCommandType.Delete, "PatternId > 0");
        }

        /// <summary>
        /// 科目データの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseKmk()
        {
            // Logs Kmk and its side tables first, then the other tables a Kmk erase affects; log
            // entries are written in this call order.
            this.WriteSyncLog_BCKmk();
            this.WriteSyncLog_BCAuto();
            this.WriteSyncLog_BCBankAccountConnectionKmk();
            this.WriteSyncLog_BCJournalErrorMessage();
            this.WriteSyncLog_BCRem();
            this.WriteSyncLog_BCReserve();
            this.WriteSyncLog_BCUkagaiPattern();
            this.WriteSyncLog_BCAreaUser();
        }

        /// <summary>
        /// 補助科目データの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseHojo()
        {
            // Compared with the Kmk batch, this one adds BankTransfer and leaves out Rem and
            // AreaUser.
            this.WriteSyncLog_BCHojo();
            this.WriteSyncLog_BCAuto();
            this.WriteSyncLog_BCBankAccountConnectionKmk();
            this.WriteSyncLog_BCJournalErrorMessage();
            this.WriteSyncLog_BCReserve();
            this.WriteSyncLog_BCUkagaiPattern();
            this.WriteSyncLog_BCBankTransfer();
        }

        /// <summary>
        /// 部門データの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseMgr()
        {
            // A Mgr erase also logs Bu, MgrGroup and the full Kmk helper, so every table the Kmk
            // helper covers is logged here too.
            this.WriteSyncLog_BCMgr();
            this.WriteSyncLog_BCAuto();
            this.WriteSyncLog_BCBu();
            this.WriteSyncLog_BCJournalErrorMessage();
            this.WriteSyncLog_BCKmk();
            this.WriteSyncLog_BCMgrGroup();
            this.WriteSyncLog_BCReserve();
            this.WriteSyncLog_BCUkagaiPattern();
            this.WriteSyncLog_BCAreaUser();
        }

        /// <summary>
        /// 銀行データの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseBu()
        {
            // A Bu erase also logs both group helpers, BuGroup and MgrGroup with their entry
            // tables.
            this.WriteSyncLog_BCBu();
            this.WriteSyncLog_BCAuto();
            this.WriteSyncLog_BCBuGroup();
            this.WriteSyncLog_BCMgrGroup();
            this.WriteSyncLog_BCReserve();
            this.WriteSyncLog_BCUkagaiPattern();
            this.WriteSyncLog_BCAreaUser();
        }

        /// <summary>
        /// 銀行グループデータの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseBuGroup()
        {
            // Erasing Bu groups logs the MgrGroup tables as well.
            this.WriteSyncLog_BCBuGroup();
            this.WriteSyncLog_BCMgrGroup();
        }

        /// <summary>
        /// 部門グループデータの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseMgrGroup()
        {
            this.WriteSyncLog_BCMgrGroup();
        }

        /// <summary>
        /// 振分パターンデータの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseRem()
        {
            this.WriteSyncLog_BCRem();
        }

        /// <summary>
        /// 自動仕訳データの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseAuto()
        {
            // Runs only the Auto helper, inside this method's own transaction attribute.
            this.WriteSyncLog_BCAuto();
        }

        /// <summary>
        /// 付箋データの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseReserve()
        {
            this.WriteSyncLog_BCReserve();
        }

        /// <summary>
        /// 仕訳整合データの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseJournalErrorMessage()
        {
            this.WriteSyncLog_BCJournalErrorMessage();
        }

        /// <summary>
        /// 預り金集計パターンデータの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseUkagaiPattern()
        {
            this.WriteSyncLog_BCUkagaiPattern();
        }

        /// <summary>
        /// 預り金集計パターンデータの初期化前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_InitializeUkagaiDesign()
        {
            // Initialising the Ukagai design logs the same tables as erasing its patterns.
            this.WriteSyncLog_BCUkagaiPattern();
        }

        /// <summary>
        /// 伝票タイトルの初期化前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_InitializePaperTitle()
        {
            // Only PaperTitle is logged before the titles are reinitialised.
            this.WriteSyncLog_BCPaperTitle();
        }

        /// <summary>
        /// 科目・補助科目メモの削除前の同期情報ログ出力バッチ
        /// </summary>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void WriteSyncLog_BatchEraseKmkMemo()
        {
            // Goes through the full Kmk and Hojo helpers, so Kmk, KmkWindLock, Hojo and HojoUnion
            // are logged along with KmkMemo and KmkReference.
            this.WriteSyncLog_BCKmk();
            this.WriteSyncLog_BCHojo();
        }

        /// <summary>
        /// 仕入・売上金額に対して、税区分を｢課税仕入｣に変更し、科目IDを更新する
        /// </summary>
        /// <param name="fromDate">期間(開始日)</param>
        /// <param name="toDate">期間(終了日)</param>
        /// <param name="productType">法人税用か、消費税用か</param>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public virtual void UpdateTaxKmk(IntDate fromDate, IntDate toDate, NpcProductType productType)
        {
            // All three UPDATE statements run in one command with the same six parameters; each
            // statement uses only its own date pair, DateClass for JournalData and CreateDate for
            // UkagaiData.
            new Database().ExecuteCommand(
                UpdateTaxKmkIdQueryFactory.CreateQuery(), UpdateTaxKmkIdQueryFactory.CreateParameters(fromDate, toDate, productType));
        }
    }

    /// <summary>
    /// Produces the text and parameters for the tax-account update: three statements built by
    /// template subclasses, each ending in "; ", joined into one command text.
    /// </summary>
    internal static class UpdateTaxKmkIdQueryFactory
    {
        /// <summary>
        /// These names appear both in the built SQL and in CreateParameters, so a renamed name must
        /// stay the same on both sides.
        /// </summary>
        const string UpdateTimeParameterName = "@UpdateTime";
        const string DateClassFromParameterName = "@DateClassFrom";
        const string DateClassToParameterName = "@DateClassTo";
        const string CreateDateFromParameterName = "@CreateDateFrom";
        const string CreateDateToParameterName = "@CreateDateTo";
        const string TaxPaidAttributeLinkNumberParameterName = "@TaxPaidAttributeLinkNumber";

        public static string CreateQuery()
        {
            // The builders are created and asked for text in yield order, Self, Match, Ukagai,
            // which sets the order of the statements.
            return string.Concat(CreateBuilders().Select(builder => builder.CreateQuery()));
        }

        /// <summary>
        /// Template for one UPDATE statement; it fixes the clause layout, and subclasses supply
        /// names and may replace the UPDATE and FROM parts.
        /// </summary>
        abstract class UpdateTaxKmkIdQueryBuilderBase
        {
            /// <summary>
            /// Each character of this string becomes one quoted literal in the Code prefix test, so
            /// two literals are produced.
            /// </summary>
            const string TargetPrefixes = "ﾃﾄ";

		    /// <summary>
		    /// Subclasses name the tax-account column, the alias of the updated table, the TaxClass
		    /// alias, the tax-amount column and the tax-class key column.
		    /// </summary>
		    protected abstract string TaxKmkId { get; }
            protected abstract string UpdateTableAlias { get; }
            protected abstract string TaxClassAlias { get; }
            protected abstract string TaxMoney { get; }
            protected abstract string TaxClassId { get; }
                        
            public string CreateQuery()
            {
                // For the Self builder this yields "UPDATE JournalData Set TaxKmkId = (SELECT
                // Kmk.Id FROM Kmk WHERE Kmk.KmkAttributeLinkNumber = @TaxPaidAttributeLinkNumber),
                // UpdateTime = @UpdateTime FROM JournalData AS SelfJD, TaxClass AS SelfTaxClass
                // WHERE (SelfJD.DateClass >= @DateClassFrom AND SelfJD.DateClass <= @DateClassTo)
                // AND (SelfJD.TaxMoney != 0) AND ... ; ".
                return this.CreateUpdateStatement() + this.CreateSetStatement() + this.CreateFromPhrase() + this.CreateWhereClause();
            }

            protected virtual string CreateUpdateStatement()
            {
                // The trailing space matters because the next part is appended without a
                // separator.
                return "UPDATE " + this.UpdateTable + " ";
            }

            private string CreateSetStatement()
            {
                // The subquery yields the Id of the Kmk row whose KmkAttributeLinkNumber equals
                // the parameter; with no match it yields NULL, and more than one match makes the
                // statement fail.
                return "Set " + this.TaxKmkId + " = (SELECT Kmk.Id FROM Kmk WHERE Kmk.KmkAttributeLinkNumber = " + TaxPaidAttributeLinkNumberParameterName + "), UpdateTime = " + UpdateTimeParameterName + " ";
            }

            protected virtual string CreateFromPhrase()
            {
                // Lists the updated table under its alias next to TaxClass; the join condition
                // between them is written in the WHERE clause.
                return "FROM " + this.UpdateTable + " AS " + this.UpdateTableAlias + ", TaxClass AS " + this.TaxClassAlias + " ";
            }

            private string CreateWhereClause()
            {
                StringBuilder builder = new StringBuilder();

                builder.Append("WHERE ");
                // Both bounds are inclusive, so rows exactly on the first or last value are
                // updated.
                builder.Append("(").Append(this.UpdateTableAlias).Append(".").Append(this.Date).Append(" >= ").Append(this.DateFromParameter).Append(" AND ")
                    .Append(this.UpdateTableAlias).Append(".").Append(this.Date).Append(" <= ").Append(this.DateToParameter).Append(") AND ");
                // Rows with a zero tax amount are skipped; Append(0) writes the digit 0, and the
                // row is joined to TaxClass through its tax-class key column.
                builder.Append("(").Append(this.UpdateTableAlias).Append(".").Append(this.TaxMoney).Append(" != ").Append(0).Append(") AND (")
                    .Append(this.UpdateTableAlias).Append(".").Append(this.TaxClassId).Append(" = ").Append(this.TaxClassAlias).Append(".").Append("Id").Append(") AND ");
                // Only rows whose tax-account column is still NULL and whose tax class code starts
                // with a target prefix change, so a second run leaves rows already filled
                // untouched.
                builder.Append("((").Append(this.UpdateTableAlias).Append(".").Append(this.TaxKmkId).Append(" IS NULL")
                    .Append(") AND (").Append(this.CreateTaxClassCodePrefixExpression()).Append("))");
                // The terminator lets the statements of several builders be joined into one
                // command text.
                builder.Append("; ");
                return builder.ToString();
            }

            /// <summary>
            /// Defaults cover the journal builders (DateClass on JournalData); the Ukagai builder
            /// overrides them with CreateDate on UkagaiData.
            /// </summary>
            protected virtual string Date
            {
                get
                {
                    return "DateClass";
                }
            }

            protected virtual string UpdateTable
            {
                get
                {
                    return "JournalData";
                }
            }

            /// <summary>
            /// The defaults pair the DateClass column with the DateClass parameters; the Ukagai
            /// builder swaps in the CreateDate pair.
            /// </summary>
            protected virtual string DateFromParameter
            {
                get
                {
                    return DateClassFromParameterName;
                }
            } 

            protected virtual string DateToParameter
            {
                get
                {
                    return DateClassToParameterName;
                }
            }

            private string CreateTaxClassCodePrefixExpression()
            {
                // Compares the upper-cased first character of TaxClass.Code with an upper-cased
                // UPPER('…') literal for each character of TargetPrefixes, joined by ", " inside
                // IN (...).
                return "UPPER(LEFT(" + this.TaxClassAlias + ".Code, " + 1 + ")) IN (" + string.Join(", ", TargetPrefixes.Select(prefix => string.Format("UPPER('{0}')", prefix))) + ")";
            }
        }

        /// <summary>
        /// Targets the own side of a journal row: TaxClassId, TaxKmkId and TaxMoney on JournalData
        /// aliased SelfJD.
        /// </summary>
        class UpdateSelfJournalTaxKmkIdQueryBuilder : UpdateTaxKmkIdQueryBuilderBase
        {
            protected override string TaxClassAlias
            {
                get { return "SelfTaxClass"; }
            }

            protected override string TaxClassId
            {
                get { return "TaxClassId"; }
            }

            protected override string TaxKmkId
            {
                get { return "TaxKmkId"; }
            }

            protected override string TaxMoney
            {
                get { return "TaxMoney"; }
            }

            protected override string UpdateTableAlias
            {
                get { return "SelfJD"; }
            }
        }

        /// <summary>
        /// Moves the alias onto the UPDATE target and lists only TaxClass in FROM, because in
        /// PostgreSQL naming the target again in FROM joins it to itself; the result starts "UPDATE
        /// JournalData AS SelfJD Set ... FROM TaxClass AS SelfTaxClass".
        /// </summary>
        class UpdateSelfJournalTaxKmkIdQueryBuilderForPostgres : UpdateSelfJournalTaxKmkIdQueryBuilder
        {
            protected override string CreateUpdateStatement()
            {
                return base.CreateUpdateStatement() + "AS " + this.UpdateTableAlias + " ";
            }

            protected override string CreateFromPhrase()
            {
                return "FROM TaxClass AS " + this.TaxClassAlias + " ";
            }
        }

        /// <summary>
        /// Targets the matching side of the same JournalData rows through the Match columns,
        /// aliased MatchJD, with the same date filter as the Self builder.
        /// </summary>
        class UpdateMatchJournalTaxKmkIdQueryBuilder : UpdateTaxKmkIdQueryBuilderBase
        {
            protected override string TaxClassAlias
            {
                get { return "MatchTaxClass"; }
            }

            protected override string TaxClassId
            {
                get { return "MatchTaxClassId"; }
            }

            protected override string TaxKmkId
            {
                get { return "MatchTaxKmkId"; }
            }

            protected override string TaxMoney
            {
                get { return "MatchTaxMoney"; }
            }

            protected override string UpdateTableAlias
            {
                get { return "MatchJD"; }
            }
        }

        /// <summary>
        /// The same PostgreSQL reshaping as for the Self builder, here applied to MatchJD and
        /// MatchTaxClass.
        /// </summary>
        class UpdateMatchJournalTaxKmkIdQueryBuilderForPostgres : UpdateMatchJournalTaxKmkIdQueryBuilder
        {
            protected override string CreateUpdateStatement()
            {
                return base.CreateUpdateStatement() + "AS " + this.UpdateTableAlias + " ";
            }

            protected override string CreateFromPhrase()
            {
                return "FROM TaxClass AS " + this.TaxClassAlias + " ";
            }
        }

        /// <summary>
        /// Updates UkagaiData aliased UD and filters on CreateDate with the CreateDate parameters,
        /// which carry the plain dates rather than DateClass values.
        /// </summary>
        class UpdateUkagaiTaxKmkIdQueryBuilder : UpdateTaxKmkIdQueryBuilderBase
        {
            protected override string TaxClassAlias
            {
                get { return "UkagaiTaxClass"; }
            }

            protected override string TaxClassId
            {
                get { return "TaxClassId"; }
            }

            protected override string TaxKmkId
            {
                get { return "TaxKmkId"; }
            }

            protected override string TaxMoney
            {
                get { return "TaxMoney"; }
            }

            protected override string UpdateTable
            {
                get { return "UkagaiData"; }
            }

            protected override string UpdateTableAlias
            {
                get { return "UD"; }
            }

            protected override string Date
            {
                get { return "CreateDate"; }
            }

            protected override string DateFromParameter
            {
                get { return CreateDateFromParameterName; }
            }

            protected override string DateToParameter
            {
                get { return CreateDateToParameterName; }
            }
        }

        /// <summary>
        /// The same PostgreSQL reshaping, giving "UPDATE UkagaiData AS UD Set ... FROM TaxClass AS
        /// UkagaiTaxClass".
        /// </summary>
        class UpdateUkagaiTaxKmkIdQueryBuilderForPostgres : UpdateUkagaiTaxKmkIdQueryBuilder
        {
            protected override string CreateUpdateStatement()
            {
                return base.CreateUpdateStatement() + "AS " + this.UpdateTableAlias + " ";
            }

            protected override string CreateFromPhrase()
            {
                return "FROM TaxClass AS " + this.TaxClassAlias + " ";
            }
        }

        /// <summary>
        /// The yield order sets the order of the statements in the command text.
        /// </summary>
        static IEnumerable<UpdateTaxKmkIdQueryBuilderBase> CreateBuilders()
        {
            yield return new UpdateSelfJournalTaxKmkIdQueryBuilder();
            yield return new UpdateMatchJournalTaxKmkIdQueryBuilder();
            yield return new UpdateUkagaiTaxKmkIdQueryBuilder();
        }

        /// <summary>
        /// Builds the same three statements in the same order with the PostgreSQL builders; it
        /// takes the same parameters as CreateQuery.
        /// </summary>
        public static string CreateQueryForPostgres()
        {
            return string.Concat(CreateBuildersForPostgres().Select(builder => builder.CreateQuery()));
        }

        static IEnumerable<UpdateTaxKmkIdQueryBuilderBase> CreateBuildersForPostgres()
        {
            yield return new UpdateSelfJournalTaxKmkIdQueryBuilderForPostgres();
            yield return new UpdateMatchJournalTaxKmkIdQueryBuilderForPostgres();
            yield return new UpdateUkagaiTaxKmkIdQueryBuilderForPostgres();
        }

        /// <summary>
        /// UpdateTime is read once, so all three statements stamp the same time; the DateClass
        /// bounds pair fromDate with JournalClass.Begin and toDate with JournalClass.Close3 through
        /// BEJournalTool.GetDateClass, while the CreateDate bounds pass the two dates as given.
        /// </summary>
        public static IDbDataParameter[] CreateParameters(IntDate fromDate, IntDate toDate, NpcProductType productType)
        {
            return new IDbDataParameter[] {
                DatabaseFactory.CreateParameter(UpdateTimeParameterName, DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)),
                DatabaseFactory.CreateParameter(DateClassFromParameterName, DbType.Int32, BEJournalTool.GetDateClass(fromDate, JournalClass.Begin)),
                DatabaseFactory.CreateParameter(DateClassToParameterName, DbType.Int32, BEJournalTool.GetDateClass(toDate, JournalClass.Close3)),
                DatabaseFactory.CreateParameter(CreateDateFromParameterName, DbType.Int32, fromDate),
                DatabaseFactory.CreateParameter(CreateDateToParameterName, DbType.Int32, toDate),
                DatabaseFactory.CreateParameter(TaxPaidAttributeLinkNumberParameterName, DbType.Int32, GetTaxPaidAttributeLinkNumber(productType))
            };
        }

        /// <summary>
        /// Maps the product type to the KmkAttributeLinkNumber that the SET subquery looks up in
        /// Kmk.
        /// </summary>
        private static int GetTaxPaidAttributeLinkNumber(NpcProductType productType)
        {            
            switch (productType)
            {
                // Koeki20 and Koeki62 share one number, and Syafuku23 has its own.
                case NpcProductType.Koeki20:
                    return 118800;

                case NpcProductType.Koeki62:
                    return 118800;

                case NpcProductType.Syafuku23:
                    return 119100;

                // Any other product type throws here; CreateParameters is evaluated as an argument
                // before ExecuteCommand, so no SQL has run yet.
                default:
                    throw AccExceptionFactory.CreateArgumentException<NpcProductType>(productType, "productType");
            }
        }
    }
}
