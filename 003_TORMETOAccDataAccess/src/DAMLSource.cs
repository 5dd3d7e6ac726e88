/*
 * Reads bank or card account lists from an external API through the accessor the caller passes in,
 * and turns the XML replies into entity lists. SelectBank and SelectCard each get an access token
 * first and then request accounts for their industry type with it. They check the reply's status
 * and error code, then hand the XML to a parser. The parser makes one entity per goods element
 * found under each account element. The class holds no state between calls, and each reply is
 * loaded into an XmlDocument again by every helper that reads it.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.DataAccess;
using System.Xml;

namespace TORMETO.Acc.DataAccess
{
    [ExceptionContext("MoneyLook口座情報", "DAMLS", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    class DAMLSource : ContextBoundObject
    {
        /// <summary>
        /// Info and ErrCode hold the same two strings that are passed to the ExceptionContext
        /// attribute on the class.
        /// </summary>
        internal const string Info = "MoneyLook口座情報";
        internal const string ErrCode = "DAMLS";

        /// <summary>
        /// GetErrorType produces only these two outcomes: NotFound for error code "01" and
        /// SystemError for everything else.
        /// </summary>
        private enum ErrorType {
            SystemError,
            NotFound
        }

        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMLBankSource> SelectBank(IExternalApiAccessor accessor)
        {
            // A SystemError status from either accessor call ends the method with
            // TormetoDAException; any other status lets the Target string go on to be read as XML.
            var accessTokenResult = accessor.GetAccessToken();
            if (accessTokenResult.Status == BusinessStatus.SystemError)
                throw new TormetoDAException();

            var accountResult = accessor.GetAccount(accessTokenResult.Target, MLIndustryType.Bank);
            if (accountResult.Status == BusinessStatus.SystemError)
                throw new TormetoDAException();

            // A reply whose status is not 1 is a failed request. A NotFound error gives the caller
            // an empty list instead of an exception, so "no accounts" is not treated as a failure.
            if (!this.SuccessRequest(accountResult.Target))
            {
                if (GetErrorType(accountResult.Target) == ErrorType.NotFound)
                    return new List<BEMLBankSource>();

                throw new TormetoDAException();
            }

            return ParseMLBankSource(accountResult.Target);
        }

        /// <summary>
        /// The account's industryCode and companyName are read once, then one BEMLBankSource is
        /// added per goods element, so an account with three goods gives three entries that share
        /// one bank name. An account with no goods adds nothing.
        /// </summary>
        private List<BEMLBankSource> ParseMLBankSource(string xml)
        {
            var result = new List<BEMLBankSource>();
            
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.GetElementsByTagName("account"))
            {
                var accountDoc = new XmlDocument();
                // Loading each node into its own document limits the GetElementsByTagName calls
                // below to that subtree; on the outer document they would search every account. A
                // missing tag makes Item(0) null, so reading InnerText throws.
                accountDoc.LoadXml(node.OuterXml);

                var industryCode = accountDoc.GetElementsByTagName("industryCode").Item(0).InnerText;
                var companyName = accountDoc.GetElementsByTagName("companyName").Item(0).InnerText;

                var goodsNodeList = accountDoc.GetElementsByTagName("goods");

                foreach (XmlNode goodsNode in goodsNodeList)
                {
                    var goodsDoc = new XmlDocument();
                    goodsDoc.LoadXml(goodsNode.OuterXml);

                    // Convert.ToInt32 throws on a non-numeric goodsSid. The number is paired with
                    // the industry type to form the MLAccountId.
                    var goodsSid = Convert.ToInt32(goodsDoc.GetElementsByTagName("goodsSid").Item(0).InnerText);
                    var branchName = goodsDoc.GetElementsByTagName("branchName").Item(0).InnerText;
                    
                    var goodsCode = goodsDoc.GetElementsByTagName("goodsCode").Item(0).InnerText;
                    var accountNo = goodsDoc.GetElementsByTagName("accountNo").Item(0).InnerText;

                    var bankSource = new BEMLBankSource()
                    {
                        MLAccountId = new MLAccountId(MoneyLookAccessor.GetIndustryType(industryCode), goodsSid),
                        BankName = companyName,
                        BranchName = branchName,
                        DepositType = MoneyLookAccessor.GetAccountKind(goodsCode),
                        Number = accountNo,
                    };

                    result.Add(bankSource);
                }
            }

            return result;
        }

        [MethodException(ExceptionVerbType.Execute)]
        [TransactionSupport(TransactionMode.Supported)]
        public virtual List<BEMLCardSource> SelectCard(IExternalApiAccessor accessor)
        {
            var accessTokenResult = accessor.GetAccessToken();
            if (accessTokenResult.Status == BusinessStatus.SystemError)
                throw new TormetoDAException();

            var accountResult = accessor.GetAccount(accessTokenResult.Target, MLIndustryType.Card);
            if (accountResult.Status == BusinessStatus.SystemError)
                throw new TormetoDAException();

            if (!this.SuccessRequest(accountResult.Target))
            {
                if (GetErrorType(accountResult.Target) == ErrorType.NotFound)
                    return new List<BEMLCardSource>();

                throw new TormetoDAException();
            }

            return ParseMLCardSource(accountResult.Target);
        }

        /// <summary>
        /// Follows the same account-then-goods walk as ParseMLBankSource, but stores companyName as
        /// Type and the goods' accountKindName as Name.
        /// </summary>
        private List<BEMLCardSource> ParseMLCardSource(string xml)
        {
            var result = new List<BEMLCardSource>();

            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlNode node in doc.GetElementsByTagName("account"))
            {
                var accountDoc = new XmlDocument();
                accountDoc.LoadXml(node.OuterXml);

                var industryCode = accountDoc.GetElementsByTagName("industryCode").Item(0).InnerText;
                var companyName = accountDoc.GetElementsByTagName("companyName").Item(0).InnerText;

                var goodsNodeList = accountDoc.GetElementsByTagName("goods");

                foreach (XmlNode goodsNode in goodsNodeList)
                {
                    var goodsDoc = new XmlDocument();
                    goodsDoc.LoadXml(goodsNode.OuterXml);

                    var goodsSid = Convert.ToInt32(goodsDoc.GetElementsByTagName("goodsSid").Item(0).InnerText);
                    var accountKindName = goodsDoc.GetElementsByTagName("accountKindName").Item(0).InnerText;

                    var cardSource = new BEMLCardSource()
                    {
                        MLAccountId = new MLAccountId(MoneyLookAccessor.GetIndustryType(industryCode), goodsSid),
                        Type = companyName,
                        Name = accountKindName,
                    };

                    result.Add(cardSource);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the first status element anywhere in the reply and returns true only when its
        /// integer value is 1; a missing or non-numeric element throws instead of returning false.
        /// </summary>
        private bool SuccessRequest(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);

            return Convert.ToInt32(doc.GetElementsByTagName("status").Item(0).InnerText) == 1;
        }

        private ErrorType GetErrorType(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);

            // The comparison is an exact string match, so "1" or " 01" falls through to
            // SystemError.
            var errorCode = doc.GetElementsByTagName("errorCode").Item(0).InnerText;
            if(errorCode == "01")
            {
                return ErrorType.NotFound;
            }

            return ErrorType.SystemError;
        }
    }
}
