/*
 * Stores the entries of a file receive pattern, each row mapping a column number to an item index
 * under one pattern ID. The class gives TableGateway its table name and three columns and declares
 * no key, so rows are handled per pattern or all at once. Delete(int) removes every entry of one
 * pattern, and Delete() empties the table, both with SQL written here against TableForArea. Insert
 * and Update pass three Int32 parameters to the base InsertCommand and UpdateCommand.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Collections;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイ
    /// </summary>
    internal class FileReceivePatternEntryGateway : TableGateway
    {
        #region Field

        /// <summary>
        /// テーブル
        /// </summary>
        private string m_Table = "FileReceivePatternEntry";

        /// <summary>
        /// カラム一覧
        /// </summary>
        private static string[] s_Columns = new string[] { 
          "FileReceivePatternId",        //領収書受領機能のパターンID              
          "ColumnNumber",                //カラムNo              
          "ItemIndex",                   //項目インデックス              
        };

        /// <summary>
        /// キー一覧
        /// </summary>
        private static string[] s_Keys = new string[] { 
        };

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileReceivePatternEntryGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public FileReceivePatternEntryGateway(string table)
        {
            // A null or empty name keeps "FileReceivePatternEntry". Any other name replaces it for
            // this instance.
            if (!string.IsNullOrEmpty(table))
            {
                m_Table = table;
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// テーブル
        /// </summary>
        protected override string Table
        {
            get
            {
                // Returns the name fixed by the constructor.
                return m_Table;
            }
        }

        /// <summary>
        /// カラム一覧
        /// </summary>
        protected override string[] Columns
        {
            get
            {
                // Returns the shared static array of three column names, the same array for every
                // instance.
                return s_Columns;
            }
        }

        /// <summary>
        /// キー一覧
        /// </summary>
        protected override string[] Keys
        {
            get
            {
                // Returns a zero-length array because no key is declared, and the class offers no
                // single-row Select.
                return s_Keys;
            }
        }

        #endregion

        #region Method

        #region Public
        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="fileReceivePatternId">領収書受領機能のパターンID</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete(int fileReceivePatternId)
        {
            // Collects the parameter in a non-generic ArrayList and uses the CreateParameter
            // overload without a DbType, unlike the typed lists in Insert and Update.
            var paramList = new ArrayList();
            paramList.Add(DatabaseFactory.CreateParameter("@FileReceivePatternId", fileReceivePatternId));
            // Removes every entry with this pattern ID at once. For example, a pattern whose
            // columns 1 to 5 are mapped loses all five rows, and the call returns 5.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea
                + " WHERE FileReceivePatternId = @FileReceivePatternId");
            return ExecuteCommand(sb, paramList);
        }
        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="fileReceivePatternId">領収書受領機能のパターンID</param>
        /// <param name="columnNumber">カラムNo</param>
        /// <param name="itemIndex">項目インデックス</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object fileReceivePatternId, object columnNumber, object itemIndex)
        {
            // Three Int32 parameters are added in s_Columns order, each named '@' plus its column.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@FileReceivePatternId", DbType.Int32, fileReceivePatternId));
            paramList.Add(DatabaseFactory.CreateParameter("@ColumnNumber", DbType.Int32, columnNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@ItemIndex", DbType.Int32, itemIndex));
            // Runs the base InsertCommand and returns the affected row count.
            return ExecuteCommand(this.InsertCommand, paramList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="fileReceivePatternId">領収書受領機能のパターンID</param>
        /// <param name="columnNumber">カラムNo</param>
        /// <param name="itemIndex">項目インデックス</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object fileReceivePatternId, object columnNumber, object itemIndex)
        {
            // Builds the same three parameters, types and order as Insert.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@FileReceivePatternId", DbType.Int32, fileReceivePatternId));
            paramList.Add(DatabaseFactory.CreateParameter("@ColumnNumber", DbType.Int32, columnNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@ItemIndex", DbType.Int32, itemIndex));
            // Returns the affected row count, 0 when nothing changed.
            return ExecuteCommand(this.UpdateCommand, paramList);
        }

        #endregion

        /// <summary>
        /// 全件削除
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete()
        {
            // Nothing is added because the statement below has no placeholders.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // The statement has no WHERE clause, so the entries of every pattern are removed.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea);
            // Returns the number of rows the table held, 0 if it was already empty.
            return ExecuteCommand(sb, paramList);
        }
        #endregion
    }
}
