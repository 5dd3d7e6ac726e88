/*
 * Rewrites, in one PostgreSQL UPDATE, every BuGroup row whose trimmed Code consists only of digits
 * and asterisks. The part after the first character is zero-padded, or cut, to codeLength
 * characters, and an asterisk is put in front. ExtendedCode gets the same new value only where it
 * equalled the old Code, and UpdateTime is set to the current time. When ExecuteCommand reports
 * changed rows, sync log entries for BuGroupEntry and BuGroup are written through LocalDatabase.
 * The count from ExecuteCommand is returned either way.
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
    [ExceptionContext("事業グループ", "DABUG", ServerLayerType.DataAccess)]
    internal class DABuGroupPostgres : DABuGroup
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

            // Builds a POSIX regex of codeLength dots anchored with $, so PostgreSQL substring(...
            // from pattern) returns the last codeLength characters; for codeLength 4 it is
            // '....$'.
            StringBuilder reTest = new StringBuilder();
            for (int i = 0; i < codeLength; i++)
            {
                reTest.Append(".");
            }
            reTest.Append("$");

            // Skips the first character of Code and takes up to 10 after it, prepends codeLength
            // zeros, keeps the last codeLength characters and puts '*' in front: Code '*12' with
            // codeLength 4 gives '0000' || '12' = '000012', then '0012', then '*0012'.
            strCode = string.Format("@Asterisk || substring(@Zero || RTRIM(substring(Code from 2 for 10)) from '{0}')", reTest.ToString());

            queryBuilder.AppendFormat("UPDATE {0} SET ", "BuGroup");
            queryBuilder.Append("Code = ");
            queryBuilder.Append(strCode);
            queryBuilder.Append(", ");
            // Code inside the CASE is the value before this UPDATE, since SET expressions are
            // evaluated against the old row, so ExtendedCode follows only where it matched the
            // original code.
            queryBuilder.Append("ExtendedCode = (CASE WHEN Code = ExtendedCode THEN ");
            queryBuilder.Append(strCode);
            queryBuilder.Append(" ELSE ExtendedCode END)");
            queryBuilder.Append(", ");
            queryBuilder.Append("UpdateTime = @UpdateTime");

            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Asterisk", DbType.String, 1, '*'));
            // The D format applied to 0 yields codeLength zeros, e.g. '0000' for 4, so any shorter
            // code is padded to full length before the tail is taken.
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@Zero", DbType.String, 7, string.Format("{0:D" + codeLength.ToString() + "}", 0)));
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@CodeLength", DbType.Int32, codeLength));
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, TableGateway.ToDBDateTime(DateTime.Now)));

            // Limits the update to codes whose trimmed value holds only digits and asterisks; an
            // empty trimmed code also matches because of the * quantifier.
            string condition = @"^[0-9*]*$";
            queryBuilder.Append(" WHERE ");                                             // 条件文字列構築
            queryBuilder.Append("RTRIM(Code) ~ @NotNumberCodePattern");
            whereQueryBuilder.Parameters.Add(DatabaseFactory.CreateParameter("@NotNumberCodePattern", DbType.String, condition.Length, condition));

            // A result of 0 skips the sync logging below and is returned unchanged.
            int ret = new Database().ExecuteCommand(queryBuilder.ToString(), whereQueryBuilder.GetParameterArray());
            if (ret > 0)
            {
                //------------------------------------------------------------------------
                // map1 相当の、インデックス付きテーブルを更新した場合は、ローカルデータベースの
                // 同期ログを出力して下さい。
                //------------------------------------------------------------------------
                LocalDatabase ldb = new LocalDatabase();
                // BuGroupEntry is logged together with BuGroup, each with a condition on a
                // positive id column.
                ldb.WriteSyncLog("BuGroupEntry", SyncCommandType.Update, "BuGroupId > 0");
                ldb.WriteSyncLog("BuGroup", SyncCommandType.Update, "Id > 0");
            }

            return ret;
        }

        #endregion

    }
}
