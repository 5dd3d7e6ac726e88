/*
 * Fails a write when the record to be written cannot be found, by calling RetrieveHelper(true) on
 * the context and throwing TormetoBCException if it returns false. To name the missing record in
 * the message, Check uses the key form the context supports.
 */
using TORMETO.BaseFramework.BusinessComponent.Utilities;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public sealed class ExceptionConstraintId : IBusinessConstraint
    {
        private const String ErrorMessage = "指定したデータのID '{0}' に対応する書き込み対象のレコードは存在しません。({1})";

        private String m_ErrorMessage = "指定したデータのID '{0}' に対応する書き込み対象のレコードは存在しません。({1})";

        public ExceptionConstraintId() : this(null) { }

        public ExceptionConstraintId(String errorMessage)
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

            // Unlike the code and timestamp constraints, a failed retrieval here is the failure
            // itself, not a reason to skip the check.
            if (methodContext.RetrieveHelper(true)==false)
            {
                string targetId = "不明";

                // Key choice order is the string ID of a master context that supports one, then
                // the multiple key of a multiple-key context, and otherwise the numeric ID from
                // GetTargetId.
                if (context!=null && context.SupportStringId)
                {
                    targetId = context.GetTargetStringId();
                }
                else if(keyContext!=null && keyContext.SupportMultipleKey)
                {
                    targetId = keyContext.GetTargetMultipleKey().ToString();
                }
                else
                {
                    targetId = methodContext.GetTargetId().ToString();
                }

                String errorMessage = m_ErrorMessage;
                if (errorMessage == ErrorMessage)
                {
                    errorMessage = String.Format(errorMessage, targetId, methodContext.ExceptionErrorCode);
                }
                throw new TormetoBCException(errorMessage);
            }

        }

    }
}
