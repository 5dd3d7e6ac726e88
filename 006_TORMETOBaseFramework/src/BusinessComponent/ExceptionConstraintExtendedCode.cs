/*
 * Rejects an update that would change the extended code of a stored record. Check insists on a
 * master or multiple-key context. When Source is null it fetches the stored record via
 * RetrieveHelper, and it skips the check if that fetch fails. It then requires both records to
 * implement IMasterExtendedCode and throws TormetoBCException when their ExtendedCode values
 * differ.
 */
using TORMETO.BaseFramework.BusinessComponent.Utilities;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public sealed class ExceptionConstraintExtendedCode : IBusinessConstraint
    {
        private const String ErrorMessage = "更新時は拡張コードを変更できません。({0})";

        /// <summary>
        /// Only while this equals ErrorMessage is the error code formatted into {0}; a custom
        /// message is thrown verbatim.
        /// </summary>
        private String m_ErrorMessage = "更新時は拡張コードを変更できません。({0})";

        public ExceptionConstraintExtendedCode() : this(null) { }

        public ExceptionConstraintExtendedCode(String errorMessage)
        {
            if (!String.IsNullOrEmpty(errorMessage))
            {
                m_ErrorMessage = errorMessage;
            }
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            BCMasterMethodContext context = methodContext as BCMasterMethodContext;
            BCMultipleKeyEntityMethodContext keyContext = methodContext as BCMultipleKeyEntityMethodContext;

            // Any other context type is reported as ArgumentException rather than as a business
            // exception.
            if ((context == null) && (keyContext == null))
            {
                throw new ArgumentException("BCMasterMethodContext型 または BCMultipleKeyEntityMethodContext型のオブジェクト参照が渡されませんでした。");
            }

            //更新前レコードの取得に失敗していた場合、検査をスキップする。
            if ((methodContext.Source == null) && (methodContext.RetrieveHelper(true) == false))
            {
                // Reached only when Source was null and RetrieveHelper(true) returned false. With
                // Source already set, the && short-circuits and RetrieveHelper is not called.
                return;
            }

            IMasterExtendedCode target = methodContext.Target as IMasterExtendedCode;
            IMasterExtendedCode source = methodContext.Source as IMasterExtendedCode;

            if ((target == null) || (source == null))
            {
                throw new TormetoBCException("文字列型の拡張コードを持たないマスターに対して呼び出されました。");
            }

            //更新前レコードのキーと、書き込むレコードのキーが同じか検査する。
            if (target.ExtendedCode != source.ExtendedCode)
            {
                String errorMessage = m_ErrorMessage;
                if (errorMessage == ErrorMessage)
                {
                    errorMessage = String.Format(errorMessage, methodContext.ExceptionErrorCode);
                }
                throw new TormetoBCException(errorMessage);
            }

        }

    }
}
