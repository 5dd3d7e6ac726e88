/*
 * Reads, inserts, updates and deletes rows of the UkagaiPattern table for the TORMETO accounting
 * data layer, one method per operation, each building a list of typed parameters and handing it to
 * the TableGateway base for execution. The table name, the 47-column list and the single key "Id"
 * are given to the base through the overridden Table, Columns and Keys properties. Select, Insert
 * and Update use query and command text taken from the base, while Delete writes its own DELETE
 * statement. Insert and Update take one argument per column, in the same order as s_Columns, so a
 * change to the table schema means editing both signatures, both parameter lists and s_Columns
 * together.
 */
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
    /// <summary>起案パターン(UkagaiPattern)テーブル用ゲートウェイクラス </summary>
    internal class UkagaiPatternGateway : TableGateway
    {
        /// <summary>使用テーブル名</summary>
        protected override string Table
        {
            // Returns m_Table rather than the TableName constant, so a table name passed to the
            // constructor reaches the base class through this override.
            get { return m_Table; }
        }

        /// <summary>使用テーブル名</summary>
        private string m_Table = "UkagaiPattern";
        /// <summary>
        /// The new modifier hides a TableName member of the base, and this constant always stays
        /// "UkagaiPattern", even when the constructor has redirected the instance to another table
        /// through m_Table.
        /// </summary>
        public new const string TableName = "UkagaiPattern";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UkagaiPatternGateway()
        {
        }

        /// <summary>
        /// コンストラクタ：テーブルを指定する場合
        /// </summary>
        public UkagaiPatternGateway(string table)
        {
            // A null or empty name is ignored and the default stays in place, so new
            // UkagaiPatternGateway("") behaves the same as the parameterless constructor and works
            // on "UkagaiPattern".
            if (!string.IsNullOrEmpty(table))
            {
                // Only this instance field changes; s_Columns and s_Keys are static and shared, so
                // any table named here must have the same 47 columns and the same Id key.
                m_Table = table;
            }
        }

        /// <summary>使用カラム一覧</summary>
        protected override string[] Columns
        {
            // The same static array is returned on every call, so a caller that changes its
            // elements changes the column list for every instance.
            get { return s_Columns; }
        }

        /// <summary>主キー一覧</summary>
        protected override string[] Keys
        {
            // Only one key, Id, is listed, which is why Select and Delete each add just the single
            // @Id parameter.
            get { return s_Keys; }
        }

        #region SELECT文
        /// <summary>
        /// IdフィールドにてUkagaiPatternテーブルを検索し、リーダを取得する。
        /// </summary>
        /// <returns>IDataReader : データ取得結果</returns>
        public virtual IDataReader Select(int id)
        {
            // The parameter list is built fresh on each call, so separate calls never share
            // parameter objects.
            List<IDbDataParameter> p = new List<IDbDataParameter>();
            // The name "@Id" must match the placeholder in the key query built by the base, since
            // the value is bound by name.
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The reader is returned unread and still open, so the caller owns it and must read
            // and dispose of it; a missing Id shows up as a reader with no rows rather than an
            // exception.
            return ExecuteReader(this.SelectByKeysQuery, p);                 
        }

        #endregion

        #region INSERT文

        /// <summary>
        /// UkagaiPatternテーブルに、新規レコードを挿入する。
        /// </summary>
        /// <returns>int: 更新結果件数</returns>
        public virtual int Insert(object id, object code, object name, object kana, object designHeaderId, 
            object createDateFormalName, object createDateName, object createDateInput, object approvalDateFormalName, 
            object approvalDateName, object approvalDateInput, object enforceDateFormalName, object enforceDateName, 
            object enforceDateInput, object dateType, object ukagaiHeadString, object ukagaiHeadBeam, object mgrId, 
            object seal1, object seal2, object seal3, object seal4, object seal5, object seal6, object seal7, 
            object seal8, object matchString1, object matchString2, object remString, object reserveStr1, 
            object reserveStr2, object reserveStr3, object reserveStr4, object reserveStr5, object reserveInt1, 
            object reserveInt2, object reserveInt3, object reserveInt4, object reserveInt5, object reserveMoney1, 
            object reserveMoney2, object reserveMoney3, object reserveMoney4, object reserveMoney5, object updateTime, 
            object groupName, object pages2DesignHeaderId)
        {
            // Every argument is an object, so the caller decides each value, including Id, and the
            // DbType set on each parameter below states the type the database should receive.
            List<IDbDataParameter> p = new List<IDbDataParameter>();
            // One parameter is added per column, in the same order as s_Columns, from @Id through
            // @Pages2DesignHeaderId, 47 in all; a missing or misspelled name leaves a placeholder
            // in InsertCommand without a value.
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // Code is declared as a fixed-length string of size 3, unlike Name, which is a
            // variable-length string of up to 40.
            p.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
            p.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            p.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            p.Add(DatabaseFactory.CreateParameter("@DesignHeaderId", DbType.Int32, designHeaderId));
            p.Add(DatabaseFactory.CreateParameter("@CreateDateFormalName", DbType.String, 10, createDateFormalName));
            p.Add(DatabaseFactory.CreateParameter("@CreateDateName", DbType.String, 4, createDateName));
            // The three date-input fields and DateType are declared as Int16, so each value passed
            // must fit a 16-bit integer.
            p.Add(DatabaseFactory.CreateParameter("@CreateDateInput", DbType.Int16, createDateInput));
            p.Add(DatabaseFactory.CreateParameter("@ApprovalDateFormalName", DbType.String, 10, approvalDateFormalName));
            p.Add(DatabaseFactory.CreateParameter("@ApprovalDateName", DbType.String, 4, approvalDateName));
            p.Add(DatabaseFactory.CreateParameter("@ApprovalDateInput", DbType.Int16, approvalDateInput));
            p.Add(DatabaseFactory.CreateParameter("@EnforceDateFormalName", DbType.String, 10, enforceDateFormalName));
            p.Add(DatabaseFactory.CreateParameter("@EnforceDateName", DbType.String, 4, enforceDateName));
            p.Add(DatabaseFactory.CreateParameter("@EnforceDateInput", DbType.Int16, enforceDateInput));
            p.Add(DatabaseFactory.CreateParameter("@DateType", DbType.Int16, dateType));
            // UkagaiHeadString is the only fixed-length string besides Code, with a size of 20.
            p.Add(DatabaseFactory.CreateParameter("@UkagaiHeadString", DbType.StringFixedLength, 20, ukagaiHeadString));
            p.Add(DatabaseFactory.CreateParameter("@UkagaiHeadBeam", DbType.Int16, ukagaiHeadBeam));
            p.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            // Seal1 through Seal8 share the same type and size of 10, so they all follow one
            // pattern.
            p.Add(DatabaseFactory.CreateParameter("@Seal1", DbType.String, 10, seal1));
            p.Add(DatabaseFactory.CreateParameter("@Seal2", DbType.String, 10, seal2));
            p.Add(DatabaseFactory.CreateParameter("@Seal3", DbType.String, 10, seal3));
            p.Add(DatabaseFactory.CreateParameter("@Seal4", DbType.String, 10, seal4));
            p.Add(DatabaseFactory.CreateParameter("@Seal5", DbType.String, 10, seal5));
            p.Add(DatabaseFactory.CreateParameter("@Seal6", DbType.String, 10, seal6));
            p.Add(DatabaseFactory.CreateParameter("@Seal7", DbType.String, 10, seal7));
            p.Add(DatabaseFactory.CreateParameter("@Seal8", DbType.String, 10, seal8));
            p.Add(DatabaseFactory.CreateParameter("@MatchString1", DbType.String, 60, matchString1));
            p.Add(DatabaseFactory.CreateParameter("@MatchString2", DbType.String, 60, matchString2));
            p.Add(DatabaseFactory.CreateParameter("@RemString", DbType.String, 110, remString));
            // The five ReserveStr fields share size 128, the five ReserveInt fields share Int32
            // and the five ReserveMoney fields share Currency.
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5));
            // UpdateTime is supplied by the caller like every other column; nothing in this method
            // sets it.
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            p.Add(DatabaseFactory.CreateParameter("@GroupName", DbType.String, 20, groupName));
            p.Add(DatabaseFactory.CreateParameter("@Pages2DesignHeaderId", DbType.Int32, pages2DesignHeaderId));
            // The returned count is whatever ExecuteCommand reports for InsertCommand, described
            // as the number of affected rows.
            return ExecuteCommand(this.InsertCommand, p);
        }
        #endregion

        #region UPDATE文
        /// <summary>
        /// UkagaiPatternテーブルの指定したキーのレコードを更新する。
        /// </summary>
        /// <returns>int: 更新結果件数</returns>
        public virtual int Update(object id, object code, object name, object kana, object designHeaderId, 
            object createDateFormalName, object createDateName, object createDateInput, object approvalDateFormalName, 
            object approvalDateName, object approvalDateInput, object enforceDateFormalName, object enforceDateName, 
            object enforceDateInput, object dateType, object ukagaiHeadString, object ukagaiHeadBeam, object mgrId, 
            object seal1, object seal2, object seal3, object seal4, object seal5, object seal6, object seal7, 
            object seal8, object matchString1, object matchString2, object remString, object reserveStr1, 
            object reserveStr2, object reserveStr3, object reserveStr4, object reserveStr5, object reserveInt1, 
            object reserveInt2, object reserveInt3, object reserveInt4, object reserveInt5, object reserveMoney1, 
            object reserveMoney2, object reserveMoney3, object reserveMoney4, object reserveMoney5, object updateTime, 
            object groupName, object pages2DesignHeaderId)
        {
            // Update declares the same 47 parameters with the same names, types and sizes as
            // Insert, so a column change has to be made in both places in the same way.
            List<IDbDataParameter> p = new List<IDbDataParameter>();
            // Id is the key column listed in s_Keys and identifies which record is changed; every
            // other argument is written as the new value of its column.
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            p.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
            p.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            p.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 5, kana));
            p.Add(DatabaseFactory.CreateParameter("@DesignHeaderId", DbType.Int32, designHeaderId));
            p.Add(DatabaseFactory.CreateParameter("@CreateDateFormalName", DbType.String, 10, createDateFormalName));
            p.Add(DatabaseFactory.CreateParameter("@CreateDateName", DbType.String, 4, createDateName));
            // As in Insert, the date-input fields and DateType are Int16, while the name fields
            // beside them are strings of size 10 and 4.
            p.Add(DatabaseFactory.CreateParameter("@CreateDateInput", DbType.Int16, createDateInput));
            p.Add(DatabaseFactory.CreateParameter("@ApprovalDateFormalName", DbType.String, 10, approvalDateFormalName));
            p.Add(DatabaseFactory.CreateParameter("@ApprovalDateName", DbType.String, 4, approvalDateName));
            p.Add(DatabaseFactory.CreateParameter("@ApprovalDateInput", DbType.Int16, approvalDateInput));
            p.Add(DatabaseFactory.CreateParameter("@EnforceDateFormalName", DbType.String, 10, enforceDateFormalName));
            p.Add(DatabaseFactory.CreateParameter("@EnforceDateName", DbType.String, 4, enforceDateName));
            p.Add(DatabaseFactory.CreateParameter("@EnforceDateInput", DbType.Int16, enforceDateInput));
            p.Add(DatabaseFactory.CreateParameter("@DateType", DbType.Int16, dateType));
            p.Add(DatabaseFactory.CreateParameter("@UkagaiHeadString", DbType.StringFixedLength, 20, ukagaiHeadString));
            p.Add(DatabaseFactory.CreateParameter("@UkagaiHeadBeam", DbType.Int16, ukagaiHeadBeam));
            p.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
            // Seal1 through Seal8 are bound with the same size of 10 used by Insert.
            p.Add(DatabaseFactory.CreateParameter("@Seal1", DbType.String, 10, seal1));
            p.Add(DatabaseFactory.CreateParameter("@Seal2", DbType.String, 10, seal2));
            p.Add(DatabaseFactory.CreateParameter("@Seal3", DbType.String, 10, seal3));
            p.Add(DatabaseFactory.CreateParameter("@Seal4", DbType.String, 10, seal4));
            p.Add(DatabaseFactory.CreateParameter("@Seal5", DbType.String, 10, seal5));
            p.Add(DatabaseFactory.CreateParameter("@Seal6", DbType.String, 10, seal6));
            p.Add(DatabaseFactory.CreateParameter("@Seal7", DbType.String, 10, seal7));
            p.Add(DatabaseFactory.CreateParameter("@Seal8", DbType.String, 10, seal8));
            p.Add(DatabaseFactory.CreateParameter("@MatchString1", DbType.String, 60, matchString1));
            p.Add(DatabaseFactory.CreateParameter("@MatchString2", DbType.String, 60, matchString2));
            p.Add(DatabaseFactory.CreateParameter("@RemString", DbType.String, 110, remString));
            // The reserve string, integer and currency groups keep the same sizes and types as in
            // Insert, so a value accepted by one method is accepted by the other.
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr1", DbType.String, 128, reserveStr1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr2", DbType.String, 128, reserveStr2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr3", DbType.String, 128, reserveStr3));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr4", DbType.String, 128, reserveStr4));
            p.Add(DatabaseFactory.CreateParameter("@ReserveStr5", DbType.String, 128, reserveStr5));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt1", DbType.Int32, reserveInt1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt2", DbType.Int32, reserveInt2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt3", DbType.Int32, reserveInt3));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt4", DbType.Int32, reserveInt4));
            p.Add(DatabaseFactory.CreateParameter("@ReserveInt5", DbType.Int32, reserveInt5));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney1", DbType.Currency, reserveMoney1));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney2", DbType.Currency, reserveMoney2));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney3", DbType.Currency, reserveMoney3));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney4", DbType.Currency, reserveMoney4));
            p.Add(DatabaseFactory.CreateParameter("@ReserveMoney5", DbType.Currency, reserveMoney5));
            // UpdateTime is bound from the caller's value here as well, so the stored time is only
            // as current as what the caller passes.
            p.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));
            p.Add(DatabaseFactory.CreateParameter("@GroupName", DbType.String, 20, groupName));
            p.Add(DatabaseFactory.CreateParameter("@Pages2DesignHeaderId", DbType.Int32, pages2DesignHeaderId));
            // The count comes from ExecuteCommand and is described as the number of updated
            // records, so a caller can read 0 to mean that no row had the given Id.
            return ExecuteCommand(this.UpdateCommand, p);
        }

        #endregion

        #region DELETE文

        /// <summary>
        /// 起案パターン(UkagaiPattern)テーブルに、指定したキーを持つUkagaiPatternレコードを削除する。
        /// </summary>
        /// <returns>int: 操作件数</returns>
        public virtual int Delete(int id)
        {
            // Id is the only parameter needed, matching the single entry in s_Keys.
            List<IDbDataParameter> p = new List<IDbDataParameter>();
            p.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            // The statement is built here from TableForArea rather than taken from the base; only
            // the table name is joined into the text, and the id value is passed through the @Id
            // parameter.
            StringBuilder q = new StringBuilder("DELETE FROM " + TableForArea +" WHERE Id = @Id ");
            // The result is the count of deleted rows reported by ExecuteCommand, which is 0 when
            // no row has that Id and at most 1 when Id is unique.
            return ExecuteCommand(q, p);
        }
        #endregion


        #region 属性定義

        /// <summary>使用カラム一覧</summary>
        private static string[] s_Columns = 
        {
            "Id", "Code", "Name", "Kana", "DesignHeaderId", "CreateDateFormalName", "CreateDateName", 
                "CreateDateInput", "ApprovalDateFormalName", "ApprovalDateName", "ApprovalDateInput", 
                "EnforceDateFormalName", "EnforceDateName", "EnforceDateInput", "DateType", "UkagaiHeadString", 
                "UkagaiHeadBeam", "MgrId", "Seal1", "Seal2", "Seal3", "Seal4", "Seal5", "Seal6", "Seal7", 
                "Seal8", "MatchString1", "MatchString2", "RemString", "ReserveStr1", "ReserveStr2", "ReserveStr3", 
                "ReserveStr4", "ReserveStr5", "ReserveInt1", "ReserveInt2", "ReserveInt3", "ReserveInt4", 
                "ReserveInt5", "ReserveMoney1", "ReserveMoney2", "ReserveMoney3", "ReserveMoney4", "ReserveMoney5", 
                "UpdateTime", "GroupName", "Pages2DesignHeaderId"
        };


        /// <summary>主キー一覧</summary>
        private static string[] s_Keys = 
        {
            "Id"
        };
        #endregion

    }
}
