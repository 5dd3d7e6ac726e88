/*
 * Holds the data contracts for E-invoice API responses and derives two values that callers need
 * from raw fields. Data is one unread received invoice. Its sender ID is turned into a
 * registration number, its Base64 payload is decoded to text, and its DocumentDetail maps the
 * Peppol process ID to BusinessProcessType. DisplayUnreadData wraps a Data and exposes only those
 * two derived values, so both are computed on each read and can throw EInvoiceException.
 * ErrorData, UploadData, InquireSentData and UnreadDetailData are plain records whose DataMember
 * names give the JSON keys.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;

namespace TORMETO.EITool
{
    /// <summary>
    /// EインボイスAPI「エラーデータ取得処理」-出力データ
    /// </summary>
    [DataContract()]
    public class ErrorData
    {
        /// <summary>
        /// EInvoiceResultEntity's string constructor fills only Message, so entries built there
        /// keep TimeStamp at DateTime.MinValue and Error as null.
        /// </summary>
        [DataMember(Name = "timestamp")]
        public DateTime TimeStamp { get; set; }
        [DataMember(Name = "error")]
        public string Error { get; set; }
        [DataMember(Name = "message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// EインボイスAPI「未読（受信の部）一覧取得処理」のレスポンスJSONから取得できる情報
    /// </summary>
    public class DisplayUnreadData
    {
        /// <summary>
        /// Internal, so only this assembly creates wrappers; the constructor stores the reference
        /// without checks, so a null target shows up as NullReferenceException on the first
        /// property read.
        /// </summary>
        internal DisplayUnreadData(Data target)
        {
            this.Data = target;
        }

        public string BusinessRegistrationNumber => Data.BusinessRegistrationNumber;
        /// <summary>
        /// Reads through DocumentType, so a Data without document_type throws
        /// NullReferenceException here, and an unrecognised process ID throws EInvoiceException.
        /// </summary>
        public BusinessProcessType BusinessProcessType => Data.DocumentType.BusinessProcessType;
        internal Data Data { get; }
    }

    /// <summary>
    /// EインボイスAPI「未読（受信の部）一覧取得処理」のレスポンスJSONから取得できる情報
    /// </summary>
    [DataContract()]
    public class Data
    {
        /// <summary> インボイスID </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }
        /// <summary> 既読フラグ </summary>
        [DataMember(Name = "is_read")]
        public bool IsRead { get; set; }
        /// <summary> テナントID </summary>
        [DataMember(Name = "tenant_id")]
        public string TenantId { get; set; }
        /// <summary> エンドユーザID </summary>
        [DataMember(Name = "end_user_id")]
        public string EndUserId { get; set; }
        /// <summary> 送信者 </summary>
        [DataMember(Name = "peppol_sender_id")]
        public string PeppolSenderId { get; set; }
        /// <summary> 受信者 </summary>
        [DataMember(Name = "peppol_receiver_id")]
        public string PeppolReceiverId { get; set; }
        /// <summary> インスタンス </summary>
        [DataMember(Name = "peppol_instance_id")]
        public string PeppolInstanceId { get; set; }
        /// <summary> トランザクション </summary>
        [DataMember(Name = "peppol_transsmission_id")]
        public string PeppolTranssmissionId { get; set; }
        /// <summary>
        /// ペイロード
        /// </summary>
        [DataMember(Name = "payload")]
        public string Payload { get; set; }
        /// <summary> 受信日時 </summary>
        [DataMember(Name = "delivered_time")]
        public DateTime DeliveredTime { get; set; }
        /// <summary> 文書タイプ </summary>
        [DataMember(Name = "document_type")]
        public DocumentDetail DocumentType { get; set; }

        /// <summary>
        /// 送信者データから「0188:」を含んでいた場合取り除いた登録番号を返します
        /// </summary>
        public string BusinessRegistrationNumber
        {
            get
            {
                // A missing or blank sender ID gives an empty string rather than an exception.
                if (string.IsNullOrWhiteSpace(PeppolSenderId)) { return string.Empty; }
                // 社内=0221 適格=0188で変換する
                if (PeppolSenderId.Contains("0188:"))
                {
                    // Contains searches anywhere in the string and Replace changes every
                    // occurrence, e.g. "0188:1234567890123" becomes "T1234567890123", the shape
                    // that InvoiceIssuerTool.ValidateRegistrationNumber accepts.
                    return PeppolSenderId.Replace("0188:", "T");
                }
                // Checked only after the "0188:" case, so an ID containing both markers takes the
                // branch above and keeps its "0221:".
                if (PeppolSenderId.Contains("0221:"))
                {
                    // The marker is removed with no prefix added, e.g. "0221:12345" becomes
                    // "12345".
                    return PeppolSenderId.Replace("0221:", "");
                }
                // Any other non-blank sender ID is an error, unlike the blank case above.
                throw new EInvoiceException("PeppolSenderIdの変換に失敗しました。");
            }
        }

        /// <summary>
        /// PayloadをBase64デコードしたものを返します
        /// </summary>
        /// <returns></returns>
        public string GetCovertedPayload()
        {
            // Both a null Payload and text that is not valid Base64 throw inside the try and come
            // back as an empty string, so callers cannot tell a failed decode from an empty
            // payload.
            try
            {
                // The bytes are read as UTF-8, and invalid sequences become replacement characters
                // rather than failing.
                return Encoding.UTF8.GetString(Convert.FromBase64String(this.Payload));
            }
            catch
            {
                // NOOP
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// EインボイスAPI「文書タイプ情報取得処理」の PayloadデータのJSONから取得できるデータ
    /// </summary>
    [DataContract]
    public class DocumentDetail
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }
        /// <summary>
        /// 文書タイプコード
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }
        /// <summary>
        /// 文書タイプ名
        /// </summary>
        [DataMember(Name = "display_name")]
        public string DisplayName { get; set; }
        /// <summary>
        /// 文書タイプID
        /// </summary>
        [DataMember(Name = "documen_type_id")]
        public string DocumenTypeId { get; set; }
        /// <summary>
        /// プロセスID（文字列に「urn:fdc:peppol.eu:2017:poacc:billing:」を含む場合、商製品の請求書(Invoice)のプロセスIDであるとみなす）
        /// </summary>
        [DataMember(Name = "process_id")]
        public string ProcessId { get; set; }
        /// <summary>
        /// デプリケート
        /// </summary>
        [DataMember(Name = "deprecated")]
        public string Deprecated { get; set; }

        /// <summary>
        /// ProcessIDの値から判定して取得される TORMETO.EITool側の定義形式
        /// </summary>
        public BusinessProcessType BusinessProcessType
        {
            get
            {
                // Unlike BusinessRegistrationNumber, a blank value throws here instead of
                // returning a default.
                if (string.IsNullOrWhiteSpace(ProcessId)) { throw new EInvoiceException("ProcessIdの変換に失敗しました。"); }
                // 商品の請求書=inv
                // 商製品の請求書の自己請求書=snv
                if (ProcessId.Contains("urn:fdc:peppol.eu:2017:poacc:billing:01:1.0")
                || ProcessId.Contains("urn:peppol:bis:billing"))
                {
                    // Reached when either billing marker occurs anywhere in ProcessId, suffixes
                    // included; neither billing marker is a substring of the selfbilling ones, so
                    // a self-billing ID does not land here.
                    return BusinessProcessType.Invoice;
                }
                if (ProcessId.Contains("urn:fdc:peppol.eu:2017:poacc:selfbilling:01:1.0")
                || ProcessId.Contains("urn:peppol:bis:selfbilling"))
                {
                    // Tested only after the invoice markers, so an ID containing markers of both
                    // kinds resolves to Invoice.
                    return BusinessProcessType.SelfBilling;
                }
                // Any process ID matching none of the four markers is rejected.
                throw new EInvoiceException("ProcessIdの変換に失敗しました。");
            }
        }
    }

    /// <summary>
    /// EインボイスAPI「送信側のデータ処理状況通知取得処理」-出力データ
    /// </summary>
    [DataContract()]
    public class UploadData
    {
        /// <summary> 文書ID </summary>
        [DataMember(Name = "document_id")]
        public string Document_Id { get; set; }
        /// <summary> 状態 </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }
        /// <summary> 処理結果メッセージ </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }
        /// <summary> ペイロード </summary>
        [DataMember(Name = "payload")]
        public string Payload { get; set; }
        /// <summary> 作成日時 </summary>
        [DataMember(Name = "created_At")]
        public DateTime Created_At { get; set; }
    }

    /// <summary>
    /// EインボイスAPI「ステータス状況通知取得処理」-出力データ
    /// </summary>
    [DataContract()]
    public class InquireSentData
    {
        /// <summary> 状態 </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }
        /// <summary> 処理結果メッセージ </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }
        /// <summary> 作成日時 </summary>
        [DataMember(Name = "created_At")]
        public DateTime Created_At { get; set; }

        /// <summary> ペイロード </summary>
        [DataMember(Name = "payload")]
        public string Payload { get; set; }
    }

    /// <summary>
    /// 未読詳細情報
    /// </summary>
    [DataContract()]
    public class UnreadDetailData
    {
        /// <summary>
        /// ID
        /// </summary>
        [DataMember()]
        public string Id { get; set; }
        /// <summary> 状態 </summary>
        [DataMember(Name = "status")]
        public string Status { get; set; }
        /// <summary> 作成日時 </summary>
        [DataMember(Name = "created_At")]
        public DateTime Created_At { get; set; }
        /// <summary> ペイロード </summary>
        [DataMember(Name = "payload")]
        public string Payload { get; set; }
    }
}
