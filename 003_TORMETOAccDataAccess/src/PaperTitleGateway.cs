/*
 * Gives the TableGateway base class the PaperTitle table layout, keyed on PaperType, and adds two
 * bulk operations: removing every row and updating many rows in one call. BatchUpdate describes
 * its update as column definitions. Each definition pairs a column name, a DbType and an optional
 * size with a function that reads the value from a BEPaperTitle. These definitions, the table name
 * and a log-text callback are handed to BatchUpdateCommand. That helper runs the update, and
 * BatchUpdate returns its affected-row count and the criteria list it exposes.
 */
using System.Collections.Generic;
using System.Data;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// テーブルPaperTitleのゲートウェイクラス
    /// </summary>
    internal class PaperTitleGateway : TableGateway
    {
        /// <summary>
        /// テーブル名
        /// </summary>
        private string m_Table = "PaperTitle";

        /// <summary>
        /// テーブル名
        /// </summary>
        protected override string Table
        {
            get { return this.m_Table; }
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static string[] s_Columns = { "PaperType", "ProgramId", "OutputOrder", "LabelText", "Name", "MaxLength", "UpdateTime" };

        /// <summary>
        /// 列名
        /// </summary>
        protected override string[] Columns
        {
            get { return s_Columns; }
        }

        public PaperTitleGateway()
        {
        }

        /// <summary>
        /// A null or empty name leaves PaperTitle as the table.
        /// </summary>
        public PaperTitleGateway(string table)
        {
            if (true == string.IsNullOrEmpty(table))
                return;

            this.m_Table = table;
        }

        /// <summary>
        /// 主キー項目名
        /// </summary>
        private static string[] s_Keys = { "PaperType" };

        /// <summary>
        /// 主キー項目名
        /// </summary>
        protected override string[] Keys
        {
            // PaperType is the only key column.
            get { return s_Keys; }
        }

        #region 帳票名称文書（全削除・一括UPDATE）

        /// <summary>
        /// 全データを削除します
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int DeleteAll()
        {
            // Runs the base DeleteAllCommand with no parameters and returns how many rows were
            // removed.
            return base.ExecuteCommand(DeleteAllCommand);
        }


        /// <summary>
        /// 指定されたレコードを一括してUPDATEする
        /// </summary>
        /// <param name="beUpdateList">更新するレコード</param>
        /// <param name="updatedCount">影響を受けた行数</param>
        /// <returns>更新条件（キー項目）リスト／更新対象レコードがない場合はnull</returns>
        public virtual List<string> BatchUpdate(List<BEPaperTitle> beUpdateList, out int updatedCount)
        {
            // An out parameter must be assigned on every path, so it is set to 0 before the
            // possible early return.
            updatedCount = 0;
            // A null or empty list returns null rather than an empty list, with updatedCount left
            // at 0, so callers must check the result for null.
            if ((beUpdateList == null) || (beUpdateList.Count == 0))
                return null;

            // UPDATE文IN句のデータ数
            const int updateCriteriaDataNumber = 10;

            // SET句データ編集
            List<BatchCommandData<BEPaperTitle>> updateSetFirstPart = new List<BatchCommandData<BEPaperTitle>>()
            {
                new BatchCommandData<BEPaperTitle>(
                    "Name",
                    DbType.String,
                    80,
                    bePaperTitle => ToDBString(bePaperTitle.Name)
                    ),
                new BatchCommandData<BEPaperTitle>(
                    "UpdateTime",
                    DbType.DateTime,
                    null,
                    bePaperTitle => ToDBDateTime(bePaperTitle.UpdateTime)
                    )
            };
            // PaperType is kept out of the Name and UpdateTime list. Its value is cast from the
            // entity to int, and the list is passed to BatchUpdateCommand as a separate argument
            // after the log callback.
            List<BatchCommandData<BEPaperTitle>> updateSetSecondPart = new List<BatchCommandData<BEPaperTitle>>()
            {
                new BatchCommandData<BEPaperTitle>(
                    "PaperType",
                    DbType.Int32,
                    null,
                    bePaperTitle => (int)(bePaperTitle.PaperType)
                    )
            };
            //一括更新用のクラスのインスタンス化
            BatchUpdateCommand<BEPaperTitle> updater = new BatchUpdateCommand<BEPaperTitle>(
                this.Table,
                updateCriteriaDataNumber,
                updateSetFirstPart,
                CreateSyncLogString,
                updateSetSecondPart);

            // The count returned by Execute becomes updatedCount.
            updatedCount = updater.Execute(beUpdateList);

            // Criterias is read only after Execute has run on the list.
            return updater.Criterias;
        }


        /// <summary>
        /// 同期ログ書き込み用文字列作成
        /// </summary>
        /// <param name="bePaperTitle">帳票名称文書（共通項目のみ）</param>
        /// <returns>同期ログ書き込み用文字列</returns>
        private string CreateSyncLogString(BEPaperTitle bePaperTitle)
        {
            // Fills SyncLogFormat with the entity's Id; BatchUpdateCommand receives this method as
            // its log-text callback. For example, an Id of 12 gives "PaperType = 12".
            return string.Format(SyncLogFormat, bePaperTitle.Id);
        }
        
        private const string SyncLogFormat = "PaperType = {0}";
        #endregion
    }
}
