/*
 * Implements create, update, erase and search operations for BECommonCustomerContract records,
 * plus a serial-number/phone lookup and a license-key parse. The four data methods follow one
 * sequence: build an empty result, bind a BCCommonCustomerContractMethodContext helper to it, open
 * a system session (with a transaction for writes), load inputs and a method code into the helper,
 * register constraints, then run them and return early if any fails. Only when the checks pass
 * does the helper perform the data operation. Writes add an operation-log entry when the helper
 * reports X-series tables. Query and Parse skip the session, method code and constraints and hand
 * their inputs straight to the helper.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.AdministratorFramework;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BaseFramework.ExceptionFramework;
using TORMETO.BaseFramework.InformationFramework;
using TORMETO.BaseFramework.PreferenceFramework;
using TORMETO.BaseFramework.RuleFramework;
using TORMETO.BaseFramework.SessionFramework;
using TORMETO.BusinessEntity;
using TORMETO.BusinessComponent.Services.ProductService.BusinessEntity;
using TORMETO.BusinessComponent.Services.ProductService.ComponentContext;

namespace TORMETO.BaseFramework.BusinessComponent
{
	[ExceptionContext("製品サービスライセンス", "BCCUS", ServerLayerType.BusinessComponent)]
	[LoggingContext]
	[SessionContext(SessionMode.SemiAuto)]
	public class BCCommonCustomerContract : BusinessComponentBase
	{
		/// <summary>
		/// Code is the prefix of every method code below. Each method's ErrCode is its method code
		/// followed by ExpErrCode, e.g. BCCUS010 + 900 = BCCUS010900.
		/// </summary>
		internal const string Code = "BCCUS";
		internal const string Name = "製品サービスライセンス";
		internal const string ExpErrCode = "900";

		#region メソッドコード

		/// <summary>
		/// The four data methods copy their code into the helper's MethodCode before registering
		/// constraints.
		/// </summary>
		private const string MethodCode_Create = "BCCUS010";
		private const string MethodCode_UpdateLatest = "BCCUS020";
		private const string MethodCode_Erase = "BCCUS030";
		private const string MethodCode_Find = "BCCUS050";
		private const string MethodCode_Query = "BCCUS300";
		private const string MethodCode_Parse = "BCCUS310";

		#endregion

		#region 登録処理

		// 本メソッドは、共通・製品サービスライセンス情報を新規登録します。
		[MethodExceptionAttribute(ExceptionVerbType.Create, ErrCode = "BCCUS010900")]
		public virtual BusinessEntityResult<BECommonCustomerContract> Create(BECommonCustomerContract beContract)
		{
			// The helper is constructed around this result object. If the checks fail, this same
			// object is returned with Target never assigned.
			BusinessEntityResult<BECommonCustomerContract> browser = new BusinessEntityResult<BECommonCustomerContract>();

			BPContext context = CallContextAccessor.GetBPContext();

			BCCommonCustomerContractMethodContext bpHelper = new BCCommonCustomerContractMethodContext(browser);

			// システム情報の確保
			this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			// 条件を編集
			bpHelper.Target = beContract;

			// メソッドコードを編集
			bpHelper.MethodCode = MethodCode_Create;

			// X系テーブルの存在チェック
			bool existsXseriesTables = bpHelper.ExistXSeriesTables();

			// 設定値のチェック
			bpHelper.Constraints.Add(new ExceptionConstraintNotNull());

			// 指定値のチェック
			bpHelper.Constraints.Add(new ExceptionConstraintSpec());

			// ログインチェック
			bpHelper.Constraints.Add(new ExceptionConstraintLoggedOn());

			// X系テーブルが存在する場合はシステム管理者権限を持っているかどうかのチェック
			if (existsXseriesTables)
			{
				// The system-administrator check is added only when X-series tables exist. Without
				// them, any caller who passes the other checks can create a record.
				bpHelper.Constraints.Add(new ConstraintSystemAdminAuthority());
			}

			// ライセンス一致チェック
			bpHelper.Constraints.Add(new CustomerContractExceptionConstraintMatchLicense());

			// 有効性ステータスチェック
			bpHelper.Constraints.Add(new CustomerContractExceptionConstraintStatusValid());

			// 精査
			if (bpHelper.CheckConstraints().Status == BusinessStatus.Error)
			{
				// ここで処理終了
				return browser;
			}

			// 登録
			browser.Target = bpHelper.Create();

			// 運用ログを登録
			if (browser.Target != null)
			{
				if (existsXseriesTables)
				{
					// The log text takes AppName from the entity returned by the helper's Create,
					// not from the input entity.
					string s = string.Format("製品サービスライセンス[{0}]を登録", browser.Target.AppName);
					bpHelper.EntrySystemOpLog(OperationLogLevel.Msg, OperationLogType.AddRecord, s);
				}
			}

			return browser;
		}

		#endregion

		#region 更新処理

		// 本メソッドは、共通・製品サービスライセンス情報を最新の情報に更新します。
		[MethodExceptionAttribute(ExceptionVerbType.Modify, ErrCode = "BCCUS020900")]
		public virtual BusinessEntityResult<BECommonCustomerContract> UpdateLatest(
			string appId,
			string appAlias,
			string module)
		{
			// UpdateLatest identifies its target by appId, appAlias and module rather than by an
			// entity. It registers no administrator-authority check, whatever the tables.
			BusinessEntityResult<BECommonCustomerContract> browser = new BusinessEntityResult<BECommonCustomerContract>();

			BPContext context = CallContextAccessor.GetBPContext();

			BCCommonCustomerContractMethodContext bpHelper = new BCCommonCustomerContractMethodContext(browser);

			// システム情報の確保
			this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			// 条件を編集
			bpHelper.AppId = appId;

			// 条件を編集
			bpHelper.AppAlias = appAlias;

			// 条件を編集
			bpHelper.Module = module;

			// メソッドコードを編集
			bpHelper.MethodCode = MethodCode_UpdateLatest;

			// 設定値のチェック
			bpHelper.Constraints.Add(new CustomerContractExceptionConstraintUpdateTargetSpec());

			// ログインチェック
			bpHelper.Constraints.Add(new ExceptionConstraintLoggedOn());

			// 存在チェック
			bpHelper.Constraints.Add(new ConstraintExist());

			// オンラインモードチェック
			bpHelper.Constraints.Add(new CustomerContractExceptionConstraintOnlineMode());

			// 精査
			if (bpHelper.CheckConstraints().Status == BusinessStatus.Error)
			{
				// ここで処理終了
				return browser;
			}

			// 更新
			browser.Target = bpHelper.UpdateLatest();

			// 運用ログを登録
			if (browser.Target != null && bpHelper.ExistXSeriesTables())
			{
				// Unlike Create and Erase, ExistXSeriesTables is called only after the update
				// succeeds and returns a non-null entity. It therefore affects logging only, not
				// which checks run.
				string s = string.Format("製品サービスライセンス[{0}]を更新", browser.Target.AppName);
				bpHelper.EntrySystemOpLog(OperationLogLevel.Msg, OperationLogType.EditRecord, s);
			}

			return browser;
		}

		#endregion

		#region 削除処理

		// 本メソッドは、共通・製品サービスライセンス情報を削除します。
		[MethodExceptionAttribute(ExceptionVerbType.Erase, ErrCode = "BCCUS030900")]
		public virtual BusinessEntityResult<BECommonCustomerContract> Erase(BECommonCustomerContract beContract)
		{
			BusinessEntityResult<BECommonCustomerContract> browser = new BusinessEntityResult<BECommonCustomerContract>();

			BPContext context = CallContextAccessor.GetBPContext();

			// Constraints are added in a fixed order: not-null, spec, login, optional admin
			// authority, then existence. They are all evaluated by the single CheckConstraints
			// call.
			BCCommonCustomerContractMethodContext bpHelper = new BCCommonCustomerContractMethodContext(browser);

			// システム情報の確保
			this.OpenSystemSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

			// 条件を編集
			bpHelper.Target = beContract;

			// メソッドコードを編集
			bpHelper.MethodCode = MethodCode_Erase;

			// X系テーブルの存在チェック
			bool existsXseriesTables = bpHelper.ExistXSeriesTables();

			// 設定値のチェック
			bpHelper.Constraints.Add(new ExceptionConstraintNotNull());

			// 指定値のチェック
			bpHelper.Constraints.Add(new ExceptionConstraintSpec());

			// ログインチェック
			bpHelper.Constraints.Add(new ExceptionConstraintLoggedOn());

			// X系テーブルが存在する場合はシステム管理者権限を持っているかどうかのチェック
			if (existsXseriesTables)
			{
				// As in Create, administrator authority is required only when X-series tables were
				// found before the checks ran.
				bpHelper.Constraints.Add(new ConstraintSystemAdminAuthority());
			}

			// 存在チェック
			bpHelper.Constraints.Add(new ConstraintExist());

			// 精査
			if (bpHelper.CheckConstraints().Status == BusinessStatus.Error)
			{
				// ここで処理終了
				return browser;
			}

			// 削除
			bpHelper.Delete();

			// 運用ログを登録
			if (existsXseriesTables)
			{
				// Delete's return value is not captured. The log uses the caller's
				// beContract.AppName and is written whenever X-series tables exist once Delete
				// returns.
				string s = string.Format("製品サービスライセンス[{0}]を削除", beContract.AppName);
				bpHelper.EntrySystemOpLog(OperationLogLevel.Msg, OperationLogType.DeleteRecord, s);
			}

			// On success, Erase returns a result whose Target is never set.
			return browser;
		}

		#endregion

		#region 検索処理

		// 本メソッドは、共通・製品サービスライセンス情報を検索します。
		[MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = "BCCUS050900")]
		public virtual BusinessEntityResult<List<BECommonCustomerContract>> Find(BECommonCustomerContractCondition beCondition)
		{
			BusinessEntityResult<List<BECommonCustomerContract>> browser = new BusinessEntityResult<List<BECommonCustomerContract>>();

			BCCommonCustomerContractMethodContext bpHelper = new BCCommonCustomerContractMethodContext(browser);

			// システム情報の確保
			this.OpenSystemSession(SessionBehavior.OpenIfNot);

			// 対象アプリIDが Koeki12 で始まる場合は Koeki12 で検索する
			if ((beCondition != null) &&
			    !String.IsNullOrEmpty(beCondition.AppId) &&
			    beCondition.AppId.StartsWith("Koeki12", StringComparison.OrdinalIgnoreCase))
			{
				// The caller's condition object is modified in place. For example, an AppId of
				// "koeki12abc" matches case-insensitively and is replaced by "Koeki12" before the
				// search.
				beCondition.AppId = "Koeki12";
			}

			// 緊急セットアップの場合は抽出条件に SaaS を追加
			if ((beCondition != null) && beCondition.EmergencySetup)
			{
				// A non-empty Alias is appended before "SaaS". For example, Alias "X" yields [...,
				// "X", "SaaS"] joined with OR, so either alias matches. An empty Alias contributes
				// only "SaaS".
				if (!String.IsNullOrEmpty(beCondition.Alias))
				{
					beCondition.AliasCollection.Add(beCondition.Alias);
				}

				beCondition.AliasCollection.Add("SaaS");
				// OR is set only in the emergency-setup branch. Otherwise the caller's
				// AliasOperator is left as passed.
				beCondition.AliasOperator = WhereQueryOperator.OR;
			}

			// 条件を編集
			bpHelper.Condition = beCondition;

			// メソッドコードを編集
			bpHelper.MethodCode = MethodCode_Find;

			// 設定値のチェック
			bpHelper.Constraints.Add(new ExceptionConstraintConditionSpec());

			// 精査
			if (bpHelper.CheckConstraints().Status == BusinessStatus.Error)
			{
				// ここで処理終了
				return browser;
			}

			// 検索
			browser.Target = bpHelper.Find();

			// Find registers only the condition-spec check, with no login check. The list from the
			// helper becomes Target as returned.
			return browser;
		}

		#endregion

		#region 解析サービス呼出処理

		// 本メソッドは、シリアルNOとTELでライセンス情報を照会します。
        [MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = "BCCUS300900")]
        public virtual BusinessEntityResult<BECommonCustomerContract> Query(
			string serialNo, 
			string tel)
		{
			// Query opens no session and registers no constraints. Whatever the helper's Query
			// returns, including null, becomes Target.
			BusinessEntityResult<BECommonCustomerContract> result = new BusinessEntityResult<BECommonCustomerContract>();

            BCCommonCustomerContractMethodContext bpHelper = new BCCommonCustomerContractMethodContext(result);

			bpHelper.SerialNo = serialNo;
			bpHelper.Tel = tel;

            result.Target = bpHelper.Query();

			return result;
		}

        // 本メソッドは、ライセンスキーを解析してライセンス情報を返します。
        [MethodExceptionAttribute(ExceptionVerbType.Find, ErrCode = "BCCUS310900")]
        public virtual BusinessEntityResult<BECommonCustomerContract> Parse(string licenseKey)
        {
            BusinessEntityResult<BECommonCustomerContract> result = new BusinessEntityResult<BECommonCustomerContract>();

            BCCommonCustomerContractMethodContext bpHelper = new BCCommonCustomerContractMethodContext(result);

            // Parse likewise skips session and constraints. The license key goes to the helper
            // unchanged and the helper's Parse result is returned as Target.
            bpHelper.LicenseKey = licenseKey;

            result.Target = bpHelper.Parse();

            return result;
        }


        #endregion
    }
}
