/*
 * Inserts one e-doc link record and then writes a user operation-log entry describing it. The
 * constructor stores the input and registers the not-null and spec constraints, which the business
 * component runs through CheckConstraints before it calls Execute. Execute inserts through the
 * data-access factory, then builds the log summary from the base-class helpers and submits it.
 */
using System;

using TORMETO.BaseFramework;
using TORMETO.BusinessComponent;
using TORMETO.BaseFramework.BusinessComponent;
using TORMETO.BusinessEntity;

namespace TORMETO.EITool
{
    /// <summary>
    /// EDocLinkビジネスコンポーネント登録制御クラス
    /// </summary>
    internal class BCEInvoiceEDocLinkMethodContextBase_Create : BCEInvoiceEDocLinkMethodContextBase
    {
        #region コンストラクタ

        /// <summary>
        /// EDocLinkビジネスコンポーネント登録制御クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public BCEInvoiceEDocLinkMethodContextBase_Create(BusinessResult result, string methodCode, BEEInvoiceEDocLink target)
            : base(result, methodCode)
        {
            Target = target;

            Constraints.Add(new ExceptionConstraintNotNull());
            Constraints.Add(new ExceptionConstraintSpec());
        }

        #endregion

        #region Createメソッドで使う処理

        /// <summary>
        /// eDOC連動情報を登録する。
        /// </summary>
        public BusinessEntityResult<BEEInvoiceEDocLink> Execute()
        {
            // The business component constructs this context with a
            // BusinessEntityResult<BEEInvoiceEDocLink>, which is what makes this cast hold.
            var result = (BusinessEntityResult<BEEInvoiceEDocLink>)BusinessResult;

            try
            {
                // The entity returned by Insert, not the input, becomes the result's Target;
                // duplicate-key and reference-constraint exceptions propagate to the caller
                // unchanged.
                result.Target = DAFactory.Instance.CreateDAEDocLink().Insert(Target);
            }
            catch (DuplicateKeyConstraintException)
            {
                throw;
            }
            catch (ReferenceConstraintException)
            {
                throw;
            }

            // 利用者操作ログに書き込む。
            WriteLog();
            // The result is returned even when WriteLog recorded a log failure, while an exception
            // thrown while building the summary propagates instead.
            return result;
        }

        /// <summary>
        /// 利用者操作ログに書き込む
        /// </summary>
        private void WriteLog()
        {
            var logResult = BCCommonFactory.Instance.CreateBCOperationLog().Entry(
                new BEOperationLog
                {
                    Type = OperationLogType.Other,
                    Summary = CreateLogSummary(Target)
                });

            if (logResult.Status == BusinessStatus.Error)
            {
                // Takes three characters starting at index 8 of the log error code; for a code
                // shaped like this component's, "BCEDL010" + "900", that yields "900". A code
                // shorter than 11 characters makes Substring throw.
                SetConstraintError(logResult.ErrorCode.Substring(8, 3), logResult.ErrorMessage);
                return;
            }
        }

        /// <summary>
        /// 利用者操作ログに記録するサマリーを作成する
        /// </summary>
        /// <returns>利用者操作ログに記録するサマリー</returns>
        private string CreateLogSummary(BEEInvoiceEDocLink target)
        {
            var processingName = GetProcessingName(target);

            var logElements = CreateLogElements(target);
            var url = AdjustEdocLinkUrl(target.URL);
            // Any missing piece aborts with an exception. A record whose received e-invoice cannot
            // be read, or whose URL is empty, therefore fails the create after the insert has
            // already run.
            if (logElements == null || logElements.Length == 0 || string.IsNullOrEmpty(processingName) || string.IsNullOrEmpty(url))
            {
                throw new TormetoArgumentException("ログテキスト作成に失敗しました。");
            }
            // Elements are joined with single spaces, so an empty claim date leaves two spaces
            // between the number and the amount; the URL has already been cut to 200 units plus
            // "...".
            return $"{processingName}[{string.Join(" ", logElements)}]に[{url}]を関連付け";

        }

        #endregion
    }
}
