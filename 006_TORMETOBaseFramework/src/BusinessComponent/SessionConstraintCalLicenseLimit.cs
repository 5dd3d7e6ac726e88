/*
 * Fails a session logon when more users are logged on than the licence count allows. The allowed
 * count starts at 1 and can only be raised by the edition, except that a positive published count
 * replaces it for two specific AppId values with the SQL alias. For PublicAPI it uses the
 * session's edition; otherwise it uses the context's edition info, plus the web service licence
 * size when running on the web. Sessionless requests are not counted.
 */
using System;
using System.Runtime.Remoting;
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 登録されているライセンスキー数を超えるユーザーがアプリケーションを使用できない
    /// ことを示す制約式です。
    /// </summary>
    internal class SessionConstraintCalLicenseLimit : IBusinessConstraint
    {
        // エラー定数 (利用者定義エラーの開始は、300)
        private const string ErrorCode = "306";
        private const string ErrorMessage = "{0} ライセンスを超えるユーザーは、このアプリケーションを使用できません。";

        #region "IBusinessConstraint メンバ"

        /// <summary>
        /// 登録されているライセンスキー数を超えるユーザーがアプリケーションを使用
        /// できないことをチェックします。
        /// </summary>
        /// <param name="methodContext">ビジネスエンティティメソッドコンテキスト</param>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BPContext localContext = CallContextAccessor.GetBPContext();
            BCCommonSessionMethodContext beContext = methodContext as BCCommonSessionMethodContext;

            // セッション・キャッシュのセッションの場合はライセンスチェック不要
            if (beContext.Condition.Sessionless)
            {
                // Sessionless requests return before any licence lookup or count.
                return;
            }

            // The floor is 1. Each Math.Max below can only raise it, so a missing edition still
            // allows one logon.
            int licensed = 1;

            if (beContext.AppAlias == "PublicAPI")
            {
                // The alias is written into the session before the session's edition is read.
                localContext.Session.AppAlias = beContext.AppAlias;

                string ediId = localContext.Session.Edition;
                if (!string.IsNullOrEmpty(ediId))
                {
                    // エディション情報を取得
                    var be = new BCCommonSystem().GetEditionInfo_Internal(ediId, false);
                    if (be != null)
                    {
                        licensed = Math.Max(licensed, be.CalculateCalCount());
                    }
                }
            }
            else if (beContext.RetrieveEditionInfo())
            {
                // ライセンスキー情報のサブアドインを CAL ライセンスキー数に数えてはだめ
                licensed = Math.Max(licensed, beContext.EditionInfo.CalculateCalCount());

                // For this AppId and the SQL alias, a positive published count replaces the
                // edition count outright, even when it is lower; 0 or a negative value leaves
                // licensed unchanged.
                if (localContext.AppId == "Mn"  && beContext.AppAlias == "SQL")
                {
                    // 配賦管理 移行支援
                    int publishedLicense = new BCCommonSystem().CalculatePublishedCal_Internal();

                    if (0 < publishedLicense)
                    {
                        licensed = publishedLicense;
                    }
                }
                // The same replacement as the block above, for the second AppId value.
                if (localContext.AppId == "ICC" && beContext.AppAlias == "SQL") {
                    // 配賦管理 移行支援
                    int publishedLicense = new BCCommonSystem().CalculatePublishedCal_Internal();

                    if (0 < publishedLicense) {
                        licensed = publishedLicense;
                    }
                }

                if (ServiceEnvironment.IsWeb)
                {
                    // The service licence size can only raise licensed; a null size leaves it
                    // unchanged.
                    int? size = ServiceEnvironment.SessionSlot.GetServiceLicense(null);
                    if (size != null)
                    {
                        licensed = Math.Max(licensed, (int)size);
                    }
                }
            }

            // The check is a strict comparison. With licensed 5, a count of 5 passes, and a count
            // of 6 sets error 306 with "5" in the message.
            if (licensed < beContext.GetLicensedLogOnCount())
            {
                string errorMessage = string.Format(ErrorMessage, licensed);

                // 業務エラーを設定
                beContext.SetConstraintError(ErrorCode, errorMessage);
            }
        }
        #endregion
    }
}
