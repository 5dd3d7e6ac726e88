/*
 * Flattens participant search results into registration input: one header holding a corporate
 * number and a registration number, plus one detail row per participant. Each detail evaluates the
 * participant's id type, T flag, invoice and self-invoice support and specification versions once,
 * in its constructor, and keeps only those values. A participant id carrying neither the "0188:"
 * nor the "0221:" marker makes the detail constructor throw EInvoiceApiException. One such
 * participant therefore fails the whole list-based constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EITool
{
    /// <summary>
    /// 参加者ID登録サービスの入力マスタデータの値を保持する。
    /// </summary>
    public class BEParticipantIdRegistration
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="corporateNumber">法人番号</param>
        /// <param name="registrationNumber">適格請求書発行事業者登録番号</param>
        internal BEParticipantIdRegistration(string corporateNumber, string registrationNumber)
        {
            CorporateNumber = corporateNumber;
            RegistrationNumber = registrationNumber;
            // With no participant given, the details start as an empty list rather than null.
            Details = new List<BEParticipantIdRegistrationDetail>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="corporateNumber">法人番号</param>
        /// <param name="registrationNumber">適格請求書発行事業者登録番号</param>
        /// <param name="participant">参加者</param>
        internal BEParticipantIdRegistration(string corporateNumber, string registrationNumber, BEParticipant participant)
        {
            CorporateNumber = corporateNumber;
            RegistrationNumber = registrationNumber;
            Details = new List<BEParticipantIdRegistrationDetail>
            {
                new BEParticipantIdRegistrationDetail(participant)
            };
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="corporateNumber">法人番号</param>
        /// <param name="registrationNumber">適格請求書発行事業者登録番号</param>
        /// <param name="participants">参加者の一覧</param>
        internal BEParticipantIdRegistration(string corporateNumber, string registrationNumber, List<BEParticipant> participants)
        {
            CorporateNumber = corporateNumber;
            RegistrationNumber = registrationNumber;
            // Creates one detail per participant, in input order; a null list makes Select throw
            // ArgumentNullException.
            Details = participants.Select(item => new BEParticipantIdRegistrationDetail(item)).ToList();
        }

        /// <summary>
        /// 法人番号
        /// </summary>
        public string CorporateNumber { get; }

        /// <summary>
        /// 適格請求書発行事業者登録番号
        /// </summary>
        public string RegistrationNumber { get; }

        /// <summary>
        /// 明細
        /// </summary>
        public List<BEParticipantIdRegistrationDetail> Details { get; }
    }

    /// <summary>
    /// 参加者ID登録サービスの入力マスタデータの値を保持する。
    /// </summary>
    public class BEParticipantIdRegistrationDetail
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="participant">参加者</param>
        internal BEParticipantIdRegistrationDetail(BEParticipant participant)
        {
            ParticipantId = participant.ParticipantId;
            ParticipantIdType = participant.GetParticipantIdType();
            IsContainsT = participant.IsContainsT();
            IsAvailableInvoice = participant.IsAvailableInvoice();
            IsAvailableSelfInvoice = participant.IsAvailableSelfInvoice();
            // Versions are deduplicated, and NotSupported appears whenever any identifier is
            // unrecognised; a null identifier list gives an empty list instead of throwing.
            SpecificationVersionList = participant.DocumentTypeIdentifiers?.Select(target => target.SpecificationVersion).Distinct().ToList() ?? new List<SpecificationVersion>();
        }

        /// <summary>
        /// 参加者ID
        /// 法人番号の場合は、0188で連携される。
        /// インボイスの登録番号の場合は、0221で連携される。
        /// </summary>
        public string ParticipantId { get; }

        /// <summary>
        /// 法人番号またはインボイスの登録番号
        /// </summary>
        public string Number
        {
            get
            {
                // Replace removes every occurrence of the marker, not just a leading one. For
                // example, "0188:1234567890123" gives "1234567890123". The type switched on here
                // was fixed at construction from the same id string.
                switch (ParticipantIdType)
                {
                    case ParticipantIdType.CorporateNumber:
                        return ParticipantId.Replace("0188:", "");
                    case ParticipantIdType.RegistrationNumber:
                        return ParticipantId.Replace("0221:", "");
                    default:
                        throw new EInvoiceApiException("想定外のParticipantIdTypeです。");
                }
            }
        }

        /// <summary>
        /// 参加者IDの文字列に該当する参加者ID種別
        /// </summary>
        public ParticipantIdType ParticipantIdType { get; }

        /// <summary>
        /// 参加者IDの文字列にTが含まれているか
        /// 法人番号の場合はF、インボイスの登録番号の場合はT
        /// </summary>
        public bool IsContainsT { get; }

        /// <summary>
        /// インボイス機能に対応しているか
        /// </summary>
        public bool IsAvailableInvoice { get; }

        /// <summary>
        /// 自己請求書機能に対応しているか
        /// </summary>
        public bool IsAvailableSelfInvoice { get; }

        /// <summary>
        /// 文書識別子に該当するSpecificationVersionの一覧
        /// </summary>
        internal List<SpecificationVersion> SpecificationVersionList { get; }
    }
}
