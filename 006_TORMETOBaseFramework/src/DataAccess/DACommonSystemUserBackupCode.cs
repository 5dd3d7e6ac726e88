/*
 * Data-access layer for backup codes that turns BECommonSystemUserBackupCode objects into calls on
 * Common_Global_SystemUserBackupCodeGateway and back. Select builds its own SQL from the gateway's
 * select phrase plus equality conditions. BatchInsert reuses one prepared insert for many rows,
 * while Update and Delete forward to the gateway. The Used flag is mapped between bool and a 0/1
 * Int16 in each direction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TORMETO.Common;
using TORMETO.BaseFramework.Common;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.Util;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// システムユーザーバックアップコードアクセスクラスです。<para />
    /// バックアップコード情報を格納するためのアクセスです。<para />
    /// 物理テーブル名：Common_Global_SystemUserBackupCode<para />
    /// テーブル概要：システムユーザが使用可能なバックアップコードを表すテーブル
    /// </summary>
    [ExceptionContext("システムユーザーバックアップコード", "DASBC000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext( SessionMode.SemiAuto )]
    internal class DACommonSystemUserBackupCode : System.ContextBoundObject
    {
        internal const string Subject = "システムユーザーバックアップコード";
        internal const string Code = "DASBC";

        #region プロパティ

        /// <summary>
        /// Gateway used by every method; it is never null after construction.
        /// </summary>
        private readonly Common_Global_SystemUserBackupCodeGateway m_GlobalGateway;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DACommonSystemUserBackupCode()
            : this(new Common_Global_SystemUserBackupCodeGateway())
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal DACommonSystemUserBackupCode(Common_Global_SystemUserBackupCodeGateway globalGateway)
        {
            // A null gateway falls back to a fresh default gateway rather than throwing.
            m_GlobalGateway = globalGateway ?? new Common_Global_SystemUserBackupCodeGateway();
        } 

        #endregion

        /// <summary>
        /// パラメータで指定したテーブルの情報を取得します。
        /// </summary>
        [MethodException(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonSystemUserBackupCode> Select(BECommonSystemUserBackupCodeCondition beCondition)
        {
            var backupCode = new List<BECommonSystemUserBackupCode>();

            var sb = new StringBuilder();

            // SELECTの特殊句を付加                                                     
            sb.Append(m_GlobalGateway.SelectPhrase);
            // The builder appends the WHERE conditions to sb and collects their parameters, which
            // are passed to ExecuteReader below.
            var whereQuery = new WhereQueryBuilder(sb);

            // WHERE句作成
            WhereQueryBuilderHelper.AppendString(whereQuery, WhereQueryOperator.Equal, "SystemUserId", beCondition.SystemUserId, (List<string>)null, 90, true);
            // Lengths 90 and 8 match the gateway's parameter sizes for SystemUserId and Code.
            WhereQueryBuilderHelper.AppendString(whereQuery, WhereQueryOperator.Equal, "Code", beCondition.Code, (List<string>)null, 8, true);

            // データベースからデータを取得
            using (var reader = m_GlobalGateway.ExecuteReader(sb, whereQuery.Parameters))
            {
                while (reader.Read() == true)
                {
                    var commonSystemUserBackupCode = new BECommonSystemUserBackupCode();

                    var index = 0;
                    // Fields are read by position 0, 1 and 2, so the select phrase must return
                    // SystemUserId, Code and Used in that order.
                    commonSystemUserBackupCode.SystemUserId = TableGateway.FromDBString(reader, index++);
                    commonSystemUserBackupCode.Code = TableGateway.FromDBString(reader, index++);
                    // Any stored value other than 1 reads as false; for example, 0 and 2 both give
                    // Used = false.
                    commonSystemUserBackupCode.Used = (reader.GetInt16(index++) == 1);

                    backupCode.Add(commonSystemUserBackupCode);
                }
            }

            return backupCode;
        }

        /// <summary>
        /// システムユーザーにバックアップコードを登録（複数行）します。<para />
        /// <para>更新内容</para>
        /// SystemUserId
        /// Code
        /// Used
        /// </summary>
        [MethodException(ExceptionVerbType.Insert)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual List<BECommonSystemUserBackupCode> BatchInsert(List<BECommonSystemUserBackupCode> beInserts)
        {
            // 準備実行用SQL作成
            var insBuilder = new InsertCommandBuilder(m_GlobalGateway.TableName);
            insBuilder.Append("SystemUserId", DbType.String, 90);   // EntryUser
            insBuilder.Append("Code", DbType.String, 8);            // BackupCode
            insBuilder.Append("Used", DbType.Int16);                // BackupCodeUsed

            // 準備実行用SQL取得
            var db = m_GlobalGateway.Database;
            // The insert is prepared once on the gateway's database and then executed per row with
            // new values, so the SQL is not rebuilt for each code.
            db.CreatePreparedCommand(insBuilder.ToString(), insBuilder.GetParameterArray());

            try
            {
                // 準備実行開始
                foreach (BECommonSystemUserBackupCode be in beInserts)
                {
                    // The array length comes from the gateway's column list, and positions 0 to 2
                    // must follow the order of the Append calls above.
                    var values = new object[m_GlobalGateway.ColumnList.Length];
                    values[0] = TableGateway.ToDBString(be.SystemUserId);
                    values[1] = TableGateway.ToDBString(be.Code);
                    // true is written as 1 and false as 0, which is the inverse of the == 1 test
                    // in Select.
                    values[2] = (short)(be.Used ? 1 : 0);
                    db.ExecutePreparedCommand(values);
                }
            }
            finally
            {
                // 準備実行終了
                db.ClearPreparedCommand();
            }
            // Returns the same list it was given; an empty list executes nothing.
            return beInserts;
        }


        /// <summary>
        /// パラメータで指定したテーブルの情報を更新します。
        /// </summary>
        [MethodException(ExceptionVerbType.Update)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual BECommonSystemUserBackupCode Update(BECommonSystemUserBackupCode beUpdate)
        {
            // Converts Used to 0 or 1 and passes it with the key pair; the gateway's row count is
            // discarded and the input object is returned.
            m_GlobalGateway.Update(beUpdate.SystemUserId
                                       , beUpdate.Code
                                       , (short)(beUpdate.Used ? 1 : 0));
            return beUpdate;
        }

        /// <summary>
        /// システムユーザーに割り当てられたコードをすべて削除します。
        /// </summary>
        [MethodException(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public virtual int Delete(string userId)
        {
            // Removes all codes of the user and returns how many rows were deleted.
            return m_GlobalGateway.Delete(userId);
        }
    }
}
