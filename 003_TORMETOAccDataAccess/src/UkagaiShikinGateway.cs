/*
 * Gateway for one table of journal-side detail rows, keyed by Id and grouped by HeaderId. It hands
 * the TableGateway base its table name, column list and key list, and each public method only
 * builds the parameter list and passes it, with a query or command taken from the base, to
 * ExecuteReader or ExecuteCommand. Select reads one row by Id, Insert and Update send the full
 * twelve-column set, and Delete removes rows by HeaderId.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// 受払台帳(受払残高表示用[仕訳])ゲートウェイクラス
	/// </summary>
	/// <remarks>
	/// <br>Note        : 受払台帳(受払残高表示用[仕訳])ゲートウェイクラスです。			</br>
	/// </remarks>
	internal class UkagaiShikinGateway : TableGateway
	{
		#region ■ コンストラクタ

		/// <summary>
		/// カスタマイズ用者ゲートウェイクラスのコンストラクタを初期化します。
		/// </summary>
		public UkagaiShikinGateway()
		{
		}

		/// <summary>
		/// カスタマイズ用ゲートウェイ制御部のコンストラクタを初期化します。
		/// </summary>
		/// <param name="table">テーブル名</param>
		public UkagaiShikinGateway(string table)
		{
			// A null or empty name keeps the default from the field initializer, which has already
			// run before this body executes.
			if ( !string.IsNullOrEmpty(table))
			{
				this.m_Table = table;
			}
		}

		/// <summary>
		/// Both constructors start from this value, so the parameterless one always targets
		/// "UkagaiShikin".
		/// </summary>
		private string m_Table = "UkagaiShikin";

		#endregion

		#region ■ プロパティ

		/// <summary>
		/// Insert and Update add one parameter named "@" plus each of these names, so adding,
		/// removing or renaming a column here needs the same change in both methods.
		/// </summary>
		private static readonly string[] s_Columns =  new string[]
		{
			"Id" ,
			"HeaderId" ,
			"DrCrMode" ,
			"LineNumber" ,
			"ShikinReplaceClass" ,
			"ShikinKmkId" ,
			"ShikinCyuId" ,
			"ShikinShoId" ,
			"TaxShikinKmkId" ,
			"TaxShikinCyuId" ,
			"TaxShikinShoId" ,
			"UpdateTime"
		};

		private static readonly string[] s_Keys = new string[]
		{
			"Id" 
		};

		/// <summary>
		/// テーブル名プロパティ
		/// </summary>
		protected override string Table
		{
			get { return this.m_Table; }
		}

		/// <summary>
		/// カラム名一覧プロパティ
		/// </summary>
		protected override string[] Columns
		{
			// The same static array is returned to every instance, so changing its contents would
			// affect all gateways.
			get { return s_Columns; }
		}

		/// <summary>
		/// キー一覧プロパティ
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}

		#endregion

		#region ■ データベース接続メソッド

		#region [検索メソッド]

		/// <summary>
		/// 指定IDのレコードを返す
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns>受払台帳(受払残高表示用[仕訳])データリーダー</returns>
		public virtual IDataReader Select( int id )
		{
			List<IDbDataParameter> paras = new List<IDbDataParameter>();
			// The parameter name must match the "@" plus key name that the key-based query uses.
			paras.Add( DatabaseFactory.CreateParameter( "@Id" , DbType.Int32 , id));
			return this.ExecuteReader( this.SelectByKeysQuery , paras );
		}

		#endregion

		#region [更新・挿入メソッド]

		/// <summary>
		/// 受払台帳(受払残高表示用[仕訳])のレコードを DataBase に登録します。
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="headerId">Header Id</param>
		/// <param name="drCrMode">借貸区分</param>
		/// <param name="lineNumber">行番号</param>
		/// <param name="shikinReplaceClass">仕訳金額振替区分</param>
		/// <param name="shikinKmkId">仕訳金管理品目内部コード</param>
		/// <param name="shikinCyuId">仕訳金管理中分類内部コード</param>
		/// <param name="shikinShoId">仕訳金管理小分類内部コード</param>
		/// <param name="taxShikinKmkId">仕訳消費税金額管理品目内部コード</param>
		/// <param name="taxShikinCyuId">仕訳消費税金額管理中分類内部コード</param>
		/// <param name="taxShikinShoId">仕訳消費税金額管理小分類内部コード</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理件数</returns>
		public virtual int Insert
		(
			object id,
			object headerId,
			object drCrMode,
			object lineNumber,
			object shikinReplaceClass,
			object shikinKmkId,
			object shikinCyuId,
			object shikinShoId,
			object taxShikinKmkId,
			object taxShikinCyuId,
			object taxShikinShoId,
			object updateTime
		)
		{

			List<IDbDataParameter> paras = new List<IDbDataParameter>();
			// Values arrive as object and are passed on unconverted; the DbType fixes the declared
			// type, with DrCrMode and ShikinReplaceClass as Int16, UpdateTime as DateTime and
			// every other column as Int32.
			paras.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32,id));
			paras.Add(DatabaseFactory.CreateParameter("@HeaderId",DbType.Int32,headerId));
			paras.Add(DatabaseFactory.CreateParameter("@DrCrMode",DbType.Int16,drCrMode));
			paras.Add(DatabaseFactory.CreateParameter("@LineNumber",DbType.Int32,lineNumber));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinReplaceClass",DbType.Int16,shikinReplaceClass));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinKmkId",DbType.Int32,shikinKmkId));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinCyuId",DbType.Int32,shikinCyuId));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinShoId",DbType.Int32,shikinShoId));
			paras.Add(DatabaseFactory.CreateParameter("@TaxShikinKmkId",DbType.Int32,taxShikinKmkId));
			paras.Add(DatabaseFactory.CreateParameter("@TaxShikinCyuId",DbType.Int32,taxShikinCyuId));
			paras.Add(DatabaseFactory.CreateParameter("@TaxShikinShoId",DbType.Int32,taxShikinShoId));
			paras.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime,updateTime));

			// Returns the affected-row count reported by ExecuteCommand.
			return this.ExecuteCommand(InsertCommand,paras);

		}


		/// <summary>
		/// 受払台帳(受払残高表示用[仕訳])のレコードを DataBase で更新します。
		/// </summary>
		/// <param name="id">Id</param>
		/// <param name="headerId">Header Id</param>
		/// <param name="drCrMode">借貸区分</param>
		/// <param name="lineNumber">行番号</param>
		/// <param name="shikinReplaceClass">仕訳金額振替区分</param>
		/// <param name="shikinKmkId">仕訳金管理品目内部コード</param>
		/// <param name="shikinCyuId">仕訳金管理中分類内部コード</param>
		/// <param name="shikinShoId">仕訳金管理小分類内部コード</param>
		/// <param name="taxShikinKmkId">仕訳消費税金額管理品目内部コード</param>
		/// <param name="taxShikinCyuId">仕訳消費税金額管理中分類内部コード</param>
		/// <param name="taxShikinShoId">仕訳消費税金額管理小分類内部コード</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>処理件数</returns>
		public virtual int Update
		(
			object id,
			object headerId,
			object drCrMode,
			object lineNumber,
			object shikinReplaceClass,
			object shikinKmkId,
			object shikinCyuId,
			object shikinShoId,
			object taxShikinKmkId,
			object taxShikinCyuId,
			object taxShikinShoId,
			object updateTime
		)
		{

			List<IDbDataParameter> paras = new List<IDbDataParameter>();
			// Update sends the same twelve parameters as Insert, including @Id, which is the
			// table's only key.
			paras.Add(DatabaseFactory.CreateParameter("@Id",DbType.Int32,id));
			paras.Add(DatabaseFactory.CreateParameter("@HeaderId",DbType.Int32,headerId));
			paras.Add(DatabaseFactory.CreateParameter("@DrCrMode",DbType.Int16,drCrMode));
			paras.Add(DatabaseFactory.CreateParameter("@LineNumber",DbType.Int32,lineNumber));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinReplaceClass",DbType.Int16,shikinReplaceClass));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinKmkId",DbType.Int32,shikinKmkId));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinCyuId",DbType.Int32,shikinCyuId));
			paras.Add(DatabaseFactory.CreateParameter("@ShikinShoId",DbType.Int32,shikinShoId));
			paras.Add(DatabaseFactory.CreateParameter("@TaxShikinKmkId",DbType.Int32,taxShikinKmkId));
			paras.Add(DatabaseFactory.CreateParameter("@TaxShikinCyuId",DbType.Int32,taxShikinCyuId));
			paras.Add(DatabaseFactory.CreateParameter("@TaxShikinShoId",DbType.Int32,taxShikinShoId));
			paras.Add(DatabaseFactory.CreateParameter("@UpdateTime",DbType.DateTime,updateTime));

			// A count of zero means the update touched no rows.
			return this.ExecuteCommand(UpdateCommand,paras);
		}


		#endregion

		#region [削除メソッド]

		/// <summary>
		/// 受払台帳(受払残高表示用[仕訳])ゲートウェイ制御部・Deleteメソッド
		/// </summary>
		/// <param name="headerId">ヘッダID</param>
		/// <returns>処理件数</returns>
		public virtual int Delete(int headerId)
		{

			List<IDbDataParameter> paras = new List<IDbDataParameter>();
			// Unlike the other methods, this parameter is created without a DbType.
			paras.Add(DatabaseFactory.CreateParameter("@HeaderId",headerId ));

			// SQLクエリ文取得
			StringBuilder query = new StringBuilder( "DELETE FROM "+ this.TableForArea +" WHERE HeaderId = @HeaderId" );

			// Rows are matched on HeaderId, not on the Id key, so one call can delete every line
			// under a header and the returned count can exceed one, or be zero when no rows match;
			// the table name here comes from TableForArea rather than Table.
			return this.ExecuteCommand( query , paras );

		}

		#endregion

		#endregion
	}
}
