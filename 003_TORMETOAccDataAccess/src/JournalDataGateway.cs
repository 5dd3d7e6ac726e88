/*
 * Reads, inserts, updates and deletes rows of one journal-detail table by passing parameter lists
 * to commands and queries inherited from TableGateway. The class supplies that base with the table
 * name, the full column list and the single key column "Id" through overridden properties. Each
 * public method builds a new list of IDbDataParameter objects, each named "@" plus a column name,
 * then passes it to ExecuteReader or ExecuteCommand and returns that call's result unchanged.
 * Insert and Update take all 36 columns as untyped objects in the order of s_Columns, while Select
 * and Delete need only the Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 仕訳明細データテーブル ゲートウェイ
	/// </summary>
    internal class JournalDataGateway : TableGateway
    {
        /// <summary>接続テーブル名</summary>
        protected override string Table { get { return m_Table; } }
        /// <summary>接続テーブルの全フィールド名</summary>
        protected override string[] Columns { get { return s_Columns; } }

        /// <summary>
        /// Backing value for the Table override. It starts as "JournalData" and is assigned only in
        /// the table-name constructor, so an instance keeps the same table for its whole life.
        /// </summary>
        private string m_Table = "JournalData";
        /// <summary>
        /// Compile-time name that hides the base member of the same name. It is fixed, so it keeps
        /// reading "JournalData" even when an instance was built with another table name, and code
        /// needing the instance's actual table must use Table instead.
        /// </summary>
        public new const string TableName = "JournalData";
        #region コンストラクタ

        #region コンストラクタ(1)(public基底クラスコンストラクタ)
        /// <summary>
        /// public の基底クラスコンストラクタ
        /// </summary> 
        public JournalDataGateway() : base() { }
        #endregion コンストラクタ(1)

        #region コンストラクタ(2)(テーブル名指定)
        /// <summary>
        /// 対応テーブル名指定
        /// </summary>
        /// <param name="table">対応テーブル名</param>
        public JournalDataGateway(string table)
        {
            // A null or empty argument is ignored rather than rejected, so the gateway falls back
            // to the "JournalData" default. For example, new JournalDataGateway("") and new
            // JournalDataGateway() both target "JournalData".
            if (!string.IsNullOrEmpty(table))
            {
                // Any other non-empty string is used as given, with no check that such a table
                // exists or shares this column layout.
                m_Table = table;
            }
        }
        #endregion コンストラクタ(2)

        #endregion コンストラクタ


        /// <summary>キーフィールド名</summary>
        protected override string[] Keys { get { return s_Keys; } }

        /// <summary>
        /// 指定された id のみを選択するデータリーダを取得します。
        /// </summary>
        /// <param name="id">仕訳ID</param>
        /// <returns>Idと一致する値を返すデータリーダ</returns>
        public virtual IDataReader Select(int id)
        {
            // A fresh list per call, so parameters are never shared between calls or instances.
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // "@Id" matches the only entry in s_Keys, which the key-based select query is expected
            // to reference. If Keys ever gains a column, this list would need a matching
            // parameter.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // The caller receives the open reader and is responsible for reading and disposing it.
            // The row filtering comes from SelectByKeysQuery supplied by the base class, not from
            // SQL written here.
            return ExecuteReader(SelectByKeysQuery, parameters);
        }

        /// <summary>
        /// 全てのフィールドを指定した情報で 建(仕訳明細データ)テーブルにデータを挿入します。 
        /// </summary>
		/// <param name="id">仕訳ID</param>
		/// <param name="headerId">仕訳ヘッダーID</param>
		/// <param name="mgrId">管理番号</param>
		/// <param name="number">No.</param>
		/// <param name="drCrMode">借方貸方区分</param>
		/// <param name="dateClass">日付区分</param>
		/// <param name="state">入力区分</param>
		/// <param name="lineNumber">行番号</param>
		/// <param name="taxCalcMode">税計算区分</param>
		/// <param name="buId">部門ID</param>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ID</param>
		/// <param name="shoId">諸口ID</param>
		/// <param name="taxClassId">税区分ID</param>
		/// <param name="taxKmkId">税科目ID</param>
		/// <param name="money">金額</param>
		/// <param name="taxMoney">税金額</param>
		/// <param name="taxOrgMoney">内税額計算用金額</param>
		/// <param name="nonVanishMoney">振分未消込金額</param>
		/// <param name="matchLineNumber">対貸：行No</param>
		/// <param name="matchBuId">対貸：部門</param>
		/// <param name="matchKmkId">対貸：科目ＩＤ</param>
		/// <param name="matchHojoId">対貸：補助科目ＩＤ</param>
		/// <param name="matchShoId">対貸：相手諸口区分ＩＤ</param>
		/// <param name="matchTaxClassId">対貸：税区分ＩＤ</param>
		/// <param name="matchTaxKmkId">対貸：税科目ＩＤ</param>
		/// <param name="matchTaxMoney">対貸：税額</param>
		/// <param name="matchTaxOrgMoney">対貸：税別額</param>
		/// <param name="stamp">タイムスタンプ</param>
		/// <param name="bankTransferState">自動仕訳状態</param>
		/// <param name="lineType">明細行種別</param>
		/// <param name="reserve1">予約フィールド１</param>
		/// <param name="reserve2">予約フィールド２</param>
		/// <param name="reserve3">予約フィールド３</param>
		/// <param name="updateTime">最終更新日</param>
		/// <param name="drCrMatchNumber">貸借対照用管理番号</param>
        /// <returns>作用した行数</returns>
        public virtual int Insert(object id, object headerId, object mgrId, object number, object drCrMode, object dateClass, object state, object lineNumber, object taxCalcMode, object buId, object kmkId, object hojoId, object shoId, object taxClassId, object taxKmkId, object money, object taxMoney, object taxOrgMoney, object nonVanishMoney, object matchLineNumber, object matchBuId, object matchKmkId, object matchHojoId, object matchShoId, object matchTaxClassId, object matchTaxKmkId, object matchTaxMoney, object matchTaxOrgMoney, object stamp, object bankTransferState, object lineType, object reserve1, object reserve2, object reserve3, object updateTime, object drCrMatchNumber)
        {
            // INSERT パラメータ設定
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // Parameters are added in the same order as s_Columns: Id first, DrCrMatchNumber last,
            // 36 in all. A column added to s_Columns needs a matching parameter here and in
            // Update, and a new argument on both signatures.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
            // DrCrMode, State, TaxCalcMode, Stamp, BankTransferState and LineType are declared as
            // Int16, while the other identifier and number columns are Int32. Because every
            // argument is typed object, the compiler does not enforce these widths, so a value
            // such as 40000 for an Int16 column is only met when the parameter is built or the
            // command runs.
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            parameters.Add(DatabaseFactory.CreateParameter("@DateClass", DbType.Int32, dateClass));
            parameters.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
            parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxKmkId", DbType.Int32, taxKmkId));
            // The five amount columns, Money, TaxMoney, TaxOrgMoney, NonVanishMoney and the two
            // Match tax amounts, use DbType.Currency rather than a floating type, so callers
            // should pass decimal amounts.
            parameters.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxOrgMoney", DbType.Currency, taxOrgMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@NonVanishMoney", DbType.Currency, nonVanishMoney));
            // The Match* group repeats the line, department, account, sub-account, ShoId and tax
            // fields of this row for its counterpart line, with the same DbTypes as the row's own
            // fields above.
            parameters.Add(DatabaseFactory.CreateParameter("@MatchLineNumber", DbType.Int32, matchLineNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchBuId", DbType.Int32, matchBuId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchKmkId", DbType.Int32, matchKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchHojoId", DbType.Int32, matchHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchShoId", DbType.Int32, matchShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxClassId", DbType.Int32, matchTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxKmkId", DbType.Int32, matchTaxKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxMoney", DbType.Currency, matchTaxMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxOrgMoney", DbType.Currency, matchTaxOrgMoney));
            // Stamp is sent as an Int16 value like any other column. Nothing here compares it or
            // increments it.
            parameters.Add(DatabaseFactory.CreateParameter("@Stamp", DbType.Int16, stamp));
            parameters.Add(DatabaseFactory.CreateParameter("@BankTransferState", DbType.Int16, bankTransferState));
            parameters.Add(DatabaseFactory.CreateParameter("@LineType", DbType.Int16, lineType));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
            // UpdateTime is written exactly as the caller passes it. This method does not fill in
            // the current time.
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMatchNumber", DbType.Int32, drCrMatchNumber));

            // INSERT 実行
            return ExecuteCommand(InsertCommand, parameters);
        }

        /// <summary>
        /// 全てのフィールドを指定した情報で 建(仕訳明細データ)テーブル レコードを更新します。
        /// </summary>
        /// <param name="id">仕訳ID</param>
		/// <param name="headerId">仕訳ヘッダーID</param>
		/// <param name="mgrId">管理番号</param>
		/// <param name="number">No.</param>
		/// <param name="drCrMode">借方貸方区分</param>
		/// <param name="dateClass">日付区分</param>
		/// <param name="state">入力区分</param>
		/// <param name="lineNumber">行番号</param>
		/// <param name="taxCalcMode">税計算区分</param>
		/// <param name="buId">部門ID</param>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ID</param>
		/// <param name="shoId">諸口ID</param>
		/// <param name="taxClassId">税区分ID</param>
		/// <param name="taxKmkId">税科目ID</param>
		/// <param name="money">金額</param>
		/// <param name="taxMoney">税金額</param>
		/// <param name="taxOrgMoney">内税額計算用金額</param>
		/// <param name="nonVanishMoney">振分未消込金額</param>
		/// <param name="matchLineNumber">対貸：行No</param>
		/// <param name="matchBuId">対貸：部門</param>
		/// <param name="matchKmkId">対貸：科目ＩＤ</param>
		/// <param name="matchHojoId">対貸：補助科目ＩＤ</param>
		/// <param name="matchShoId">対貸：相手諸口区分ＩＤ</param>
		/// <param name="matchTaxClassId">対貸：税区分ＩＤ</param>
		/// <param name="matchTaxKmkId">対貸：税科目ＩＤ</param>
		/// <param name="matchTaxMoney">対貸：税額</param>
		/// <param name="matchTaxOrgMoney">対貸：税別額</param>
		/// <param name="stamp">タイムスタンプ</param>
		/// <param name="bankTransferState">自動仕訳状態</param>
		/// <param name="lineType">明細行種別</param>
		/// <param name="reserve1">予約フィールド１</param>
		/// <param name="reserve2">予約フィールド２</param>
		/// <param name="reserve3">予約フィールド３</param>
		/// <param name="updateTime">最終更新日</param>
		/// <param name="drCrMatchNumber">貸借対照用管理番号</param>
        /// <returns>作用した行数</returns>
        /// <overloads>Update(object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object, object)</overloads>
        public virtual int Update(object id, object headerId, object mgrId, object number, object drCrMode, object dateClass, object state, object lineNumber, object taxCalcMode, object buId, object kmkId, object hojoId, object shoId, object taxClassId, object taxKmkId, object money, object taxMoney, object taxOrgMoney, object nonVanishMoney, object matchLineNumber, object matchBuId, object matchKmkId, object matchHojoId, object matchShoId, object matchTaxClassId, object matchTaxKmkId, object matchTaxMoney, object matchTaxOrgMoney, object stamp, object bankTransferState, object lineType, object reserve1, object reserve2, object reserve3, object updateTime, object drCrMatchNumber)
        {
            // UPDATE パラメータ設定
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // The list is identical to the Insert list, in name, DbType and order, so Id travels
            // with the other columns. Only the command differs, and which column the UPDATE
            // matches on is decided by UpdateCommand in the base class, which also has the key
            // list.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            parameters.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
            parameters.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            parameters.Add(DatabaseFactory.CreateParameter("@Number", DbType.Int32, number));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
            parameters.Add(DatabaseFactory.CreateParameter("@DateClass", DbType.Int32, dateClass));
            parameters.Add(DatabaseFactory.CreateParameter("@State", DbType.Int16, state));
            parameters.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
            parameters.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
            parameters.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxClassId", DbType.Int32, taxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxKmkId", DbType.Int32, taxKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@Money", DbType.Currency, money));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxMoney", DbType.Currency, taxMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@TaxOrgMoney", DbType.Currency, taxOrgMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@NonVanishMoney", DbType.Currency, nonVanishMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchLineNumber", DbType.Int32, matchLineNumber));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchBuId", DbType.Int32, matchBuId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchKmkId", DbType.Int32, matchKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchHojoId", DbType.Int32, matchHojoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchShoId", DbType.Int32, matchShoId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxClassId", DbType.Int32, matchTaxClassId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxKmkId", DbType.Int32, matchTaxKmkId));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxMoney", DbType.Currency, matchTaxMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@MatchTaxOrgMoney", DbType.Currency, matchTaxOrgMoney));
            parameters.Add(DatabaseFactory.CreateParameter("@Stamp", DbType.Int16, stamp));
            parameters.Add(DatabaseFactory.CreateParameter("@BankTransferState", DbType.Int16, bankTransferState));
            parameters.Add(DatabaseFactory.CreateParameter("@LineType", DbType.Int16, lineType));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
            parameters.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
            parameters.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            parameters.Add(DatabaseFactory.CreateParameter("@DrCrMatchNumber", DbType.Int32, drCrMatchNumber));

            // UPDATE 実行
            return ExecuteCommand(UpdateCommand, parameters);
        }

        /// <summary>指定したIDのレコードを削除する</summary>
        /// <param name="id">仕訳ID</param>
        /// <returns>成功：1 失敗:0</returns>
        public virtual int Delete(int id)
        {

            // DELETE パラメータ設定
            List<IDbDataParameter> parameters = new List<IDbDataParameter>();
            // Only the key is bound. The value is an int here, unlike Insert and Update, so a null
            // Id cannot be passed.
            parameters.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // DELETE 実行
            StringBuilder sb = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
            // The DELETE text is built here rather than taken from the base class. It uses
            // TableForArea for the table and the same "@Id" name bound above, and the count of
            // affected rows from ExecuteCommand is returned as is.
            return ExecuteCommand(sb, parameters);
        }

        /// <summary>全フィールド名</summary>
        private static string[] s_Columns = new string[] { "Id", "HeaderId", "MgrId", "Number", "DrCrMode", "DateClass", "State", "LineNumber", "TaxCalcMode", "BuId", "KmkId", "HojoId", "ShoId", "TaxClassId", "TaxKmkId", "Money", "TaxMoney", "TaxOrgMoney", "NonVanishMoney", "MatchLineNumber", "MatchBuId", "MatchKmkId", "MatchHojoId", "MatchShoId", "MatchTaxClassId", "MatchTaxKmkId", "MatchTaxMoney", "MatchTaxOrgMoney", "Stamp", "BankTransferState", "LineType", "Reserve1", "Reserve2", "Reserve3", "UpdateTime", "DrCrMatchNumber" };

        /// <summary>キーフィールド名</summary>
        private static string[] s_Keys = new string[] { "Id" };
    }
}
