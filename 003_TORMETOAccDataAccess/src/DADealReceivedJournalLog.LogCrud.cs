/*
 * Reads and writes rows of the DealReceivedJournalLog table as flat BEDealReceivedJournalLog
 * entities: select with optional row lock, count, insert, update, single-row delete and a
 * parameterless delete. Each query method builds its SQL text on one StringBuilder that a
 * WhereQueryBuilder also writes into, then runs it through a new DealReceivedJournalLogGateway.
 * Select and SelectCount share AppendWherePhrase, whose only filter is DealDataId, and Select
 * turns each row into an entity with CreateFromReader, which reads columns by position. Insert and
 * Update stamp UpdateTime on the caller's entity first, then pass all 46 column values in the same
 * fixed order that CreateFromReader reads.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TORMETO.Acc.DataAccess
{
    using Acc = TORMETO.Acc.BusinessEntity;
    using DB = TORMETO.BaseFramework.DB;

    internal partial class DADealReceivedJournalLog : System.ContextBoundObject
    {
        //リーダからBusinessEntity生成
        protected static Acc.BEDealReceivedJournalLog CreateFromReader(IDataReader reader)
        {
            // A new entity is made for every row, and every property is set from the current
            // reader row, so nothing carries over from an earlier row.
            Acc.BEDealReceivedJournalLog beResult = new Acc.BEDealReceivedJournalLog();

            // Columns are read by position, so index must follow the column order of
            // gateway.SelectPhrase exactly, 0 through 45. If a column were added after MgrId in
            // the select list, InputUserMgrId and every later property would read the wrong
            // column.
            int index = 0;

            // The key, partner id, tax modes, money, dates, journal number and InTranType are read
            // with the plain typed getters, so those columns are expected to hold values. The id,
            // text and timestamp columns go through the TableGateway.FromDB helpers.
            beResult.DealDataId = reader.GetInt32(index++);
            beResult.LineNumber = reader.GetInt32(index++);
            beResult.MgrId = reader.GetInt32(index++);
            beResult.InputUserMgrId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.InputUserBuGroupId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.DrBuId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.DrKmkId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.DrHojoId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.DrShoId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.DrTaxClassId = DB.TableGateway.FromDBInt(reader, index++);
            // The smallint value is cast straight to the enum. C# does not check the number
            // against the enum's members, so a value the enum does not define still comes through
            // as that number.
            beResult.DrTaxCalcMode = (BaseFramework.TaxCalcMode)reader.GetInt16(index++);
            beResult.DrMoney = reader.GetDecimal(index++);
            beResult.DrTaxMoney = reader.GetDecimal(index++);
            beResult.CrBuId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.CrKmkId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.CrHojoId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.CrShoId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.CrTaxClassId = DB.TableGateway.FromDBInt(reader, index++);
            beResult.CrTaxCalcMode = (BaseFramework.TaxCalcMode)reader.GetInt16(index++);
            beResult.CrMoney = reader.GetDecimal(index++);
            beResult.CrTaxMoney = reader.GetDecimal(index++);
            beResult.Summary = DB.TableGateway.FromDBString(reader, index++);
            beResult.Number1 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Number2 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Number3 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Number4 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Number5 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Money1 = reader.GetDecimal(index++);
            beResult.Money2 = reader.GetDecimal(index++);
            beResult.Money3 = reader.GetDecimal(index++);
            beResult.Money4 = reader.GetDecimal(index++);
            beResult.Money5 = reader.GetDecimal(index++);
            beResult.Text1 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Text2 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Text3 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Text4 = DB.TableGateway.FromDBString(reader, index++);
            beResult.Text5 = DB.TableGateway.FromDBString(reader, index++);
            // Each date column is stored as an int and cast to IntDate with no range check. The
            // same applies to Date2 through Date5 and JournalDate.
            beResult.Date1 = (BaseFramework.IntDate)reader.GetInt32(index++);
            beResult.Date2 = (BaseFramework.IntDate)reader.GetInt32(index++);
            beResult.Date3 = (BaseFramework.IntDate)reader.GetInt32(index++);
            beResult.Date4 = (BaseFramework.IntDate)reader.GetInt32(index++);
            beResult.Date5 = (BaseFramework.IntDate)reader.GetInt32(index++);
            beResult.JournalDate = (BaseFramework.IntDate)reader.GetInt32(index++);
            beResult.JournalNumber = reader.GetInt32(index++);
            // InTranType is read as a 16-bit value and cast to the enum, the same way as the tax
            // modes, and Insert and Update write it back with a short cast.
            beResult.InTranType = (Acc.InTranType)reader.GetInt16(index++);
            // UpdateTime is index 45, the last column. It matches argument 45 in Insert and
            // Update.
            beResult.UpdateTime = DB.TableGateway.FromDBDateTime(reader, index++);

            // The reader is left on the same row. Select's loop moves it forward.
            return beResult;
        }

        //WHERE句生成
        protected static void AppendWherePhrase(DB.WhereQueryBuilder whereQuery, Acc.BEDealReceivedJournalLogCondition beCondition)
        {
            // Select and SelectCount already skip the call when the condition is null. This guard
            // covers any other caller. Only the DealDataId operator, value and collection are used
            // here, so other condition properties never reach the WHERE text.
            if (beCondition == null) return;

            // 取引ID
            DB.WhereQueryBuilderHelper.Append(whereQuery, beCondition.DealDataIdOperator, "DealDataId", beCondition.DealDataId, beCondition.DealDataIdCollection);
        }

        //テーブルSELECT
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Select)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<Acc.BEDealReceivedJournalLog> Select(Acc.BEDealReceivedJournalLogCondition beCondition, bool withUpdlock)
        {
            // The list is returned even when no row matches, so callers get an empty list and
            // never null.
            List<Acc.BEDealReceivedJournalLog> alResult = new List<Acc.BEDealReceivedJournalLog>();

            //データベース依存性のある機能なのでゲートウェイを直接使用
            DealReceivedJournalLogGateway gateway = new DealReceivedJournalLogGateway();

            StringBuilder whereBuilder = new StringBuilder();
            // whereQuery writes into whereBuilder. Everything appended through either object ends
            // up in one SQL string, in call order, so the steps below must stay in this sequence:
            // select phrase, SQL Server lock hint, WHERE text, ORDER BY, PostgreSQL lock hint.
            DB.WhereQueryBuilder whereQuery = new DB.WhereQueryBuilder(whereBuilder);

            // The select phrase goes first, and its column order is what CreateFromReader's
            // positional reads rely on.
            whereBuilder.Append(gateway.SelectPhrase);

            // 排他ロック
            if (withUpdlock)
                whereBuilder.AppendFormat(" {0}", DB.DatabaseFactory.GetLockHintForSqlServer(DB.QueryLockHint.ForUpdate));

            // WHERE句生成
            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            // ソート
            List<string> asOrderby = new List<string>();
            // A null condition counts as the DealReceivedJournalLog sort type, so unfiltered calls
            // still get rows ordered by DealDataId, then LineNumber. Any other OrderBy value
            // leaves the list empty, and then no ORDER BY clause is written.
            if (((beCondition != null) ? beCondition.OrderBy : Acc.BEDealReceivedJournalLogCondition.OrderByType.DealReceivedJournalLog) == Acc.BEDealReceivedJournalLogCondition.OrderByType.DealReceivedJournalLog)
                asOrderby.AddRange(new string[] { DealReceivedJournalLogGateway.ColumnName.DealDataId, DealReceivedJournalLogGateway.ColumnName.LineNumber });
            // The ORDER BY text is added only when at least one sort column was chosen above.
            if (asOrderby.Count > 0)
            {
                // Ascending is the default: bAsc is false only when a condition is given and its
                // OrderByDirection is false. So OrderByDirection true, or no condition at all,
                // sorts both columns ascending.
                bool bAsc = ((beCondition != null) && !(beCondition.OrderByDirection)) ? false : true;
                StringBuilder sbOrderby = new StringBuilder();
                sbOrderby.Append(" ORDER BY ");
                // Each column name goes through DatabaseFactory.GetOrderbyColumn with the shared
                // direction, and the results are joined with ", ". With the default sort this
                // gives " ORDER BY " followed by the DealDataId and LineNumber terms, both in the
                // same direction.
                sbOrderby.Append(string.Join(", ", asOrderby.ConvertAll(s => DB.DatabaseFactory.GetOrderbyColumn(s, bAsc)).ToArray()));
                whereBuilder.Append(sbOrderby.ToString());
            }
            // The PostgreSQL-style hint is appended after ORDER BY, while the SQL Server hint went
            // right after the select phrase. Both are requested whenever withUpdlock is true, and
            // DatabaseFactory decides what text each one returns.
            if (withUpdlock)
                whereBuilder.AppendFormat(" {0}", DB.DatabaseFactory.GetLockHintForPostgeSql(DB.QueryLockHint.ForUpdate));

            //1行ずつカーソルで回す
            IDataReader reader = gateway.ExecuteReader(whereBuilder, whereQuery.Parameters);
            // try/finally disposes the reader even if CreateFromReader throws partway through the
            // rows.
            try
            {
                while (reader.Read())
                {
                    // Every row is turned into an entity before the reader is closed, so the
                    // caller receives a fully built list rather than a live cursor.
                    alResult.Add(CreateFromReader(reader));
                }
            }
            finally
            {
                reader.Dispose();
            }

            // The rows come back in the order the database returned them, which depends on the
            // ORDER BY chosen above.
            return alResult;
        }
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Select)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual List<Acc.BEDealReceivedJournalLog> Select(Acc.BEDealReceivedJournalLogCondition beCondition)
        {
            // This overload never takes a row lock.
            return Select(beCondition, false);
        }

        //テーブル件数SELECT
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Select)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int SelectCount(Acc.BEDealReceivedJournalLogCondition beCondition)
        {
            //データベース依存性のある機能なのでゲートウェイを直接使用
            DealReceivedJournalLogGateway gateway = new DealReceivedJournalLogGateway();

            StringBuilder whereBuilder = new StringBuilder();
            // As in Select, the WHERE text is written into the same builder right after the count
            // phrase.
            DB.WhereQueryBuilder whereQuery = new DB.WhereQueryBuilder(whereBuilder);

            // No lock hint and no ORDER BY are added here. For a non-null condition the filter is
            // the same as in Select, so the count matches the number of rows Select would return.
            whereBuilder.Append(gateway.SelectCountPhrase);

            // WHERE句生成
            if (beCondition != null)
                AppendWherePhrase(whereQuery, beCondition);

            // The cast unboxes the scalar, so it works only when the gateway returns a boxed
            // Int32.
            return (int)gateway.ExecuteScalar(whereBuilder, whereQuery.Parameters);
        }

        //テーブルINSERT
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Insert)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual Acc.BEDealReceivedJournalLog Insert(Acc.BEDealReceivedJournalLog beInsert)
        {
            //RDBの時刻型でミリ秒までは正確に保持できないので
            //ここでは更新日をキーとして使用しないようにし、小数点以下を切り捨てて更新日を作る機能は提供しない。
            beInsert.UpdateTime = System.DateTime.Now;

            //データベース依存性のある機能なのでゲートウェイを直接使用
            DealReceivedJournalLogGateway gateway = new DealReceivedJournalLogGateway();

            // Arguments are positional and must follow gateway.Insert's parameter order, which
            // matches CreateFromReader's column order 0–45. Nullable ids and strings go through
            // the ToDB helpers. The tax modes and InTranType are cast to short, and the IntDate
            // values to int.
            gateway.Insert(beInsert.DealDataId, //0: 取引ID
                           beInsert.LineNumber, //1: 行番号
                           beInsert.MgrId, //2: 相手管理ID
                           DB.TableGateway.ToDBInt(beInsert.InputUserMgrId), //3: 作成ユーザ管理ID
                           DB.TableGateway.ToDBInt(beInsert.InputUserBuGroupId), //4: 作成ユーザ事業グループID
                           DB.TableGateway.ToDBInt(beInsert.DrBuId), //5: 借方部門
                           DB.TableGateway.ToDBInt(beInsert.DrKmkId), //6: 借方科目ID
                           DB.TableGateway.ToDBInt(beInsert.DrHojoId), //7: 借方補助
                           DB.TableGateway.ToDBInt(beInsert.DrShoId), //8: 借方部門
                           DB.TableGateway.ToDBInt(beInsert.DrTaxClassId), //9: 借方税区分ID
                           (short)beInsert.DrTaxCalcMode, //10: 借方消費税計算方法
                           beInsert.DrMoney, //11: 借方金額
                           beInsert.DrTaxMoney, //12: 借方消費税額
                           DB.TableGateway.ToDBInt(beInsert.CrBuId), //13: 貸方部門
                           DB.TableGateway.ToDBInt(beInsert.CrKmkId), //14: 貸方科目ID
                           DB.TableGateway.ToDBInt(beInsert.CrHojoId), //15: 貸方補助
                           DB.TableGateway.ToDBInt(beInsert.CrShoId), //16: 貸方部門
                           DB.TableGateway.ToDBInt(beInsert.CrTaxClassId), //17: 貸方税区分ID
                           (short)beInsert.CrTaxCalcMode, //18: 貸方消費税計算方法
                           beInsert.CrMoney, //19: 貸方金額
                           beInsert.CrTaxMoney, //20: 貸方消費税額
                           DB.TableGateway.ToDBString(beInsert.Summary), //21: 摘要
                           DB.TableGateway.ToDBString(beInsert.Number1), //22: 集計番号1
                           DB.TableGateway.ToDBString(beInsert.Number2), //23: 集計番号2
                           DB.TableGateway.ToDBString(beInsert.Number3), //24: 集計番号3
                           DB.TableGateway.ToDBString(beInsert.Number4), //25: 集計番号4
                           DB.TableGateway.ToDBString(beInsert.Number5), //26: 集計番号5
                           beInsert.Money1, //27: 金額項目1
                           beInsert.Money2, //28: 金額項目2
                           beInsert.Money3, //29: 金額項目3
                           beInsert.Money4, //30: 金額項目4
                           beInsert.Money5, //31: 金額項目5
                           DB.TableGateway.ToDBString(beInsert.Text1), //32: テキスト項目1
                           DB.TableGateway.ToDBString(beInsert.Text2), //33: テキスト項目2
                           DB.TableGateway.ToDBString(beInsert.Text3), //34: テキスト項目3
                           DB.TableGateway.ToDBString(beInsert.Text4), //35: テキスト項目4
                           DB.TableGateway.ToDBString(beInsert.Text5), //36: テキスト項目5
                           (int)beInsert.Date1, //37: 日付項目1
                           (int)beInsert.Date2, //38: 日付項目2
                           (int)beInsert.Date3, //39: 日付項目3
                           (int)beInsert.Date4, //40: 日付項目4
                           (int)beInsert.Date5, //41: 日付項目5
                           (int)beInsert.JournalDate, //42: 仕訳日付
                           beInsert.JournalNumber, //43: 仕訳番号
                           (short)beInsert.InTranType, //44: 操作区分
                           DB.TableGateway.ToDBDateTime(beInsert.UpdateTime)); //45: 更新日

            // The same instance is returned with its new UpdateTime. It is not read back from the
            // table.
            return beInsert;
        }

        //テーブルDELETE
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Delete)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int Delete(Acc.BEDealReceivedJournalLog beDelete)
        {
            // Only the row of the entity's DealDataId and LineNumber is removed.
            DealReceivedJournalLogGateway gateway = new DealReceivedJournalLogGateway();
            // The DELETE statement is written out directly and not built by the gateway.
            // whereQuery then appends the key conditions to the same builder.
            StringBuilder whereBuilder = new StringBuilder("DELETE FROM DealReceivedJournalLog");
            DB.WhereQueryBuilder whereQuery = new DB.WhereQueryBuilder(whereBuilder);
            // DealDataId is added first and LineNumber second, both as typed int parameters rather
            // than text built into the SQL.
            whereQuery.Append<int>(DealReceivedJournalLogGateway.ColumnName.DealDataId, beDelete.DealDataId);
            whereQuery.Append<int>(DealReceivedJournalLogGateway.ColumnName.LineNumber, beDelete.LineNumber);
            // The result is what ExecuteCommand returns for the DELETE.
            return gateway.ExecuteCommand(whereBuilder, whereQuery.Parameters);
        }

        //テーブルDELETE
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Delete)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual int Delete()
        {
            // No entity or condition is given. How many rows are removed depends only on the
            // gateway's parameterless Delete.
            return new DealReceivedJournalLogGateway().Delete();
        }

        //テーブルUPDATE
        [BaseFramework.MethodException(BaseFramework.ExceptionVerbType.Update)]
        [BaseFramework.TransactionSupport(BaseFramework.TransactionMode.Required)]
        public virtual Acc.BEDealReceivedJournalLog Update(Acc.BEDealReceivedJournalLog beUpdate, out int updatedCount)
        {
            //RDBの時刻型でミリ秒までは正確に保持できないので
            //ここでは更新日をキーとして使用しないようにし、小数点以下を切り捨てて更新日を作る機能は提供しない。
            beUpdate.UpdateTime = System.DateTime.Now;

            //データベース依存性のある機能なのでゲートウェイを直接使用
            DealReceivedJournalLogGateway gateway = new DealReceivedJournalLogGateway();

            // Like Insert, all 46 values go in the same positional order. The gateway's result
            // goes to updatedCount.
            updatedCount = gateway.Update(beUpdate.DealDataId, //0: 取引ID
                                          beUpdate.LineNumber, //1: 行番号
                                          beUpdate.MgrId, //2: 相手管理ID
                                          DB.TableGateway.ToDBInt(beUpdate.InputUserMgrId), //3: 作成ユーザ管理ID
                                          DB.TableGateway.ToDBInt(beUpdate.InputUserBuGroupId), //4: 作成ユーザ事業グループID
                                          DB.TableGateway.ToDBInt(beUpdate.DrBuId), //5: 借方部門
                                          DB.TableGateway.ToDBInt(beUpdate.DrKmkId), //6: 借方科目ID
                                          DB.TableGateway.ToDBInt(beUpdate.DrHojoId), //7: 借方補助
                                          DB.TableGateway.ToDBInt(beUpdate.DrShoId), //8: 借方部門
                                          DB.TableGateway.ToDBInt(beUpdate.DrTaxClassId), //9: 借方税区分ID
                                          (short)beUpdate.DrTaxCalcMode, //10: 借方消費税計算方法
                                          beUpdate.DrMoney, //11: 借方金額
                                          beUpdate.DrTaxMoney, //12: 借方消費税額
                                          DB.TableGateway.ToDBInt(beUpdate.CrBuId), //13: 貸方部門
                                          DB.TableGateway.ToDBInt(beUpdate.CrKmkId), //14: 貸方科目ID
                                          DB.TableGateway.ToDBInt(beUpdate.CrHojoId), //15: 貸方補助
                                          DB.TableGateway.ToDBInt(beUpdate.CrShoId), //16: 貸方部門
                                          DB.TableGateway.ToDBInt(beUpdate.CrTaxClassId), //17: 貸方税区分ID
                                          (short)beUpdate.CrTaxCalcMode, //18: 貸方消費税計算方法
                                          beUpdate.CrMoney, //19: 貸方金額
                                          beUpdate.CrTaxMoney, //20: 貸方消費税額
                                          DB.TableGateway.ToDBString(beUpdate.Summary), //21: 摘要
                                          DB.TableGateway.ToDBString(beUpdate.Number1), //22: 集計番号1
                                          DB.TableGateway.ToDBString(beUpdate.Number2), //23: 集計番号2
                                          DB.TableGateway.ToDBString(beUpdate.Number3), //24: 集計番号3
                                          DB.TableGateway.ToDBString(beUpdate.Number4), //25: 集計番号4
                                          DB.TableGateway.ToDBString(beUpdate.Number5), //26: 集計番号5
                                          beUpdate.Money1, //27: 金額項目1
                                          beUpdate.Money2, //28: 金額項目2
                                          beUpdate.Money3, //29: 金額項目3
                                          beUpdate.Money4, //30: 金額項目4
                                          beUpdate.Money5, //31: 金額項目5
                                          DB.TableGateway.ToDBString(beUpdate.Text1), //32: テキスト項目1
                                          DB.TableGateway.ToDBString(beUpdate.Text2), //33: テキスト項目2
                                          DB.TableGateway.ToDBString(beUpdate.Text3), //34: テキスト項目3
                                          DB.TableGateway.ToDBString(beUpdate.Text4), //35: テキスト項目4
                                          DB.TableGateway.ToDBString(beUpdate.Text5), //36: テキスト項目5
                                          (int)beUpdate.Date1, //37: 日付項目1
                                          (int)beUpdate.Date2, //38: 日付項目2
                                          (int)beUpdate.Date3, //39: 日付項目3
                                          (int)beUpdate.Date4, //40: 日付項目4
                                          (int)beUpdate.Date5, //41: 日付項目5
                                          (int)beUpdate.JournalDate, //42: 仕訳日付
                                          beUpdate.JournalNumber, //43: 仕訳番号
                                          (short)beUpdate.InTranType, //44: 操作区分
                                          DB.TableGateway.ToDBDateTime(beUpdate.UpdateTime)); //45: 更新日

            // beUpdate is returned whether or not any row changed, so callers must check
            // updatedCount to know if the update took effect.
            return beUpdate;
        }

        //カラム名定数
        private static class ColumnName
        {
            //取引ID
            public const string DealDataId = "DealDataId";

            //行番号
            public const string LineNumber = "LineNumber";

            //相手管理ID
            public const string MgrId = "MgrId";

            //作成ユーザ管理ID
            public const string InputUserMgrId = "InputUserMgrId";

            //作成ユーザ事業グループID
            public const string InputUserBuGroupId = "InputUserBuGroupId";

            //借方科目ID
            public const string MainKmkId = "DrKmkId";

            //借方補助
            public const string MainHojoId = "DrHojoId";

            //借方部門
            public const string MainShoId = "DrShoId";

            //借方税区分ID
            public const string MainTaxClassId = "DrTaxClassId";

            //借方消費税計算方法
            public const string MainTaxCalcMode = "DrTaxCalcMode";

            //借方部門
            public const string MainBuId = "DrBuId";

            //貸方科目ID
            public const string MatchKmkId = "CrKmkId";

            //貸方補助
            public const string MatchHojoId = "CrHojoId";

            //貸方部門
            public const string MatchShoId = "CrShoId";

            //貸方税区分ID
            public const string MatchTaxClassId = "CrTaxClassId";

            //貸方消費税計算方法
            public const string MatchTaxCalcMode = "CrTaxCalcMode";

            //貸方部門
            public const string MatchBuId = "CrBuId";

            //借方金額
            public const string MainMoney = "DrMoney";

            //借方消費税額
            public const string MainTaxMoney = "DrTaxMoney";

            //貸方金額
            public const string MatchMoney = "CrMoney";

            //貸方消費税額
            public const string MatchTaxMoney = "CrTaxMoney";

            //摘要
            public const string Summary = "Summary";

            //更新日
            public const string UpdateTime = "UpdateTime";

            //集計番号1
            public const string Number1 = "Number1";

            //集計番号2
            public const string Number2 = "Number2";

            //集計番号3
            public const string Number3 = "Number3";

            //集計番号4
            public const string Number4 = "Number4";

            //集計番号5
            public const string Number5 = "Number5";

            //金額項目1
            public const string Money1 = "Money1";

            //金額項目2
            public const string Money2 = "Money2";

            //金額項目3
            public const string Money3 = "Money3";

            //金額項目4
            public const string Money4 = "Money4";

            //金額項目5
            public const string Money5 = "Money5";

            //テキスト項目1
            public const string Text1 = "Text1";

            //テキスト項目2
            public const string Text2 = "Text2";

            //テキスト項目3
            public const string Text3 = "Text3";

            //テキスト項目4
            public const string Text4 = "Text4";

            //テキスト項目5
            public const string Text5 = "Text5";

            //日付項目1
            public const string Date1 = "Date1";

            //日付項目2
            public const string Date2 = "Date2";

            //日付項目3
            public const string Date3 = "Date3";

            //日付項目4
            public const string Date4 = "Date4";

            //日付項目5
            public const string Date5 = "Date5";

            //仕訳日付
            public const string JournalDate = "JournalDate";

            //仕訳番号
            public const string JournalNumber = "JournalNumber";

            //操作区分
            public const string InTranType = "InTranType";
        }
    }
}
