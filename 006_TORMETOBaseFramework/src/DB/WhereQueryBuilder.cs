/*
 * Builds the WHERE part of a SQL statement in a StringBuilder, together with the list of
 * IDbDataParameter objects that its placeholders refer to. Placeholder names come from column
 * names, with dots turned into underscores. Most condition methods first call AppendWhereOrAnd,
 * which writes " WHERE " for the first condition and " AND " after that. They then append one
 * parenthesized condition and register its values through AddParameterHelper, which drops exact
 * duplicates, rejects a reused name bound to a different value, and counts each new parameter on a
 * QueryParameterCounter that other builders may share. Callers read the result through ToString
 * and GetParameterArray or Parameters.
 */
using TORMETO.ApplicationIntegration;
using TORMETO.Controls.DBCommand;
using TORMETO.TaskControl;
using TORMETO.Web.SaaSDBClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace TORMETO.BaseFramework.DB
{
	/// <summary>
	/// SQLのWhere句分のクエリーとパラメーターを管理し、提供する機能を持つクラスです。
	/// </summary>
	[DebuggerStepThrough]
	public class WhereQueryBuilder : IWhereQueryBuilder
	{
		/// <summary>
		/// Text shared by the Obsolete attributes on the overloads that bind strings without a
		/// size.
		/// </summary>
		internal const string ObsolateMessage_StringParameter = "【SaaS対応】文字列型のパラメータは長さの指定が必須です。長さ(size)の指定が可能なオーバーロードメソッドを利用してください。";
		/// <summary>
		/// Minimum capacity the StringBuilder constructors grow the buffer to. They only grow it
		/// when both its length and its capacity are below this value, and they never shrink it.
		/// </summary>
		private const int QueryBufferCapacity = 1024;
		/// <summary>
		/// The text being built. The StringBuilder constructors keep the caller's builder itself,
		/// so every append here also shows up in the caller's object.
		/// </summary>
		private StringBuilder m_Query;
		/// <summary>
		/// Per-builder counter used unless the constructor that takes a counter replaces it. With a
		/// shared counter, several builders add to one running total of parameters.
		/// </summary>
		private readonly QueryParameterCounter m_QueryParameterCounter = new QueryParameterCounter(true);
		/// <summary>
		/// Parameters for the placeholders written into m_Query. The list may be the caller's own
		/// (StringBuilder plus list constructor), and the Parameters setter can replace it.
		/// </summary>
		private List<IDbDataParameter> m_Parameters = new List<IDbDataParameter>();
		/// <summary>
		/// Cached result of IsWhereUsed. Once true it stays true; AppendWhereOrAnd sets it after
		/// writing its first connective.
		/// </summary>
		private bool m_IsWhereUsed;
		/// <summary>
		/// Set only by SuppressWhereKeyword and never cleared. It makes the first condition start
		/// with AND even when no WHERE was found in the text.
		/// </summary>
		private bool m_WhereSuppressed;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="query">SQLのWhere句のみのクエリー</param>
		/// <param name="queryParameterCounter"> クエリーに使用している or しようとしているパラメータの数を保持し、互換オブジェクトと共有します。ゼロ以上、INパラメーターの上限値以下を返します。</param>
		/// <exception cref="ArgumentNullException">引数がNULL参照です。</exception>
		public WhereQueryBuilder(string query, QueryParameterCounter queryParameterCounter)
			: this(new StringBuilder(query))
		{
			// The chained constructor has already run, including the WHERE scan, with the default
			// counter. Here that counter is replaced by the shared one, and null throws
			// ArgumentNullException instead.
			m_QueryParameterCounter = queryParameterCounter
				?? throw new ArgumentNullException(nameof(queryParameterCounter));
		}

		#region AppendCollectionSafe

		/// <summary>
		/// Checks shared by the Safe collection methods: an empty column name or a null sequence
		/// throws ArgumentNullException. The counter then judges maxPossibleCount and the number of
		/// values against it, following the rules inside QueryParameterCounter.
		/// </summary>
		private void ValidateAppendCollectionArguments<T>(string columnName, IEnumerable<T> values, int maxPossibleCount)
		{
			if (string.IsNullOrEmpty(columnName))
			{
				throw new ArgumentNullException(nameof(columnName));
			}
			if (values == null)
			{
				throw new ArgumentNullException(nameof(values));
			}
			m_QueryParameterCounter.ValidateMaxPossibleCount(maxPossibleCount, false);
			m_QueryParameterCounter.ValidateValuesCount(maxPossibleCount, values);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="maxPossibleCount">パラメーターの最大個数を指定します。0（ゼロ）を指定した場合は、 最後まで処理します。</param>
		/// <param name="equal"> Where句の条件式の肯定(true)/否定（false）を切り替え指定する指定し、省略した場合は肯定となります。</param>
		public void AppendCollectionSafe<T>(string columnName, IEnumerable<T> values, int maxPossibleCount, bool equal = true)
		{
			// Passes m_Query so the core writes WHERE/AND before the condition. Each non-null
			// element becomes an untyped parameter, and the core decides whether each one is
			// counted.
			AppendCollectionSafeCore(
				m_Query,
				columnName,
				values,
				maxPossibleCount,
				equal,
				(name, value, increment) =>
				{
					AddParameter(name, value, increment);
				});
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="nullables">パラメータに設定する値を指定します。</param>
		/// <param name="maxPossibleCount">パラメーターの最大個数を指定します。0（ゼロ）を指定した場合は、 最後まで処理します。</param>
		/// <param name="equal"> Where句の条件式の肯定(true)/否定（false）を切り替え指定する指定し、省略した場合は肯定となります。</param>
		public void AppendCollectionSafe<T>(string columnName, IEnumerable<T?> nullables, int maxPossibleCount, bool equal = true)
			where T : struct
		{
			// Nullable overload: elements without a value take the IS NULL branch of the core, and
			// the others are bound as parameters.
			AppendCollectionSafeCore(
				m_Query,
				columnName,
				nullables,
				maxPossibleCount,
				equal,
				(name, value, increment) =>
				{
					AddParameter(name, value, increment);
				});
		}

		private StringBuilder AppendCollectionSafeCore<T>(
			StringBuilder query,
			string columnName,
			IEnumerable<T> values,
			int maxPossibleCount,
			bool equal,
			Action<string, object, bool> addParameter)
		{
			// Reached from AppendCollectionCore with maxPossibleCount -1, so what these checks
			// allow for -1 depends on QueryParameterCounter.
			ValidateAppendCollectionArguments(columnName, values, maxPossibleCount);

			// inでnullはハンドルできないので、個別に分ける
			var containsNull = values.Any(value => value == null);
			// A deferred Where: it is re-run by Count and again by the foreach below. For
			// value-type T both null tests are always false.
			var filteredValues = values.Where(value => value != null);

			// A positive maxPossibleCount reserves that whole amount on the counter at once and
			// turns off per-value counting. Example: maxPossibleCount 10 with 3 values adds 10,
			// and the three AddParameter calls add nothing. With 0 or -1, each new parameter adds
			// 1 as it is registered.
			bool increment = true;
			if (0 < maxPossibleCount)
			{
				// The reservation happens before the empty check below, so it stays on the counter
				// even when this call appends no text.
				m_QueryParameterCounter.Increment(maxPossibleCount);
				increment = false;
			}

			// No non-null values: there is no IN list. If the input held only nulls, an IS NULL or
			// IS NOT NULL test is written; if it was empty, nothing at all is written, not even
			// WHERE/AND. Example: {null} with equal false gives "(col IS NOT NULL)".
			if (filteredValues.Count() == 0)
			{
				if (containsNull)
				{
					// Only the builder's own buffer gets a connective; a separate builder receives
					// just the condition.
					if (ReferenceEquals(query, m_Query))
					{
						AppendWhereOrAnd();
					}
					// The "NOT " prefix turns "(col IS NULL)" into "(col IS NOT NULL)".
					query.AppendFormat("({0} IS {1}NULL)", columnName, equal ? string.Empty : "NOT ");
				}
				return query;
			}

			// Past this point at least one value exists, so the connective is written before the
			// IN list.
			if (ReferenceEquals(query, m_Query))
			{
				AppendWhereOrAnd();
			}
			// "t.id" becomes "@t_id". Each element then gets the suffix _IN_ plus its position.
			var paramNameBase = ToParamName(columnName);
			var strengthenBase = equal ? string.Empty : "NOT ";
			int i = 1;

			// Opens two parentheses: the outer one wraps the whole condition, the inner one holds
			// the IN list.
			query.AppendFormat("({0} {1}IN (", columnName, strengthenBase);
			foreach (var value in filteredValues)
			{
				// Numbering restarts at 1 on every call. Two IN conditions on the same column in
				// one builder therefore reuse names, which AddParameterHelper accepts only when
				// the values at each position are equal.
				var paramName = $"{paramNameBase}_IN_{i++}";
				query.AppendFormat("{0}, ", paramName);

				// Passes the flag set above, so the per-value count is skipped when a block was
				// already reserved.
				addParameter(paramName, value, increment);
			}

			// Removes the trailing ", " left after the last item. Safe because this branch is
			// reached only with at least one value.
			query.Remove(query.Length - 2, 2);
			// Closes the IN list; the outer parenthesis is closed after the optional null test
			// below.
			query.Append(")");
			// value IN (A) OR value IS NULL => (value IN (A) OR value IS NULL)
			if (containsNull)
			{
				// IN with a null element also matches NULL rows through OR. NOT IN excludes NULL
				// rows through AND IS NOT NULL.
				if (equal)
				{
					query.AppendFormat(" OR {0} IS NULL", columnName);
				}
				else
				{
					query.AppendFormat(" AND {0} IS NOT NULL", columnName);
				}
			}
			// Closes the outer parenthesis opened with the IN keyword.
			query.Append(")");
			return query;
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="maxPossibleCount">パラメーターの最大個数を指定します。0（ゼロ）を指定した場合は、 最後まで処理します。</param>
		/// <param name="size">【SaaS対応】設定値として、バイナリデータまたは文字列データの場合は、文字数を設定します。それ以外の設定値には、-1 を設定します。</param>
		/// <param name="variable">【SaaS対応】文字列値のパラメータ上書き指定。<br />true：可変長（ VARCHAR ）扱い、false：固定長（ CHAR ）扱い</param>
		public void AppendStringCollectionSafe(string columnName, List<string> values, int maxPossibleCount, int size, bool variable = true)
		{
			// Forwards with checkEmpty and equal both true.
			AppendStringCollectionSafe(columnName, values, maxPossibleCount, true, true, size, variable);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="maxPossibleCount">パラメーターの最大個数を指定します。0（ゼロ）を指定した場合は、 最後まで処理します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="size">【SaaS対応】設定値として、バイナリデータまたは文字列データの場合は、文字数を設定します。それ以外の設定値には、-1 を設定します。</param>
		/// <param name="variable">【SaaS対応】文字列値のパラメータ上書き指定。<br />true：可変長（ VARCHAR ）扱い、false：固定長（ CHAR ）扱い</param>
		public void AppendStringCollectionSafe(string columnName, List<string> values, int maxPossibleCount, bool checkEmpty, int size, bool variable = true)
		{
			// Forwards with equal true.
			AppendStringCollectionSafe(columnName, values, maxPossibleCount, checkEmpty, true, size, variable);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="maxPossibleCount">パラメーターの最大個数を指定します。0（ゼロ）を指定した場合は、 最後まで処理します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="equal"> Where句の条件式の肯定(true)/否定（false）を切り替え指定する指定し、省略した場合は肯定となります。</param>
		/// <param name="size">【SaaS対応】設定値として、バイナリデータまたは文字列データの場合は、文字数を設定します。それ以外の設定値には、-1 を設定します。</param>
		/// <param name="variable">【SaaS対応】文字列値のパラメータ上書き指定。<br />true：可変長（ VARCHAR ）扱い、false：固定長（ CHAR ）扱い</param>
		public void AppendStringCollectionSafe(string columnName, List<string> values, int maxPossibleCount, bool checkEmpty, bool equal, int size, bool variable = true)
		{
			// Validates the unfiltered list, so the count check sees any empty strings that the
			// filter below then removes. The core validates the filtered values a second time.
			ValidateAppendCollectionArguments(columnName, values, maxPossibleCount);

			// variable picks DbType.String (VARCHAR) or DbType.StringFixedLength (CHAR) for every
			// element's parameter.
			var dbType = variable ? DbType.String : DbType.StringFixedLength;
			// With checkEmpty, null and "" are removed, so no IS NULL test can appear. Without it,
			// nulls give the IS NULL branch and "" values are bound as parameters.
			var filteredValues = checkEmpty
				? values.Where(v => !string.IsNullOrEmpty(v)).ToList()
				: values;
			// If filtering leaves nothing, the core appends no text, though a positive
			// maxPossibleCount is still reserved on the counter.
			AppendCollectionSafeCore(
				m_Query,
				columnName,
				filteredValues,
				maxPossibleCount,
				equal,
				(name, value, increment) =>
				{
					// Every element is bound with the same DbType and size.
					AddParameter(name, dbType, size, value, increment);
				});
		}

		#endregion AppendCollectionSafe

		/// <summary>
		/// インスタンスを初期化します。
		/// </summary>
		public WhereQueryBuilder()
			: this(new StringBuilder())
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="query">SQLのWhere句のみのクエリー</param>
		public WhereQueryBuilder(string query)
			: this(new StringBuilder(query))
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="query">SQLのWhere句のみのクエリー</param>
		public WhereQueryBuilder(StringBuilder query)
		{
			// Keeps the caller's builder rather than copying it.
			m_Query = query;
			// Example: an empty builder with default capacity is grown to 1024, while a
			// 2000-character builder is left as it is.
			if (m_Query.Length < QueryBufferCapacity && m_Query.Capacity < QueryBufferCapacity)
			{
				m_Query.Capacity = QueryBufferCapacity;
			}
			// Scans the starting text so that the first appended condition uses AND when a WHERE
			// already follows the last SELECT.
			IsWhereUsed();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="query">SQLのWhere句のみのクエリー</param>
		/// <param name="parameters">クエリーパラメーターの設定値</param>
		public WhereQueryBuilder(StringBuilder query, List<IDbDataParameter> parameters)
		{
			// Same as the previous constructor, but it also adopts the caller's parameter list.
			m_Query = query;
			if (m_Query.Length < QueryBufferCapacity && m_Query.Capacity < QueryBufferCapacity)
			{
				m_Query.Capacity = QueryBufferCapacity;
			}
			// Adopts the list itself. Its existing entries are not counted on the counter, and
			// later additions here appear in the caller's list.
			m_Parameters = parameters;
			IsWhereUsed();
		}

		#region プロパティ/メソッド/クエリーパラメータの追加

		/// <summary>
		/// パラメーター情報。既存の設定値が存在する場合クリアし、新規情報に更新する。ゼロ以上、INパラメーターの上限値以下を返します。
		/// このプロパティがクエリーの上限数に干渉した場合、内部のカウンター処理がリセットされる点には注意してください。
		/// </summary>
		public List<IDbDataParameter> Parameters
		{
			get
			{
				// Returns the live list. Entries added through it skip the duplicate check and the
				// counter.
				return m_Parameters;
			}
			set
			{
				// Null is rejected with TormetoArgumentException.
				if (value == null)
				{
					throw new TormetoArgumentException();
				}
				// Assigning the list already held changes nothing. A different list resets the
				// counter, and if that counter is shared, the reset applies to every builder using
				// it.
				if (!ReferenceEquals(m_Parameters, value))
				{
					m_Parameters = value;

					// 念のため、クエリーの使用数はリセットし、呼び出し側にINパラメーターの上限値を越えないようにする。
					m_QueryParameterCounter.Reset();
				}
			}
		}

		/// <summary>
		/// SQL文を返します。
		/// </summary>
		/// <returns>SQL文を返します。</returns>
		public override string ToString()
		{
			// Returns the whole buffer, including any text given to the constructor, not only the
			// conditions appended here.
			return m_Query.ToString();
		}

		/// <summary>
		/// クエリーにあるパラメーターを配列で返します。ゼロ以上、INパラメーターの上限値以下を返します。
		/// </summary>
		/// <returns></returns>
		public IDbDataParameter[] GetParameterArray()
		{
			// ToArray copies the list into a new array, so parameters added later do not appear in
			// an array already returned.
			return m_Parameters.ToArray();
		}

		/// <summary>
		/// 次に Where 条件が追加されたとき、 Where ではなく And からスタートするように指定します。
		/// </summary>
		public void SuppressWhereKeyword()
		{
			// Affects only the first connective: AppendWhereOrAnd marks WHERE as used after
			// writing it. Example: "SELECT * FROM t" then SuppressWhereKeyword then Append("a", 1)
			// gives "SELECT * FROM t AND (a = @a)".
			m_WhereSuppressed = true;
		}

		/// <summary>
		/// クエリーをデバック出力します。
		/// </summary>
		[Conditional("DEBUG")]
		public void DebugWriteLine()
		{
		}

		/// <summary>
		/// Queryにインジェクションされないクエリーフレグメント（クエリーの断片）を追加します。
		/// </summary>
		/// <param name="queryBlock">クエリーに追加するフレグメントを指定します。</param> 
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。</exception>
		public void AppendQuery(string queryBlock)
		{
			// Writes raw text with no WHERE/AND and no parameters. Null or empty text throws
			// TormetoArgumentException.
			if (string.IsNullOrEmpty(queryBlock))
			{
				throw new TormetoArgumentException();
			}

			// 余分な文字列を加えないように、スペースは必要に応じて追加する。
			if (!queryBlock.StartsWith(" ", StringComparison.Ordinal))
			{
				// Example: "ORDER BY x" is appended as " ORDER BY x", while " ORDER BY x" is
				// appended unchanged.
				m_Query.Append(" ");
			}

			// m_IsWhereUsed is not set here, but AppendWhereOrAnd rescans the text while the flag
			// is false. A " WHERE " written through this method is therefore noticed by the next
			// condition.
			m_Query.Append(queryBlock);
		}

		/// <summary>
		/// Queryにインジェクションされないクエリーフレグメント（クエリーの断片）を追加します。
		/// </summary>
		/// <param name="queryBlock">クエリーに追加するフレグメントを指定します。</param> 
		/// <param name="args">クエリーに追加するフレグメントに使用する値（ hoge = {0} 等 ）</param> 
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。</exception>
		public void AppendQueryFormat(string queryBlock, params object[] args)
		{
			// Null or empty format text throws TormetoArgumentException before any space is
			// written.
			if (string.IsNullOrEmpty(queryBlock))
			{
				throw new TormetoArgumentException();
			}

			// 余分な文字列を加えないように、スペースは必要に応じて追加する。
			if (!queryBlock.StartsWith(" ", StringComparison.Ordinal))
			{
				// Same leading-space rule as AppendQuery.
				m_Query.Append(" ");
			}

			// The args are formatted into the SQL text itself, not bound as parameters. Literal
			// braces in queryBlock must be doubled.
			m_Query.AppendFormat(queryBlock, args);
		}

		/// <summary>
		/// 完全に組み立てられたサブクエリーを追加します。追加時に括弧 ()で囲まれ、 WHERE または ANDキーワード が付きます。
		/// </summary>
		/// <param name="subQuery">サーブクエリーを指定します。</param> 
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。</exception>
		public void AppendSubQuery(string subQuery)
		{
			// Null or empty throws TormetoArgumentException.
			if (string.IsNullOrEmpty(subQuery))
			{
				throw new TormetoArgumentException();
			}

			// The sub-query gets the normal connective and is wrapped in parentheses, so an OR
			// inside it stays grouped.
			AppendWhereOrAnd();
			m_Query.AppendFormat("({0})", subQuery);
		}

		/// <summary>
		/// サブクエリーを追加します。サブクエリーはフォーマットされて追加時に括弧 ()で囲まれ、 WHERE または ANDキーワード が付きます。
		/// </summary>
		/// <param name="subQuery">サーブクエリーを指定します。</param> 
		/// <param name="args">サーブクエリーの生成に使用する値（ hoge = {0} 等 ）</param> 
		/// <exception cref="TormetoArgumentException">未設定の引数があります。</exception>
		public void AppendSubQueryFormat(string subQuery, params object[] args)
		{
			// Null or empty throws TormetoArgumentException.
			if (string.IsNullOrEmpty(subQuery))
			{
				throw new TormetoArgumentException();
			}

			AppendWhereOrAnd();
			// The sub-query is formatted first and then passed as an argument, so braces in the
			// formatted result are not read as format items a second time.
			m_Query.AppendFormat("({0})", string.Format(subQuery, args));
		}

		/// <summary>
		/// クエリー文字列とパラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名</param>
		/// <param name="dbType">データタイプ</param>
		public void Append(string columnName, DbType dbType)
		{
			// A dataSize of 0 is forwarded to the prepared-parameter overload.
			Append(columnName, dbType, 0);
		}

		/// <summary>
		/// クエリー文字列とパラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名</param>
		/// <param name="dbType">データタイプ</param>
		/// <param name="dataSize">文字数</param>
		public void Append(string columnName, DbType dbType, int dataSize)
		{
			// An empty column name is rejected before anything is written.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			AppendWhereOrAnd();

			// Example: "t.code" gives the placeholder "@t_code" and the text "(t.code = @t_code)".
			string paramName = ToParamName(columnName);
			m_Query.AppendFormat("({0} = {1})", columnName, paramName);

			// Registers a parameter built from type and size only; this call supplies no value for
			// it.
			AddParameter(paramName, dbType, dataSize);
		}

		private void AppendCore<T>(string columnName, T value, bool equal, bool ignoreNull)
		{
			if (value == null)
			{
				if (ignoreNull)
				{
					return;
				}
			}

			// Written before the branches, so each path past this point adds exactly one
			// condition.
			AppendWhereOrAnd();
			// For value-type T this test is always true, so only reference types can reach the
			// null tests.
			if (value != null)
			{
				// The placeholder depends only on the column. A second equality test on the same
				// column reuses it: an equal value is dropped as a duplicate, while a different
				// value makes AddParameterHelper throw after the text has already been appended.
				var paramName = ToParamName(columnName);
				if (equal)
				{
					m_Query.AppendFormat("({0} = {1})", columnName, paramName);
				}
				else
				{
					m_Query.AppendFormat("({0} <> {1})", columnName, paramName);
				}
				// Untyped parameter; a bool value is turned into a short in CreateDbDataParameter.
				AddParameter(paramName, value);
				return;
			}
			// Only a null value with ignoreNull false gets here; null with ignoreNull true
			// returned above.
			if (!ignoreNull)
			{
				if (equal)
				{
					m_Query.AppendFormat("({0} IS NULL)", columnName);
				}
				else
				{
					m_Query.AppendFormat("({0} IS NOT NULL)", columnName);
				}
			}
		}

		/// <summary>
		/// Same flow as the untyped AppendCore, except the parameter carries an explicit DbType and
		/// size.
		/// </summary>
		private void AppendCore<T>(string columnName, DbType type, int size, T value, bool equal, bool ignoreNull)
		{
			if (value == null)
			{
				if (ignoreNull)
				{
					return;
				}
			}

			// As above, the connective is written before the branches.
			AppendWhereOrAnd();
			if (value != null)
			{
				var paramName = ToParamName(columnName);
				if (equal)
				{
					m_Query.AppendFormat("({0} = {1})", columnName, paramName);
				}
				else
				{
					m_Query.AppendFormat("({0} <> {1})", columnName, paramName);
				}
				// Typed parameter; bool values are not converted on this path.
				AddParameter(paramName, type, size, value);
				return;
			}
			// Reached only for a null value with ignoreNull false.
			if (!ignoreNull)
			{
				if (equal)
				{
					m_Query.AppendFormat("({0} IS NULL)", columnName);
				}
				else
				{
					m_Query.AppendFormat("({0} IS NOT NULL)", columnName);
				}
			}
		}

		/// <summary>
		/// nullableを元に、値がnull以外なら等値検索条件を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="nullable">値のタイプを指定します。。値がnullならnull以外の値にします。</param>
		public void Append<T>(string columnName, T value)
			where T : struct
		{
			// A struct value is never null, so a condition is always appended.
			AppendCore(columnName, value, true, true);
		}

		/// <summary>
		/// データベースの値（TableGateway.ToDBInt などの結果）と等しい条件を追加します。DBNull は IS NULL になります。
		/// </summary>
		public void Append(string columnName, object value)
		{
			// DBNull and null both map to null, which gives IS NULL because ignoreNull is false
			// here. Other values are bound untyped.
			AppendCore(columnName, value == System.DBNull.Value ? null : value, true, false);
		}

		public void Append<T>(string columnName, T value, bool equal)
			where T : struct
		{
			// Same as the overload above, with equal choosing = or <>.
			AppendCore(columnName, value, equal, true);
		}

		public void Append<T>(string columnName, T? nullable)
			where T : struct
		{
			// Forwards with equal true.
			Append(columnName, nullable, true);
		}

		/// <summary>
		/// nullableを元に、値がnull以外なら等値検索条件を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="nullable">値のタイプを指定します。。値がnullならnull以外の値にします。</param>
		/// <param name="equal"> Where句の条件式の肯定(true)/否定（false）を切り替え指定する指定し、省略した場合は肯定となります。</param>
		public void Append<T>(string columnName, T? nullable, bool equal)
			where T : struct
		{
			// A Nullable without a value appends nothing, not even a connective.
			if (!nullable.HasValue)
			{
				return;
			}
			// Unwraps the Nullable so the parameter holds the underlying value.
			AppendCore(columnName, nullable.Value, equal, true);
		}

		/// <summary>
		/// 文字列を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendString(string columnName, string value)
		{
			// Forwards with checkEmpty and equal true.
			AppendString(columnName, value, true, true);
		}

		/// <summary>
		/// 文字列を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendString(string columnName, string value, bool checkEmpty)
		{
			// Forwards with equal true.
			AppendString(columnName, value, checkEmpty, true);
		}

		/// <summary>
		/// 値を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="equal"> Where句の条件式の肯定(true)/否定（false）を切り替え指定する指定し、省略した場合は肯定となります。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendString(string columnName, string value, bool checkEmpty, bool equal)
		{
			// With checkEmpty, null and "" append nothing.
			if (checkEmpty && string.IsNullOrEmpty(value))
			{
				return;
			}

			// ignoreNull is true, so null appends nothing even when checkEmpty is false. An empty
			// string with checkEmpty false is bound and compared as "".
			AppendCore(columnName, value, equal, true);
		}

		/// <summary>
		/// 値を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="size">文字列長を設定します。</param>
		public void AppendString(string columnName, string value, int size)
		{
			// Forwards with checkEmpty and equal true; the size overloads all end in the
			// six-argument version below.
			AppendString(columnName, value, true, true, size);
		}

		/// <summary>
		/// 値を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="size">文字列長を設定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendString(string columnName, string value, int size, bool variable)
		{
			// Same forwarding, passing variable on.
			AppendString(columnName, value, true, true, size, variable);
		}

		/// <summary>
		/// 値を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="size">文字列長を設定します。</param>
		public void AppendString(string columnName, string value, bool checkEmpty, int size)
		{
			// Forwards with equal true.
			AppendString(columnName, value, checkEmpty, true, size);
		}

		/// <summary>
		/// 値を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="size">文字列長を設定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendString(string columnName, string value, bool checkEmpty, int size, bool variable)
		{
			// Forwards with equal true.
			AppendString(columnName, value, checkEmpty, true, size, variable);
		}

		/// <summary>
		/// 値を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="equal"> Where句の条件式の肯定(true)/否定（false）を切り替え指定する指定し、省略した場合は肯定となります。</param>
		/// <param name="size">文字列長を設定します。</param>
		public void AppendString(string columnName, string value, bool checkEmpty, bool equal, int size)
		{
			// Forwards with variable true, which means DbType.String.
			AppendString(columnName, value, checkEmpty, equal, size, true);
		}

		/// <summary>
		/// 値を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="equal"> Where句の条件式の肯定(true)/否定（false）を切り替え指定する指定し、省略した場合は肯定となります。</param>
		/// <param name="size">文字列長を設定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendString(string columnName, string value, bool checkEmpty, bool equal, int size, bool variable)
		{
			// Same emptiness rule as the untyped version: with checkEmpty, null and "" are
			// skipped.
			if (checkEmpty && string.IsNullOrEmpty(value))
			{
				return;
			}

			// variable chooses between VARCHAR-style String and CHAR-style StringFixedLength.
			var dbType = variable ? DbType.String : DbType.StringFixedLength;
			// Typed AppendCore with ignoreNull true, so a null value never produces IS NULL here.
			AppendCore(columnName, dbType, size, value, equal, true);
		}

		/// <summary>
		/// カラムにnull値がセットされているレコードを検索する条件式を追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="equal"><paramref name="columnName"/>が空白文字列(" ") であるかをチェック指定</param>
		public void AppendNull(string columnName, bool equal)
		{
			// The cast selects the untyped AppendCore with T as object, and ignoreNull false
			// forces the IS NULL / IS NOT NULL branch.
			AppendCore(columnName, (object)null, equal, false);
		}

		/// <summary>
		/// 文字列を元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendLike(string columnName, string value)
		{
			// Forwards with matchForward false.
			AppendLike(columnName, value, false);
		}

		/// <summary>
		/// 文字列を元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="matchForward">前方一致ならtrue, 後方一致ならfalse</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendLike(string columnName, string value, bool matchForward)
		{
			// An empty column name throws even when value is null.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			// Null appends nothing, but "" continues and gives a pattern made only of wildcards.
			if (value == null)
			{
				return;
			}

			AppendWhereOrAnd();
			// Same result as ToParamName(columnName, "_LIKE"): "t.name" gives "@t_name_LIKE". A
			// second LIKE on the same column reuses this name.
			var paramName = string.Format("@{0}_LIKE", columnName.Replace('.', '_'));
			// Escaping runs before the '%' characters are added, so those added characters are not
			// escaped.
			var matchPattern = MakeSafeKeywords(value);
			// Example: "ab" gives "ab%" with matchForward true and "%ab%" with false.
			matchPattern = MakeWildcard(matchPattern, matchForward);
			m_Query.AppendFormat("({0} LIKE {1})", columnName, paramName);
			// Untyped parameter with no size.
			AddParameter(paramName, matchPattern);
		}

		/// <summary>
		/// 文字列を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="size">文字列長を指定します。</param>
		public void AppendLike(string columnName, string value, int size)
		{
			// Forwards with matchForward false and variable true.
			AppendLike(columnName, value, false, size, true);
		}

		/// <summary>
		/// 文字列を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="size">文字列長を指定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendLike(string columnName, string value, int size, bool variable)
		{
			// Forwards with matchForward false.
			AppendLike(columnName, value, false, size, variable);
		}

		/// <summary>
		/// 文字列を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="matchForward">前方一致なら true, 後方一致なら false</param>
		/// <param name="size">文字列長を指定します。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendLike(string columnName, string value, bool matchForward, int size)
		{
			// Forwards with variable true.
			AppendLike(columnName, value, matchForward, size, true);
		}

		/// <summary>
		/// 文字列を元に、パラメータを追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する文字列を指定します。</param>
		/// <param name="matchForward">前方一致なら true, 後方一致なら false</param>
		/// <param name="size">文字列長を指定します。</param>
		/// <param name="variable">可変長指定</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendLike(string columnName, string value, bool matchForward, int size, bool variable)
		{
			// Same checks and ordering as the untyped AppendLike.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			if (value == null)
			{
				return;
			}

			AppendWhereOrAnd();
			// Same "@column_LIKE" naming as the untyped overload.
			var paramName = string.Format("@{0}_LIKE", columnName.Replace('.', '_'));
			var matchPattern = MakeSafeKeywords(value);
			matchPattern = MakeWildcard(matchPattern, matchForward);
			m_Query.AppendFormat("({0} LIKE {1})", columnName, paramName);

			// The pattern parameter is typed DbType.String.
			var type = DbType.String;
			// Sized through CalcParameterSizeLike, so the length allows for the added wildcards.
			// Example: size 10 gives 31 or 32.
			var sizeLen = CalcParameterSizeLike(size, matchForward);
			AddParameter(paramName, type, sizeLen, matchPattern);
		}

		/// <summary>
		/// 否定Like条件の条件式を追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">比較値。null の場合、パラメータは無視されます。</param>
		/// <param name="matchForward">検索条件が後方一致なら true, 前方一致なら false</param>
		/// <param name="size">文字数上限</param>
		/// <exception cref="TormetoArgumentException">columnName が null、または空白文字列の場合</exception>
		public void AppendNotLike(string columnName, string value, bool matchForward, int size)
		{
			// Forwards with variable true.
			AppendNotLike(columnName, value, matchForward, size, true);
		}

		/// <summary>
		/// 否定Like条件の条件式を追加します。
		/// </summary>
		/// <param name="columnName">カラム名を指定します。</param>
		/// <param name="value">比較値。null の場合、パラメータは無視されます。</param>
		/// <param name="matchForward">検索条件が後方一致なら true, 前方一致なら false</param>
		/// <param name="size">文字数上限</param>
		/// <param name="variable"> true なら可変長文字列、false なら固定長文字列</param>
		/// <exception cref="TormetoArgumentException">columnName が null、または空白文字列の場合</exception>
		public void AppendNotLike(string columnName, string value, bool matchForward, int size, bool variable)
		{
			// An empty column name throws before the null value check.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			if (value == null)
			{
				return;
			}

			AppendWhereOrAnd();
			// The _NLIKE suffix keeps the names apart, so LIKE and NOT LIKE on the same column in
			// one builder do not clash.
			var paramName = string.Format("@{0}_NLIKE", columnName.Replace('.', '_'));
			var matchPattern = MakeSafeKeywords(value);
			// Same pattern shape as AppendLike: "%" is always added at the end, and at the front
			// too when matchForward is false.
			matchPattern = MakeWildcard(matchPattern, matchForward);
			m_Query.AppendFormat("({0} NOT LIKE {1})", columnName, paramName);

			var type = DbType.String;
			// Same sizing rule as AppendLike.
			var sizeLen = CalcParameterSizeLike(size, matchForward);
			AddParameter(paramName, type, sizeLen, matchPattern);
		}

		/// <summary>
		/// Like文の場合に使用するパラメータ長を計算する。
		/// </summary>
		/// <param name="size">【SaaS対応】設定値として、文字列データの場合は文字数を設定します。それ以外の設定値には、-1 を設定します。</param>
		/// <param name="matchForward">検索条件が後方一致なら true, 前方一致なら false</param>
		/// <returns>サイズ</returns>
		private int CalcParameterSizeLike(int size, bool matchForward)
		{
			// -1 以外の場合、文字列の前後に'%'を付加し、かつ：
			// 文字列データは全半角混在入力を可能とするため、さらに２倍の長さが必要とする。
			// 先頭(または末尾)に'%'を記述することで、「先頭(または末尾)に一致」以外の動作になる。
			// 先頭に'%'を記述した場合、前方一致文字列にすることができを記述した場合、同様の理由から、
			// さらにプラス１で、後方一致文字列を確保する。

			if (size == -1)
			{
				// -1 passes through unchanged.
				return size;
			}

			// Triples the size: 10 becomes 30.
			size += 2 * size;
			// Adds one slot per '%' that MakeWildcard adds: 1 for matchForward, 2 otherwise. So 10
			// gives 31 or 32, and 0 gives 1 or 2.
			size += matchForward ? 1 : 2;
			return size;
		}

		private static string MakeSafeKeywords(String value)
		{
			// Delegates escaping to DatabaseFactory.EscapeLikeString.
			return DatabaseFactory.EscapeLikeString(value);
		}

		/// <summary>
		/// Always appends '%'. With matchForward false it also puts '%' in front, so "ab" gives
		/// "%ab%" and with true gives "ab%".
		/// </summary>
		private static string MakeWildcard(string value, bool matchForward)
		{
			var matchPattern = new StringBuilder(value);
			if (!matchForward)
			{
				matchPattern.Insert(0, "%");
			}
			matchPattern.Append("%");
			return matchPattern.ToString();
		}

		/// <summary>
		/// コレクションを元に、 値ごと任意のEqualityComparerで検索する文字列を作成し返します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <returns>任意のAppendCollection*メソッドで追加する文字列</returns>
		public string MakeCollectionPhrase<T>(string columnName, IEnumerable<T> values)
		{
			// Forwards with equal true.
			return MakeCollectionPhrase(columnName, values, true);
		}

		/// <summary>
		/// コレクションを元に、 値ごと任意のEqualityComparerで検索する文字列を作成し返します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <returns>任意のAppendCollection*メソッドで追加する文字列</returns>
		public string MakeCollectionPhrase<T>(string columnName, IEnumerable<T> values, bool equal)
		{
			// A fresh StringBuilder makes the core return a bare phrase with no WHERE/AND, and
			// m_Query is left untouched. The parameters are still registered and counted on this
			// builder, so the phrase's placeholders only resolve against this builder's parameter
			// list. Empty input returns "".
			var queryPhrase = AppendCollectionCore(
					query: new StringBuilder(),
					columnName: columnName,
					values: values,
					equal: equal);
			return queryPhrase.ToString();
		}

		/// <summary>
		/// Untyped variant: each element becomes a parameter through CreateDbDataParameter.
		/// </summary>
		private StringBuilder AppendCollectionCore<T>(
			StringBuilder query,
			string columnName,
			IEnumerable<T> values,
			bool equal)
		{
			return AppendCollectionCore(query, columnName, values, equal,
				(name, value, increment) =>
				{
					AddParameter(name, value, increment);
				});
		}

		/// <summary>
		/// Typed variant: every element shares the given DbType and size.
		/// </summary>
		private StringBuilder AppendCollectionCore<T>(
			StringBuilder query,
			string columnName,
			IEnumerable<T> values,
			bool equal,
			DbType type,
			int size)
		{
			return AppendCollectionCore(query, columnName, values, equal,
				(name, value, increment) =>
				{
					AddParameter(name, type, size, value, increment);
				});
		}

		/// <summary>
		/// Null or empty arguments throw TormetoArgumentException here, before the Safe validation
		/// could throw ArgumentNullException.
		/// </summary>
		private StringBuilder AppendCollectionCore<T>(
			StringBuilder query,
			string columnName,
			IEnumerable<T> values,
			bool equal,
			Action<string, object, bool> addParameter)
		{
			if (string.IsNullOrEmpty(columnName) || values == null)
			{
				throw new TormetoArgumentException();
			}

			// Passes -1 for maxPossibleCount, so nothing is reserved up front and each new
			// parameter is counted as it is added.
			return AppendCollectionSafeCore(
			query,
			columnName,
			values,
			-1,
			equal,
			addParameter);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendCollection(string columnName, IEnumerable values)
		{
			// Forwards with equal true.
			AppendCollection(columnName, values, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendCollection(string columnName, IEnumerable values, bool equal)
		{
			// Null or empty arguments throw TormetoArgumentException.
			if (string.IsNullOrEmpty(columnName) || values == null)
			{
				throw new TormetoArgumentException();
			}

			// Cast<object> boxes each element. Null entries in the non-generic sequence take the
			// IS NULL branch.
			AppendCollectionCore<object>(m_Query, columnName, values.Cast<object>(), equal);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendCollection<T>(string columnName, IEnumerable<T> values)
		{
			// Forwards with equal true.
			AppendCollection(columnName, values, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendCollection<T>(string columnName, IEnumerable<T> values, bool equal)
		{
			// Null or empty arguments throw TormetoArgumentException.
			if (string.IsNullOrEmpty(columnName) || values == null)
			{
				throw new TormetoArgumentException();
			}

			// Elements become untyped parameters.
			AppendCollectionCore<T>(m_Query, columnName, values, equal);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="nullables">パラメータに設定する値を指定します。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendCollection<T>(string columnName, IEnumerable<T?> nullables)
			where T : struct
		{
			// Forwards with equal true.
			AppendCollection(columnName, nullables, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="nullables">パラメータに設定する値を指定します。</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendCollection<T>(string columnName, IEnumerable<T?> nullables, bool equal)
			where T : struct
		{
			// Null or empty arguments throw TormetoArgumentException.
			if (string.IsNullOrEmpty(columnName) || nullables == null)
			{
				throw new TormetoArgumentException();
			}

			// Keeps T? as the element type, so elements without a value reach the core's null
			// handling.
			AppendCollectionCore<T?>(m_Query, columnName, nullables, equal);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendStringCollection(string columnName, List<string> values)
		{
			// Forwards with checkEmpty and equal true.
			AppendStringCollection(columnName, values, true, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendStringCollection(string columnName, List<string> values, bool checkEmpty)
		{
			// Forwards with equal true.
			AppendStringCollection(columnName, values, checkEmpty, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendStringCollection(string columnName, List<string> values, bool checkEmpty, bool equal)
		{
			// With checkEmpty, null and "" are dropped, so no IS NULL test is produced. If nothing
			// remains, nothing is written.
			if (checkEmpty)
			{
				List<string> filteredValues = new List<string>();
				foreach (string val in values)
				{
					if (string.IsNullOrEmpty(val))
					{
						continue;
					}

					filteredValues.Add(val);
				}

				if (0 < filteredValues.Count)
				{
					AppendCollectionCore<string>(m_Query, columnName, filteredValues, equal);
				}
				return;
			}

			// Without checkEmpty, nulls give an IS NULL / IS NOT NULL test and "" values are bound
			// as parameters.
			AppendCollectionCore<string>(m_Query, columnName, values, equal);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="size">文字列長を指定します。</param>
		public void AppendStringCollection(string columnName, List<string> values, int size)
		{
			// Forwards with checkEmpty and equal true; the sized overloads end in the six-argument
			// version below.
			AppendStringCollection(columnName, values, true, true, size);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="size">文字列長を指定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendStringCollection(string columnName, List<string> values, int size, bool variable)
		{
			// Same forwarding, passing variable on.
			AppendStringCollection(columnName, values, true, true, size, variable);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="size">文字列長を指定します。</param>
		public void AppendStringCollection(string columnName, List<string> values, bool checkEmpty, int size)
		{
			// Forwards with equal true.
			AppendStringCollection(columnName, values, checkEmpty, true, size);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="size">文字列長を指定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendStringCollection(string columnName, List<string> values, bool checkEmpty, int size, bool variable)
		{
			// Forwards with equal true.
			AppendStringCollection(columnName, values, checkEmpty, true, size, variable);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <param name="size">文字列長を指定します。</param>
		public void AppendStringCollection(string columnName, List<string> values, bool checkEmpty, bool equal, int size)
		{
			// Forwards with variable true.
			AppendStringCollection(columnName, values, checkEmpty, equal, size, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="checkEmpty">空白文字存在チェック指定 true:空白文字チェックあり, false:空白文字チェックなし</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <param name="size">文字列長を指定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendStringCollection(string columnName, List<string> values, bool checkEmpty, bool equal, int size, bool variable)
		{
			// One DbType for every element: String when variable, StringFixedLength otherwise.
			var type = variable ? DbType.String : DbType.StringFixedLength;
			// Same filtering rule as the untyped AppendStringCollection, but the elements are
			// bound with type and size.
			if (checkEmpty)
			{
				var filteredValues = new List<string>();
				foreach (string val in values)
				{
					if (string.IsNullOrEmpty(val))
					{
						continue;
					}

					filteredValues.Add(val);
				}

				if (0 < filteredValues.Count)
				{
					AppendCollectionCore<string>(m_Query, columnName, filteredValues, equal, type, size);
				}
				return;
			}

			// Unfiltered path: nulls reach the core's IS NULL branch.
			AppendCollectionCore<string>(m_Query, columnName, values, equal, type, size);
		}

		/// <summary>
		/// 任意のパラメータ値の範囲検索の条件式を追加できる。
		/// </summary>
		/// <param name="columnName">検索対象となるカラム名を指定。</param>
		/// <param name="hasValueFrom">開始値の有無</param>
		/// <param name="rangeFrom">開始値</param>
		/// <param name="hasValueTo">終了値の有無</param>
		/// <param name="rangeTo">終了値</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendObjectRange(string columnName, bool hasValueFrom, object rangeFrom, bool hasValueTo, object rangeTo)
		{
			// An empty column name throws before the flags are looked at.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			// The flags alone decide which bounds are used; a null object with its flag set is
			// still bound.
			if (!hasValueFrom
				 && !hasValueTo)
			{
				return;
			}

			AppendWhereOrAnd();

			// Same names as ToParamName(columnName, "_FROM"/"_TO"): "t.d" gives "@t_d_FROM" and
			// "@t_d_TO". They match AppendRange's names, so two ranges on one column clash unless
			// their values are equal.
			var paramNameFrom = "@" + columnName.Replace('.', '_') + "_FROM";
			var paramNameTo = "@" + columnName.Replace('.', '_') + "_TO";

			if (hasValueFrom)
			{
				if (hasValueTo)
				{
					// Both bounds given: BETWEEN, which includes both ends.
					m_Query.AppendFormat("({0} BETWEEN {1} AND {2})", columnName, paramNameFrom, paramNameTo);
					AddParameter(paramNameFrom, rangeFrom);
					AddParameter(paramNameTo, rangeTo);
					return;
				}
			}
			// Reached only when one bound is missing; a lone lower bound becomes >=.
			if (hasValueFrom)
			{
				m_Query.AppendFormat("({0} >= {1})", columnName, paramNameFrom);
				AddParameter(paramNameFrom, rangeFrom);
				return;
			}
			if (hasValueTo)
			{
				// A lone upper bound becomes <=.
				m_Query.AppendFormat("({0} <= {1})", columnName, paramNameTo);
				AddParameter(paramNameTo, rangeTo);
			}
		}

		/// <summary>
		/// Untyped wrapper: both bounds are bound through CreateDbDataParameter.
		/// </summary>
		private void AppendRangeCore(string columnName, bool hasValueFrom, bool equalFrom, object rangeFrom, bool hasValueTo, bool equalTo, object rangeTo)
		{
			AppendRangeCore(columnName, hasValueFrom, equalFrom, rangeFrom, hasValueTo, equalTo, rangeTo,
				(name, value) =>
				{
					AddParameter(name, value);
				});
		}

		/// <summary>
		/// Typed wrapper: both bounds share the given DbType and size.
		/// </summary>
		private void AppendRangeCore(string columnName, bool hasValueFrom, bool equalFrom, object rangeFrom, bool hasValueTo, bool equalTo, object rangeTo
			, DbType type, int size)
		{
			AppendRangeCore(columnName, hasValueFrom, equalFrom, rangeFrom, hasValueTo, equalTo, rangeTo,
				(name, value) =>
				{
					AddParameter(name, type, size, value);
				});
		}

		private void AppendRangeCore(string columnName, bool hasValueFrom, bool equalFrom, object rangeFrom, bool hasValueTo, bool equalTo, object rangeTo
			, Action<string, object> addParameter)
		{
			// Neither bound: nothing is written, not even a connective.
			if (!hasValueFrom
				 && !hasValueTo)
			{
				return;
			}

			AppendWhereOrAnd();

			// Names are built even when only one of them is used.
			var paramNameFrom = ToParamName(columnName, "_FROM");
			var paramNameTo = ToParamName(columnName, "_TO");

			if (hasValueFrom)
			{
				if (hasValueTo)
				{
					// 先に指定易さを優先するが、基本的には基点から始まるBE.Range.Empty.From<=x<BE.Range.Empty.Toを使用して欲しい。
					if (equalFrom && equalTo)
					{
						// BETWEEN is only used when both ends are inclusive.
						m_Query.AppendFormat("({0} BETWEEN {1} AND {2})", columnName, paramNameFrom, paramNameTo);
					}
					else if (equalFrom)
					{
						// Lower bound inclusive, upper bound exclusive.
						m_Query.AppendFormat("({0} >= {1} AND {0} < {2})", columnName, paramNameFrom, paramNameTo);
					}
					else if (equalTo)
					{
						// Lower bound exclusive, upper bound inclusive.
						m_Query.AppendFormat("({0} > {1} AND {0} <= {2})", columnName, paramNameFrom, paramNameTo);
					}
					else
					{
						// Both ends exclusive.
						m_Query.AppendFormat("({0} > {1} AND {0} < {2})", columnName, paramNameFrom, paramNameTo);
					}
					// Lower bound registered before upper, so FROM precedes TO in the parameter
					// list.
					addParameter(paramNameFrom, rangeFrom);
					addParameter(paramNameTo, rangeTo);
					return;
				}
			}
			// Reached only without an upper bound: a single >= or > test.
			if (hasValueFrom)
			{
				if (equalFrom)
				{
					m_Query.AppendFormat("({0} >= {1})", columnName, paramNameFrom);
				}
				else
				{
					m_Query.AppendFormat("({0} > {1})", columnName, paramNameFrom);
				}

				addParameter(paramNameFrom, rangeFrom);
				return;
			}
			// Reached only without a lower bound: a single <= or < test.
			if (hasValueTo)
			{
				if (equalTo)
				{
					m_Query.AppendFormat("({0} <= {1})", columnName, paramNameTo);
				}
				else
				{
					m_Query.AppendFormat("({0} < {1})", columnName, paramNameTo);
				}

				addParameter(paramNameTo, rangeTo);
			}
		}

		/// <summary>
		/// 値の範囲検索の条件式を追加できる。
		/// </summary>
		/// <typeparam name="T">値のタイプを指定します。</typeparam>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="range">値の範囲条件付きコレクションを指定します。</param>
		public void AppendRange<T>(string columnName, BERangeCondition<T> range)
			where T : struct
		{
			// An empty column name throws TormetoArgumentException.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			// A null range object also throws rather than being ignored.
			if (range == null)
			{
				throw new TormetoArgumentException();
			}

			// An empty range appends nothing.
			if (range.IsEmpty())
			{
				return;
			}

			// HasValue drives the flags, so the default value passed for a missing side is never
			// bound.
			AppendRangeCore(columnName, range.From.HasValue, range.EqualFrom, range.From.GetValueOrDefault()
				, range.To.HasValue, range.EqualTo, range.To.GetValueOrDefault());
		}

		/// <summary>
		/// 値の範囲検索の条件式を追加できる。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="range">値の範囲条件付きコレクションを指定します。</param>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendStringRange(string columnName, BEStringRangeCondition range)
		{
			// An empty column name throws TormetoArgumentException.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			// A null range object throws.
			if (range == null)
			{
				throw new TormetoArgumentException();
			}

			// An empty range appends nothing.
			if (range.IsEmpty())
			{
				return;
			}

			// 文字/文字列のDbTypeの指定が出来ないので、通常の動作とする。
			AppendRangeCore(columnName, !string.IsNullOrEmpty(range.From), range.EqualFrom, range.From
					, !string.IsNullOrEmpty(range.To), range.EqualTo, range.To);
		}

		/// <summary>
		/// 値の範囲検索の条件式を追加できる。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="range">値の範囲条件付きコレクションを指定します。</param>
		/// <param name="size">文字列長を指定します。</param>
		public void AppendStringRange(string columnName, BEStringRangeCondition range, int size)
		{
			AppendStringRange(columnName, range, size, true);
		}

		/// <summary>
		/// 値の範囲検索の条件式を追加できる。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="range">値の範囲条件付きコレクションを指定します。</param>
		/// <param name="size">文字列長を指定します。</param>
		/// <param name="variable">可変長指定</param>
		public void AppendStringRange(string columnName, BEStringRangeCondition range, int size, bool variable)
		{
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}

			if (range == null)
			{
				throw new TormetoArgumentException();
			}

			if (range.IsEmpty())
			{
				return;
			}

			// Both bounds share one DbType and size.
			var type = variable ? DbType.String : DbType.StringFixedLength;
			// A null or "" bound counts as absent, so a range with only an empty upper bound
			// becomes a single lower-bound test.
			AppendRangeCore(columnName, !string.IsNullOrEmpty(range.From), range.EqualFrom, range.From
					, !string.IsNullOrEmpty(range.To), range.EqualTo, range.To, type, size);
		}

		/// <summary>
		/// 親コード、子コードのコレクション検索の条件式を追加できる。
		/// </summary>
		/// <param name="parentCodename">親コードのコード名を文字列で指定</param>
		/// <param name="childCodename">子コードのコード名を文字列で指定</param>
		/// <param name="pairCodeCollection">親コードと子コードのコレクション</param>
		[Obsolete(ObsolateMessage_StringParameter)]
		public void AppendPairCodeCollection(string parentCodename, string childCodename, IList pairCodeCollection)
		{
			// Both codes are bound untyped.
			AppendPairCodeCollection(parentCodename, childCodename, pairCodeCollection,
				(name, value) =>
				{
					AddParameter(name, value);
				},
				(name, value) =>
				{
					AddParameter(name, value);
				});
		}

		/// <summary>
		/// 親コード、子コードのコレクション検索の条件式を追加できる。
		/// </summary>
		/// <param name="parentCodename">親コードのコード名を文字列で指定</param>
		/// <param name="childCodename">子コードのコード名を文字列で指定</param>
		/// <param name="pairCodeCollection">親コードと子コードのコレクション</param>
		/// <param name="parentSize">親コードのコードの文字列長を設定します。</param>
		/// <param name="childSize">子コードのコードの文字列長を設定します。</param>
		public void AppendPairCodeCollection(string parentCodename, string childCodename, IList pairCodeCollection, int parentSize, int childSize)
		{
			// Forwards with both codes variable-length.
			AppendPairCodeCollection(parentCodename, childCodename, pairCodeCollection, parentSize, childSize, true, true);
		}

		/// <summary>
		/// 親コード、子コードのコレクション検索の条件式を追加できる。
		/// </summary>
		/// <param name="parentCodename">親コードのコード名を文字列で指定</param>
		/// <param name="childCodename">子コードのコード名を文字列で指定</param>
		/// <param name="pairCodeCollection">親コードと子コードのコレクション</param>
		/// <param name="parentSize">親コードのコードの文字列長を設定します。</param>
		/// <param name="childSize">子コードのコードの文字列長を設定します。</param>
		/// <param name="parentVariable">親コードのコードが可変長かの指定</param>
		/// <param name="childVariable">子コードのコードが可変長かの指定</param>
		public void AppendPairCodeCollection(string parentCodename, string childCodename, IList pairCodeCollection
			, int parentSize, int childSize, bool parentVariable, bool childVariable)
		{
			// Each side gets its own DbType, so the parent and child columns can differ between
			// CHAR and VARCHAR.
			var parentdbtype = parentVariable ? DbType.String : DbType.StringFixedLength;
			var childdbtype = childVariable ? DbType.String : DbType.StringFixedLength;
			// The two callbacks let each side carry its own type and size.
			AppendPairCodeCollection(parentCodename, childCodename, pairCodeCollection,
				(name, value) =>
				{
					AddParameter(name, parentdbtype, parentSize, value);
				},
				(name, value) =>
				{
					AddParameter(name, childdbtype, childSize, value);
				});
		}

		private void AppendPairCodeCollection(string parentCodename, string childCodename, IList pairCodeCollection,
Action<string, object> addParentParameter,
Action<string, object> addChildParameter)
		{
			// Empty code names or a null collection throw TormetoArgumentException.
			if (string.IsNullOrEmpty(parentCodename))
			{
				throw new TormetoArgumentException();
			}

			if (string.IsNullOrEmpty(childCodename))
			{
				throw new TormetoArgumentException();
			}

			if (pairCodeCollection == null)
			{
				throw new TormetoArgumentException();
			}

			// An empty collection appends nothing, not even a connective.
			if (pairCodeCollection.Count <= 0)
			{
				return;
			}

			AppendWhereOrAnd();

			// Base placeholder names; a suffix for the pair's position is added inside the loop.
			var paramParentCodeName = ToParamName(parentCodename);
			var paramChildCodeName = ToParamName(childCodename);

			// AND-ORパターン
			//
			// クエリ例
			// (     (job_code_id = @JobCodeFrom_PAIR_1 and device_cnt <= @JobDeviceCountTo_PAIR_1)
			//       OR (job_code_id = @JobCodeFrom_PAIR_2 and device_cnt <= @JobDeviceCountTo_PAIR_2)
			// )
			//
			// ---
			//
			// var paramParentCode1 = @JobCodeFrom_PAIR_1
			// var paramChildCode1 = @JobDeviceCountTo_PAIR_1
			// var paramParentCode2 = @JobCodeFrom_PAIR_2
			// var paramChildCode2 = @JobDeviceCountTo_PAIR_2
			//
			// ---

			m_Query.Append("(");

			BEPairCodeCondition info = null;
			string paramParentCode = null;
			string paramChildCode = null;
			// One index serves both names of a pair. It is only incremented on the child line, so
			// parent and child share the same number.
			var i = 1;
			for (var lp = pairCodeCollection.GetEnumerator(); lp.MoveNext();)
			{
				info = (BEPairCodeCondition)lp.Current;

				// 接尾辞が重複しないようなパラメータ名にする
				paramParentCode = string.Format("{0}_PAIR_{1}", paramParentCodeName, i);
				paramChildCode = string.Format("{0}_PAIR_{1}", paramChildCodeName, i++);

				m_Query.AppendFormat("({0} = {1} AND {2} = {3})", parentCodename, paramParentCode, childCodename, paramChildCode);

				// Parent value bound first, then child, through the callbacks chosen by the public
				// overload.
				addParentParameter(paramParentCode, info.ParentCode);
				addChildParameter(paramChildCode, info.ChildCode);

				// A trailing " OR " is written after every pair and the last one is removed below.
				m_Query.Append(" OR ");
			}
			// Removes the final " OR " (four characters). At least one pair ran, because empty
			// collections returned earlier.
			m_Query.Remove(m_Query.Length - 4, 4);

			m_Query.Append(")");
		}

		/// <summary>
		/// Byte配列を元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する値を指定します。</param>
		/// <param name="size">【SaaS対応】固定長文字列の場合は文字列長、それ以外に文字指定がない場合は-1を指定します。</param>
		public void AppendBytes(string columnName, byte[] value, int size)
		{
			// Forwards with equal true.
			AppendBytes(columnName, value, size, true);
		}

		/// <summary>
		/// Byte配列を元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="value">パラメータに設定する値を指定します。</param>
		/// <param name="size">【SaaS対応】固定長文字列の場合は文字列長、それ以外に文字指定がない場合は-1を指定します。</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendBytes(string columnName, byte[] value, int size, bool equal)
		{
			// An empty column name throws TormetoArgumentException.
			if (string.IsNullOrEmpty(columnName))
			{
				throw new TormetoArgumentException();
			}
			// Binary-typed equality test; a null array appends nothing because ignoreNull is true.
			AppendCore(columnName, DbType.Binary, size, value, equal, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="size">定数以外のパラメータがあるときにそのパラメータの文字数を指定する。定数のみもしくは文字数がわからない場合は-1を指定する。</param>
		public void AppendBytesCollection(string columnName, List<byte[]> values, int size)
		{
			// Forwards with equal true.
			AppendBytesCollection(columnName, values, size, true);
		}

		/// <summary>
		/// コレクションを元に、Like検索用の文字列を追加します。
		/// </summary>
		/// <param name="columnName">元テーブル名を含む、カラム名を指定します。</param>
		/// <param name="values">パラメータに設定する値を指定します。</param>
		/// <param name="size">定数以外のパラメータがあるときにそのパラメータの文字数を指定する。定数のみもしくは文字数がわからない場合は-1を指定する。</param>
		/// <param name="equal">true：肯定（In）、false：否定（Not in）</param>
		/// <exception cref="TormetoArgumentException">引数がNULL参照です。columnNameがEmpty文字列に評価される場合もスローします。</exception>
		public void AppendBytesCollection(string columnName, List<byte[]> values, int size, bool equal)
		{
			// A null list or empty column name throws TormetoArgumentException.
			if (string.IsNullOrEmpty(columnName) || (values == null))
			{
				throw new TormetoArgumentException();
			}

			// Every array is bound as DbType.Binary with the given size; null arrays in the list
			// give an IS NULL test.
			AppendCollectionCore(m_Query, columnName, values, equal, DbType.Binary, size);
		}

		/// <summary>
		/// IDbDataParameter形式のパラメータ配列をQueryのパラメータに追加します。
		/// </summary>
		/// <param name="parameter">クエリーに追加するパラメータを指定します。</param>
		/// <exception cref="ArgumentNullException">parameterがnullです。</exception>
		/// <exception cref="TormetoArgumentException">すでに別の値に対して同じパラメータ名が追加されている場合。</exception>
		public void AddParameter(IDbDataParameter parameter)
		{
			// Null is rejected with ArgumentNullException; TormetoArgumentException is used
			// elsewhere.
			if (parameter == null)
			{
				throw new ArgumentNullException(nameof(parameter));
			}
			// Counted like every other new parameter. This lets callers bind placeholders they
			// wrote through AppendQuery.
			AddParameterHelper(parameter, true);
		}

		/// <summary>
		/// クエリーにパラメータを追加します。
		/// </summary>
		/// <param name="paramName">パラメータ名</param>
		/// <param name="paramValue">パラメータ値</param>
		/// <param name="increment">クエリーパラメータのカウントを増やすかどうか</param>
		/// <exception cref="TormetoArgumentException">すでに別の値に対して同じパラメータ名が追加されている場合。</exception>
		private void AddParameter(string paramName, object paramValue, bool increment = true)
		{
			// Builds an untyped parameter, converting bool to short, then applies the duplicate
			// and counting rules.
			IDbDataParameter dbParameter = CreateDbDataParameter(paramName, paramValue);
			AddParameterHelper(dbParameter, increment);
		}

		/// <summary>
		/// クエリーにパラメータを追加します。
		/// </summary>
		/// <param name="paramName">パラメータ名</param>
		/// <param name="type">パラメータのタイプ</param>
		/// <param name="size">パラメータサイズ（文字列長）</param>
		/// <param name="paramValue">パラメータ値</param>
		/// <param name="increment">クエリーパラメータのカウントを増やすかどうか</param>
		/// <exception cref="TormetoArgumentException">すでに別の値に対して同じパラメータ名が追加されている場合。</exception>
		private void AddParameter(string paramName, DbType type, int size, object paramValue, bool increment = true)
		{
			// Builds a typed parameter, then applies the duplicate and counting rules.
			var dbParameter = CreateDbDataParameter(paramName, type, size, paramValue);
			AddParameterHelper(dbParameter, increment);
		}

		/// <summary>
		/// クエリーにパラメータを追加します。
		/// </summary>
		/// <param name="paramName">パラメータ名</param>
		/// <param name="dbType">パラメータのタイプ</param>
		/// <param name="dataSize">データサイズ</param>
		/// <param name="increment">クエリーパラメータのカウントを増やすかどうか</param>
		/// <exception cref="TormetoArgumentException">すでに別の値に対して同じパラメータ名が追加されている場合。</exception>
		private void AddParameter(string paramName, DbType dbType, int dataSize, bool increment = true)
		{
			// Builds a parameter from type and size only, with no value.
			IDbDataParameter dbParameter = CreatePreparedParameter(paramName, dbType, dataSize);
			AddParameterHelper(dbParameter, increment);
		}

		/// <summary>
		/// IDbDataParameter形式のオブジェクトを生成します。
		/// </summary>
		/// <param name="paramName">生成するパラメータの名前を指定します。</param>
		/// <param name="paramValue">生成するパラメータの値を指定します。</param>
		/// <returns>生成したIDbDataParameterを返します。</returns>
		internal static IDbDataParameter CreateDbDataParameter(string paramName, object paramValue)
		{
			// 真偽値の条件はフラグの数値の列（0 / 1）と比べます（SQL Server は暗黙に変換しますが、PostgreSQL は変換しません）。
			if (paramValue is bool flag)
			{
				// Only this untyped path converts bool; CreateDbDataParameter with a DbType passes
				// the value unchanged.
				paramValue = (short)(flag ? 1 : 0);
			}
			// Parameter creation is left to DatabaseFactory.
			return DatabaseFactory.CreateParameter(paramName, paramValue);
		}

		/// <summary>
		/// IDbDataParameter形式のオブジェクトを生成します。
		/// </summary>
		/// <param name="paramName">生成するパラメータの名前を指定します。</param>
		/// <param name="type">パラメータのタイプ</param>
		/// <param name="size">パラメータサイズ（文字列長）</param>
		/// <param name="paramValue">生成するパラメータの値を指定します。</param>
		/// <returns>生成したIDbDataParameterを返します。</returns>
		internal static IDbDataParameter CreateDbDataParameter(string paramName, DbType type, int size, object paramValue)
		{
			// Type and size are handed straight to DatabaseFactory.
			return DatabaseFactory.CreateParameter(paramName, type, size, paramValue);
		}

		/// <summary>
		/// IDbDataParameter形式のオブジェクトを生成します。
		///  string等の可変長データは、バッファの作成ができないのでDB側のサイズを取得し作成します。
		/// </summary>
		/// <param name="paramName">生成するパラメータの名前を指定します。</param>
		/// <param name="dbType">パラメータのタイプ</param>
		/// <param name="dataSize">パラメータサイズ（文字列長）</param>
		/// <returns></returns>
		internal static IDbDataParameter CreatePreparedParameter(string paramName, DbType dbType, int dataSize)
		{
			// Delegates to DatabaseFactory.CreatePreparedParameter with the same arguments.
			return DatabaseFactory.CreatePreparedParameter(paramName, dbType, dataSize);
		}

		/// <summary>
		/// IDbDataParameter形式のオブジェクトを配列に追加します。
		/// </summary>
		/// <param name="param">配列に追加するIDbDataParameter形式のオブジェクトを指定します。</param>
		/// <param name="increment">クエリーパラメータのカウントを増やすかどうか</param>
		/// <exception cref="TormetoArgumentException">すでに別の値に対して同じパラメータ名が追加されている場合。</exception>
		private void AddParameterHelper(IDbDataParameter param, bool increment)
		{
			// 重複追加はさせない
			if (!m_Parameters.Contains(param))
			{
				// The same object added twice is ignored and not counted. A different object with
				// a matching name (ordinal ==) is dropped if its Value equals the stored one, so
				// the query keeps using the first. Otherwise it throws. The caller's condition
				// text is already in m_Query when this throws. Example: Append("t.a", 1) twice
				// registers one parameter; Append("t.a", 1) then Append("t.a", 2) throws.
				foreach (var dup in m_Parameters)
				{
					if (dup.ParameterName == param.ParameterName)
					{
						if (!dup.Value.Equals(param.Value))
						{
							throw new TormetoArgumentException("すでにこのクエリーパラメータ名に対して異なる値を設定されています。");
						}
						return;
					}
				}

				// Added only after the name check passes, so a rejected parameter never reaches
				// the list.
				m_Parameters.Add(param);

				// 使用クエリーパラメータの上限チェック実施。
				if (increment)
				{
					// Counted only for new parameters, and not at all when the collection core
					// already reserved a block.
					m_QueryParameterCounter.Increment(1);
				}
			}
		}


		/// <summary>
		/// クエリーにWhereキーワードが存在するかを判断する。
		/// </summary>
		/// <returns></returns>
		private bool IsWhereUsed()
		{
			// Rescans the whole text on every call until a WHERE is found, then caches true.
			if (!m_IsWhereUsed)
			{
				// Uppercasing makes the search case-insensitive.
				var query = m_Query.ToString().ToUpper();
				var start = query.LastIndexOf("SELECT ", StringComparison.Ordinal);
				var lastIndex = query.LastIndexOf(" WHERE ", StringComparison.Ordinal);
				// True only when " WHERE " (with spaces on both sides) comes after the last
				// "SELECT ". Example: "SELECT * FROM t WHERE a = 1" gives true; "WHERE a = 1" with
				// no leading space gives false; "... WHERE x IN (SELECT y FROM u)" gives false,
				// because the inner SELECT is the last one.
				m_IsWhereUsed = start < lastIndex;
			}
			return m_IsWhereUsed;
		}

		/// <summary>
		/// AND文もしくは WHERE文を追加する
		/// </summary>
		private void AppendWhereOrAnd()
		{
			// Rescan first, so a WHERE written through AppendQuery is taken into account.
			IsWhereUsed();
			// " WHERE " only when no WHERE was found and SuppressWhereKeyword was not called;
			// otherwise " AND ". The leading space keeps it apart from earlier text.
			m_Query.Append(!m_IsWhereUsed && !m_WhereSuppressed ? " WHERE " : " AND ");
			// From here on, every later condition in this builder is joined with AND.
			m_IsWhereUsed = true;
		}

		/// <summary>
		/// 指定した列名を、パラメータ名へと変換します。
		/// 例）user_name → @user_name
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		private static string ToParamName(string columnName)
		{
			// Only dots are replaced: "t.user_name" gives "@t_user_name", and any other character
			// in the column text is kept as it is.
			return string.Format("@{0}", columnName.Replace('.', '_'));
		}

		/// <summary>
		/// 指定した列名に接尾文字をつけて、パラメータ名へと変換します。
		/// 例）user_name + _FROM → @user_name_FROM
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="suffix"></param>
		/// <returns></returns>
		private static string ToParamName(string columnName, string suffix)
		{
			// Example: "t.d" with "_FROM" gives "@t_d_FROM".
			return string.Format("@{0}{1}", columnName.Replace('.', '_'), suffix);
		}
		#endregion 
	}
}
