/*
 * Constraint-error adapter that holds an already computed plugin BusinessResult. When Fail is
 * invoked, it copies that result's error code and message onto the method context's own
 * BusinessResult.
 */
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 領域ユーザー制約「プラグイン制約」クラスです。
    /// </summary>
    internal class AreaUserConstraintPlugin
        : IBusinessConstraintError
    {
        /// <summary>
        /// プラグイン結果です。
        /// </summary>
        private BusinessResult m_PluginResult = null;

        /// <summary>
        /// 領域ユーザー制約「プラグイン制約」クラスです。
        /// </summary>
        /// <param name="pluginResult">プラグイン結果を指定します。</param>
        public AreaUserConstraintPlugin(BusinessResult pluginResult)
        {
            m_PluginResult = pluginResult;
        }

        void IBusinessConstraintError.Fail(BCMethodContext methodContext)
        {
            // The stored result is first read here, so a null pluginResult given to the
            // constructor surfaces at this point as NullReferenceException.
            methodContext.BusinessResult
                .SetErrorInfo(
                    m_PluginResult.ErrorCode
                    , m_PluginResult.ErrorMessage
                    );
        }
    }
}
