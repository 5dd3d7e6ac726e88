/*
 * Holds one general-ledger reference made of a slip ID, a journal data ID, a fund-flow ID, a
 * source type and a previous-year flag. Each static Validate* method passes its value to an
 * EntityValidator check, wrapped in ValidateItemHelper together with the caller's throwOnError
 * flag. Validate calls all three checks with throwOnError set to true and catches each
 * TormetoBEException. It joins the messages into m_InvalidMessage, which GetInvalidMessage
 * returns, so that getter is meaningful only after Validate has run. CopyTo and Clone delegate to
 * the base class.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// GeneralLedgerIdビジネス エンティティ クラスです。
    /// </summary>
    /// <remarks>
    /// このクラスは コード ジェネレータ により生成されました。
    /// </remarks>
    [Serializable]
    public class BEGeneralLedgerId : BusinessEntityBase
    {
        /// <summary>
        /// Holds the messages from the most recent Validate call only, one per line, or an empty
        /// string if every check passed.
        /// </summary>
        private string m_InvalidMessage = String.Empty; // Validateでリセットする。エラーの時多重に表示するのを防ぐため

        /// <summary>伝票ID</summary>
        public int HeaderId{ get; set; }

        /// <summary>仕訳データID</summary>
        public int DataId{ get; set; }

        /// <summary>仕訳資金収支ID</summary>
        public int ShikinId{ get; set; }
        
        /// <summary>元帳のIDの分別</summary>
        public GeneralLedgerSourceType SourceType { get; set; }

        /// <summary>前年度か</summary>
        public bool Previous { get; set; }

        /// <summary>
        /// 伝票ID入力チェック
        /// </summary>
        /// <remarks>このメソッドは異常時に例外を投げなくする用</remarks>
        public static bool ValidateHeaderId(int headerId, bool throwOnError, object tag)
        {
            // The header ID is compared against 1, while the data ID and fund-flow ID are compared
            // against 0. The field value itself is passed as the tag.
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(headerId, 1, "伝票ID", tag);
            });
        }

        /// <summary>
        /// 仕訳データID入力チェック
        /// </summary>
        /// <remarks>このメソッドは異常時に例外を投げなくする用</remarks>
        public static bool ValidateDataId(int dataId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(dataId, 0, "仕訳データID", tag);
            });
        }

        /// <summary>
        /// 仕訳資金収支ID入力チェック
        /// </summary>
        /// <remarks>このメソッドは異常時に例外を投げなくする用</remarks>
        public static bool ValidateShikinId(int shikinId, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate
            {
                EntityValidator.CheckGreater(shikinId, 0, "仕訳資金収支ID", tag);
            });
        }

        /// <summary>
        /// 最後の Validate で見つかった入力エラーのメッセージを返します。
        /// </summary>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 値が設定されているかをチェックします。
        /// </summary>
        public bool Validate()
        {
            StringBuilder message = new StringBuilder();
            // Clearing this first keeps a message from an earlier failed call from surviving after
            // a later call that passes.
            m_InvalidMessage = String.Empty;
            
            // Each check has its own try block, so a failing header ID does not skip the data ID
            // and fund-flow ID checks. Every failure adds one line.
            try
            {
                ValidateHeaderId(HeaderId, true, HeaderId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateDataId(DataId, true, DataId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }
            try
            {
                ValidateShikinId(ShikinId, true, ShikinId);
            }
            catch (TormetoBEException ex)
            {
                message.AppendLine(ex.Message);
            }

            // Any appended message means at least one check threw. The text is stored only in that
            // case and the result is false.
            if (0 < message.Length)
            {
                m_InvalidMessage = message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定した BEGeneralLedgerId にインスタンスをコピーを行います。
        /// </summary>
        /// <param name="obj">コピー先の オブジェクト</param>
        public void CopyTo(BEGeneralLedgerId obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// コピーを作成します。
        /// </summary>
        new public BEGeneralLedgerId Clone()
        {
            // The cast succeeds only when base.Clone returns an instance of this runtime type.
            return (BEGeneralLedgerId)base.Clone();
        }
    }
}
