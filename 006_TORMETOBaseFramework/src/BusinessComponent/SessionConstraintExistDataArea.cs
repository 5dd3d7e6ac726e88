/*
 * Holds four data-area constraints run against a session method context. The selected data area
 * must be found, must be marked available and must have an existing database, and every data area
 * in its company must carry a data version the program supports. Each failure records its own
 * code, 401 to 404, through SetConstraintError instead of throwing, so later constraints can still
 * run. The existence check also implements IBusinessConstraintError, so its Fail step can be
 * invoked apart from Check. The version check also copies the minimum and maximum versions into a
 * logon-data-area result when the business result has that type.
 */
using System.Linq;

namespace TORMETO.BaseFramework.BusinessComponent
{
	//############################################################################
	// デバイスの存在チェック
	//############################################################################

	/// <summary>
	/// データ領域情報が見つかることをチェックする制約。
	/// </summary>
	class SessionConstraintExistDataArea : IBusinessConstraint, IBusinessConstraintError
	{
		private const string ErrorCode = "401";
		/// <summary>
		/// The message joins in Environment.NewLine, which is not a compile-time constant, so it is
		/// static readonly rather than const; {0} takes the requested TargetDataArea string.
		/// </summary>
		private static readonly string ErrorMessage = "選択したデータ領域 '{0}' が見つかりませんでした。"
			+ System.Environment.NewLine + "データ領域の選択中に削除またはロックされた可能性があります。";

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			if (sessionContext.RetrieveTargetDataArea() == false)
			{
				((IBusinessConstraintError)this).Fail(methodContext);
			}
		}

		/// <summary>
		/// Reachable directly through IBusinessConstraintError as well as from Check, so it casts
		/// the context again instead of receiving it from Check.
		/// </summary>
		void IBusinessConstraintError.Fail(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			// ログオンエラー
			string message = string.Format(ErrorMessage, sessionContext.TargetDataArea);
			sessionContext.SetConstraintError(ErrorCode, message);
		}
	}

	/// <summary>
	/// ログオン可能なデータ領域であることをチェックする制約。
	/// 使用可の設定がされていないデータ領域は、ログオンできない。
	/// </summary>
	class SessionConstraintAvailableDataArea : IBusinessConstraint
	{
		private const string ErrorCode = "402";
		private static readonly string ErrorMessage = "選択したデータ領域 '{0} {1}' を使用することができません。"
			+ System.Environment.NewLine + "データ領域の選択中に使用できないように変更された可能性があります。";

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			if (sessionContext.IsAvailableDataArea() == false)
			{
				// Uses the loaded DataArea's name and company name, whereas codes 401 and 403 show
				// the requested TargetDataArea string.
				string message = string.Format(ErrorMessage, sessionContext.DataArea.Name, sessionContext.DataArea.CompanyName);
				sessionContext.SetConstraintError(ErrorCode, message);
			}
		}
	}

	/// <summary>
	/// データベースの存在をチェックする制約。
	/// </summary>
	class SessionConstraintExistDatabase : IBusinessConstraint
	{
		private const string ErrorCode = "403";
		private static readonly string ErrorMessage = "指定されたデータベース '{0}' が見つかりません。"
			+ System.Environment.NewLine + "データ領域の管理情報が破損している可能性があるため、「システムツール」からデータ領域情報の再構築を実行して下さい。";

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			// A new database manager is created on each check, and the lookup uses the requested
			// area name, not DataArea.
			BCDatabaseManager dbComponent = new BCDatabaseManager();
			if (dbComponent.ExistDatabase_Internal(sessionContext.TargetDataArea) == false)
			{
				string message = string.Format(ErrorMessage, sessionContext.TargetDataArea);
				sessionContext.SetConstraintError(ErrorCode, message);
			}
		}
	}

	/// <summary>
	/// 会社の中の全てのデータ領域が有効なデータバージョンをチェックする制約。
	/// </summary>
	class SessionConstraintAreaDataVersionsInCompany : IBusinessConstraint
	{
		private const string ErrorCode = "404";
		/// <summary>
		/// The company wording is passed through ReplaceCompanyText once, when the type is
		/// initialised, and is not recomputed per call.
		/// </summary>
		private static readonly string ErrorMessage =
			BaseFramework.Menu.Organization.ReplaceCompanyText("選択した会社" + "には現在のプログラムがサポートしていないデータバージョンのデータ領域が含まれています。");

		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			BCCommonSessionMethodContext sessionContext = methodContext as BCCommonSessionMethodContext;

			System.Guid companyChainId = sessionContext.DataArea.CompanyChainId;

			// Versions are verified across the whole company chain identified by the current
			// DataArea's CompanyChainId, not only the selected area.
			BIDataAreaVersionResult result = new BCCommonDataArea().VerifyDataVersions_Internal(companyChainId);
			// A failed verification call and a successful call whose value is false are both
			// treated as unsupported versions.
			if (result.Status == BusinessStatus.Error || result.BusinessValue == false)
			{
				string message = ErrorMessage;

				// システム管理者コンピュータ以外からログオンした場合に、メニューに誘因するためのメッセージを追加する。
				if (sessionContext.LogOnInfo != null
					&& !new[]{ LogOnClientType.Default, LogOnClientType.MultiDataArea }.Any(x => x == sessionContext.LogOnInfo.ClientType))
				{
					message = ErrorMessage
						+ System.Environment.NewLine + "システム管理者の環境にインストール済みのPCAアプリケーションからデータ領域を更新してください。"
						+ System.Environment.NewLine + "本体メニューからデータ領域を選択することで自動的に更新します。また、システムツールの「データ領域の更新」から一括更新することも可能です。";
				}
				sessionContext.SetConstraintError(ErrorCode, message);

				// Only a logon-data-area result receives the version range; other result types get
				// just the error code and message.
				BICommonLogOnDataAreaResult logonResult = sessionContext.BusinessResult as BICommonLogOnDataAreaResult;
				if (logonResult != null)
				{
					logonResult.MinDataVersion = result.MinDataVersion;
					logonResult.MaxDataVersion = result.MaxDataVersion;
					// A null or empty bound falls back to the current area's DataVersion, so the
					// caller always sees both a minimum and a maximum.
					if (string.IsNullOrEmpty(logonResult.MinDataVersion))
					{
						logonResult.MinDataVersion = sessionContext.DataArea.DataVersion;
					}
					if (string.IsNullOrEmpty(logonResult.MaxDataVersion))
					{
						logonResult.MaxDataVersion = sessionContext.DataArea.DataVersion;
					}
				}
			}
		}
	}
}
