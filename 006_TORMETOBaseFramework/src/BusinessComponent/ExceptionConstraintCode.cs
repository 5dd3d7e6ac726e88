/*
 * Rejects an update whose code differs from the code of the stored record, by throwing
 * TormetoBCException from Check. Check first requires a master or multiple-key method context.
 * When Source is still null, it loads the stored record through RetrieveHelper and returns without
 * checking if that load fails. Both records must expose IMasterCode, and their Code values are
 * then compared with !=.
 */
using TORMETO.BaseFramework.BusinessComponent.Utilities;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public sealed class ExceptionConstraintCode : IBusinessConstraint
    {
        /// <summary>
        /// Kept equal to the initial m_ErrorMessage so Check can tell whether the default text is
        /// still in use. Only that text gets the error code put into {0}; a caller's message is
        /// thrown unformatted.
        /// </summary>
        private const String ErrorMessage = "更新時はコードを変更できません。({0})";

        private String m_ErrorMessage = "更新時はコードを変更できません。({0})";

        public ExceptionConstraintCode() : this(null) { }

        public ExceptionConstraintCode(String errorMessage)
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

            if ((context == null) && (keyContext == null))
            {
                throw new ArgumentException("BCMasterMethodContext型 または BCMultipleKeyEntityMethodContext型のオブジェクト参照が渡されませんでした。");
            }

            //更新前レコードの取得に失敗していた場合、検査をスキップする。
            if ((methodContext.Source == null) && (methodContext.RetrieveHelper(true) == false))
            {
                return;
            }

            IMasterCode target = methodContext.Target as IMasterCode;
            IMasterCode source = methodContext.Source as IMasterCode;

            if ((target == null) || (source == null))
            {
                throw new TormetoBCException("文字列型のコードを持たないマスターに対して呼び出されました。");
            }

            //更新前レコードのキーと、書き込むレコードのキーが同じか検査する。
            if (target.Code != source.Code)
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
