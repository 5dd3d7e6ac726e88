/*
 * Maps the BankAccount table, or a table named at construction, onto a TableGateway subclass for
 * single-row reads, inserts, updates and deletes keyed by Id. The table name, the 37-entry column
 * list and the one-entry key list are handed to the base class through the Table, Columns and Keys
 * overrides. Select, Insert and Update pass base-supplied query or command text to ExecuteReader
 * or ExecuteCommand with a list of typed parameters. Delete instead writes its own DELETE
 * statement against base.TableForArea. Each public method builds a fresh parameter list, so
 * nothing is carried from one call to the next.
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
	/// TableGateway for [BankAccount]. 銀行口座
	/// This module provides the base methods to
	/// perform various database operations on TABLE [BankAccount].
	/// </summary>
	/// <remarks>
	/// コード自動生成ツール作成日 : 2009/04/07
	/// </remarks>
	internal class BankAccountGateway : TableGateway
	{

		/// <summary>
		/// Per-instance table name, defaulting to BankAccount; it is written only here and in the
		/// one-argument constructor, so each gateway keeps its target table for its lifetime.
		/// </summary>
		private string m_Table = "BankAccount";

		/// <summary>
		/// BankAccount
		/// </summary>
		protected override string Table { get { return m_Table; } }

		#region コンストラクタ

		/// <summary>
		/// BankAccountTableGateway クラスのインスタンスを初期化します。 
		/// </summary>
		public BankAccountGateway() { }

		/// <summary>
		/// テーブルを指定して、BankAccountTableGateway クラスのインスタンスを初期化します。 
		/// ⽇別テーブルを使⽤する場合に指定
		/// </summary>
		/// <param name="table">使用するテーブル</param>
		/// <remarks>
		/// table を省略するとデフォルトのテーブルを使用する。
		/// </remarks>
		public BankAccountGateway(string table)
		{
			// A null or empty argument keeps the default, so both new BankAccountGateway(null) and
			// new BankAccountGateway("") target BankAccount; any other string is used as given,
			// with no check that such a table exists.
			if (!String.IsNullOrEmpty(table))
			{
				this.m_Table = table;
			}
		}
		#endregion

		/// <summary>
		/// Column names in the order Insert and Update add their parameters: Id, the code and
		/// naming fields, six FeeRange, nine FeeCable and nine FeeMail amounts, FeeGroupMode and
		/// UpdateTime, 37 in all. The array is static and shared by every instance, so adding or
		/// renaming a column means changing this list together with both parameter lists below.
		/// </summary>
		private static string[] s_Columns = new string[]
		{
			"Id",
			"Code",
			"Name",
			"BankId",
			"BankBranchId",
			"ConsignmentNumber",
			"ConsignmentName",
			"ConsignmentKana",
			"AccountKind",
			"AccountNumber",
			"Separator",
			"FeeRange1",
			"FeeRange2",
			"FeeRange3",
			"FeeRange4",
			"FeeRange5",
			"FeeRange6",
			"FeeCable1",
			"FeeCable2",
			"FeeCable3",
			"FeeCable4",
			"FeeCable5",
			"FeeCable6",
			"FeeCable7",
			"FeeCable8",
			"FeeCable9",
			"FeeMail1",
			"FeeMail2",
			"FeeMail3",
			"FeeMail4",
			"FeeMail5",
			"FeeMail6",
			"FeeMail7",
			"FeeMail8",
			"FeeMail9",
			"FeeGroupMode",
			"UpdateTime",
		};
		/// <summary>
		/// Returns the shared static array itself, not a copy, so anything that modifies it affects
		/// every BankAccountGateway.
		/// </summary>
		protected override string[] Columns { get { return s_Columns; } }

		private static string[] s_Keys = new string[] { "Id" };
		protected override string[] Keys { get { return s_Keys; } }

		// ---------------------------

		/// <summary>
		/// 「銀行口座」を検索し、結果のデータリーダーを返します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();

			// The name @Id mirrors the Id key column and is the same placeholder Delete writes
			// into its own SQL.
			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// The caller owns the returned reader and should dispose it, as DAUkagaiSetting.Select
			// does with its reader inside a using block.
			return this.ExecuteReader(this.SelectByKeysQuery, prms);
		}

		/// <summary>
		/// 「銀行口座」を登録します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		/// <exception cref="System.ArgumentException">登録データが不正な場合。</exception>
		public virtual int Insert(
						object id,
						object code,
						object name,
						object bankId,
						object bankBranchId,
						object consignmentNumber,
						object consignmentName,
						object consignmentKana,
						object accountKind,
						object accountNumber,
						object separator,
						object feeRange1,
						object feeRange2,
						object feeRange3,
						object feeRange4,
						object feeRange5,
						object feeRange6,
						object feeCable1,
						object feeCable2,
						object feeCable3,
						object feeCable4,
						object feeCable5,
						object feeCable6,
						object feeCable7,
						object feeCable8,
						object feeCable9,
						object feeMail1,
						object feeMail2,
						object feeMail3,
						object feeMail4,
						object feeMail5,
						object feeMail6,
						object feeMail7,
						object feeMail8,
						object feeMail9,
						object feeGroupMode,
						object updateTime
			)
		{
			// Parameters are added in s_Columns order, one @-prefixed name per column; every value
			// arrives as object, so the DbType and size given here describe each value to the
			// provider, not the C# type of the argument.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();
			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// Code and AccountNumber are fixed-length strings of 3 and 8; Name, ConsignmentName
			// and ConsignmentKana allow up to 40, and ConsignmentNumber up to 10. Update must use
			// the same sizes.
			prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
			prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			prms.Add(DatabaseFactory.CreateParameter("@BankId", DbType.Int32, bankId));
			prms.Add(DatabaseFactory.CreateParameter("@BankBranchId", DbType.Int32, bankBranchId));
			prms.Add(DatabaseFactory.CreateParameter("@ConsignmentNumber", DbType.String, 10, consignmentNumber));
			prms.Add(DatabaseFactory.CreateParameter("@ConsignmentName", DbType.String, 40, consignmentName));
			prms.Add(DatabaseFactory.CreateParameter("@ConsignmentKana", DbType.String, 40, consignmentKana));
			// AccountKind, Separator and FeeGroupMode are sent as Int16, so callers should pass
			// values that fit a short, such as a cast enum.
			prms.Add(DatabaseFactory.CreateParameter("@AccountKind", DbType.Int16, accountKind));
			prms.Add(DatabaseFactory.CreateParameter("@AccountNumber", DbType.StringFixedLength, 8, accountNumber));
			prms.Add(DatabaseFactory.CreateParameter("@Separator", DbType.Int16, separator));
			// All 24 fee amounts use DbType.Currency, in three runs: FeeRange1 to 6, FeeCable1 to
			// 9 and FeeMail1 to 9.
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange1", DbType.Currency, feeRange1));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange2", DbType.Currency, feeRange2));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange3", DbType.Currency, feeRange3));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange4", DbType.Currency, feeRange4));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange5", DbType.Currency, feeRange5));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange6", DbType.Currency, feeRange6));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable1", DbType.Currency, feeCable1));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable2", DbType.Currency, feeCable2));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable3", DbType.Currency, feeCable3));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable4", DbType.Currency, feeCable4));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable5", DbType.Currency, feeCable5));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable6", DbType.Currency, feeCable6));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable7", DbType.Currency, feeCable7));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable8", DbType.Currency, feeCable8));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable9", DbType.Currency, feeCable9));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail1", DbType.Currency, feeMail1));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail2", DbType.Currency, feeMail2));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail3", DbType.Currency, feeMail3));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail4", DbType.Currency, feeMail4));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail5", DbType.Currency, feeMail5));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail6", DbType.Currency, feeMail6));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail7", DbType.Currency, feeMail7));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail8", DbType.Currency, feeMail8));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail9", DbType.Currency, feeMail9));
			prms.Add(DatabaseFactory.CreateParameter("@FeeGroupMode", DbType.Int16, feeGroupMode));
			// UpdateTime is stored exactly as passed; this gateway does not stamp the time itself,
			// unlike DAUkagaiSetting.Update, which sets DateTime.Now before calling its gateway.
			prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// InsertCommand is supplied by the base class; the result is whatever ExecuteCommand
			// returns for it.
			return this.ExecuteCommand(this.InsertCommand, prms);
		}

		/// <summary>
		/// 「銀行口座」を更新します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		/// <exception cref="System.ArgumentException">更新データが不正な場合。</exception>
		public virtual int Update(
						object id,
						object code,
						object name,
						object bankId,
						object bankBranchId,
						object consignmentNumber,
						object consignmentName,
						object consignmentKana,
						object accountKind,
						object accountNumber,
						object separator,
						object feeRange1,
						object feeRange2,
						object feeRange3,
						object feeRange4,
						object feeRange5,
						object feeRange6,
						object feeCable1,
						object feeCable2,
						object feeCable3,
						object feeCable4,
						object feeCable5,
						object feeCable6,
						object feeCable7,
						object feeCable8,
						object feeCable9,
						object feeMail1,
						object feeMail2,
						object feeMail3,
						object feeMail4,
						object feeMail5,
						object feeMail6,
						object feeMail7,
						object feeMail8,
						object feeMail9,
						object feeGroupMode,
						object updateTime
			)
		{
			// Builds the same 37 parameters with the same types and sizes as Insert, Id included,
			// so the two lists must be edited together.
			List<IDbDataParameter> prms = new List<IDbDataParameter>();
			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			prms.Add(DatabaseFactory.CreateParameter("@Code", DbType.StringFixedLength, 3, code));
			prms.Add(DatabaseFactory.CreateParameter("@Name", DbType.String, 40, name));
			prms.Add(DatabaseFactory.CreateParameter("@BankId", DbType.Int32, bankId));
			prms.Add(DatabaseFactory.CreateParameter("@BankBranchId", DbType.Int32, bankBranchId));
			prms.Add(DatabaseFactory.CreateParameter("@ConsignmentNumber", DbType.String, 10, consignmentNumber));
			prms.Add(DatabaseFactory.CreateParameter("@ConsignmentName", DbType.String, 40, consignmentName));
			prms.Add(DatabaseFactory.CreateParameter("@ConsignmentKana", DbType.String, 40, consignmentKana));
			prms.Add(DatabaseFactory.CreateParameter("@AccountKind", DbType.Int16, accountKind));
			prms.Add(DatabaseFactory.CreateParameter("@AccountNumber", DbType.StringFixedLength, 8, accountNumber));
			prms.Add(DatabaseFactory.CreateParameter("@Separator", DbType.Int16, separator));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange1", DbType.Currency, feeRange1));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange2", DbType.Currency, feeRange2));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange3", DbType.Currency, feeRange3));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange4", DbType.Currency, feeRange4));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange5", DbType.Currency, feeRange5));
			prms.Add(DatabaseFactory.CreateParameter("@FeeRange6", DbType.Currency, feeRange6));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable1", DbType.Currency, feeCable1));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable2", DbType.Currency, feeCable2));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable3", DbType.Currency, feeCable3));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable4", DbType.Currency, feeCable4));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable5", DbType.Currency, feeCable5));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable6", DbType.Currency, feeCable6));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable7", DbType.Currency, feeCable7));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable8", DbType.Currency, feeCable8));
			prms.Add(DatabaseFactory.CreateParameter("@FeeCable9", DbType.Currency, feeCable9));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail1", DbType.Currency, feeMail1));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail2", DbType.Currency, feeMail2));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail3", DbType.Currency, feeMail3));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail4", DbType.Currency, feeMail4));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail5", DbType.Currency, feeMail5));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail6", DbType.Currency, feeMail6));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail7", DbType.Currency, feeMail7));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail8", DbType.Currency, feeMail8));
			prms.Add(DatabaseFactory.CreateParameter("@FeeMail9", DbType.Currency, feeMail9));
			prms.Add(DatabaseFactory.CreateParameter("@FeeGroupMode", DbType.Int16, feeGroupMode));
			prms.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// UpdateCommand comes from the base class; Id is passed as an ordinary parameter
			// alongside the other 36 columns.
			return this.ExecuteCommand(this.UpdateCommand, prms);
		}

		/// <summary>
		/// 「銀行口座」を削除します。
		/// </summary>
		/// <exception cref="TORMETO.BaseFramework.TormetoException">処理に失敗している場合。</exception>
		/// <exception cref="TORMETO.BaseFramework.TormetoConnectionException">データベースに接続できない場合。</exception>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> prms = new List<IDbDataParameter>();
			prms.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Unlike Select, Insert and Update, Delete composes its SQL here and takes the table
			// from base.TableForArea rather than from Table, so it deletes from whatever table the
			// base class reports for that property. The @Id placeholder must match the parameter
			// name added above.
			StringBuilder strBuf = new StringBuilder(
				"DELETE FROM " + base.TableForArea
				+ " WHERE Id = @Id "
			);

			// Returns whatever ExecuteCommand reports for the DELETE.
			return this.ExecuteCommand(strBuf, prms);
		}
	}

}
