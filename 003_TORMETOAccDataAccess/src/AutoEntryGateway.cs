namespace TORMETO.Acc.DataAccess
{
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections.Generic;
	using System.Text;

	using TORMETO.BaseFramework;
	using TORMETO.BaseFramework.DB;

	/// <summary>
	/// AutoEntryGateway クラスのソーリス部ファイル。
	/// </summary>
	/// <remarks>
	/// クラス名:	AutoEntryGateway<br />
	/// サブシステム名:	データアクセスクラス<br />
	/// </remarks>
	internal class AutoEntryGateway : TableGateway
	{

		/// <summary>
		/// SQL ステートメント「DELETE for Auto」
		/// テーブル AutoEntry から次の条件にあてはまるデータを削除する SQL ステートメント。
		/// DELETE の対象テーブルを指定して、WHERE 指定が一部分（１フィールド）の項目
		/// Delete メソッドは「DELETE for Auto」の文を実行します。
		/// </summary>
		/// <param name="AutoId">AutoId</param>
		/// <remarks>
		/// <para>
		/// 条件: AutoId<br />
		/// 順序: ユーザー定義順<br />
		/// 削除レコード: 全ての一致するレコード<br />
		/// <br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual int Delete(int AutoId)
		{
			// This overload builds an ArrayList and calls CreateParameter without a DbType, unlike
			// the typed List used by the other methods.
			ArrayList paramList = new ArrayList();

			// The parameter name must match the @AutoId in the statement below.
			paramList.Add(DatabaseFactory.CreateParameter("@AutoId", AutoId));

			// The filter uses AutoId alone, so it removes every line of one template no matter
			// what its LineNumber is. If no line matches, zero rows are affected.
			StringBuilder commandText =
				new StringBuilder("DELETE FROM " + this.TableForArea + " WHERE AutoId = @AutoId " );

			return ExecuteCommand(commandText, paramList);
		}

		/// <summary>テーブル名</summary>
		private string m_Table = "AutoEntry";
		public new const string TableName = "AutoEntry";
		public const string KeyName = "AutoId";
		

		/// <summary>
		/// Column order for the base gateway. AutoEntry has no Id or UpdateTime column, so Insert
		/// and Update list exactly these 25 names.
		/// </summary>
		private static string[] s_Columns = new string[] {
			"AutoId",
			"LineNumber",
			"DrBuId",
			"DrKmkId",
			"DrHojoId",
			"DrShoId",
			"DrTaxClassId",
			"DrMoney",
			"CrBuId",
			"CrKmkId",
			"CrHojoId",
			"CrShoId",
			"CrTaxClassId",
			"CrMoney",
			"Summary",
			"LabelId",
			"LabelString",
			"InTranType",
			"Reserve1",
			"Reserve2",
			"Reserve3",
			"DrTaxCalcMode",
			"CrTaxCalcMode",
			"Number1",
			"Number2",
		};

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AutoEntryGateway() : base() { }
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AutoEntryGateway(string table) {
			// A null or empty name keeps "AutoEntry".
			if(!string.IsNullOrEmpty(table)) {
				m_Table = table;
			}
		}

		/// <summary>
		/// table
		/// </summary>
		protected override string Table
		{
			get { return m_Table; }
		}

		/// <summary>
		/// Columns
		/// </summary>
		protected override string[] Columns
		{
			// One static array is shared by all instances.
			get { return s_Columns;}
		}
		
		/// <summary>
		/// The key has two parts. A row is picked by AutoId together with LineNumber, so Select and
		/// the two-argument Delete need both values.
		/// </summary>
		private static string[] s_Keys = new string[]{
			"AutoId",
			"LineNumber"
		};

		/// <summary>
		/// Keys
		/// </summary>
		protected override string[] Keys
		{
			get { return s_Keys;}
		}
		

		/// <summary>
		/// SQL ステートメント「SELECT BY KEY」
		/// テーブル AutoEntry から次の条件にあてはまるデータを取得する SQL ステートメント。
		/// SELECT BY KEY 項目指定で各項目に特定の値を指定した条件 [ 必ず1レコード取得できる Select
		/// メソッド]
		/// Select メソッドは「SELECT BY KEY」の文を実行します。
		/// </summary>
		/// <param name="AutoId">AutoId</param>
		/// <param name="LineNumber">LineNumber</param>
		/// <remarks>
		/// <para>
		/// 条件: AutoId, LineNumber<br />
		/// 順序: ユーザー定義順<br />
		/// 取得レコード: 条件を満たす全てのレコード<br />
		/// 取得列: ユーザー定義順<br />
		/// 影響: なし<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual IDataReader Select(int autoId, int lineNumber )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Both key parameters must be present and named to match s_Keys for SelectByKeysQuery.
			paramList.Add(DatabaseFactory.CreateParameter("@AutoId", DbType.Int32, autoId));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			
			// The caller owns the open reader and must close it.
			return ExecuteReader(SelectByKeysQuery, paramList);
		}

		/// <summary>
		/// SQL ステートメント「INSERT」
		/// テーブル AutoEntry へ新規レコードの追加を実行する SQL ステートメント。 Insert メソッドは
		/// 「INSERT」の文を実行します。
		/// </summary>
		/// <param name="AutoId">AutoId</param>
		/// <param name="LineNumber">LineNumber</param>
		/// <param name="DrBuId">DrBuId</param>
		/// <param name="DrKmkId">DrKmkId</param>
		/// <param name="DrHojoId">DrHojoId</param>
		/// <param name="DrShoId">DrShoId</param>
		/// <param name="DrTaxClassId">DrTaxClassId</param>
		/// <param name="DrMoney">DrMoney</param>
		/// <param name="CrBuId">CrBuId</param>
		/// <param name="CrKmkId">CrKmkId</param>
		/// <param name="CrHojoId">CrHojoId</param>
		/// <param name="CrShoId">CrShoId</param>
		/// <param name="CrTaxClassId">CrTaxClassId</param>
		/// <param name="CrMoney">CrMoney</param>
		/// <param name="Summary">Summary</param>
		/// <param name="LabelId">LabelId</param>
		/// <param name="LabelString">LabelString</param>
		/// <param name="InTranType">InTranType</param>
		/// <param name="Reserve1">Reserve1</param>
		/// <param name="Reserve2">Reserve2</param>
		/// <param name="Reserve3">Reserve3</param>
		/// <param name="DrTaxCalcMode">DrTaxCalcMode</param>
		/// <param name="CrTaxCalcMode">CrTaxCalcMode</param>
		/// <param name="Number1">Number1</param>
		/// <param name="Number2">Number2</param>
		/// <remarks>
		/// <para>
		/// 条件: AutoId, LineNumber, DrBuId, DrKmkId, DrHojoId, DrShoId, DrTaxClassId, DrMoney,
		/// CrBuId, CrKmkId, CrHojoId, CrShoId, CrTaxClassId, CrMoney, Summary, LabelId, LabelString,
		/// InTranType, Reserve1, Reserve2, Reserve3, DrTaxCalcMode, CrTaxCalcMode, Number1, Number2<br />
		/// 順序: ユーザー定義順<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// 項目: AutoId , LineNumber , DrBuId , DrKmkId , DrHojoId , DrShoId , DrTaxClassId , DrMoney , CrBuId , CrKmkId , CrHojoId
		/// , CrShoId , CrTaxClassId , CrMoney , Summary , LabelId , LabelString , InTranType , Reserve1 , Reserve2 , Reserve3 ,
		/// DrTaxCalcMode , CrTaxCalcMode , Number1 , Number2 , <br />
		/// </para>
		/// </remarks>
		public virtual int Insert(object autoId, object lineNumber, object drBuId, object drKmkId, object drHojoId, object drShoId, object drTaxClassId, object drMoney, object crBuId, object crKmkId, object crHojoId, object crShoId, object crTaxClassId, object crMoney, object summary, object labelId, object labelString, object inTranType, object reserve1, object reserve2, object reserve3, object drTaxCalcMode, object crTaxCalcMode, object number1, object number2 )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			// AutoId and LineNumber together form the key, so inserting a pair that already exists
			// will fail on a unique key.
			paramList.Add(DatabaseFactory.CreateParameter("@AutoId", DbType.Int32, autoId));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@DrBuId", DbType.Int32, drBuId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
			// Amounts go as Currency, which on SQL Server is a fixed-point money value with four
			// decimal places and not a floating-point one.
			paramList.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@CrBuId", DbType.Int32, crBuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			// Summary allows 256 characters and LabelString 30. Keep these sizes in step with
			// Update and with the table.
			paramList.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			paramList.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			paramList.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			// InTranType and the two TaxCalcMode fields are Int16, so their values must lie
			// between -32768 and 32767.
			paramList.Add(DatabaseFactory.CreateParameter("@InTranType", DbType.Int16, inTranType));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxCalcMode", DbType.Int16, drTaxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxCalcMode", DbType.Int16, crTaxCalcMode));
			// Number1 and Number2 are strings and not numbers, limited to 6 and 23 characters.
			paramList.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			paramList.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			
			return ExecuteCommand(InsertCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「Update」
		/// テーブル AutoEntry の更新を実行する SQL ステートメント。
		/// Update メソッドは「Update」の文を実行します。
		/// </summary>
		/// <param name="AutoId">AutoId</param>
		/// <param name="LineNumber">LineNumber</param>
		/// <param name="DrBuId">DrBuId</param>
		/// <param name="DrKmkId">DrKmkId</param>
		/// <param name="DrHojoId">DrHojoId</param>
		/// <param name="DrShoId">DrShoId</param>
		/// <param name="DrTaxClassId">DrTaxClassId</param>
		/// <param name="DrMoney">DrMoney</param>
		/// <param name="CrBuId">CrBuId</param>
		/// <param name="CrKmkId">CrKmkId</param>
		/// <param name="CrHojoId">CrHojoId</param>
		/// <param name="CrShoId">CrShoId</param>
		/// <param name="CrTaxClassId">CrTaxClassId</param>
		/// <param name="CrMoney">CrMoney</param>
		/// <param name="Summary">Summary</param>
		/// <param name="LabelId">LabelId</param>
		/// <param name="LabelString">LabelString</param>
		/// <param name="InTranType">InTranType</param>
		/// <param name="Reserve1">Reserve1</param>
		/// <param name="Reserve2">Reserve2</param>
		/// <param name="Reserve3">Reserve3</param>
		/// <param name="DrTaxCalcMode">DrTaxCalcMode</param>
		/// <param name="CrTaxCalcMode">CrTaxCalcMode</param>
		/// <param name="Number1">Number1</param>
		/// <param name="Number2">Number2</param>
		/// <remarks>
		/// <para>
		/// 条件: なし<br />
		/// 順序: ユーザー定義順<br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual int Update(object autoId, object lineNumber, object drBuId, object drKmkId, object drHojoId, object drShoId, object drTaxClassId, object drMoney, object crBuId, object crKmkId, object crHojoId, object crShoId, object crTaxClassId, object crMoney, object summary, object labelId, object labelString, object inTranType, object reserve1, object reserve2, object reserve3, object drTaxCalcMode, object crTaxCalcMode, object number1, object number2 )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();
			
			// The two key values pick the row. All other values replace that row's columns.
			paramList.Add(DatabaseFactory.CreateParameter("@AutoId", DbType.Int32, autoId));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));
			paramList.Add(DatabaseFactory.CreateParameter("@DrBuId", DbType.Int32, drBuId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrKmkId", DbType.Int32, drKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrHojoId", DbType.Int32, drHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrShoId", DbType.Int32, drShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxClassId", DbType.Int32, drTaxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@DrMoney", DbType.Currency, drMoney));
			paramList.Add(DatabaseFactory.CreateParameter("@CrBuId", DbType.Int32, crBuId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrKmkId", DbType.Int32, crKmkId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrHojoId", DbType.Int32, crHojoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrShoId", DbType.Int32, crShoId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxClassId", DbType.Int32, crTaxClassId));
			paramList.Add(DatabaseFactory.CreateParameter("@CrMoney", DbType.Currency, crMoney));
			// Sizes must match Insert exactly: 256 for Summary, 30 for LabelString, 6 for Number1
			// and 23 for Number2.
			paramList.Add(DatabaseFactory.CreateParameter("@Summary", DbType.String, 256, summary));
			paramList.Add(DatabaseFactory.CreateParameter("@LabelId", DbType.Int32, labelId));
			paramList.Add(DatabaseFactory.CreateParameter("@LabelString", DbType.String, 30, labelString));
			paramList.Add(DatabaseFactory.CreateParameter("@InTranType", DbType.Int16, inTranType));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve1", DbType.Int32, reserve1));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve2", DbType.Int32, reserve2));
			paramList.Add(DatabaseFactory.CreateParameter("@Reserve3", DbType.Int32, reserve3));
			paramList.Add(DatabaseFactory.CreateParameter("@DrTaxCalcMode", DbType.Int16, drTaxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@CrTaxCalcMode", DbType.Int16, crTaxCalcMode));
			paramList.Add(DatabaseFactory.CreateParameter("@Number1", DbType.String, 6, number1));
			paramList.Add(DatabaseFactory.CreateParameter("@Number2", DbType.String, 23, number2));
			
			return ExecuteCommand(UpdateCommand, paramList);
		}

		/// <summary>
		/// SQL ステートメント「DELETE」
		/// テーブル AutoEntry から次の条件にあてはまるデータを削除する SQL ステートメント。
		/// DELETE 項目指定で各項目に特定の値を指定した条件 Delete メソッドは「DELETE」の文を実行します。
		/// </summary>
		/// <param name="AutoId">AutoId</param>
		/// <param name="LineNumber">LineNumber</param>
		/// <remarks>
		/// <para>
		/// 条件: AutoId, LineNumber<br />
		/// 順序: ユーザー定義順<br />
		/// 削除レコード: 条件を満たす全てのレコード<br />
		/// 影響: なし<br />
		/// <br />
		/// </para>
		/// <para>
		/// 文の詳細：<br />
		/// </para>
		/// </remarks>
		public virtual int Delete(int autoId, int lineNumber )
		{
			List<IDbDataParameter> paramList = new List<IDbDataParameter>();

			// Both parts of the key are needed. Passing only AutoId would go to the
			// single-argument overload and remove the whole template.
			paramList.Add(DatabaseFactory.CreateParameter("@AutoId", DbType.Int32, autoId));
			paramList.Add(DatabaseFactory.CreateParameter("@LineNumber", DbType.Int32, lineNumber));

			// The WHERE clause names both key columns, so at most the one row for this line is
			// removed.
			StringBuilder commandText =
				new StringBuilder("DELETE FROM " + this.TableForArea+ " WHERE AutoId = @AutoId AND LineNumber = @LineNumber " );

			return ExecuteCommand(commandText, paramList);
		}
		}
}
