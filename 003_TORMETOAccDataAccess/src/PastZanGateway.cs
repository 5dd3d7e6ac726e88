namespace TORMETO.Acc.DataAccess
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// PastZan
	/// </summary>
	internal class PastZanGateway : TableGateway
	{
		/// <summary>テーブル名</summary>
		private string m_Table = "PastZan";

		/// <summary>フィールド配列</summary>
		private static string[] s_Columns = 
		{
		"Id",
		"YearBefore",
		"Month",
		"JournalClass",
		"MonthClass",
		"TaxCalcMode",
		"MgrId",
		"BuId",
		"KmkId",
		"HojoId",
		"ShoId",
		"DrMoney",
		"CrMoney",
		"DrTaxMoney",
		"CrTaxMoney",
		"UpdateTime"
};

		/// <summary>キー配列</summary>
		private static string[] s_Keys = 
		{
		"Id"
		};

		/// <summary>
		/// PastZan
		/// </summary>
		public PastZanGateway()
		{
		}

		/// <summary>
		/// PastZan
		/// </summary>
		/// <param name="table">テーブル名</param>
		public PastZanGateway(string table)
		{
			// A null or empty name keeps "PastZan" as the table.
			if (!string.IsNullOrEmpty(table))
			{
				m_Table = table;
			}
		}

		/// <summary>UsD[tFbhXeB[u</summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>t[hZbg</summary>
		protected override string[] Columns
		{
			get { return s_Columns; }
		}

		/// <summary>L[Zbg</summary>
		protected override string[] Keys
		{
			get { return s_Keys; }
		}

		/// <summary>
		/// f[^
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>f[^</returns>
		public virtual IDataReader Select(int id)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));

			// Reads at most the row with this Id.
			return ExecuteReader(SelectByKeysQuery, param);
		}

		/// <summary>
		/// f[^}
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="yearBefore">年度
		/// (0:当期)</param>
		/// <param name="month">月度
		/// 当期は「monthClass|＊」で下2桁をクリアして月度として使用してください</param>
		/// <param name="journalClass">仕訳区分
		/// 0:付替
		/// 7:単月決算取消
		/// 9:参照値
		/// 11:決算整理仕訳
		/// 12:決算仕訳
		/// 20:決算振替</param>
		/// <param name="monthClass">月集計区分 [計算年月(Syymm)][内消費税計算式][月度]
		/// 0x00000000:無し
		/// 0x10000000:3%
		/// 0x20000000:4%
		/// 0x30000000:5%
		/// 0x40000000:6%
		/// 0x50000000:8%
		/// 0x60000000:10%
		/// 0x70000000:外10%
		/// 0x31000000:内3%計算式
		/// 0x32000000:内4%計算式
		/// 0x33000000:内5%計算式
		/// 0x34000000:内6%計算式
		/// 0x35000000:内8%計算式
		/// 0x36000000:内10%計算式
		/// 0x37000000:外10%計算式
		/// 0x38000000:非課税
		/// 0x3A000000:非課税非按分
		/// 0x39000000:対象外
		/// 0x3B000000:対象外非按分
		/// 0x3F000000:税対象外
		/// 0x3B000000:税対象外非按分
		/// 商品サービス債務
		/// 0x20000000|商品サービス債務(10000000)=0x20000000
		/// 0x20000000|商品サービス債務(10000000)|四月(4)=0x20000004
		/// 商品サービス債権
		/// 0x10000000|商品サービス債権(10001000)=0x10001000
		/// 0x10000000|商品サービス債権(10001000)|四月(4)=0x10001004</param>
		/// <param name="taxCalcMode">消費税計算法 #税抜税込
		/// 0:無し
		///  1:税抜
		///  2:税込
		///  3:非課税
		///  4:非按分</param>
		/// <param name="mgrId">管理部門ID</param>
		/// <param name="buId">部門ID</param>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ID</param>
		/// <param name="shoId">諸口ID</param>
		/// <param name="drMoney">借方原金額</param>
		/// <param name="crMoney">貸方原金額</param>
		/// <param name="drTaxMoney">借方原金額(消費税)</param>
		/// <param name="crTaxMoney">貸方原金額(消費税)</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Insert(object id, object yearBefore, object month, object journalClass, object monthClass, object taxCalcMode, object mgrId, object buId, object kmkId, object hojoId, object shoId, object drMoney, object crMoney, object drTaxMoney, object crTaxMoney, object updateTime)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@YearBefore", DbType.Int16, yearBefore));
			// Per the notes, for the current year Month is taken from MonthClass with its low two
			// digits cleared, so the two must stay in step.
			param.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
			// JournalClass is a small code bound as Int16; the values are listed in the parameter
			// notes.
			param.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			// MonthClass is a packed Int32: the high bits hold the tax rate or formula code and
			// the low digits the month, e.g. 0x20000000 OR month 4 gives 0x20000004.
			param.Add(DatabaseFactory.CreateParameter("@MonthClass", DbType.Int32, monthClass));
			param.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
			// The five IDs are stored as given; no check is made here that they exist.
			param.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			param.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			param.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			param.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			param.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			// The four money amounts are bound as DbType.Currency, which keeps exact decimal
			// amounts rather than floating point.
			param.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			param.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			param.Add(DatabaseFactory.CreateParameter("@DrTaxMoney", DbType.Currency, drTaxMoney));
			param.Add(DatabaseFactory.CreateParameter("@CrTaxMoney", DbType.Currency, crTaxMoney));
			// UpdateTime is taken from the caller and is not set here.
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			return ExecuteCommand(InsertCommand, param);
		}

		/// <summary>
		/// f[^XV
		/// </summary>
		/// <param name="id">ID</param>
		/// <param name="yearBefore">年度
		/// (0:当期)</param>
		/// <param name="month">月度
		/// 当期は「monthClass|＊」で下2桁をクリアして月度として使用してください</param>
		/// <param name="journalClass">仕訳区分
		/// 0:付替
		/// 7:単月決算取消
		/// 9:参照値
		/// 11:決算整理仕訳
		/// 12:決算仕訳
		/// 20:決算振替</param>
		/// <param name="monthClass">月集計区分 [計算年月(Syymm)][内消費税計算式][月度]
		/// 0x00000000:無し
		/// 0x10000000:3%
		/// 0x20000000:4%
		/// 0x30000000:5%
		/// 0x40000000:6%
		/// 0x50000000:8%
		/// 0x60000000:10%
		/// 0x70000000:外10%
		/// 0x31000000:内3%計算式
		/// 0x32000000:内4%計算式
		/// 0x33000000:内5%計算式
		/// 0x34000000:内6%計算式
		/// 0x35000000:内8%計算式
		/// 0x36000000:内10%計算式
		/// 0x37000000:外10%計算式
		/// 0x38000000:非課税
		/// 0x3A000000:非課税非按分
		/// 0x39000000:対象外
		/// 0x3B000000:対象外非按分
		/// 0x3F000000:税対象外
		/// 0x3B000000:税対象外非按分
		/// 商品サービス債務
		/// 0x20000000|商品サービス債務(10000000)=0x20000000
		/// 0x20000000|商品サービス債務(10000000)|四月(4)=0x20000004
		/// 商品サービス債権
		/// 0x10000000|商品サービス債権(10001000)=0x10001000
		/// 0x10000000|商品サービス債権(10001000)|四月(4)=0x10001004</param>
		/// <param name="taxCalcMode">消費税計算法 #税抜税込
		/// 0:無し
		///  1:税抜
		///  2:税込
		///  3:非課税
		///  4:非按分</param>
		/// <param name="mgrId">管理部門ID</param>
		/// <param name="buId">部門ID</param>
		/// <param name="kmkId">科目ID</param>
		/// <param name="hojoId">補助ID</param>
		/// <param name="shoId">諸口ID</param>
		/// <param name="drMoney">借方原金額</param>
		/// <param name="crMoney">貸方原金額</param>
		/// <param name="drTaxMoney">借方原金額(消費税)</param>
		/// <param name="crTaxMoney">貸方原金額(消費税)</param>
		/// <param name="updateTime">更新日時</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Update(
		object id, object yearBefore, object month, object journalClass, object monthClass, object taxCalcMode, object mgrId, object buId, object kmkId, object hojoId, object shoId, object drMoney, object crMoney, object drTaxMoney, object crTaxMoney, object updateTime)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			param.Add(DatabaseFactory.CreateParameter("@YearBefore", DbType.Int16, yearBefore));
			param.Add(DatabaseFactory.CreateParameter("@Month", DbType.Int32, month));
			param.Add(DatabaseFactory.CreateParameter("@JournalClass", DbType.Int16, journalClass));
			param.Add(DatabaseFactory.CreateParameter("@MonthClass", DbType.Int32, monthClass));
			param.Add(DatabaseFactory.CreateParameter("@TaxCalcMode", DbType.Int16, taxCalcMode));
			param.Add(DatabaseFactory.CreateParameter("@MgrId", DbType.Int32, mgrId));
			param.Add(DatabaseFactory.CreateParameter("@BuId", DbType.Int32, buId));
			param.Add(DatabaseFactory.CreateParameter("@KmkId", DbType.Int32, kmkId));
			param.Add(DatabaseFactory.CreateParameter("@HojoId", DbType.Int32, hojoId));
			param.Add(DatabaseFactory.CreateParameter("@ShoId", DbType.Int32, shoId));
			param.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			param.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			param.Add(DatabaseFactory.CreateParameter("@DrTaxMoney", DbType.Currency, drTaxMoney));
			param.Add(DatabaseFactory.CreateParameter("@CrTaxMoney", DbType.Currency, crTaxMoney));
			param.Add(DatabaseFactory.CreateParameter("@UpdateTime", DbType.DateTime, updateTime));

			// Update matches on Id; every other column is overwritten with the values passed,
			// including nulls.
			return ExecuteCommand(UpdateCommand, param);
		}

		/// <summary>
		/// f[^폜
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>影響を受けた行数</returns>
		public virtual int Delete(int id)
		{
			List<IDbDataParameter> param = new List<IDbDataParameter>();
			param.Add(DatabaseFactory.CreateParameter("@Id", DbType.Int32, id));
			// This class has no delete-all; rows can only be removed one Id at a time.
			System.Text.StringBuilder cmd = new System.Text.StringBuilder(
							"DELETE FROM ").Append(TableForArea)
							.Append(" WHERE Id = @Id ");

			return ExecuteCommand(cmd, param);
		}
	}
}
