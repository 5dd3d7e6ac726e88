/*
 * Gives typed access to a table named UkagaiDesignHeader, unless the constructor supplies another
 * non-empty name, through the Table, Columns and Keys overrides of TableGateway. Its twelve
 * columns hold a name, a printer name, paper size and direction, four blank values, a line count,
 * a deletable flag and an update time. Insert and Update both send all twelve values to the
 * inherited InsertCommand and UpdateCommand, and Select reads one row by Id through
 * SelectByKeysQuery. The two delete methods write their own SQL against TableForArea, one for a
 * single Id and one for every row. Apart from the table name fixed at construction, the class
 * holds no state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Data;

namespace TORMETO.Acc.DataAccess
{
	internal class UkagaiDesignGateway : TableGateway
	{
		/// <summary>
		/// Twelve column names in order. Insert and Update create their parameters in this same
		/// order, with matching @ names.
		/// </summary>
		private static String[] s_Columns = { "Id", "Name", "PrinterName", "PaperSize", "PaperDirection", "BlankTop", "BlankBottom", "BlankLeft", "BlankRight", "LineTotalCount", "Deletable", "UpdateTime" };
		/// <summary>
		/// Default table name, replaced only by a non-empty constructor argument.
		/// </summary>
		private string m_Table = "UkagaiDesignHeader";

		/// <summary>
		/// źéęŤŚÏˇžő·ŠťŚŤéž ăăăăč čžć¸ćĄćĄăă¤ăn
		/// όονρΞκ©νάΗχ¨ Ιβςΐ γΊ€Ϊςν С\ιΌ
		/// Υ\ή€ ϊήΐ ςΐ¬ ΟΏαιΜΗȝHn
		/// </summary>
		protected override String Table
		{
			get
			{
				return m_Table;
			}
		}

		public UkagaiDesignGateway()
		{
		}

		/// <summary>
		/// wačeeuAΌwθ·éRXgN^
		/// </summary>
		/// <param name="table">eeuAΌ</param>
		public UkagaiDesignGateway(string table)
		{
			// A null or empty argument keeps UkagaiDesignHeader as the table name.
			if (!String.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		/// <summary>
		/// vCLXgvpeBźź§ őČμΝοΡęΫ 
		/// </summary>
		protected override String[] Columns
		{
			get
			{
				return s_Columns;
			}
		}

		/// <summary>
		/// vC}L[ρ
		/// </summary>
		protected override String[] Keys
		{
			get
			{
				return s_Keys;
			}
		}

		/// <summary>
		/// Id is the only key column, which matches the single parameter taken by Select and
		/// Delete.
		/// </summary>
		private static String[] s_Keys = { "Id" };

		/// <summary>
		/// źéęŤŚÏˇžș§ŤŚéž XV I
		/// </summary>
		/// <param name="id">ۍîď Ihd</param>
		/// <param name="name">źź§</param>
		/// <param name="printerName">vőăŚ ˇ§Ž</param>
		/// <param name="paperSize">ۍîď ˇ§Ž</param>
		/// <param name="paperDirection">ۍîď όώύ</param>
		/// <param name="blankTop">vőăŚążŚą</param>
		/// <param name="blankBottom">¸áążŚą</param>
		/// <param name="blankLeft">ŒŚążŚą</param>
		/// <param name="blankRight">EŚążŚą</param>
		/// <param name="lineTotalCount">WvđsŚ</param>
		/// <param name="deletable">\źď ŹŹ±Šđə ΰΪΫ </param>
		/// <param name="updateTime">XVśÔ</param>
		public virtual int Update(object id, object name, object printerName, object paperSize, object paperDirection, object blankTop, object blankBottom, object blankLeft, object blankRight, object lineTotalCount, object deletable, object updateTime)
		{
			// Update and Insert build identical twelve-entry parameter lists, so a change to one
			// list belongs in the other too.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Name and PrinterName carry size arguments of 40 and 256, while PaperSize below is
			// passed with -1.
			paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			paramList.Add(DatabaseFactory.CreateParameter("@PrinterName", DbType.String, 256, printerName));
			paramList.Add(DatabaseFactory.CreateParameter("@PaperSize", DbType.String, -1, paperSize));
			// PaperDirection, LineTotalCount and Deletable go as Int16, while the four blank
			// values go as Int32.
			paramList.Add(DatabaseFactory.CreateParameter("@PaperDirection", DbType.Int16, paperDirection));
			paramList.Add(DatabaseFactory.CreateParameter("@BlankTop", DbType.Int32, blankTop));
			paramList.Add(DatabaseFactory.CreateParameter("@BlankBottom", DbType.Int32, blankBottom));
			paramList.Add(DatabaseFactory.CreateParameter("@BlankLeft", DbType.Int32, blankLeft));
			paramList.Add(DatabaseFactory.CreateParameter("@BlankRight", DbType.Int32, blankRight));
			paramList.Add(DatabaseFactory.CreateParameter("@LineTotalCount", DbType.Int16, lineTotalCount));
			paramList.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// Returns what the inherited ExecuteCommand gives for UpdateCommand with these
			// parameters.
			return this.ExecuteCommand(this.UpdateCommand, paramList);
		}

		/// <summary>
		/// źéęŤŚÏˇžș§ŤŚéž ńł[j ercž
		/// </summary>
        /// <param name="id">ۍîď Ihd</param>
        /// <param name="name">źź§</param>
        /// <param name="printerName">vőăŚ ˇ§Ž</param>
        /// <param name="paperSize">ۍîď ˇ§Ž</param>
        /// <param name="paperDirection">ۍîď όώύ</param>
        /// <param name="blankTop">vőăŚążŚą</param>
        /// <param name="blankBottom">¸áążŚą</param>
        /// <param name="blankLeft">ŒŚążŚą</param>
        /// <param name="blankRight">EŚążŚą</param>
        /// <param name="lineTotalCount">WvđsŚ</param>
        /// <param name="deletable">\źď ŹŹ±Šđə ΰΪΫ </param>
        /// <param name="updateTime">XVśÔ</param>
		public virtual int Insert(object id, object name, object printerName, object paperSize, object paperDirection, object blankTop, object blankBottom, object blankLeft, object blankRight, object lineTotalCount, object deletable, object updateTime)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
            paramList.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
            paramList.Add(DatabaseFactory.CreateParameter("@PrinterName", DbType.String, 256, printerName));
            paramList.Add(DatabaseFactory.CreateParameter("@PaperSize", DbType.String, -1, paperSize));
            paramList.Add(DatabaseFactory.CreateParameter("@PaperDirection", DbType.Int16, paperDirection));
            paramList.Add(DatabaseFactory.CreateParameter("@BlankTop", DbType.Int32, blankTop));
            paramList.Add(DatabaseFactory.CreateParameter("@BlankBottom", DbType.Int32, blankBottom));
            paramList.Add(DatabaseFactory.CreateParameter("@BlankLeft", DbType.Int32, blankLeft));
            paramList.Add(DatabaseFactory.CreateParameter("@BlankRight", DbType.Int32, blankRight));
            paramList.Add(DatabaseFactory.CreateParameter("@LineTotalCount", DbType.Int16, lineTotalCount));
            paramList.Add(DatabaseFactory.CreateParameter("@Deletable", DbType.Int16, deletable));
            paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime)); 

			// Same list as Update, sent with InsertCommand instead.
			return this.ExecuteCommand(this.InsertCommand, paramList);
		}

		/// <summary>
		/// źéęŤŚÏˇžș§ŤŚéž Sč« I
		/// </summary>
		public virtual int DeleteAll()
		{
			// The list stays empty because the statement below has no placeholders.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

            // There is no WHERE clause, so every row of the table is removed; on an empty table
            // the statement changes nothing.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea);

			return this.ExecuteCommand(query, paramList);
		}

		/// <summary>
		/// źéęŤŚÏˇžș§ŤŚéž ăźăăŤ Iv Ihd
		/// </summary>
		/// <param name="id">ۍîď Ihd</param>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The reader is handed back unread and unclosed, so the caller owns it and has to
			// dispose of it.
			return this.ExecuteReader(this.SelectByKeysQuery, paramList);
		}
		
		/// <summary>
		/// źéęŤŚÏˇžș§ŤŚéž Iv Ihd
		/// </summary>
		/// <param name="id">ۍîď Ihd</param>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

            // Removes only the row with this Id. The condition is on Id rather than HeaderId, and
            // no statement here touches the UkagaiDesignItem table.
            StringBuilder query = new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE Id = @Id ");

			return this.ExecuteCommand(query, paramList);
		}
    }
}
