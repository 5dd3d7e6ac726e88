/*
 * Zero-pads, or cuts, the trimmed Code of every Bu row made only of digits to exactly codeLength
 * characters, in one PostgreSQL UPDATE. ExtendedCode is set the same way where it equalled the old
 * Code, and UpdateTime is stamped with the current time. Unlike the BuGroup version, no leading
 * character is set aside and no asterisk is added. If any row changed, one sync log entry for Bu
 * is written through LocalDatabase. The count from ExecuteCommand is returned either way.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
    [SessionContext(SessionMode.FullAuto)]
    [LoggingContext]
    [ExceptionContext("事業", "DABUM", ServerLayerType.DataAccess)]
    internal class DABuPostgres : DABu
    {
        #region 他のコードを桁合わせパブリック メソッド

        /// <summary>
        /// 他のコードを桁合わせパブリック メソッド
        /// </summary>
        /// <returns></returns>
        [MethodException(ExceptionVerbType.Execute), TransactionSupport(TransactionMode.Required)]
        public override int AdjustCodeLengthFillZero(int codeLength)
        {
            StringBuilder queryBuilder = new StringBuilder();
            WhereQueryBuilder whereQueryBuilder = new WhereQueryBuilder(queryBuilder);
            string strCode = string.Empty;

            // Same tail-matching regex: codeLength dots followed by $, e.g. '.....$' for 5.
            StringBuilder reTest = new StringBuilder();
            for (int i = 0; i < codeLength; i++)
            {
                reTest.Append(".");
            }
            reTest.Append("$");

            // Code '12' with codeLength 5 gives '00000' || '12' = '0000012', whose last five
            // characters '00012' become the new code; a code longer than codeLength keeps only its
            // last codeLength characters.
            strCode = string.Format("substring(@Zero || RTRIM(Code) from '{0}')", reTest.ToString());

            queryBuilder.AppendFormat("UPDATE {0} SET ", "Bu");
            queryBuilder.Append("Code = ");
            queryBuilder.Append(strCode);
            queryBuilder.Append(", ");
            // The CASE compares against the pre-update Code, so ExtendedCode changes only where it
            // was equal to the old code.
            queryBuilder.Append("ExtendedCode = (CASE WHEN Code = ExtendedCode THEN ");
            queryBuilder.Append(strCode);
            queryBuilder.Append(" ELSE ExtendedCode END)");
            queryBuilder.Append(", ");
            queryBuilder.Append("UpdateTime = @UpdateTime");

            // Yields codeLength zeros, e.g. '00000' for 5, used as left padding.
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 6, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // Only digits are allowed here, so codes containing '*' or any other character are
            // left untouched; an empty trimmed code still matches.
            string condition = @"^[0-9]*$";
            queryBuilder.Append(" WHERE ");                                             // 条件文字列構築
            queryBuilder.Append("RTRIM(Code) ~ @NotNumberCodePattern");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, condition.Length, condition));

            // Zero affected rows skips the sync log and is returned as is.
            int ret = new Database().ExecuteCommand(queryBuilder.ToString(), whereQueryBuilder.GetParameterArray());
            if (ret > 0)
            {
                //------------------------------------------------------------------------
                // map1 相当の、インデックス付きテーブルを更新した場合は、ローカルデータベースの
                // 同期ログを出力して下さい。
                //------------------------------------------------------------------------
                LocalDatabase ldb = new LocalDatabase();
                // Only the Bu table is logged here, with a condition string on positive Id.
                ldb.WriteSyncLog("Bu", SyncCommandType.Update, "Id > 0");
            }

            return ret;
        }

        #endregion

    }
}
