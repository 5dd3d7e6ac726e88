/*
 * Reads and writes bank transfer destination rows keyed by a single integer Id. Each row holds a
 * name, a kana reading, branch and account details, transfer and fee settings, a minimum transfer
 * amount, identification and customer codes, EDI text and an update time. The overridden Table,
 * Columns and Keys properties give TableGateway the table name, seventeen columns and one key.
 * Select, Insert and Update pass parameter lists to the base SelectByKeysQuery, InsertCommand and
 * UpdateCommand. Delete writes its own DELETE against TableForArea. The table name fixed in the
 * constructor is the only instance state.
 */
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>
    /// ゲートウェイ
    /// </summary>
    internal class BankTransferGateway : TableGateway
    {
        #region Field

        /// <summary>
        /// テーブル
        /// </summary>
        private string m_Table = "BankTransfer";

        /// <summary>
        /// カラム一覧
        /// </summary>
        private static string[] s_Columns = new string[] { 
          "Id",                         //ID              
          "HojoUnionId",                //補助連合ID              
          "Name",                       //銀行振込先名              
          "Kana",                       //フリガナ              
          "OverWriteMode",              //モード上書き機能              
          "BankBranchId",               //支店ID              
          "AccountNumber",              //口座番号              
          "AccountKind",                //口座種別              
          "TransferMode",               //振込区分              
          "BurdenMode",                 //手数料負担              
          "BorderMoney",                //最低振込金額              
          "BankAccountId",              //口座ID              
          "IdentificationType",         //識別区分              
          "CustomerCode1",              //顧客コード1              
          "CustomerCode2",              //顧客コード2              
          "EDIInformation",             //EDI情報              
          "UpdateTime",                 //更新日時              
        };

        /// <summary>
        /// キー一覧
        /// </summary>
        private static string[] s_Keys = new string[] { 
          "Id",                     //ID
        };

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BankTransferGateway()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="table">テーブル名</param>
        public BankTransferGateway(string table)
        {
            // A null or empty name keeps "BankTransfer", so new BankTransferGateway(null) acts
            // like the parameterless constructor. Any other string replaces the default for this
            // instance.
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
                // Returns whichever name the constructor settled on.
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
                // Returns the shared static array itself, so all instances use one column list.
                // Editing its contents would affect every gateway of this type.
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
                // Id is the only key, so Select and Delete each take one integer.
                return s_Keys;
            }
        }

        #endregion

        #region Method

        #region Public
        /// <summary>
        /// 取得
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>データリーダ</returns>
        public virtual IDataReader Select(int id)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Only @Id is bound, matching the single entry in s_Keys.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Returns a reader rather than loaded values. IDataReader is IDisposable, so the
            // caller disposes it after reading.
            return ExecuteReader(this.SelectByKeysQuery, paramList);
        }
        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="hojoUnionId">補助連合ID</param>
        /// <param name="name">銀行振込先名</param>
        /// <param name="kana">フリガナ</param>
        /// <param name="overWriteMode">モード上書き機能</param>
        /// <param name="bankBranchId">支店ID</param>
        /// <param name="accountNumber">口座番号</param>
        /// <param name="accountKind">口座種別</param>
        /// <param name="transferMode">振込区分</param>
        /// <param name="burdenMode">手数料負担</param>
        /// <param name="borderMoney">最低振込金額</param>
        /// <param name="bankAccountId">口座ID</param>
        /// <param name="identificationType">識別区分</param>
        /// <param name="customerCode1">顧客コード1</param>
        /// <param name="customerCode2">顧客コード2</param>
        /// <param name="eDIInformation">EDI情報</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Insert(object id, object hojoUnionId, object name, object kana, object overWriteMode, object bankBranchId, object accountNumber, object accountKind, object transferMode, object burdenMode, object borderMoney, object bankAccountId, object identificationType, object customerCode1, object customerCode2, object eDIInformation, object updateTime)
        {
            // All arguments are typed object, so the DbType and size set on each parameter below,
            // not the argument's runtime type, is what gets declared.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Seventeen parameters are added in s_Columns order, each named '@' plus its column. A
            // column change in s_Columns should be mirrored here and in Update.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoUnionId", DbType.Int32, hojoUnionId));
            // Name and Kana are variable-length strings whose sizes, 40 and 30, go on the
            // parameters. This method does no length check of its own.
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 30, kana));
            paramList.Add(DatabaseFactory.CreateParameter("@OverWriteMode", DbType.Int16, overWriteMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BankBranchId", DbType.Int32, bankBranchId));
            // AccountNumber is declared StringFixedLength with size 8, unlike the variable-length
            // Name. CustomerCode1, CustomerCode2 and EDIInformation below use the same
            // fixed-length type with sizes 10, 10 and 20.
            paramList.Add(DatabaseFactory.CreateParameter("@AccountNumber", DbType.StringFixedLength, 8, accountNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@AccountKind", DbType.Int16, accountKind));
            paramList.Add(DatabaseFactory.CreateParameter("@TransferMode", DbType.Int16, transferMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BurdenMode", DbType.Int16, burdenMode));
            // BorderMoney is declared DbType.Currency, a fixed-point type accurate to four decimal
            // places, so an amount such as 1000.5 is sent without floating-point rounding.
            paramList.Add(DatabaseFactory.CreateParameter("@BorderMoney", DbType.Currency, borderMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@BankAccountId", DbType.Int32, bankAccountId));
            paramList.Add(DatabaseFactory.CreateParameter("@IdentificationType", DbType.Int16, identificationType));
            paramList.Add(DatabaseFactory.CreateParameter("@CustomerCode1", DbType.StringFixedLength, 10, customerCode1));
            paramList.Add(DatabaseFactory.CreateParameter("@CustomerCode2", DbType.StringFixedLength, 10, customerCode2));
            paramList.Add(DatabaseFactory.CreateParameter("@EDIInformation", DbType.StringFixedLength, 20, eDIInformation));
            // UpdateTime comes from the caller as a DateTime. This method does not stamp the
            // current time itself.
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Runs the base InsertCommand and returns the affected row count.
            return ExecuteCommand(this.InsertCommand, paramList);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="hojoUnionId">補助連合ID</param>
        /// <param name="name">銀行振込先名</param>
        /// <param name="kana">フリガナ</param>
        /// <param name="overWriteMode">モード上書き機能</param>
        /// <param name="bankBranchId">支店ID</param>
        /// <param name="accountNumber">口座番号</param>
        /// <param name="accountKind">口座種別</param>
        /// <param name="transferMode">振込区分</param>
        /// <param name="burdenMode">手数料負担</param>
        /// <param name="borderMoney">最低振込金額</param>
        /// <param name="bankAccountId">口座ID</param>
        /// <param name="identificationType">識別区分</param>
        /// <param name="customerCode1">顧客コード1</param>
        /// <param name="customerCode2">顧客コード2</param>
        /// <param name="eDIInformation">EDI情報</param>
        /// <param name="updateTime">更新日時</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Update(object id, object hojoUnionId, object name, object kana, object overWriteMode, object bankBranchId, object accountNumber, object accountKind, object transferMode, object burdenMode, object borderMoney, object bankAccountId, object identificationType, object customerCode1, object customerCode2, object eDIInformation, object updateTime)
        {
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            // Builds the same seventeen parameters as Insert, with the same names, sizes, types
            // and order. UpdateTime is again taken from the argument.
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@HojoUnionId", DbType.Int32, hojoUnionId));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 30, kana));
            paramList.Add(DatabaseFactory.CreateParameter("@OverWriteMode", DbType.Int16, overWriteMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BankBranchId", DbType.Int32, bankBranchId));
            paramList.Add(DatabaseFactory.CreateParameter("@AccountNumber", DbType.StringFixedLength, 8, accountNumber));
            paramList.Add(DatabaseFactory.CreateParameter("@AccountKind", DbType.Int16, accountKind));
            paramList.Add(DatabaseFactory.CreateParameter("@TransferMode", DbType.Int16, transferMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BurdenMode", DbType.Int16, burdenMode));
            paramList.Add(DatabaseFactory.CreateParameter("@BorderMoney", DbType.Currency, borderMoney));
            paramList.Add(DatabaseFactory.CreateParameter("@BankAccountId", DbType.Int32, bankAccountId));
            paramList.Add(DatabaseFactory.CreateParameter("@IdentificationType", DbType.Int16, identificationType));
            paramList.Add(DatabaseFactory.CreateParameter("@CustomerCode1", DbType.StringFixedLength, 10, customerCode1));
            paramList.Add(DatabaseFactory.CreateParameter("@CustomerCode2", DbType.StringFixedLength, 10, customerCode2));
            paramList.Add(DatabaseFactory.CreateParameter("@EDIInformation", DbType.StringFixedLength, 20, eDIInformation));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            // Returns the affected row count, 0 when nothing was changed.
            return ExecuteCommand(this.UpdateCommand, paramList);
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>影響を受けた行数</returns>
        public virtual int Delete(int id)
        {
            // Builds the statement here instead of taking one from the base class.
            var paramList = new System.Collections.Generic.List<IDbDataParameter>();
            paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Targets TableForArea rather than Table. The id is bound as @Id, not joined into the
            // SQL text.
            var sb = new StringBuilder("DELETE FROM " + this.TableForArea
                + " WHERE Id = @Id ");
            // Returns the number of rows removed, 0 when no row has that Id.
            return ExecuteCommand(sb, paramList);
        }
        #endregion

        #endregion
    }
}
