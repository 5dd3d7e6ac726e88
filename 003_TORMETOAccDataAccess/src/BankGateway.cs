/*
 * Gives the Bank table, or a table named at construction, the same Id-keyed select, insert, update
 * and delete operations as the other TableGateway subclasses, over five columns. Table, Columns
 * and Keys are handed to the base class through overrides. Select, Insert and Update run
 * base-supplied SQL with a freshly built parameter list, while Delete builds its own statement
 * against base.TableForArea.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.DataAccess
{
	/// <summary>
	/// TableGateway for [Bank].
	/// This module provides the base methods to
	/// perform various database operations on TABLE [Bank].
	/// </summary>
	/// <remarks>
	/// コード自動生成ツール作成日 : 2009/04/07
	/// </remarks>
	internal class BankGateway : TableGateway
	{

		private string m_Table = "Bank";

		/// <summary>
		/// Bank
		/// </summary>
		protected override string Table { get { return m_Table; } }

		#region コンストラクタ

		/// <summary>
		/// BankTableGateway クラスのインスタンスを初期化します。 
		/// </summary>
		public BankGateway() { }

		/// <summary>
		/// テーブルを指定して、BankTableGateway クラスのインスタンスを初期化します。 
		/// ⽇別テーブルを使⽤する場合に指定
		/// </summary>
		/// <param name="table">使用するテーブル</param>
		/// <remarks>
		/// table を省略するとデフォルトのテーブルを使用する。
		/// </remarks>
		public BankGateway(string table)
		{
			// Only a non-empty name replaces the default Bank, so both null and "" keep it.
			if (!String.IsNullOrEmpty(table))
			{
				this.m_Table = table;
			}
		}
		#endregion

		/// <summary>
		/// Order is Id, Code, Name, Kana, UpdateTime; Insert and Update add their five parameters
		/// in this same order, and the static array is shared by every instance.
		/// </summary>
		private static string[] s_Columns = new string[]
		{
			"Id",
			"Code",
			"Name",
			"Kana",
			"UpdateTime",
		};
		protected override string[] Columns { get { return s_Columns; } }

		private static string[] s_Keys = new string[] { "Id" };
		protected override string[] Keys { get { return s_Keys; } }

		// ---------------------------

		/// <summary>
		/// 「銀行」を検索し、結果のデータリーダーを返します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();

			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The returned reader stays open for the caller, who must dispose it.
			return this.ExecuteReader(this.SelectByKeysQuery, prms);
		}

		/// <summary>
		/// 「銀行」を登録します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		/// <exception cref="System.ArgumentException">登録データが不正な場合。</exception>
		public virtual int Insert(
						object id,
						object code,
						object name,
						object kana,
						object updateTime
			)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();
			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Code is a fixed-length string of 4, Name allows up to 20 and Kana up to 15; Update
			// uses the same sizes, so change both together.
			prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, name));
			prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 15, kana));
			// UpdateTime is written as given; this method does not stamp the current time.
			prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return this.ExecuteCommand(this.InsertCommand, prms);
		}

		/// <summary>
		/// 「銀行」を更新します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		/// <exception cref="System.ArgumentException">更新データが不正な場合。</exception>
		public virtual int Update(
						object id,
						object code,
						object name,
						object kana,
						object updateTime
			)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();
			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 4, code));
			prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 20, name));
			prms.Add(DatabaseFactory.CreateParameter("@Kana", DbType.String, 15, kana));
			prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// UpdateCommand comes from the base class; Id is passed as an ordinary parameter with
			// the other four columns.
			return this.ExecuteCommand(this.UpdateCommand, prms);
		}

		/// <summary>
		/// 「銀行」を削除します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();
			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Only Delete writes its own SQL, using base.TableForArea instead of Table, and its
			// @Id placeholder must match the parameter added above.
			StringBuilder strBuf = new StringBuilder(
				"DELETE FROM " + base.TableForArea
				+ " WHERE Id = @Id "
			);

			return this.ExecuteCommand(strBuf, prms);
		}
	}

}
