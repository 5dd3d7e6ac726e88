/*
 * Builds one XML record per intercepted call and appends it to the detail log file, which holds a
 * single MethodCalls root element. Each instance owns a fresh XmlDocument. OutputLog fills it with
 * a MethodCall element carrying timing, thread, context and BPContext attributes, plus child
 * elements for nested calls, signature, arguments, return value and exception. A root call writes
 * its record to the file when JudgeOutput allows it. A nested call instead adds its element to the
 * parent's list, which the parent later imports as InnerMethodCalls. A static lock serialises file
 * creation and appends across all instances in the AppDomain.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting.Messaging;

namespace TORMETO.BaseFramework.Aspect
{
    /// <summary>
    /// 詳細ログを出力を行うクラスです。
    /// </summary>
    [DebuggerStepThrough]
    internal class LogDetail
    {
        /// <summary>
        /// Scratch document used only to build and import nodes; it is never loaded from the file.
        /// Because an XmlDocument can hold just one root element, an instance can serve only one
        /// OutputLog call.
        /// </summary>
        private XmlDocument m_Doc;
        private string m_LogFilePath;
        /// <summary>
        /// Static, so every LogDetail in the AppDomain shares it. Only writer locks are ever taken,
        /// so it acts as a plain mutual-exclusion lock around the file.
        /// </summary>
        private static ReaderWriterLock s_Locker = new ReaderWriterLock();

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public LogDetail()
        {
            // The lock is taken before the existence check so that two instances cannot both
            // create the file.
            s_Locker.AcquireWriterLock(Timeout.Infinite);

            try
            {
                m_LogFilePath = DatabaseSession.DetailLogPath;
                // ファイルがなければ作る
                if (!File.Exists(m_LogFilePath))
                {
                    using (StreamWriter sw = File.CreateText(m_LogFilePath))
                    {
                        // The file starts as an empty root element with no trailing newline. The
                        // append step relies on the file ending exactly with this closing tag.
                        sw.Write("<MethodCalls></MethodCalls>");
                    }
                }
                m_Doc = new XmlDocument();
            }
            finally
            {
                s_Locker.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// 引数で与えられた詳細ログアイテム情報と呼出し階層から、
        /// ログ情報を出力、または同じチェーン情報に含まれる詳細ログ情報を保持します。
        /// </summary>
        /// <param name="logItem">詳細ログアイテム情報</param>
        /// <param name="root">呼出し階層:ルート=true、ネスト=false</param>
        /// <param name="childListOfParent">詳細ログ情報リスト</param>
        public void OutputLog(LogDetailItem logItem, bool root, ArrayList childListOfParent)
        {
            XmlElement methodCall = m_Doc.CreateElement("MethodCall");
            // Appending the element to the document makes it the document element, so a second
            // call on the same instance would fail at this point.
            m_Doc.AppendChild(methodCall);
            // ルートフラグが立っているなら呼出元なので、チェーンGUIDを記録
            if (root)
            {
                // Only the root record carries the chain GUID. Nested records sit inside it and
                // belong to its chain by position.
                methodCall.SetAttribute("ChainGUID", logItem.ChainGuid);
            }
            methodCall.SetAttribute("TargetType", logItem.CallMsg.TypeName);
            methodCall.SetAttribute("MethodName", logItem.CallMsg.MethodName);
            // Only the time of day is written, to the millisecond, for example 14:03:07.042; the
            // date is not recorded.
            methodCall.SetAttribute("StartTime", string.Format("{0:HH:mm:ss.fff}", logItem.StartTime));
            methodCall.SetAttribute("EndTime", string.Format("{0:HH:mm:ss.fff}", logItem.EndTime));
            // Elapsed milliseconds, computed by the caller from two Environment.TickCount
            // readings.
            methodCall.SetAttribute("TickCount", logItem.TickCount.ToString());
            methodCall.SetAttribute("Machine", Tool.GetComputerName());
            methodCall.SetAttribute("AppDomain", AppDomain.CurrentDomain.FriendlyName);
            methodCall.SetAttribute("ThreadID", Thread.CurrentThread.ManagedThreadId.ToString());
            methodCall.SetAttribute("ThreadName", Thread.CurrentThread.Name);
            methodCall.SetAttribute("ContextID", Thread.CurrentContext.ContextID.ToString());

            // BPContextの値を属性に追加
            SetAttributeBPContextInfo(methodCall, logItem.ReturnMsg);

            // Reads the child list that nested calls left in the return message's call context, so
            // it must run while that slot still holds this call's list.
            XmlElement innerMethodCall = CreateInnerMethodCallElement(logItem.ReturnMsg);
            XmlElement signatureEle = CreateSignatureElement(logItem.CallMsg);
            XmlElement argumentsEle = CreateArgumentsElement(logItem.CallMsg, logItem.ReturnMsg);
            XmlElement returnEle = CreateReturnElement(logItem.ReturnMsg);
            XmlElement exceptionEle = CreateExceptionElement(logItem.ReturnMsg);

            methodCall.AppendChild(innerMethodCall);
            methodCall.AppendChild(signatureEle);
            methodCall.AppendChild(argumentsEle);
            methodCall.AppendChild(returnEle);
            methodCall.AppendChild(exceptionEle);

            // 出力判断
            if (JudgeOutput(root, logItem.ReturnMsg))
            {
                // 呼出元で自分のログ出力
                OutputLog();
            }
            else
            {
                // 自分の要素をリストに追加
                if (!root)
                {
                    // A nested call never writes to the file; its element waits in the parent's
                    // list until the parent's record imports it. A root call that JudgeOutput
                    // rejects is dropped. childListOfParent is null for root calls and is only
                    // used when root is false.
                    childListOfParent.Add(methodCall);
                }
            }
        }

        #region BPContext XML属性追加処理

        /// <summary>
        /// BPContextの値をXML属性として追加します。
        /// </summary>
        /// <param name="methodCall">挿入対象のXML要素</param>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        private static void SetAttributeBPContextInfo(XmlElement methodCall, IMethodReturnMessage returnMsg)
        {
            // Reflects over BPContext's public properties and names each attribute after the type
            // and the property, so a property P becomes the attribute BPContext.P.
            Type objType = typeof(BPContext);
            PropertyInfo[] properties = objType.GetProperties();

            // When no BPContext is found for the return message, no attributes are added.
            BPContext bpcontext = LogicalCallContextAccessor.GetBPContext(returnMsg);
            if (bpcontext != null)
            {
                foreach (PropertyInfo property in properties)
                {
                    string value = GetBPContextValue(property, bpcontext, returnMsg);
                    // A null result means the property is left out. An empty string still becomes
                    // an attribute with an empty value.
                    if (value != null)
                    {
                        methodCall.SetAttribute(objType.Name + "." + property.Name, value);
                    }
                }
            }
        }

        /// <summary>
        /// BPContextから値を取り出します。
        /// </summary>
        /// <param name="property">BPContextのプロパティ定義</param>
        /// <param name="target">BPContextのインスタンス</param>
        /// <param name="methodMsg">呼出しに対するメソッド属性情報</param>
        /// <returns>取り出された値</returns>
        internal static string GetBPContextValue(PropertyInfo property, BPContext target, IMethodMessage methodMsg)
        {
            // Write-only properties, indexers and PreviousTermDataArea return null, which the
            // caller treats as "omit this attribute".
            if (!property.CanRead)
            {
                return null;
            }
            if (property.GetIndexParameters().Length != 0)
            {
                return null;
            }
            string propertyName = property.Name;
            // 対象外の項目は属性に追加しない
            if (propertyName == "PreviousTermDataArea")
            {
                return null;
            }
            
            // From here on the result is never null: a missing or unreadable value becomes an
            // empty string.
            string value = string.Empty;
            // プロパティにアクセス可能なら値を取り出す
            object objValue = null;
            try
            {
                // DatabaseName is not read for a constructor call, so it is logged as empty. An
                // exception from any getter is swallowed and also gives an empty value.
                if (!(methodMsg.MethodBase is ConstructorInfo) || propertyName != "DatabaseName")
                {
                    objValue = property.GetValue(target, null);
                }
            }
            catch (Exception)
            {
                //   プロパティの取得に失敗する場合があるため、例外を抑止し値なしとします。
            }

            if (objValue != null)
            {
                value = objValue.ToString();
            }

            return value;
        }
        #endregion

        #region XML要素生成処理

        /// <summary>
        /// XML要素として、内部メソッド呼出情報を挿入します。
        /// </summary>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        /// <returns>内部メソッド呼出情報</returns>
        private XmlElement CreateInnerMethodCallElement(IMethodReturnMessage returnMsg)
        {
            // 内部メソッド
            XmlElement innerMethodCall = m_Doc.CreateElement("InnerMethodCalls");

            // Add内部メソッドを追加
            ArrayList childList = null;
            // Nested calls appended their MethodCall elements to this list. Each one belongs to
            // another XmlDocument, so ImportNode deep-copies it into m_Doc before it is appended.
            childList = (ArrayList)returnMsg.LogicalCallContext.GetData(LoggingSlotNames.ChildElementList);

            if (childList != null)
            {
                foreach (XmlElement ele in childList)
                {
                    innerMethodCall.AppendChild((XmlElement)m_Doc.ImportNode(ele, true));
                }
            }
            return innerMethodCall;
        }

        /// <summary>
        /// XML要素として、シグニチャ情報を挿入します。
        /// </summary>
        /// <param name="callMsg">呼出しに対するメソッド属性情報</param>
        /// <returns>シグニチャ情報</returns>
        private XmlElement CreateSignatureElement(IMethodCallMessage callMsg)
        {
            XmlElement signature = m_Doc.CreateElement("Signature");

            // 各引数の型情報を取得する
            for (int index = 0; index < ((object[])callMsg.MethodSignature).Length; index++)
            {
                XmlElement argument = m_Doc.CreateElement("Argument");
                // MethodSignature is cast to Type[]. Each entry's FullName becomes one Argument
                // element, in parameter order.
                argument.SetAttribute("Type", ((Type[])callMsg.MethodSignature)[index].FullName);
                signature.AppendChild(argument);
            }

            return signature;
        }

        /// <summary>
        /// XML要素として、引数情報を挿入します。
        /// </summary>
        /// <param name="callMsg">呼出しに対するメソッド属性情報</param>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        /// <returns>引数情報</returns>
        private XmlElement CreateArgumentsElement(IMethodCallMessage callMsg, IMethodReturnMessage returnMsg)
        {
            XmlElement arguments = m_Doc.CreateElement("Arguments");
            // Count is the total number of arguments, while InArguments and OutArguments carry
            // their own counts, so a ref parameter can appear in both.
            arguments.SetAttribute("Count", callMsg.ArgCount.ToString());

            // 入力引数
            XmlElement inArguments = CreateInArgumentsElement(callMsg);
            // 出力引数
            XmlElement outArguments = CreateOutArgumentsElement(returnMsg);

            arguments.AppendChild(inArguments);
            arguments.AppendChild(outArguments);

            return arguments;
        }

        /// <summary>
        /// XML要素として、入力引数情報を挿入します。
        /// </summary>
        /// <param name="callMsg">呼出しに対するメソッド属性情報</param>
        /// <returns>入力引数情報</returns>
        private XmlElement CreateInArgumentsElement(IMethodCallMessage callMsg)
        {
            XmlElement inArguments = m_Doc.CreateElement("InArguments");
            inArguments.SetAttribute("Count", callMsg.InArgCount.ToString());

            for (int inIndex = 0; inIndex < callMsg.InArgCount; inIndex++)
            {
                XmlElement inArgument = m_Doc.CreateElement("InArgument");
                inArgument.SetAttribute("Name", callMsg.GetInArgName(inIndex));
                // A null argument gets a Name attribute but no Type attribute and no content.
                if (callMsg.GetInArg(inIndex) != null)
                {
                    inArgument.SetAttribute("Type", callMsg.GetInArg(inIndex).GetType().ToString());
                    inArgument.AppendChild(ConvertToXmlElement(callMsg.GetInArg(inIndex)));
                }
                inArguments.AppendChild(inArgument);
            }
            return inArguments;
        }

        /// <summary>
        /// XML要素として、出力引数情報を挿入します。
        /// </summary>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        /// <returns>出力引数情報</returns>
        private XmlElement CreateOutArgumentsElement(IMethodReturnMessage returnMsg)
        {
            XmlElement outArguments = m_Doc.CreateElement("OutArguments");
            outArguments.SetAttribute("Count", returnMsg.OutArgCount.ToString());
            for (int outIndex = 0; outIndex < returnMsg.OutArgCount; outIndex++)
            {
                XmlElement outArgument = m_Doc.CreateElement("OutArgument");
                // 例外ありの場合は名前と値を出力しない
                if (returnMsg.Exception == null)
                {
                    outArgument.SetAttribute("Name", returnMsg.GetOutArgName(outIndex));
                    if (returnMsg.GetOutArg(outIndex) != null)
                    {
                        outArgument.SetAttribute("Type", returnMsg.GetOutArg(outIndex).GetType().ToString());
                        outArgument.AppendChild(ConvertToXmlElement(returnMsg.GetOutArg(outIndex)));
                    }
                }
                outArguments.AppendChild(outArgument);
            }

            return outArguments;
        }

        /// <summary>
        /// XML要素として、戻り値情報を挿入します。
        /// </summary>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        /// <returns>戻り値情報</returns>
        private XmlElement CreateReturnElement(IMethodReturnMessage returnMsg)
        {
            XmlElement returnEle = m_Doc.CreateElement("Return");
            System.Reflection.MethodInfo methodInfo = returnMsg.MethodBase as System.Reflection.MethodInfo;
            // For a constructor call MethodBase is a ConstructorInfo, so Return stays an empty
            // element with no Type attribute.
            if (methodInfo != null)
            {
                returnEle.SetAttribute("Type", methodInfo.ReturnType.ToString());
                // A void method or a null return value gets only the Type attribute.
                if (returnMsg.ReturnValue != null && methodInfo.ReturnType != typeof(void))
                {
                    returnEle.AppendChild(ConvertToXmlElement(returnMsg.ReturnValue));
                }
            }

            return returnEle;
        }

        /// <summary>
        /// XML要素として、例外情報を挿入します。
        /// </summary>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        /// <returns>例外情報</returns>
        private XmlElement CreateExceptionElement(IMethodReturnMessage returnMsg)
        {
            XmlElement exMsg = m_Doc.CreateElement("Exception");
            if (returnMsg.Exception != null)
            {
                // The exception is first converted by ExceptionConverter, so the logged shape is
                // that of the converted object, not of the raw exception.
                exMsg.AppendChild(ConvertToXmlElement(ExceptionConverter.ConvertWSExceptionContainer(returnMsg.Exception)));
            }

            return exMsg;
        }

        /// <summary>
        /// 指定したオブジェクトをXMLファイルのフォーマットに変換します。
        /// </summary>
        /// <param name="src">変換するオブジェクト</param>
        /// <returns>変換したXMLファイルのフォーマット</returns>
        private static string GetXmlExpression(object src)
        {
            string xml = null;

            // Only the three exception types caught below become SerializeError text; any other
            // exception propagates to OutputLog's caller.
            try
            {
                // A type not marked serializable, or an array whose element type is not, is logged
                // as NotSerializable and never reaches XmlSerializer.
                if (!src.GetType().IsSerializable
                    || (src.GetType().IsArray && !src.GetType().GetElementType().IsSerializable))
                {
                    return "<NotSerializable/>";
                }

                XmlSerializer serializer;
                Array srcArray = null;
                Type anyType = null;

                // XmlSerializer needs a concrete type, so an ArrayList is copied into a typed
                // array built from its first item's type. For example, an ArrayList of three
                // strings is serialised as string[3]. Mixed item types make CopyTo throw
                // InvalidCastException, and a null first item throws NullReferenceException; both
                // are caught below and logged as SerializeError.
                if (typeof(ArrayList).IsAssignableFrom(src.GetType()))
                {
                    ArrayList srcArrayList = (ArrayList)src;
                    if (srcArrayList.Count == 0)
                    {
                        return "<Empty/>";
                    }
                    srcArray = Array.CreateInstance(srcArrayList[0].GetType(), srcArrayList.Count);
                    srcArrayList.ToArray().CopyTo(srcArray, 0);

                    anyType = srcArray.GetType();
                }
                else
                {
                    anyType = src.GetType();
                }

                serializer = new XmlSerializer(anyType);
                // オブジェクトからXMLに変換
                using (MemoryStream ms = new MemoryStream())
                {
                    if (typeof(ArrayList).IsAssignableFrom(src.GetType()))
                    {
                        serializer.Serialize(ms, srcArray);
                    }
                    else
                    {
                        serializer.Serialize(ms, src);
                    }

                    byte[] xmlBytes = ms.ToArray();
                    xml = new UTF8Encoding().GetString(xmlBytes);
                }
            }
            catch (InvalidOperationException ex)
            {
                // XmlSerializerでシリアライズできない型のときにこの例外が発生
                xml = string.Format("<SerializeError>Exception.Message:{0}</SerializeError>", ex.Message);
            }
            catch (NullReferenceException ex)
            {
                xml = string.Format("<SerializeError>Exception.Message:{0}</SerializeError>", ex.Message);
            }
            catch (InvalidCastException ex)
            {
                xml = string.Format("<SerializeError>Exception.Message:{0}</SerializeError>", ex.Message);
            }
            return xml;
        }

        /// <summary>
        /// オブジェクト情報をXML要素の情報に変換します。
        /// </summary>
        /// <param name="src">変換元オブジェクト</param>
        /// <returns>変換されたXML要素情報</returns>
        private XmlElement ConvertToXmlElement(object src)
        {
            XmlDocument doc = new XmlDocument();
            // Each handled outcome of GetXmlExpression is a single-rooted XML string. The parsed
            // root is imported because a node must belong to m_Doc before it can be appended
            // there.
            doc.LoadXml(GetXmlExpression(src));

            return (XmlElement)m_Doc.ImportNode(doc.DocumentElement, true);
        }

        #endregion

        #region 出力判断処理

        /// <summary>
        /// 例外ログ情報の出力を判断します。
        /// </summary>
        /// <param name="root">呼出し階層:ルート=true、ネスト=false</param>
        /// <param name="returnMsg">呼出しに対する戻り値情報</param>
        /// <returns>例外ログ情報を出力する場合　true、しない場合 false</returns>
        private static bool JudgeOutput(bool root, IMethodReturnMessage returnMsg)
        {
            // Only root calls write. With ExceptionLogOnly set, a root call that returned without
            // an exception is dropped together with all the nested records it collected.
            if (!root)
            {
                return false;
            }

            bool hasException = (returnMsg.Exception != null) ? true : false;

            if (DatabaseSession.ExceptionLogOnly && !hasException)
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 作成した情報をログに出力します。
        /// </summary>
        private void OutputLog()
        {
            // The record is appended by cutting off the closing tag and writing after it, so the
            // existing file is never parsed.
            s_Locker.AcquireWriterLock(Timeout.Infinite);

            try
            {
                XmlTextWriter writer = null;
                bool canWrite = false;
                long truncatedLength = -1;
                try
                {
                    // Only TormetoFileIOException is caught here. What happened is then judged
                    // from canWrite and truncatedLength.
                    Tool.ActionWithAggregatedException(delegate
                    {
                        Stream stream = new FileStream(m_LogFilePath, FileMode.Open, FileAccess.ReadWrite);
                        // Removes the final </MethodCalls>, which is 14 characters, so the new
                        // record lands inside the root. For example, a 200-byte file becomes 186
                        // bytes and writing starts at offset 186. This requires the file to end
                        // with exactly that tag.
                        stream.SetLength(stream.Length - "</MethodCalls>".Length);
                        truncatedLength = stream.Length;
                        stream.Position = stream.Length;
                        writer = new XmlTextWriter(stream, null);
                        writer.Formatting = Formatting.Indented;
                        // m_Doc holds only the MethodCall element and no XML declaration, so the
                        // written text nests directly inside the existing root.
                        m_Doc.WriteContentTo(writer);
                        writer.Flush();
                        canWrite = true;
                    });
                }
                catch (TormetoFileIOException)
                {
                }
                finally
                {
                    if (writer != null) writer.Close();
                }

                // If the file was truncated (truncatedLength >= 0), the closing tag must be put
                // back. If the write then failed, the file is first cut back to the truncated
                // length to drop any half-written record. If opening the file failed, nothing was
                // changed and nothing is restored.
                if (canWrite || truncatedLength >= 0)
                {
                    if (!canWrite)
                    {
                        // Drop any partially written content before restoring the closing tag.
                        using (FileStream fs = new FileStream(m_LogFilePath, FileMode.Open, FileAccess.Write))
                        {
                            fs.SetLength(truncatedLength);
                        }
                    }
                    using (StreamWriter sw = File.AppendText(m_LogFilePath))
                    {
                        // Restores the root's closing tag so the file is well-formed again and the
                        // next append can strip it the same way.
                        sw.Write("</MethodCalls>");
                    }
                }
            }
            finally
            {
                s_Locker.ReleaseWriterLock();
            }
        }
    }
}
