/*
 * Stores and searches received digital invoice records. Insert, Update and Delete wrap a
 * ReceivedEInvoice in a ReceivedEInvoiceGateway, while Select builds its own SQL. Select writes
 * the gateway's SELECT phrase into one StringBuilder, lets AppendWherePhrase add parameterised
 * filters through a WhereQueryBuilder bound to that buffer, and adds the ORDER BY text from
 * CreateOrderPartQuery. It then maps each row with CreateFromReader, which reads columns by
 * position. When a locked read is asked for, optional lock hints for two databases go before and
 * after the filters. GetReceivedUserList runs a separate DISTINCT query over the same table.
 */
namespace TORMETO.EITool
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;

    using TORMETO.BaseFramework;
    using TORMETO.BaseFramework.DataAccess;
    using TORMETO.BaseFramework.DB;

    [ExceptionContext("受信デジタルインボイス", "DARec", ServerLayerType.BusinessComponent)]
    [LoggingContext, SessionContext(SessionMode.FullAuto)]
    class DAReceivedEInvoice
    {
        /// <summary>
        /// Info and ErrCode repeat the two strings given to the ExceptionContext attribute above,
        /// so a change in one place must be copied to the other to keep both reporting the same
        /// context.
        /// </summary>
        internal const string Info = "受信デジタルインボイス";
        internal const string ErrCode = "DARec";
        #region コンストラクター

        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        public DAReceivedEInvoice()
        {
        }

        #endregion

        #region Create Read Update Delete

        /// <summary>
        /// 受信デジタルインボイスを登録します。
        /// </summary>
        /// <param name="target">受信デジタルインボイス</param>
        /// <returns>登録した受信デジタルインボイス</returns>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEReceivedEInvoice Insert(BEReceivedEInvoice target)
        {
            //IDは採番クラスより取得
            target.Id = new DAIdGenerator().New("ReceivedEInvoice");

            //更新日時にシステム日時を設定
            target.UpdateTime = System.DateTime.Now;

            // 受領データを登録
            ReceivedEInvoice receivedEInvoice = new ReceivedEInvoice(target);
            // The Id and UpdateTime are set on target before the wrapper is built. The row written
            // here therefore carries the generated Id and the current local time, and the caller's
            // object holds the same values afterwards.
            new ReceivedEInvoiceGateway(receivedEInvoice).Insert();

            // Returns the very object it was given, not a record read back from the table.
            return target;
        }

        /// <summary>
        /// 受信デジタルインボイスを更新します。
        /// </summary>
        /// <param name="target">受信デジタルインボイス</param>
        /// <param name="updatedCount">更新件数</param>
        /// <returns>更新した受信デジタルインボイス</returns>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BEReceivedEInvoice Update(BEReceivedEInvoice target, out int updatedCount)
        {
            //更新日時にシステム日時を設定
            target.UpdateTime = System.DateTime.Now;

            //受信デジタルインボイス更新
            ReceivedEInvoice receivedEInvoice = new ReceivedEInvoice(target);
            // updatedCount is whatever the gateway's Update returns. The target comes back with
            // its new UpdateTime even when that count is zero.
            updatedCount = new ReceivedEInvoiceGateway(receivedEInvoice).Update();

            return target;
        }

        /// <summary>
        /// 受信デジタルインボイスを削除します。
        /// </summary>
        /// <param name="id">受信デジタルインボイスID</param>
        /// <returns>削除件数</returns>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual int Delete(Int32 id)
        {
            //受信デジタルインボイス削除
            ReceivedEInvoice receivedEInvoice = new ReceivedEInvoice();
            // Only the id picks the row, so an empty ReceivedEInvoice is enough to build the
            // gateway. The result is the gateway's delete count.
            return new ReceivedEInvoiceGateway(receivedEInvoice).Delete(id);
        }

        /// <summary>
        /// 受信デジタルインボイスを取得します。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <returns>取得した受信デジタルインボイス</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReceivedEInvoice> Select(BEReceivedEInvoiceCondition condition)
        {
            // Delegates with withUpdlock false, so this overload never adds a lock hint.
            return this.Select(condition, false);
        }

        /// <summary>
        /// 受信デジタルインボイスを取得します。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <param name="withUpdlock">読み取りロック有無 trueでロック</param>
        /// <returns>取得した受信デジタルインボイス</returns>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEReceivedEInvoice> Select(BEReceivedEInvoiceCondition condition, bool withUpdlock)
        {
            // 戻り値用
            var result = new List<BEReceivedEInvoice>();

            // SQLビルダの生成
            var gateway = new ReceivedEInvoiceGateway(new ReceivedEInvoice());
            // One buffer holds the whole statement. The WhereQueryBuilder below is given this same
            // buffer and its text is never appended separately, so the filters it writes land
            // after the SELECT phrase and lock hint and before the ORDER BY text.
            var queryBuilder = new StringBuilder();

            // WHERE条件生成
            var whereQuery = new WhereQueryBuilder(queryBuilder);

            // The SELECT phrase has to be first, because every later step only appends to the
            // buffer.
            queryBuilder.Append(gateway.SelectPhrase);

            // For a locked read, the SQL Server hint goes right after the SELECT phrase, before
            // any filter. The PostgreSQL hint is added at the very end further down. Both are
            // appended whenever withUpdlock is true.
            if (withUpdlock)
            {
                // 更新中ロック設定
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate));
            }

            // A null condition adds neither filters nor ORDER BY, so every row comes back in
            // whatever order the database returns.
            if (condition != null)
            {
                // WHERE条件設定
                AppendWherePhrase(whereQuery, condition);

                // ソート条件設定
                queryBuilder.AppendLine(CreateOrderPartQuery(condition));
            }

            // Appended after ORDER BY, as the last text of the statement.
            if (withUpdlock)
            {
                // 更新中ロック設定
                queryBuilder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
            }
            // クエリの実行
            using (var reader = gateway.ExecuteReader(queryBuilder, whereQuery.Parameters))
            {
                // Each row becomes one BEReceivedEInvoice in reader order, which follows the ORDER
                // BY when a condition was given. whereQuery.Parameters supplies the values that
                // the filter text refers to.
                while (reader.Read())
                {
                    result.Add(CreateFromReader(reader));
                }
            }

            // 戻り値
            return result;
        }

        /// <summary>
        /// Adds one filter for each condition field that is set. A field left at its empty value
        /// (zero, blank string, false) adds nothing. The claim date, received date, registration
        /// number and currency calls run every time.
        /// </summary>
        protected static void AppendWherePhrase( WhereQueryBuilder whereQuery, BEReceivedEInvoiceCondition condition )
        {
            // Guards direct callers; Select already skips this method when the condition is null.
            if(condition == null)
            {
                return;
            }
                      
            // Ids of zero or below count as not given.
            if( condition.Id > 0)
            {
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.Equal, 
                                  "ReceivedEInvoice.Id",
                                  condition.Id,
                                  null);
            }

            // Type codes: invoices are 0 and sales slips 1. With both flags set the list is {0,
            // 1}. With neither set no Type filter is added, so all types match rather than none.
            List<short> typeList = new List<short> { };

            if (condition.IsTargetInvoice)
            {
                typeList.Add(0);
            }
            if (condition.IsTargetSalesSlip)
            {
                typeList.Add(1);
            }

            if (typeList.Count > 0)
            {
                // For this In filter the fourth argument is only a zero of the column's type; the
                // values to match are passed in the list.
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.In, 
                                  "ReceivedEInvoice.Type",
                                  (short)0,
                                  typeList);
            }


            // Usage codes: 0 unconfirmed, 1 confirmed, 2 unavailable, 3 used. For example, setting
            // IsConfirmed and IsUsed gives an In filter on Usage with 1 and 3. No flags means no
            // Usage filter.
            List<short> usageList = new List<short> { };

            if (condition.IsUnconfirmed)
            {
                usageList.Add(0);     
            }
            if (condition.IsConfirmed)
            {
                usageList.Add(1);     
            }
            if (condition.IsUnavailable)
            {
                usageList.Add(2);     
            }
            if (condition.IsUsed)
            {
                usageList.Add(3);     
            }
            if (usageList.Count > 0)
            {
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.In,
                                  "ReceivedEInvoice.Usage",
                                  (short)0,
                                  usageList);
            }
            // An unset From stays IntDate.Empty and becomes the lower bound, so the range starts
            // at the empty date.
            var intDateFrom = (condition.ClaimDateFrom != IntDate.Empty) ? condition.ClaimDateFrom : IntDate.Empty;
            // An unset To becomes IntDate.MaxDate, leaving the upper end open.
            var intDateTo = (condition.ClaimDateTo != IntDate.Empty) ? condition.ClaimDateTo : IntDate.MaxDate;

            // The claim date range is added even when both ends are unset; it then runs from
            // IntDate.Empty to IntDate.MaxDate.
            WhereQueryBuilderHelper.Append(whereQuery,
                              WhereQueryOperator.Between,
                              "ReceivedEInvoice.ClaimDate",
                              IntDate.Empty,
                              new List<IntDate>{intDateFrom, intDateTo}
                              );

            // Partial match on the invoice number, with 512 passed as the length. Whitespace-only
            // input counts as not given.
            if (!string.IsNullOrWhiteSpace(condition.InvoiceNumber))
            {
                WhereQueryBuilderHelper.AppendString(
                    whereQuery,
                    WhereQueryOperator.Contains,
                    "ReceivedEInvoice.InvoiceNumber",
                    condition.InvoiceNumber,
                    null,
                    512,
                    true);
            }

            // The partner name is matched against BusinessRegistrationName, with 40 passed as the
            // length.
            if (!string.IsNullOrWhiteSpace(condition.PartnerName))
            {
                WhereQueryBuilderHelper.AppendString(
                    whereQuery,
                    WhereQueryOperator.Contains,
                    "ReceivedEInvoice.BusinessRegistrationName",
                    condition.PartnerName,
                    null,
                    40,
                    true);
            }

            // An unset From becomes IntDate.MinDate converted to DateTime.
            var receivedDateFrom = (condition.ReceivedDateFrom != IntDate.Empty) ?
                                        (DateTime)condition.ReceivedDateFrom :
                                        (DateTime)IntDate.MinDate;

            // ReceivedDateTime holds a time of day, so a To day D is widened to D plus one day
            // minus one millisecond, which is D 23:59:59.999. Without this, records received after
            // midnight at the start of D would fall outside the range.
            var receivedDateTo = ( condition.ReceivedDateTo != IntDate.Empty ) ?
                                        ( (DateTime)condition.ReceivedDateTo ).AddDays(1).AddMilliseconds(-1) :
                                        (DateTime)IntDate.MaxDate;

            // Like the claim date, the received range is always added; with both ends unset it
            // spans IntDate.MinDate to IntDate.MaxDate.
            WhereQueryBuilderHelper.Append(whereQuery,
                              WhereQueryOperator.Between,
                              "ReceivedEInvoice.ReceivedDateTime",
                              DateTime.MinValue,
                              new List<DateTime>{receivedDateFrom, receivedDateTo}
                              );

            // User ids of zero or below mean any receiving user.
            if (condition.ReceivedUser > 0)
            {
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.Equal,
                                  "ReceivedEInvoice.ReceivedUserId",
                                  condition.ReceivedUser,
                                  null);
            }

            // The tax type picks the amount column. Any value other than WithTax uses
            // AmountWithoutTax, and CreateOrderPartQuery makes the same choice for sorting.
            var amountColumnName = (condition.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax)
                                   ? "ReceivedEInvoice.AmountWithTax"
                                   : "ReceivedEInvoice.AmountWithoutTax";

            // Zero means not set for either bound, so an exact bound of 0 cannot be expressed.
            // With both set, reversed bounds are swapped: From 5000 and To 1000 give Between 1000
            // and 5000.
            if ((condition.AmountFrom != 0) && (condition.AmountTo != 0))
            {
                if (condition.AmountFrom <= condition.AmountTo)
                {
                    WhereQueryBuilderHelper.Append(whereQuery,
                                      WhereQueryOperator.Between,
                                      amountColumnName,
                                      0m,
                                      new List<decimal>{condition.AmountFrom, condition.AmountTo}
                                      );
                }
                else
                {
                    WhereQueryBuilderHelper.Append(whereQuery,
                                      WhereQueryOperator.Between,
                                      amountColumnName,
                                      0m,
                                      new List<decimal>{condition.AmountTo, condition.AmountFrom}
                                      );
                }
            }
            else if ((condition.AmountFrom != 0) && (condition.AmountTo == 0))
            {
                // Only From set gives amount >= From; the next branch gives amount <= To when only
                // To is set. Neither set adds no amount filter.
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.GreaterEqual,
                                  amountColumnName,
                                  condition.AmountFrom,
                                  null);
            }
            else if ((condition.AmountFrom == 0) && (condition.AmountTo != 0))
            {
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.LessEqual,
                                  amountColumnName,
                                  condition.AmountTo,
                                  null);
            }

            // IsDeleted is stored as 1 or 0. Each flag adds its own equality, so both flags set
            // adds both. With neither set, deleted and live rows both qualify.
            if (condition.IsDeleted)
            {
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.Equal,
                                  "ReceivedEInvoice.IsDeleted",
                                  1,
                                  null);
            }
            if (condition.IsNotDeleted)
            {
                WhereQueryBuilderHelper.Append(whereQuery,
                                  WhereQueryOperator.Equal,
                                  "ReceivedEInvoice.IsDeleted",
                                  0,
                                  null);
            }

            // Comment uses the same partial match and length as the invoice number.
            if (!string.IsNullOrWhiteSpace(condition.Comment))
            {
                WhereQueryBuilderHelper.AppendString(
                    whereQuery,
                    WhereQueryOperator.Contains,
                    "ReceivedEInvoice.Comment",
                    condition.Comment,
                    null,
                    512,
                    true);
            }

            // The registration number filter takes its operator, single value and value collection
            // from the condition. It passes 14 as the length and false as the last argument,
            // unlike the Contains filters above.
            WhereQueryBuilderHelper.AppendString(whereQuery,
                                    condition.SenderBusinessRegistrationNumberOperator,
                                    "ReceivedEInvoice.BusinessRegistrationNumber",
                                    condition.SenderBusinessRegistrationNumber,
                                    condition.SenderBusinessRegistrationNumberCollection,
                                    14,
                                    false);

            // Currency follows the same pattern using the condition's ForDB values, with 3 passed
            // as the length.
            WhereQueryBuilderHelper.AppendString(whereQuery,
                                    condition.InvoiceCurrencyOperator,
                                    "ReceivedEInvoice.InvoiceCurrency",
                                    condition.InvoiceCurrencyForDB,
                                    condition.InvoiceCurrencyCollectionForDB,
                                    3,
                                    false);

        }

        /// <summary>
        /// ソート条件設定処理を行います。
        /// </summary>
        /// <param name="condition">検索条件</param>
        /// <returns>ソート条件文字列</returns>
        protected string CreateOrderPartQuery(BEReceivedEInvoiceCondition condition)
        {
            // Builds the ORDER BY text that Select appends after the filters. Each sort type puts
            // its own column first, then the others in a fixed order, always ending with Id so
            // rows with equal keys still come out in a stable order.
            var sql = new StringBuilder();
            var order = new List<string>();
            // The amount column chosen here matches the one the amount filter used.
            var amountColumnName = (condition.AmountTaxType == BEReceivedEInvoiceCondition.TaxType.WithTax)
                                   ? "ReceivedEInvoice.AmountWithTax"
                                   : "ReceivedEInvoice.AmountWithoutTax";


            // A sort type with no case here leaves order empty, so the method returns an empty
            // string and the result is unsorted.
            switch (condition.SortType)
            {
                case BEReceivedEInvoiceCondition.SortOrderType.Text:
                    // Each case adds one string that already lists all six columns separated by
                    // commas, so order ends up with a single entry.
                    order.AddRange(new string[]
                                   {
                                    "ReceivedEInvoice.Type " +                 // 受領タイプ
                                    ",ReceivedEInvoice.ReceivedDateTime " +    // 受領日
                                    ",ReceivedEInvoice.ClaimDate " +           // 請求日
                                    ",ReceivedEInvoice.BusinessRegistrationNumber " + // 登録番号
                                    "," + amountColumnName + " " +  // 金額
                                    ",ReceivedEInvoice.Id"                    // ID
                                   });
                    break;
                case BEReceivedEInvoiceCondition.SortOrderType.ReceivedDate:
                    order.AddRange(new string[]
                                   {
                                    "ReceivedEInvoice.ReceivedDateTime " +     // 受領日
                                    ",ReceivedEInvoice.Type " +                // 受領タイプ
                                    ",ReceivedEInvoice.ClaimDate " +           // 請求日
                                    ",ReceivedEInvoice.BusinessRegistrationNumber " + // 登録番号
                                    "," + amountColumnName + " " +  // 金額
                                    ",ReceivedEInvoice.Id"                    // ID
                                   });
                    break;
                case BEReceivedEInvoiceCondition.SortOrderType.ClaimDate:
                    order.AddRange(new string[]
                                   {
                                    "ReceivedEInvoice.ClaimDate " +            // 請求日
                                    ",ReceivedEInvoice.Type " +                // 受領タイプ
                                    ",ReceivedEInvoice.ReceivedDateTime " +    // 受領日
                                    ",ReceivedEInvoice.BusinessRegistrationNumber " + // 登録番号
                                    "," + amountColumnName + " " +  // 金額
                                    ",ReceivedEInvoice.Id"                    // ID
                                   });
                    break;
                case BEReceivedEInvoiceCondition.SortOrderType.RegistrationNumber:
                    order.AddRange(new string[]
                                   {
                                    "ReceivedEInvoice.BusinessRegistrationNumber " + // 登録番号
                                    ",ReceivedEInvoice.Type " +                // 受領タイプ
                                    ",ReceivedEInvoice.ReceivedDateTime " +    // 受領日
                                    ",ReceivedEInvoice.ClaimDate " +           // 請求日
                                    "," + amountColumnName + " " +  // 金額
                                    ",ReceivedEInvoice.Id"                    // ID
                                   });
                    break;
                case BEReceivedEInvoiceCondition.SortOrderType.Amount:
                    order.AddRange(new string[]
                                   {
                                    amountColumnName + " " +             // 金額
                                    ",ReceivedEInvoice.Type " +                // 受領タイプ
                                    ",ReceivedEInvoice.ReceivedDateTime " +    // 受領日
                                    ",ReceivedEInvoice.ClaimDate " +           // 請求日
                                    ",ReceivedEInvoice.BusinessRegistrationNumber " + // 登録番号
                                    ",ReceivedEInvoice.Id"                    // ID
                                   });
                    break;

            }

            // Each entry is passed through DatabaseFactory.GetOrderbyColumn with true before
            // joining. The clause starts with a space so it can follow the WHERE text directly.
            if (order.Count > 0)
            {
                var orderClause = new StringBuilder();
                orderClause.Append(" ORDER BY ");
                orderClause.Append(String.Join(", ", order.ConvertAll(delegate(string columnName)
                                                                      {
                                                                          return DatabaseFactory.GetOrderbyColumn(columnName, true);
                                                                      }).ToArray()));
                sql.Append(orderClause.ToString());
            }
            // ソート条件文字列を返します。
            return sql.ToString();
        }


        /// <summary>
        /// IDataReaderをBEReceivedEInvoiceに変換します。
        /// </summary>
        /// <param name="reader">reader</param>
        /// <returns>受信デジタルインボイス</returns>
        protected static BEReceivedEInvoice CreateFromReader(IDataReader reader)
        {
            // Reads columns by position. The order below must match the column order of the
            // gateway's SELECT phrase, and index advances once per column, 18 in all.
            var result = new BEReceivedEInvoice();
            var index = 0;

            result.Id = reader.GetInt32(index++);
            var bytes = TableGateway.FromDBBytes(reader, index++);
            // When FromDBBytes returns null, AccessPointId is left unset.
            if (bytes != null)
            {
                result.AccessPointId = new Guid(bytes);
            }
            result.DigitalInvoiceData = reader.GetString(index++);
            // Type and Usage are stored as small integers and cast straight to the enums. They use
            // the same codes the filters above match on.
            result.DataType = (BEReceivedEInvoice.Type)reader.GetInt16(index++);
            result.UsageStatus = (BEReceivedEInvoice.Usage)reader.GetInt16(index++);
            // ClaimDate is stored as an integer and cast to IntDate.
            result.ClaimDate = (IntDate)reader.GetInt32(index++);
            result.ReceivedTime = TableGateway.FromDBDateTime(reader, index++);
            result.UpdateTime = TableGateway.FromDBDateTime(reader, index++);
            result.ReceivedUserId = reader.GetInt32(index++);
            // UpdateUserId falls back to 0 when the column holds anything other than an Int32,
            // such as a database null.
            var updateUser = reader.GetValue(index++);
            result.UpdateUserId = (updateUser is Int32) ? (int)updateUser : 0;
            result.InvoiceNumber = TableGateway.FromDBString(reader, index++);
            result.SenderBusinessRegistrationNumber = reader.GetString(index++);
            result.SenderBusinessRegistrationName = reader.GetString(index++);
            result.AmountWithTax = reader.GetDecimal(index++);
            result.AmountWithoutTax = reader.GetDecimal(index++);
            result.InvoiceCurrency = TableGateway.FromDBString(reader, index++);
            // Only the value 1 reads as deleted; any other value reads as false.
            result.IsDeleted = reader.GetInt16(index++) == 1;
            result.Comment = TableGateway.FromDBString(reader, index++);

            return result;
        }

        /// <summary>
        /// 指定された条件に一致する受領ユーザIDリストを取得します。
        /// </summary>
        /// <param name="isDeleted">取得対象が削除済みの場合 true</param>
        /// <returns>受領ユーザIDリスト</returns>
        [MethodException(ExceptionVerbType.Get)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<Int32> GetReceivedUserList(bool isDeleted)
        {
            var result = new List<Int32>();
            var db = new Database();
            var sb = new StringBuilder();
            // The flag becomes the literal 1 or 0 in the SQL text, so only those two values can
            // ever reach the query.
            var deleted = isDeleted ? 1 : 0;

            // DISTINCT together with ORDER BY returns each receiving user id once, in ascending
            // order.
            sb.AppendLine("SELECT DISTINCT ReceivedUserId FROM ReceivedEInvoice");
            sb.AppendLine(string.Format("WHERE ReceivedEInvoice.IsDeleted = {0}", deleted));
            sb.AppendLine("ORDER BY ReceivedUserId");

            using (IDataReader reader = db.ExecuteReader(sb.ToString(), CommandBehavior.Default))
            {
                while (reader.Read())
                {
                    // Only column 0 is selected, so it is the only one read.
                    result.Add(TableGateway.FromDBInt(reader, 0));
                }
            }

            return result;
        }

        #endregion

    }
}
