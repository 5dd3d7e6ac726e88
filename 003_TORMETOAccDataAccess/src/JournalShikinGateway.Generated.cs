/*
 * Exposes the "JournalShikin" table, or a table named at construction, through TableGateway, with
 * 42 columns and Id as the sole key. The column and key arrays reach the base through overridden
 * properties. Select, Insert and Update bind parameters named "@" plus each column and hand them
 * to a base execute helper with a query or command from the base. Delete writes its own statement
 * against TableForArea. Insert and Update take one argument per column in the same order as
 * s_Columns, so those three lists have to change together.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	///-----------------------------------------------------------------------
	/// <summary>
	///     JournalShikin(仕訳ヘッダ情報（資金伝票モード）)テーブルを操作するクラス（自動生成）
	///     <para>
	///         「JournalShikin」に対するデータアクセスレイヤ。<br />
	///         テーブルの全カラムに対して、個々の処理に必要なカラム数分の
	///         メソッドと、メソッド毎にCommandを保持する。<br />
	/// 		Select / Insert / Update / Delete 処理用の SQL 文は、
	///         TableGateway 基底クラスにより自動生成されます。<br />
	///         Comment: 仕訳ヘッダ情報（資金伝票モード）
	///     </para>
	/// </summary>
	///-----------------------------------------------------------------------
	internal class JournalShikinGateway : TableGateway
	{
		#region Fields
		/// <summary>
		/// Forty-two columns, thirty of them in ten triples ending KmkId, CyuId and ShoId.
		/// ShikinReplaceClass comes before the first three triples, and CfReplaceClass comes before
		/// the remaining seven. Id, HeaderId, DrCrMode and LineNumber open the list, and ShomiId,
		/// KikinId, SubKikinId, two mode columns and UpdateTime close it.
		/// </summary>
		private static string[] s_Columns = new string[42]
		{
			"Id", "HeaderId", "DrCrMode", "LineNumber", "ShikinReplaceClass", "ShikinKmkId",
			"ShikinCyuId", "ShikinShoId", "MatchShikinKmkId", "MatchShikinCyuId", "MatchShikinShoId", "TaxShikinKmkId",
			"TaxShikinCyuId", "TaxShikinShoId", "CfReplaceClass", "CfDirectKmkId", "CfDirectCyuId", "CfDirectShoId",
			"MatchCfDirectKmkId", "MatchCfDirectCyuId", "MatchCfDirectShoId", "CfDirectTaxKmkId", "CfDirectTaxCyuId", "CfDirectTaxShoId",
			"CfIndirectKmkId", "CfIndirectCyuId", "CfIndirectShoId", "MatchCfIndirectKmkId", "MatchCfIndirectCyuId", "MatchCfIndirectShoId",
			"CfIndirectTaxKmkId", "CfIndirectTaxCyuId", "CfIndirectTaxShoId", "CfAdjustmentKmkId", "CfAdjustmentCyuId", "CfAdjustmentShoId",
			"ShomiId", "KikinId", "SubKikinId", "CfPLTradeMode", "CfAutoCalcTaxMode", "UpdateTime" };

		/// <summary>
		/// Id is the only key column. Select and Delete therefore need one integer, while Update
		/// still receives all 42 values.
		/// </summary>
		private static string[] s_Keys = new string[1]
		{
			"Id" };

		/// <summary>
		/// This default table name is replaced only when a non-empty string is given to the second
		/// constructor.
		/// </summary>
		private string m_Table = "JournalShikin";
		#endregion
		
		#region Constructors
		public JournalShikinGateway()
		{
		}
		
		public JournalShikinGateway(string table)
		{
			// A null or empty name leaves "JournalShikin" in place, so passing "" is the same as
			// using the parameterless constructor.
			if (!String.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// アクセスするテーブル名
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>
		/// テーブルのカラム一覧
		/// </summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>
		/// テーブルのキーとなるカラム一覧
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}

		#endregion


		/// <summary>
		/// Id 指定による読み込みを行う。
		/// </summary>
		public virtual IDataReader Select(Int32 id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			
			// Only @Id is bound, the single key named in s_Keys.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}
		/// <summary>
		/// レコードの追加を行う。
		/// </summary>
		public virtual Int32 Insert(object id, object headerId, object drCrMode, object lineNumber, object shikinReplaceClass, object shikinKmkId, object shikinCyuId, object shikinShoId, object matchShikinKmkId, object matchShikinCyuId, object matchShikinShoId, object taxShikinKmkId, object taxShikinCyuId, object taxShikinShoId, object cfReplaceClass, object cfDirectKmkId, object cfDirectCyuId, object cfDirectShoId, object matchCfDirectKmkId, object matchCfDirectCyuId, object matchCfDirectShoId, object cfDirectTaxKmkId, object cfDirectTaxCyuId, object cfDirectTaxShoId, object cfIndirectKmkId, object cfIndirectCyuId, object cfIndirectShoId, object matchCfIndirectKmkId, object matchCfIndirectCyuId, object matchCfIndirectShoId, object cfIndirectTaxKmkId, object cfIndirectTaxCyuId, object cfIndirectTaxShoId, object cfAdjustmentKmkId, object cfAdjustmentCyuId, object cfAdjustmentShoId, object shomiId, object kikinId, object subKikinId, object cfPLTradeMode, object cfAutoCalcTaxMode, object updateTime)
		{
			// Every argument is typed object so each column can take any value. The DbType on each
			// line decides how it is sent, and the lines follow the order of s_Columns.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			// DrCrMode is one of five columns bound as Int16. The others are ShikinReplaceClass,
			// CfReplaceClass, CfPLTradeMode and CfAutoCalcTaxMode. LineNumber and every Id column
			// are Int32.
			paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinReplaceClass", DbType.Int16, shikinReplaceClass));
			// The three Shikin, MatchShikin and TaxShikin triples run from here to TaxShikinShoId.
			// That makes nine Int32 values in s_Columns order.
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinKmkId", DbType.Int32, shikinKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinCyuId", DbType.Int32, shikinCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinShoId", DbType.Int32, shikinShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShikinKmkId", DbType.Int32, matchShikinKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShikinCyuId", DbType.Int32, matchShikinCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShikinShoId", DbType.Int32, matchShikinShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxShikinKmkId", DbType.Int32, taxShikinKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxShikinCyuId", DbType.Int32, taxShikinCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxShikinShoId", DbType.Int32, taxShikinShoId));
			// CfReplaceClass is Int16 and sits between the first three triples and the seven that
			// follow.
			paramList.Add(DatabaseFactory.CreateParameter("@CfReplaceClass", DbType.Int16, cfReplaceClass));
			// Seven Int32 triples follow, in this order: CfDirect, MatchCfDirect, CfDirectTax,
			// CfIndirect, MatchCfIndirect, CfIndirectTax and CfAdjustment. Each triple binds
			// KmkId, then CyuId, then ShoId.
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectKmkId", DbType.Int32, cfDirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectCyuId", DbType.Int32, cfDirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectShoId", DbType.Int32, cfDirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfDirectKmkId", DbType.Int32, matchCfDirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfDirectCyuId", DbType.Int32, matchCfDirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfDirectShoId", DbType.Int32, matchCfDirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectTaxKmkId", DbType.Int32, cfDirectTaxKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectTaxCyuId", DbType.Int32, cfDirectTaxCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectTaxShoId", DbType.Int32, cfDirectTaxShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectKmkId", DbType.Int32, cfIndirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectCyuId", DbType.Int32, cfIndirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectShoId", DbType.Int32, cfIndirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfIndirectKmkId", DbType.Int32, matchCfIndirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfIndirectCyuId", DbType.Int32, matchCfIndirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfIndirectShoId", DbType.Int32, matchCfIndirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectTaxKmkId", DbType.Int32, cfIndirectTaxKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectTaxCyuId", DbType.Int32, cfIndirectTaxCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectTaxShoId", DbType.Int32, cfIndirectTaxShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAdjustmentKmkId", DbType.Int32, cfAdjustmentKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAdjustmentCyuId", DbType.Int32, cfAdjustmentCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAdjustmentShoId", DbType.Int32, cfAdjustmentShoId));
			// ShomiId, KikinId and SubKikinId are plain Int32 values outside the triple pattern.
			paramList.Add(DatabaseFactory.CreateParameter("@ShomiId", DbType.Int32, shomiId));
			paramList.Add(DatabaseFactory.CreateParameter("@KikinId", DbType.Int32, kikinId));
			paramList.Add(DatabaseFactory.CreateParameter("@SubKikinId", DbType.Int32, subKikinId));
			// The two mode columns are Int16, like the other mode and class columns above.
			paramList.Add(DatabaseFactory.CreateParameter("@CfPLTradeMode", DbType.Int16, cfPLTradeMode));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAutoCalcTaxMode", DbType.Int16, cfAutoCalcTaxMode));
			// UpdateTime is taken from the caller and bound as DateTime, because this method does
			// not set it itself.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// The base insert command runs with all 42 parameters. A parameter left out of this
			// list would leave its placeholder without a value.
			return ExecuteCommand(InsertCommand, paramList);
		}
		/// <summary>
		/// レコードの更新を行う。
		/// </summary>
		public virtual Int32 Update(object id, object headerId, object drCrMode, object lineNumber, object shikinReplaceClass, object shikinKmkId, object shikinCyuId, object shikinShoId, object matchShikinKmkId, object matchShikinCyuId, object matchShikinShoId, object taxShikinKmkId, object taxShikinCyuId, object taxShikinShoId, object cfReplaceClass, object cfDirectKmkId, object cfDirectCyuId, object cfDirectShoId, object matchCfDirectKmkId, object matchCfDirectCyuId, object matchCfDirectShoId, object cfDirectTaxKmkId, object cfDirectTaxCyuId, object cfDirectTaxShoId, object cfIndirectKmkId, object cfIndirectCyuId, object cfIndirectShoId, object matchCfIndirectKmkId, object matchCfIndirectCyuId, object matchCfIndirectShoId, object cfIndirectTaxKmkId, object cfIndirectTaxCyuId, object cfIndirectTaxShoId, object cfAdjustmentKmkId, object cfAdjustmentCyuId, object cfAdjustmentShoId, object shomiId, object kikinId, object subKikinId, object cfPLTradeMode, object cfAutoCalcTaxMode, object updateTime)
		{
			// Update binds exactly the same 42 parameters with the same types as Insert. A change
			// to one method's list needs the same change in the other and in s_Columns.
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Id is bound here as an ordinary parameter like the other 41.
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			paramList.Add(DatabaseFactory.CreateParameter("@HeaderId", DbType.Int32, headerId));
			// The Int16 columns keep the same positions and types as in Insert: DrCrMode here,
			// then ShikinReplaceClass, CfReplaceClass and the two mode columns further down.
			paramList.Add(DatabaseFactory.CreateParameter("@DrCrMode", DbType.Int16, drCrMode));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinReplaceClass", DbType.Int16, shikinReplaceClass));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinKmkId", DbType.Int32, shikinKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinCyuId", DbType.Int32, shikinCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@ShikinShoId", DbType.Int32, shikinShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShikinKmkId", DbType.Int32, matchShikinKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShikinCyuId", DbType.Int32, matchShikinCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchShikinShoId", DbType.Int32, matchShikinShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxShikinKmkId", DbType.Int32, taxShikinKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxShikinCyuId", DbType.Int32, taxShikinCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@TaxShikinShoId", DbType.Int32, taxShikinShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfReplaceClass", DbType.Int16, cfReplaceClass));
			// The seven Int32 triples again follow the order of s_Columns.
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectKmkId", DbType.Int32, cfDirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectCyuId", DbType.Int32, cfDirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectShoId", DbType.Int32, cfDirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfDirectKmkId", DbType.Int32, matchCfDirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfDirectCyuId", DbType.Int32, matchCfDirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfDirectShoId", DbType.Int32, matchCfDirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectTaxKmkId", DbType.Int32, cfDirectTaxKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectTaxCyuId", DbType.Int32, cfDirectTaxCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfDirectTaxShoId", DbType.Int32, cfDirectTaxShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectKmkId", DbType.Int32, cfIndirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectCyuId", DbType.Int32, cfIndirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectShoId", DbType.Int32, cfIndirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfIndirectKmkId", DbType.Int32, matchCfIndirectKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfIndirectCyuId", DbType.Int32, matchCfIndirectCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@MatchCfIndirectShoId", DbType.Int32, matchCfIndirectShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectTaxKmkId", DbType.Int32, cfIndirectTaxKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectTaxCyuId", DbType.Int32, cfIndirectTaxCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfIndirectTaxShoId", DbType.Int32, cfIndirectTaxShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAdjustmentKmkId", DbType.Int32, cfAdjustmentKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAdjustmentCyuId", DbType.Int32, cfAdjustmentCyuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAdjustmentShoId", DbType.Int32, cfAdjustmentShoId));
			// These three ids fall outside the triples, exactly as in Insert.
			paramList.Add(DatabaseFactory.CreateParameter("@ShomiId", DbType.Int32, shomiId));
			paramList.Add(DatabaseFactory.CreateParameter("@KikinId", DbType.Int32, kikinId));
			paramList.Add(DatabaseFactory.CreateParameter("@SubKikinId", DbType.Int32, subKikinId));
			paramList.Add(DatabaseFactory.CreateParameter("@CfPLTradeMode", DbType.Int16, cfPLTradeMode));
			paramList.Add(DatabaseFactory.CreateParameter("@CfAutoCalcTaxMode", DbType.Int16, cfAutoCalcTaxMode));
			// UpdateTime is again the caller's value, bound as DateTime, and is not refreshed
			// here.
			paramList.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// Only the command differs from Insert: UpdateCommand instead of InsertCommand.
			return ExecuteCommand(UpdateCommand, paramList);
		}
		/// <summary>
		/// Id 指定によるレコードの削除を行う。
		/// </summary>
		public virtual Int32 Delete(Int32 id)
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			paramList.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Delete composes its own statement against TableForArea rather than the Table
			// property, and filters on @Id alone.
			StringBuilder query = new StringBuilder("DELETE FROM " + TableForArea + " WHERE Id = @Id ");
			return ExecuteCommand(query, paramList);
		}

	}
}
