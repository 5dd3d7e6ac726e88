namespace TORMETO.BaseFramework.BusinessComponent
{
	#region 業務制約クラス

	/// <summary>
	/// !!PG Generated!! 排他制御処理開始メソッド
	/// 現在選択しているデータ領域が使用できない状態になっていないこと
	/// </summary>
	/// <permission cref="IBusinessConstraint"/>
	/// <version date="2014/11/19 11:50">
	/// <changes type="new">
	///		PG_Generation ver:1.0.1 COST:D
	///	</changes>
	/// </version>
	internal class ExclusiveProcessConstraintDataAreaHealthy : IBusinessConstraint
	{
		#region エラーメッセージ
		/// <summary>
		/// Error codes are per class, so "300" here and "301" in the next constraint tell the two
		/// failures apart in the result.
		/// </summary>
		private const string ErrorCode = "300";
		/// <summary>
		/// The placeholder takes the logon data area from the call context, not anything stored on
		/// the method context.
		/// </summary>
		private const string ErrorMessage = "現在選択しているデータ領域 '{0}' は使用できない状態になっています。";
		#endregion

		#region IBusinessConstraint メンバ

		/// <summary>
		/// Reports failure by setting a constraint error on the context rather than throwing, so
		/// later constraints still run and the caller sees a business error result.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			#region エラーチェック
			//コンテキスト取得
			BCExclusiveProcessMethodContext exclusiveProcessMethodContext
				= (BCExclusiveProcessMethodContext)methodContext;
			// Read only to put the data area name into the message. The health test itself goes
			// through the method context.
			BPContext bpContext = CallContextAccessor.GetBPContext();

			//現在選択しているデータ領域が使用できない状態になっているかチェックする場合
			if ( !exclusiveProcessMethodContext.IsLogOnDataAreaHealthy() )
			{
				//エラーメッセージ作成
				string strMessage = string.Format(ErrorMessage, bpContext.LogOnDataArea);

				//業務制約エラー
				methodContext.SetConstraintError(ErrorCode, strMessage);
			}
			#endregion
		}
		#endregion
	}

	/// <summary>
	/// !!PG Generated!! 排他制御処理開始メソッド
	/// 要求された処理に対する処理情報が登録されていること
	/// </summary>
	/// <permission cref="IBusinessConstraint"/>
	/// <version date="2014/11/19 11:50">
	/// <changes type="new">
	///		PG_Generation ver:1.0.1 COST:D
	///	</changes>
	/// </version>
	internal class ExclusiveProcessConstraintProgramExist : IBusinessConstraint
	{
		#region エラーメッセージ
		/// <summary>
		/// Code "301" marks an unregistered program ID, as distinct from "300" for an unusable data
		/// area.
		/// </summary>
		private const string ErrorCode = "301";
		private const string ErrorMessage = "要求された処理ID '{0}' に対する処理情報は登録されていません。";
		#endregion

		#region IBusinessConstraint メンバ

		/// <summary>
		/// Expects the method context to already carry TargetProgramId. GetProgram sets it before
		/// constraints are checked.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			#region エラーチェック
			//コンテキスト取得
			BCExclusiveProcessMethodContext exclusiveProcessMethodContext
				= (BCExclusiveProcessMethodContext)methodContext;

			//要求された処理に対する処理情報が登録されているかチェックする場合
			if ( !exclusiveProcessMethodContext.ExistsProgram() )
			{
				//エラーメッセージ作成
				string strMessage = string.Format(ErrorMessage, exclusiveProcessMethodContext.TargetProgramId);

				//業務制約エラー
				methodContext.SetConstraintError(ErrorCode, strMessage);
			}
			#endregion
		}
		#endregion
	}

	/// <summary>
	/// !!PG Generated!! 排他制御処理用BPパラメタ検証例外検証指定
	/// 処理IDに誤りがないこと
	/// </summary>
	/// <permission cref="IBusinessConstraint"/>
	/// <version date="2013/10/15 10:50">
	/// <changes type="new">
	///		DC時オリジナル
	///		(参考：品番・品目で定義した処理セットのパラメタ検証例外検証指定)
	///	</changes>
	/// </version>
	internal class ExclusiveProcessExceptionConstraintProgramId : IBusinessConstraint
	{
		#region エラーメッセージ
		/// <summary>
		/// Has no error code because this constraint throws instead of setting a constraint error.
		/// </summary>
		private const string ErrorMessage = "指定した処理ID '{0}' に誤りがあります。";
		#endregion

		#region IBusinessConstraint メンバ

		/// <summary>
		/// Unlike the other constraints, a bad ID aborts the call with TormetoBCException instead
		/// of returning an error result.
		/// </summary>
		void IBusinessConstraint.Check(BCMethodContext methodContext)
		{
			#region エラーチェック
			//コンテキスト取得
			BCExclusiveProcessMethodContext exclusiveProcessMethodContext
				= (BCExclusiveProcessMethodContext)methodContext;
			string programId = exclusiveProcessMethodContext.TargetProgramId;

			//処理IDに誤りがないかチェックする場合
			try
			{
				// Only TormetoBEException is translated. Any other exception from validation
				// passes through unchanged.
				BEExclusiveProcess.ValidateProgramId(programId, true);
			}
			catch ( TormetoBEException ex )
			{
				System.Text.StringBuilder message = new System.Text.StringBuilder();

				// The message is this class's sentence with the ID, a line break, then the
				// entity-level message, so both reasons reach the caller.
				message.AppendFormat(ErrorMessage, programId);
				message.AppendLine();
				message.Append(ex.Message);
				throw new TormetoBCException(message.ToString());
			}
			#endregion
		}
		#endregion
	}

	#endregion
}
