/*
 * Business component entry points for data fix history: Create writes one record, and
 * FindAcrossDataArea searches records over several data areas. Each method builds a result object,
 * creates a method context bound to it, opens a data session, sets the method code and the target
 * or condition, and registers constraints. The context's work method runs only when
 * CheckConstraints does not report Warning; otherwise the result is returned with no target.
 * Create chooses between reusing the current connection and opening a new one through the system
 * management area. The search always works through the system session.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// <para>データ修復履歴情報に対する処理を実装する BC クラスです。</para>
    /// </summary>
    [ExceptionContext("データ修復履歴情報", "BCDFH", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCCommonDataFixHistory : BusinessComponentBase, IBCCommonDataFixHistory, IBCCommonDataFixHistoryInternal
    {
        //// エラー番号の構成
        ////  BCDFH 010 900
        ////  |     |   |
        ////  |     |   +(900 固定)
        ////  |     + メソッドのエラー番号
        ////  + クラスのエラー番号
        
        /// <summary>
        /// <para>クラスコードを保持します。</para>
        /// </summary>
        internal const string Code = "BCDFH";

        /// <summary>
        /// <para>クラス名を保持します。</para>
        /// </summary>
        internal const string Name = "データ修復履歴情報";

        /// <summary>
        /// <para>メソッドのエラー番号「900」を示します。</para>
        /// </summary>
        internal const string ExpErrCode = "900";
        
        /// <summary>
        /// <para>メソッドコードを保持します。</para>
        /// </summary>
        private const string MethodCode_Create = "BCDFH010";
        
        /// <summary>
        /// <para>メソッドコードを保持します。</para>
        /// </summary>
        private const string MethodCode_FindAcrossDataArea = "BCDFH055";

        /// <summary>
        /// <para>指定されたデータ修復履歴情報のエンティティの条件を比較し、一致する情報を作成してエンティティを返却します。</para>
        /// </summary>
        /// <param name="beDataFixHistory">データ修復履歴情報のエンティティのインスタンスです。</param>
        /// <returns>データ修復履歴情報のエンティティ返却用の<c>Result</c>オブジェクトです。</returns>
        [MethodException(ExceptionVerbType.Create, ErrCode = "BCDFH010" + "900")]
        public BusinessEntityResult<BECommonDataFixHistory> Create(BECommonDataFixHistory beDataFixHistory)
        {
            // 業務完了結果の初期化
            BusinessEntityResult<BECommonDataFixHistory> result = new BusinessEntityResult<BECommonDataFixHistory>();
            // Read before the session is opened, because the choice of session depends on whether
            // the caller is already connected and to which database.
            BPContext ctx = CallContextAccessor.GetBPContext();

            // メソッドコンテキストのインスタンス生成および引数設定
            BCCommonDataFixHistoryMethodContext context = new BCCommonDataFixHistoryMethodContext(result);
            // A null entity gives a null database name. When a connection is already open, that
            // reuses it.
            string databaseName = beDataFixHistory?.DataArea;
            // Example: connected to X with DataArea X or empty reuses the current session.
            // DataArea Y, or no open connection, opens a new session to Y through the system area.
            if (ctx.IsInConnection && (ctx.DatabaseName == databaseName || string.IsNullOrEmpty(databaseName)))
            {
                // 接続可能なら、接続するが資源解放しない。
                this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            }
            else
            {
                // システム管理領域を介して指定DBに新たに接続する。
                this.OpenDataSessionViaSystem(SessionBehavior.AlwaysNewOpen, TransactionBehavior.Begin, databaseName);
                // Only the newly opened connection is marked here. A reused session is left as it
                // was.
                ctx.Session.ClearPoolMarked = true; // 資源解放させます
            }

            // メソッドコードを設定
            context.Target = beDataFixHistory;
            // Sets the method code for the context. Its number matches the ErrCode prefix on the
            // MethodException attribute.
            context.MethodCode = MethodCode_Create;

            // データベースに非依存する制約の可否判定を行なう。
            context.Constraints.Add(new ExceptionConstraintVersionSettings());
            // Constraints are added in this order. Which ones depend on the database is stated in
            // the comments beside them.
            context.Constraints.Add(new ExceptionConstraintNotNull());
            context.Constraints.Add(new ExceptionConstraintSpec());

            // データベースに依存する制約の可否判定を行なう。
            context.Constraints.Add(new ExceptionConstraintLoggedOn());

            // 可否判定に問題があったら中止
            if (context.CheckConstraints().Status == BusinessStatus.Warning) return result;

            // 実際の処理
            result.Target = context.Create();
            // Reached only after the constraints pass. On Warning, the result was returned earlier
            // with Target unset.
            return result;
        }
        
        /// <summary>
        /// <para>指定されたデータ修復履歴情報の条件をデータ領域界を跨いで比較し、一致するデータ修復履歴情報を取得して返却します。</para>
        /// <para>
        /// 範囲は、管理の利便上、削除されたデータ領域を対象としない。
        /// </para>
        /// <para>システム管理領域を介して行なう機能です。</para>
        /// </summary>
        /// <param name="beCondition">データ修復履歴情報を検索するエンティティのインスタンスです。</param>
        /// <returns>データ修復履歴情報のリストを取得して返却します。</returns>
        [MethodException(ExceptionVerbType.Find, ErrCode = "BCDFH055" + "900")]
        public BusinessEntityResult<List<BECommonDataFixHistory>> FindAcrossDataArea(BECommonDataFixHistoryCondition beCondition)
        {
            // 業務完了結果の初期化
            BusinessEntityResult<List<BECommonDataFixHistory>> result = new BusinessEntityResult<List<BECommonDataFixHistory>>();

            // メソッドコンテキストのインスタンス生成および引数設定
            BCCommonDataFixHistoryMethodContext context = new BCCommonDataFixHistoryMethodContext(result);

            // Always uses the system session, opening it only if none is open. The search spans
            // data areas rather than using the caller's current database.
            OpenSystemSession(SessionBehavior.OpenIfNot);

            // A null condition is allowed to reach the constraints. FindAcrossDataArea treats null
            // as applying no filter.
            context.Condition = beCondition;

            // メソッドコードを設定
            context.MethodCode = MethodCode_FindAcrossDataArea;

            // データベースに非依存する制約の可否判定を行なう。
            context.Constraints.Add(new ExceptionConstraintVersionSettings());
            context.Constraints.Add(new ExceptionConstraintConditionSpec());

            // データベースに依存する制約の可否判定を行なう。
            context.Constraints.Add(new ExceptionConstraintLoggedOn());

            // 可否判定に問題があったら中止
            if (context.CheckConstraints().Status == BusinessStatus.Warning) return result;

            // 実際の処理
            result.Target = context.FindAcrossDataArea();
            // On Warning, the result was returned earlier and FindAcrossDataArea is never called.
            return result;
        }
    }
}
