/*
 * Rewrites code columns of the ReportKmkInformation table in place with PostgreSQL string
 * functions and regex operators. Each method builds one UPDATE statement in a StringBuilder. A
 * WhereQueryBuilder attached to that same builder collects the parameters, and they are passed
 * together to Database.ExecuteCommand. Each UPDATE also stamps UpdateTime, and the method returns
 * the number of affected rows. Afterwards a sync log entry covering every row ("Id > 0") is
 * written through LocalDatabase. AdjustCodeLength left-pads one of four code columns. The two
 * KmkCode methods cut codes to a set number of leading digits, pad them and right-align them.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    [ExceptionContext("主科目", "DAKMK", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DAReportKmkInformationPostgres : DAReportKmkInformation
    {
        /// <summary>
        /// 科目・補助・細目・諸口コードの桁数調整を行います。
        /// </summary>
        /// <param name="changeCodeMasterType">桁数調整するコードを指定します。</param>
        /// <param name="codeLength">桁数を指定します。</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public override int AdjustCodeLength(ChangeCodeMasterType changeCodeMasterType, int codeLength)
        {
            int resultAdjustedCount = 0;

            string codeColumn = String.Empty;
            int paddingStringLength = 0;

            // Each of the four master types picks its column, and all of them use a parameter size
            // of 10. Any other enum value returns 0 without running SQL or writing a sync log.
            switch (changeCodeMasterType)
            {
                case ChangeCodeMasterType.Kmk:

                    codeColumn = "KmkCode";
                    paddingStringLength = 10;
                    break;

                case ChangeCodeMasterType.Hojo:

                    codeColumn = "HojoCode";
                    paddingStringLength = 10;
                    break;

                case ChangeCodeMasterType.Cyu:

                    codeColumn = "CyuCode";
                    paddingStringLength = 10;
                    break;

                case ChangeCodeMasterType.Sho:

                    codeColumn = "ShoCode";
                    paddingStringLength = 10;
                    break;

                default:

                    return 0;
            }

            // コード列を更新
            StringBuilder sbSqlUpdateCode = new StringBuilder();

            // UPDATE SQL作成 
            WhereQueryBuilder qbUpdateWhere = new WhereQueryBuilder(sbSqlUpdateCode);

            // コード更新式
            string updatCodeExpessionString = string.Format("RIGHT(@Zero || RTRIM({0}), @CodeLength)", codeColumn);

            // With codeLength 4, @Zero is "0000" (format D4 of 0). Code "12" becomes
            // RIGHT('000012', 4) = '0012', and code "123456" becomes RIGHT('0000123456', 4) =
            // '3456', so longer codes lose their leading characters.
            sbSqlUpdateCode.AppendFormat("UPDATE {0} SET ", "ReportKmkInformation");
            sbSqlUpdateCode.Append(codeColumn + " = ");
            sbSqlUpdateCode.Append(updatCodeExpessionString);
            sbSqlUpdateCode.Append(", ");
            sbSqlUpdateCode.Append("UpdateTime = @UpdateTime");

            //padding
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, paddingStringLength, string.Format("{0:D" + codeLength.ToString() + "}", 0))); 

            //number
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength)); 

            //ゼロ埋めの時刻
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            //非数値文字列であるもの
            string patternNotNumberString = "[^0-9\n]";

            // The regular expression match skips any code that holds a character other than a
            // digit.
            sbSqlUpdateCode.Append(" WHERE ");
            // An empty trimmed code contains no non-digit, so it also matches and becomes all
            // zeros ('0000' for codeLength 4). A newline counts as allowed, and a NULL code gives
            // NULL from the match, so its row is not updated.
            sbSqlUpdateCode.AppendFormat("(RTRIM({0}) !~ @NotNumberCodePattern) ",codeColumn);

            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, patternNotNumberString.Length, patternNotNumberString));


            //sql実行
            resultAdjustedCount = new Database().ExecuteCommand(sbSqlUpdateCode.ToString(), qbUpdateWhere.GetParameterArray());

            //sqlserver同期トリガーが対応していないため
            if (0 < resultAdjustedCount)
            {
                // The sync log is written only when at least one row changed.
                LocalDatabase lDb = new LocalDatabase();
                lDb.WriteSyncLog("ReportKmkInformation", SyncCommandType.Update, "Id > 0");
            }

            return resultAdjustedCount;
        }
        
        /// <summary>
        /// パラメータ情報を元にコードの桁数を調整するＳＱＬを発行します。
        /// </summary>
        /// <param name="codeLength">変換するコード桁数</param>
        /// <param name="underDigits">桁数調整が尽きるときの桁数</param>
        /// <param name="fillZero">桁数調整が尽きるときの表現定義</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public override int AdjustCodeLengthFillZero(int codeLength, int underDigits, bool fillZero)
        {
            //数値のみの科目コードについてふりもどし

            StringBuilder sbSqlUpdateKmkCode = new StringBuilder();

            //SQLを作る
            WhereQueryBuilder qbUpdateWhere = new WhereQueryBuilder(sbSqlUpdateKmkCode);

            //末尾のコード桁数部分を抜き取るために正規表現を作る
            StringBuilder fourGetRegexp = new StringBuilder();
            // codeLength dots followed by "$" matches the last codeLength characters. For 4 this
            // is "....$", and substring(... from pattern) returns NULL when the string is shorter
            // than that.
            for (int j = 0; j < codeLength; j++)
            {
                fourGetRegexp.Append(".");
            }
            fourGetRegexp.Append("$");

            //ふりもどし
            string updatCodeExpressionString = String.Empty;

            // When underDigits is 0 or less, the code is simply right-aligned. If fillZero is off,
            // a code shorter than codeLength is kept as it is.
            if (0 >= underDigits)
            {
                //桁数調整が効かない場合には単純に右詰め
                updatCodeExpressionString = String.Format("COALESCE(substring(@Zero || RTRIM(KmkCode) from '{0}'), @Zero || RTRIM(KmkCode))", fourGetRegexp.ToString());
            }
            else
            {
                // The first underDigits characters of the code, padded on the right with
                // @RightZero, are prefixed with @Zero, and the last codeLength characters are
                // kept. If the result is too short to match, the unsliced concatenation is used
                // instead. With codeLength 4 and underDigits 3, code '12' gives '120' and then
                // '0120'. If fillZero is off, @Zero is empty, so '120' is too short and stays as
                // '120'.
                updatCodeExpressionString = String.Format("CASE WHEN substring(@Zero || substring(RTRIM(KmkCode) || @RightZero from 1 for {0}) from '{1}') IS NULL THEN @Zero || substring(RTRIM(KmkCode) || @RightZero from 1 for {0}) " +
                                                " ELSE substring(@Zero || substring(RTRIM(KmkCode) || @RightZero from 1 for {0}) from '{1}') END", underDigits, fourGetRegexp.ToString());
            }

            sbSqlUpdateKmkCode.AppendFormat("UPDATE {0} SET ", "ReportKmkInformation");
            sbSqlUpdateKmkCode.Append("KmkCode = ");
            sbSqlUpdateKmkCode.Append(updatCodeExpressionString);
            sbSqlUpdateKmkCode.Append(", ");
            sbSqlUpdateKmkCode.Append("UpdateTime = @UpdateTime");

            //padding
            if (fillZero)
            {
                // @Zero is codeLength zeros, which makes every padded value at least codeLength
                // long so that the tail match succeeds.
                qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0))); 
            }
            else
            {
                qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, String.Empty));
            }

            //外部からの指定に合わせて連結文字列の桁数決定用
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@RightZero", DbType.String, 10, String.Format("{0:D" + codeLength.ToString() + "}", 0)));

            //number
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength)); 

            //ゼロ埋めの時刻
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // 数値のみのものを対象とする
            string patternNotNumberString = "^[0-9]*$";
            sbSqlUpdateKmkCode.Append(" WHERE ");
            // The pattern matches trimmed codes made of digits only, including empty codes, so
            // codes holding any other character are left as they are.
            sbSqlUpdateKmkCode.Append("RTRIM(KmkCode) ~ @NotNumberCodePattern");
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, patternNotNumberString.Length, patternNotNumberString));

            int resultAdjustedCount = new Database().ExecuteCommand(sbSqlUpdateKmkCode.ToString(), qbUpdateWhere.GetParameterArray());

            //PostgreSQLの場合には、sqlserver同期トリガーが対応していない

            LocalDatabase lDb = new LocalDatabase();
            // Unlike the other two methods, this one writes the sync log even when no row was
            // updated.
            lDb.WriteSyncLog("ReportKmkInformation", SyncCommandType.Update, "Id > 0");
            

            return resultAdjustedCount;
        }

        /// <summary>
        /// 調整機能用のキー再生成用コードを生成します。
        /// </summary>
        /// <param name="codeLength">通常科目コードの桁数</param>
        /// <param name="underDigits">数値のみほかの文字列についての桁数調整が終了するときの処理定義</param>
        /// <param name="fillZero">桁数調整が尽きるときの表現定義</param>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Required)]
        public override int AdjustKmkCodeLengthForUpdateDataArea(int codeLength, int underDigits, bool fillZero)
        {
            // adjustString is "0" only when underDigits is greater than 3, otherwise it stays
            // empty. It is passed as @RightZero to pad the code on the right before the cut.
            string adjustString = String.Empty;

            StringBuilder sbSqlUpdateKmkCode = new StringBuilder();

            //SQLを作る
            WhereQueryBuilder qbUpdateWhere = new WhereQueryBuilder(sbSqlUpdateKmkCode);

            //調整利用桁数調整
            if (3 < underDigits)
            {
                //旧来の0000問題　桁数が１つ短い指定なので調整
                adjustString = "0";
            }

            //最終的な科目コード作成調整項目
            string updatCodeExpredString = String.Empty;

            // With fillZero set and codeLength 5, underDigits 4, code '123': '123' || '0' cut to 4
            // chars gives '1230', then '00000' || '1230' keeps the last 5, giving '01230'. With
            // fillZero off the result is just '1230'.
            if (fillZero)
            {
                //ゼロ埋め有効
                StringBuilder fourGetRegexp = new StringBuilder();
                for (int j = 0; j < codeLength; j++)
                {
                    fourGetRegexp.Append(".");
                }
                fourGetRegexp.Append("$");
                
                updatCodeExpredString = String.Format("substring(@Zero || substring(RTRIM(KmkCode) || @RightZero from 1 for {0}) from '{1}')",
                        underDigits, fourGetRegexp.ToString());


                qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 10, string.Format("{0:D" + codeLength.ToString() + "}", 0))); 
            }
            else
            {
                updatCodeExpredString = String.Format("substring(RTRIM(KmkCode) || @RightZero from 1 for {0})", underDigits);
            }


            sbSqlUpdateKmkCode.AppendFormat("UPDATE {0} SET ", "ReportKmkInformation");
            sbSqlUpdateKmkCode.Append("KmkCode = ");
            sbSqlUpdateKmkCode.Append(updatCodeExpredString);
            sbSqlUpdateKmkCode.Append(", ");
            sbSqlUpdateKmkCode.Append("UpdateTime = @UpdateTime");


            //調整用右ずめ"0"用穴埋め
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@RightZero", DbType.String, 10, adjustString)); 

            //ゼロ埋めの時刻
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));


            // 数値のみを対象とする
            string patternNumberString = "^[0-9]*$";
            // Rows are updated only when the trimmed code is all digits and the code is shorter
            // than codeLength, so codes already at full length are never rewritten.
            sbSqlUpdateKmkCode.Append(" WHERE ");

            //数値のみの科目コード
            sbSqlUpdateKmkCode.Append("RTRIM(KmkCode) ~ @NumberCodePattern");
            sbSqlUpdateKmkCode.Append(" AND ");

            //指定の桁数に足りない科目コード
            sbSqlUpdateKmkCode.Append("LENGTH(KmkCode) < @CodeLength");

            //patter
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@NumberCodePattern", DbType.String, patternNumberString.Length, patternNumberString));

            //number
            qbUpdateWhere.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength)); 


            int resultAdjustedCount = new Database().ExecuteCommand(sbSqlUpdateKmkCode.ToString(), qbUpdateWhere.GetParameterArray());

            // The sync log entry covers the whole table but is written only when at least one row
            // was updated.
            if (0 < resultAdjustedCount)
            {
                //PostgreSQLの場合にはSQLServer同期トリガーが対応していない
                LocalDatabase lDb = new LocalDatabase();
                lDb.WriteSyncLog("ReportKmkInformation", SyncCommandType.Update, "Id > 0");
            }

            return resultAdjustedCount;
        }
    }
}
