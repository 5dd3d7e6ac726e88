/*
 * Reads and writes client environment rows for one application ID on top of
 * Common_App_ClientEnvironmentGateway. Select assembles its own SELECT text from the gateway's
 * SelectPhrase, optional lock hints and a WHERE clause. It then turns each row into a
 * BECommonClientEnvironment by reading columns by position. Insert and Update stamp the entity
 * with the current time and pack PublicApiProgramVersion into the Reserve1 column as key=value
 * text, using the nested ReserveValue class. CreateFromReader unpacks that text again when rows
 * are read. Reserve2 to Reserve5 are written as DBNull and skipped when read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DB;
using System.Data.SqlClient;
using System.Globalization;

namespace TORMETO.BaseFramework.DataAccess
{
	/// <summary>
	/// @brief 
	/// 汎用クライアント環境テーブルアクセスクラス
	/// </summary>
	/// <remarks>
	/// </remarks>
	[ExceptionContext("クライアント環境", "DACLE000900", ServerLayerType.DataAccess)]
	[LoggingContext]
	[SessionContext(SessionMode.FullAuto)]
	internal class DACommonClientEnvironment : ContextBoundObject
	{
		#region コンストラクタ

		/// <summary>
		/// @brief 
		/// インスタンス初期化処理
		/// </summary>
		/// <remarks>
		/// 標準コンストラクタが生成した場合
		/// </remarks>
		public DACommonClientEnvironment() : this(null)
		{
		}

		/// <summary>
		/// @brief 
		/// インスタンス初期化処理
		/// </summary>
		/// <param name="gateway">テーブルゲートウェイ</param>
		/// <remarks>
		/// 指定されたテーブルゲートウェイをセットして初期化する
		/// </remarks>
		internal DACommonClientEnvironment(Common_App_ClientEnvironmentGateway gateway)
		{
			// A null argument, which the parameterless constructor passes, gets a new gateway;
			// otherwise Select, Insert and Update use the gateway supplied here.
			m_Gateway = gateway ?? new Common_App_ClientEnvironmentGateway();
		}

		#endregion

		/// <summary>機能ID</summary>
		internal const string Subject = "クライアント環境";
		/// <summary>クラスコード</summary>
		internal const string Code = "DACLE";

		#region メンバー変数

		/// <summary>汎用クライアント環境テーブルゲートウェイ</summary>
		private readonly Common_App_ClientEnvironmentGateway m_Gateway;

		#endregion

		#region 汎用クライアント環境テーブルSELECTコマンド

		/// <summary>
		/// @brief
		/// 汎用クライアント環境テーブルからすべてのレコードをSELECTする
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beCondition">検索条件エンティティ</param>
		/// <param name="withUpdlock">
		/// true... 指定行にロック 
		/// false.. ロックしない
		/// default... falseと同じ
		/// </param>
		/// <returns>
		/// 汎用クライアント環境テーブルエンティティのリスト
		/// </returns>
		/// <exception cref="TormetoException">
		/// ・基盤 0010 テーブルが見つかりません
		/// </exception>
		/// <remarks>
		/// DBからすべてのレコードを取得してリストに追加する
		/// </remarks>
		[MethodException(ExceptionVerbType.Select)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual List<BECommonClientEnvironment> Select
			(string appId, BECommonClientEnvironmentCondition beCondition, bool withUpdlock)
		{
			// Starts empty, so a query with no matching rows returns an empty list rather than
			// null.
			List<BECommonClientEnvironment> resultList = new List<BECommonClientEnvironment>();
            StringBuilder builder = new StringBuilder();
			// The clause is built on the same StringBuilder and gathers the matching parameters,
			// so text lands in the order of the calls below.
			WhereQueryBuilder clause = new WhereQueryBuilder(builder);

            builder.Append(m_Gateway.SelectPhrase);

            // for update 発行判定
            if (withUpdlock)
            {
                // The SQL Server hint is placed right after the select phrase, before the WHERE
                // text, while the PostgreSQL hint below is appended after it; both are appended
                // whenever withUpdlock is true.
                builder.AppendFormat( " {0}", DatabaseFactory.GetLockHintForSqlServer(QueryLockHint.ForUpdate) );
            }

			AppendWherePhrase(appId, beCondition, clause);

			// for update 発行判定
			if (withUpdlock)
			{
				builder.AppendFormat(" {0}", DatabaseFactory.GetLockHintForPostgeSql(QueryLockHint.ForUpdate));
			}

			// The using block disposes the reader even if CreateFromReader throws part way through
			// the rows.
			using (IDataReader reader = m_Gateway.ExecuteReader(builder, clause.Parameters))
			{
				while (reader.Read() == true)
				{
					resultList.Add(CreateFromReader(reader));
				}
			}
			return resultList;
		}

		/// <summary>
		/// @brief 
		/// WHERE条件の構造を決め、パラメータをセットする
		/// </summary>
		/// <remarks>
		/// エンティティの情報に応じて、適切なWHERE条件を構築する
		/// </remarks>
        protected void AppendWherePhrase(string appId, BECommonClientEnvironmentCondition beCondition, WhereQueryBuilder builder)
		{
			// AppId always becomes a condition, with the same width of 10 as in the gateway.
			builder.AppendString("AppId", appId, 10);
			// beConditionがnullの場合はアプリケーションIDだけで行う
			if (beCondition == null)
			{
				// With no condition entity, the WHERE clause filters on the application ID alone.
				return;
			}
			// 検索Keyの内容は自由
			builder.AppendString("Module", beCondition.Module, 16);
			// The widths 16, 90 and 63 used here match the gateway's parameter widths for Module,
			// UserId and ComputerName.
			builder.AppendString("UserId", beCondition.UserId, 90);
            builder.AppendString("ComputerName", beCondition.ComputerName, 63);
		}

		/// <summary>
		/// @brief 
		/// リーダーから汎用クライアント環境エンティティを作成する
		/// </summary>
		/// <param name="reader">データリーダー</param>
		/// <returns>
		/// 汎用クライアント環境テーブルエンティティのリスト
		/// </returns>
		/// <remarks>
		/// リーダーから汎用クライアント環境エンティティを作成する
		/// </remarks>
		protected BECommonClientEnvironment CreateFromReader(IDataReader reader)
		{
			// Columns are read strictly by position: 0 is AppId, 1 to 3 are the rest of the key,
			// and 4 is Alias, stored in AppAlias. Columns 5 to 14 hold the version, product and
			// install fields, 15 is Reserve1, 16 to 19 are Reserve2 to Reserve5 and 20 is
			// UpdateTime, twenty-one columns in all, like the gateway's column list.
			BECommonClientEnvironment be = new BECommonClientEnvironment();
			int index = 0;

			// Column 0 is read and its value dropped, so the entity holds no application ID; the
			// index++ moves the position on to 1.
			reader.GetString(index++); // dumpに出力する際にAppIDを削除
			be.Module = TableGateway.FromDBString(reader, index++);
			be.UserId = TableGateway.FromDBString(reader, index++);
			be.ComputerName = TableGateway.FromDBString(reader, index++);
			be.AppAlias = TableGateway.FromDBString(reader, index++);
			be.ProgramVersion = TableGateway.FromDBString(reader, index++);
			be.PublicVersion = TableGateway.FromDBString(reader, index++);
			be.PublicRevision = TableGateway.FromDBString(reader, index++);
			be.PublicBuild = TableGateway.FromDBString(reader, index++);
			be.UpdatePatch = TableGateway.FromDBString(reader, index++);
			be.ProductName = TableGateway.FromDBString(reader, index++);
			be.ProductNumber = TableGateway.FromDBString(reader, index++);
			be.SetupType = TableGateway.FromDBString(reader, index++);
            string installDateString = TableGateway.FromDBString( reader, index++ );
            // A null or empty value gives IntDate.Empty. Any other text is parsed with invariant
            // culture, so it has to be in a form DateTime.Parse accepts or the whole call fails.
            be.InstallDate = String.IsNullOrEmpty( installDateString ) ? IntDate.Empty : new IntDate(DateTime.Parse( installDateString, DateTimeFormatInfo.InvariantInfo ));
			be.InstallMode = TableGateway.FromDBString(reader, index++);

			// 予備値を読込（内部的に使用する際に正しくデコードできるようにしておく）
			ReserveValue reserveValue = new ReserveValue( TableGateway.FromDBString( reader, index++ ) );
			// Reserve1 holds key=value text; if the PublicApiProgramVersion key is missing,
			// GetValue returns null and the property becomes an empty string.
			be.PublicApiProgramVersion = (reserveValue.GetValue( "PublicApiProgramVersion" ) ?? String.Empty).ToString();
			// 未使用予備カラム分繰り返し
			foreach ( int dummy in Enumerable.Repeat(0, 4) )
			{
				// Reserve2 to Reserve5 are read and discarded so that index reaches 20 for
				// UpdateTime; the count of 4 has to follow the number of unused reserve columns.
				TableGateway.FromDBString(reader, index++);
			}

			// The only column read with GetDateTime rather than through FromDBString.
			be.UpdateTime = reader.GetDateTime(index++);
			return be;
		}

		#endregion

		#region 内部用

		/// <summary>
		/// 予備値の値クラス。SQLの実装箇所によって内容の異なる値はここで生成して格納するようにします。
		/// ツールで生成したコード箇所で参照するときはこのクラスを直接使わずにレイヤー間で使用可能な一般的な値で受渡しするようにします。
		/// </summary>
		private class ReserveValue
		{
			/// <summary>
			/// The connection string builder serves as a key/value store, and its ConnectionString
			/// form is the text kept in Reserve1.
			/// </summary>
			readonly DbConnectionStringBuilder m_Builder = new DbConnectionStringBuilder();

			/// <summary>
			/// デフォルトコンストラクタ
			/// </summary>
			public ReserveValue( string valueString = null )
			{
				// Null or empty text leaves the store empty; any other text is parsed as key=value
				// pairs, and DbConnectionStringBuilder throws ArgumentException if it cannot parse
				// it.
				if ( !String.IsNullOrEmpty(valueString) )
				{
					this.m_Builder.ConnectionString = valueString;
				}
			}

			/// <summary>
			/// 値を格納する
			/// </summary>
			/// <param name="key">保存するキー</param>
			/// <param name="value">値</param>
			public void AddValue( string key, object value )
			{
				// An empty key is rejected the same way as null, both with ArgumentNullException.
				if ( String.IsNullOrEmpty(key) )
				{
					throw new ArgumentNullException( "key" );
				}

				// An existing key is overwritten, so adding the same key twice keeps one entry
				// holding the later value.
				if ( this.m_Builder.ContainsKey( key ) )
				{
					this.m_Builder[key] = value;
				}
				else
				{
					this.m_Builder.Add( key, value );
				}
			}

			/// <summary>
			/// 値を取り出す
			/// </summary>
			/// <param name="key">取り出すキー</param>
			/// <returns>値。キーが見付からない場合はnullを返す</returns>
			public object GetValue( string key )
			{
				if ( String.IsNullOrEmpty(key) )
				{
					throw new ArgumentNullException( "key" );
				}

				// An absent key gives null rather than an exception.
				return this.m_Builder.ContainsKey( key ) ? this.m_Builder[key] : null;
			}

			/// <summary>
			/// 保持している値を文字列として返す
			/// </summary>
			/// <returns>保持している値の文字列</returns>
			public override string ToString()
			{
				// This serialized text is what Insert and Update store in Reserve1 and what the
				// constructor parses back.
				return this.m_Builder.ConnectionString;
			}
		}

		#endregion

		#region 汎用クライアント環境テーブルINSERTコマンド

		/// <summary>
		/// @brief 
		/// 汎用クライアント環境テーブルにINSERTする
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beClientEnvironment">汎用クライアント環境テーブルデータ</param>
		/// <returns>
		/// 影響を受けた行数
		/// </returns>
		/// <exception cref="TormetoException">
		/// ・基盤 0011 既に登録されているデータです
		/// </exception>
		/// <remarks>
		/// 汎用クライアント環境テーブルにINSERTする
		/// 更新日時には現在の時刻を設定する
		/// </remarks>
		[MethodException(ExceptionVerbType.Insert)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Insert(string appId, BECommonClientEnvironment beClientEnvironment)
		{
			// The caller's entity is changed: its UpdateTime is set to the current local time, and
			// the same value is written to the row.
			beClientEnvironment.UpdateTime = DateTime.Now;

			// A new ReserveValue holds only PublicApiProgramVersion, so the Reserve1 text written
			// contains just this one key.
			ReserveValue reserveValue = new ReserveValue();
			reserveValue.AddValue( "PublicApiProgramVersion", beClientEnvironment.PublicApiProgramVersion );

			// The arguments from appId through PublicRevision are passed as they are, and the rest
			// go through TableGateway.ToDBString. InstallDate is sent as its ToString text, which
			// CreateFromReader parses back with DateTime.Parse.
			return m_Gateway.Insert(appId, 
				beClientEnvironment.Module, 
				beClientEnvironment.UserId, 
				beClientEnvironment.ComputerName, 
				beClientEnvironment.AppAlias, 
				beClientEnvironment.ProgramVersion,
				beClientEnvironment.PublicVersion,
				beClientEnvironment.PublicRevision,
				TableGateway.ToDBString(beClientEnvironment.PublicBuild),
				TableGateway.ToDBString(beClientEnvironment.UpdatePatch),
			    TableGateway.ToDBString(beClientEnvironment.ProductName),
				TableGateway.ToDBString(beClientEnvironment.ProductNumber),
				TableGateway.ToDBString(beClientEnvironment.SetupType),
				TableGateway.ToDBString(beClientEnvironment.InstallDate.ToString()),
				TableGateway.ToDBString(beClientEnvironment.InstallMode),
				TableGateway.ToDBString(reserveValue.ToString()),
				DBNull.Value,
									DBNull.Value,
									DBNull.Value,
									DBNull.Value, 
				beClientEnvironment.UpdateTime);
		}
		#endregion

		#region 汎用クライアント環境テーブルUPDATEコマンド

		/// <summary>
		/// @brief 
		/// 汎用クライアント環境テーブルへのUPDATEをする
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beClientEnvironment">汎用クライアント環境テーブルデータ</param>
		/// <returns>
		/// 影響を受けた行数
		/// </returns>
		/// <exception cref="TormetoException">
		/// ・基盤 0031 競合エラーの可能性があります。
		/// </exception>
		/// <remarks>
		/// 更新日時には現在の時刻を設定する
		/// 更新時に更新行数が０行だったら競合として扱う
		/// </remarks>
		[MethodException(ExceptionVerbType.Update)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Update(string appId, BECommonClientEnvironment beClientEnvironment)
		{
			// As in Insert, the entity's UpdateTime is overwritten with the current time before
			// the row is sent.
			beClientEnvironment.UpdateTime = DateTime.Now;

			// Rebuilt from the entity alone, so the Reserve1 text sent carries only
			// PublicApiProgramVersion.
			ReserveValue reserveValue = new ReserveValue();
			reserveValue.AddValue( "PublicApiProgramVersion", beClientEnvironment.PublicApiProgramVersion );

			// Same argument list as Insert, with DBNull sent for Reserve2 to Reserve5.
			return m_Gateway.Update(appId, 
				beClientEnvironment.Module, 
				beClientEnvironment.UserId, 
				beClientEnvironment.ComputerName, 
				beClientEnvironment.AppAlias, 
				beClientEnvironment.ProgramVersion,
				beClientEnvironment.PublicVersion,
				beClientEnvironment.PublicRevision,
				TableGateway.ToDBString(beClientEnvironment.PublicBuild),
				TableGateway.ToDBString(beClientEnvironment.UpdatePatch),
				TableGateway.ToDBString(beClientEnvironment.ProductName),
				TableGateway.ToDBString(beClientEnvironment.ProductNumber),
				TableGateway.ToDBString(beClientEnvironment.SetupType),
				TableGateway.ToDBString(beClientEnvironment.InstallDate.ToString()),
				TableGateway.ToDBString(beClientEnvironment.InstallMode),
				TableGateway.ToDBString(reserveValue.ToString()),
								DBNull.Value,
				DBNull.Value,
				DBNull.Value,
				DBNull.Value,
				beClientEnvironment.UpdateTime);
		}
		#endregion

		#region 汎用クライアント環境テーブルDELETEコマンド

		/// <summary>
		/// @brief 
		/// 汎用クライアント環境テーブルから１レコードをDELETEする
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <param name="beClientEnvironment">汎用クライアント環境テーブルデータ</param>
		/// <returns>
		/// 影響を受けた行数
		/// </returns>
		/// <exception cref="TormetoException">
		/// なし
		/// </exception>
		/// <remarks>
		/// 汎用クライアント環境テーブルのデータを削除する
		/// Deleteした行数は関知しない
		/// </remarks>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int Delete(string appId, BECommonClientEnvironment beClientEnvironment)
		{
			// Only the four key fields of the entity are used; the rest of it is ignored.
			return new Common_App_ClientEnvironmentGateway().
				Delete(appId, 
				    beClientEnvironment.Module,
				    beClientEnvironment.UserId,
				    beClientEnvironment.ComputerName);
		}

		/// <summary>
		/// @brief 
		/// 汎用クライアント環境テーブルからアプリケーションIDがマッチするレコードをすべてDELETEする
		/// </summary>
		/// <param name="appId">アプリケーションID</param>
		/// <returns>
		/// 影響を受けた行数
		/// </returns>
		/// <remarks>
		/// 汎用クライアント環境テーブルのアプリケーションIDがマッチするすべてのデータを削除する
		/// 例外判定は行わない
		/// </remarks>
		[MethodException(ExceptionVerbType.Delete)]
		[TransactionSupport(TransactionMode.Supported)]
		public virtual int DeleteAll(string appId)
		{
	        // Uses the one-argument gateway Delete, which binds only the application ID.
	        return new Common_App_ClientEnvironmentGateway().Delete(appId);
		}

		#endregion
	}

}
