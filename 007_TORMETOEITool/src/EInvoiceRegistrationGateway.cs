/*
 * Runs the registration table's update through the TableGateway base, which builds its command
 * from the column names, keys and table name that this class passes on from an ITable.
 */
using TORMETO.BaseFramework.DB;
using System.Linq;

namespace TORMETO.EITool {

    /// <summary>
    /// 承認番号を取得するための申請テーブルを管理するクラス
    /// </summary>
    class EInvoiceRegistrationGateway : TableGateway {

        /// <summary>
        /// 申請テーブルのテーブル情報
        /// </summary>
        private ITable m_Table;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">申請テーブルのテーブル情報</param>
        public EInvoiceRegistrationGateway(ITable table) {
            m_Table = table;
        }

        /// <summary>
        /// 申請テーブルの列一覧の取得
        /// </summary>
        protected override string[] Columns {
            // Only names go to the base; types and sizes come in later through m_Table.Parameters
            // in Update.
            get { return m_Table.Columns.Select(column => column.ColumnName).ToArray(); }
        }

        /// <summary>
        /// 申請テーブルの主キー一覧の取得
        /// </summary>
        protected override string[] Keys {
            get { return m_Table.Keys; }
        }

        /// <summary>
        /// 申請テーブルのテーブル名の取得
        /// </summary>
        protected override string Table {
            get {
                return m_Table.Name;
            }
        }

        /// <summary>
        /// 申請テーブルの登録・更新
        /// </summary>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update() {
            // Returns the affected row count from ExecuteCommand run with the UpdateCommand built
            // by the base.
            return ExecuteCommand(UpdateCommand, m_Table.Parameters);
        }
    }
}
