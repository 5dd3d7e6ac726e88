/*
 * Decides, when a remoted call returns, whether its exception passes through unchanged, is
 * replaced, or is wrapped in a layer-specific TormetoException. One processor is built per call
 * from the call message, the class-level subject, error code and layer, the target type and a root
 * flag. Its constructor resolves the method's MethodExceptionAttribute, and any non-empty values
 * there override the class-level ones. Execute compares the type that raised the innermost
 * exception with the called method's declaring type. A mark in the logical call context makes the
 * first boundary above a non-context-bound thrower return the exception as is, and later
 * boundaries that see the mark wrap it; the root call clears the mark.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// メッセージ応答の段階における例外処理用の機能を提供します。
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute]
    internal class ExceptionContextAfterProcessor
    {
        #region フィールド

        private readonly string m_TargetSubject;
        private readonly string m_TargetErrCode;
        private readonly ServerLayerType m_TargetLayerType;
        /// <summary>
        /// The call message whose method is inspected for the attribute; every replacement
        /// ReturnMessage is built against it.
        /// </summary>
        private readonly IMethodCallMessage m_CallMsg;

        private MethodExceptionAttribute m_MethodExpAtt;

        private readonly Type m_TargetType;

        /// <summary>
        /// True for the outermost monitored call; only then does Execute free the shared slots in
        /// its finally block.
        /// </summary>
        private readonly bool m_Root;

        #endregion

        #region コンストラクタ

        public ExceptionContextAfterProcessor(IMethodCallMessage callMsg, string targetSubject, string targetErrCode, ServerLayerType targetLayerType, Type targetType, bool root)
        {
            this.m_CallMsg = callMsg;
            this.m_TargetSubject = targetSubject;
            this.m_TargetErrCode = targetErrCode;
            this.m_TargetLayerType = targetLayerType;
            this.m_TargetType = targetType;
            this.m_Root = root;

            // Because the attribute is resolved here, a method without exactly one
            // MethodExceptionAttribute fails when the processor is constructed, before any reply
            // is handled.
            this.m_MethodExpAtt = GetMethodExceptionAttribute();
        }

        #endregion

        #region 実行

        public IMethodReturnMessage Execute(IMethodReturnMessage returnMsg)
        {
            try
            {
                //例外が発生していなければ、
                if (returnMsg.Exception == null)
                {
                    //そのまま戻る
                    return returnMsg;
                }

                //スルーする例外であれば、
                if (DatabaseFactory.IsThrowThroughExceptions(returnMsg.Exception))
                {
                    //そのまま戻る
                    return returnMsg;
                }

                //---------------------------------------------------------
                // Cﾚﾍﾞﾙﾌﾟﾛｼｰｼﾞｬ側でトランザクションロールバック時のRETに対してもDBExceptionの翻訳処理を行うため、
                // DB接続エラーの場合には強制的にPcaSessionNotAvailableExceptionに翻訳しなおしておきます
                //---------------------------------------------------------
                if (this.m_TargetLayerType == ServerLayerType.DataAccess)
                {
                    // Only on the data-access layer is a provider DbException examined. When
                    // DatabaseFactory classifies it as a constraint error and the translated
                    // exception is a TormetoSessionNotAvailableException, the reply carries that
                    // exception instead, with no wrapping and no mark.
                    System.Data.Common.DbException dbEx = returnMsg.Exception as System.Data.Common.DbException;
                    if ((dbEx != null) && DatabaseFactory.IsConstraintException(dbEx))
                    {
                        var constraintEx = DatabaseFactory.CreateConstraintException(dbEx);
                        var changeEx = constraintEx as TormetoSessionNotAvailableException;
                        if (changeEx != null)
                        {
                            // 例外を置き換える
                            return new ReturnMessage(changeEx, this.m_CallMsg);
                        }
                    }
                }

                bool wrapOn = true;

                // The innermost exception's throwing type decides the branch; when it differs from
                // the called method's declaring type, the error came from code below this method.
                Type threwType = GetThrewType(returnMsg.Exception);
                if (threwType != ((IMethodMessage)returnMsg).MethodBase.DeclaringType)
                {
                    //自身のレイヤー以下で発生した例外について、
                    if (typeof(ContextBoundObject).IsAssignableFrom(threwType))
                    {
                        //オブジェクト間通信において基本暗了解の行われる層におけるものであれば、
                        // リラクロによる翻訳だけなのでマークはなにもしない。
                    }
                    else
                    {
                        //運用コードによる TormetoDBException がスローされていれば、
                        if (returnMsg.Exception is TormetoDBException)
                        {
                            //マークを立てて、強制的に2重ラップを許可する。
                            TouchNoWrapMark(returnMsg);
                        }
                        else
                        {
                            //ラップしないマークが付けられていなければ、
                            if (!ExistsNoWrapMark(returnMsg))
                            {
                                //ラップしないマークをつける
                                wrapOn = false;
                                // Example: a plain helper throws under a data-access method. That
                                // boundary finds no mark, sets it and returns the exception
                                // unchanged. The business-component method above it sees the same
                                // foreign thrower, finds the mark and wraps.
                                TouchNoWrapMark(returnMsg);
                            }
                            else
                            {
                                wrapOn = true;
                            }

                        }
                    }
                }
                else
                {
                    //自身のレイヤーで発生した例外について、
                    //何もしない（リラクロで翻訳されているはずなので）。
                    wrapOn = false;
                }

                // Reached only by exceptions that were not returned early; wrapping replaces the
                // reply with one built from this processor's call message.
                if (wrapOn)
                {
                    //リターンメッセージをラップして戻す
                    returnMsg = WrapReturnMsg(returnMsg);
                }

                return returnMsg;
            }
            finally
            {
                //もしモニタティング対象のメソッドがルート呼び出しのものであれば、
                if (this.m_Root)
                {
                    //ラップしないマークを削除する。
                    returnMsg.LogicalCallContext.FreeNamedDataSlot(ExceptionSlotNames.AvoidingReCreationMark);
                    // This runs in finally, so it also happens after the early returns above; both
                    // slots are freed so the next root call starts without a mark.
                    returnMsg.LogicalCallContext.FreeNamedDataSlot(ExceptionSlotNames.RootCheckFlag);
                }
            }
        }

        #endregion

        #region プロセスヘルパメソッド

        /// <summary>
        /// Follows InnerException to the end of the chain and returns the type declaring its
        /// TargetSite. An exception with no TargetSite yields typeof(object), which is not a
        /// ContextBoundObject, so unless the called method is declared on object it takes the
        /// mark-based branch.
        /// </summary>
        private static Type GetThrewType(Exception exp)
        {
            while (true)
            {
                if (exp.InnerException == null)
                {
                    break;
                }
                exp = exp.InnerException;
            }
            if (exp.TargetSite == null)
            {
                return typeof(object);
            }
            return exp.TargetSite.DeclaringType;
        }

        private static bool ExistsNoWrapMark(IMethodReturnMessage returnMsg)
        {
            // Only presence is tested; any non-null value counts as the mark.
            return returnMsg.LogicalCallContext.GetData(ExceptionSlotNames.AvoidingReCreationMark) != null;
        }

        private static void TouchNoWrapMark(IMethodReturnMessage returnMsg)
        {
            returnMsg.LogicalCallContext.SetData(ExceptionSlotNames.AvoidingReCreationMark, true);
        }

        /// <summary>
        /// Each of the four layer values selects its own ExceptionFactory method. That method
        /// receives the original exception along with the resolved error code, subject and verb.
        /// </summary>
        private IMethodReturnMessage WrapReturnMsg(IMethodReturnMessage returnMsg)
        {
            TormetoException targetEx = null;
            Exception exp = returnMsg.Exception;

            string subject = GetSubject();
            string errCode = GetErrCode();
            ExceptionVerbType verb = GetVerb();

            switch (this.m_TargetLayerType)
            {
                case ServerLayerType.BusinessProcess:
                    targetEx = ExceptionFactory.CreateBPCritical(exp, errCode, subject, verb);
                    break;
                case ServerLayerType.BusinessComponent:
                    targetEx = ExceptionFactory.CreateBCCritical(exp, errCode, subject, verb);
                    break;
                case ServerLayerType.DataAccess:
                    targetEx = ExceptionFactory.CreateDACritical(exp, errCode, subject, verb);
                    break;
                case ServerLayerType.Database:
                    targetEx = ExceptionFactory.CreateDBCritical(exp, errCode, subject, verb);
                    break;
            }

            return new ReturnMessage(targetEx, this.m_CallMsg);
        }

        private string GetSubject()
        {
            string subject = this.m_TargetSubject;
            // A null or empty subject on the attribute keeps the class-level subject.
            if (this.m_MethodExpAtt != null && this.m_MethodExpAtt.Subject != null && 0 < this.m_MethodExpAtt.Subject.Length)
            {
                subject = this.m_MethodExpAtt.Subject;
            }

            return subject;
        }

        private string GetErrCode()
        {
            string errCode = this.m_TargetErrCode;
            // Example: the class supplies BCMCL, but BatchCreate's attribute gives BCMCL410900,
            // which wins here; a null or empty attribute code falls back to the class code.
            if (this.m_MethodExpAtt != null && this.m_MethodExpAtt.ErrCode != null && 0 < this.m_MethodExpAtt.ErrCode.Length)
            {
                errCode = this.m_MethodExpAtt.ErrCode;
            }

            return errCode;
        }

        private ExceptionVerbType GetVerb()
        {
            // Constructors and special-name members get no attribute, so they default to Execute.
            if (this.m_MethodExpAtt == null)
            {
                return ExceptionVerbType.Execute;
            }

            return this.m_MethodExpAtt.VerbType;
        }

        #endregion

        private MethodExceptionAttribute GetMethodExceptionAttribute()
        {
            // Constructors and special-name members such as property accessors are exempt from the
            // attribute requirement and return null.
            if ((this.m_CallMsg.MethodBase is ConstructorInfo) || this.m_CallMsg.MethodBase.IsSpecialName)
            {
                return null;
            }

            MethodInfo methodInfo = (MethodInfo)this.m_CallMsg.MethodBase;
            // For a call made through an interface, the implementing method on the target type is
            // looked up by type name, method name and signature, so the attribute is read from the
            // implementation.
            if (methodInfo.DeclaringType.IsInterface)
            {
                methodInfo = Tools.GetImplementMethodInfo(this.m_TargetType, this.m_CallMsg.TypeName, this.m_CallMsg.MethodName, (Type[])this.m_CallMsg.MethodSignature);
            }
            object[] att = methodInfo.GetCustomAttributes(typeof(MethodExceptionAttribute), true);
            // Inherited attributes count; both zero and more than one instance throw.
            if (att.Length != 1)
            {
                throw new TormetoContextException("呼び出し対象メソッドにカスタム属性 MethodExceptionAttribute が適用されていません。");
            }

            return (MethodExceptionAttribute)att[0];
        }
    }
}
