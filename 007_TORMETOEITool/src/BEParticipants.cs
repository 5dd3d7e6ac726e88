/*
 * Data-contract types for the participant search response: a list of participants, each with an id
 * and the document type identifiers it accepts. The participant methods classify the id by its
 * "0188:" or "0221:" marker, and they report invoice or self-invoice support by asking each
 * identifier. Each identifier builds one Analyser from its scheme and identifier text on the first
 * read of any of its three properties, then reuses it. Scheme or Identifier changes made after
 * that first read are therefore not reflected. The Analyser maps scheme and identifier substrings
 * to a SpecificationVersion, from which the two support flags follow.
 */
using System;
using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TORMETO.EITool
{
    /// <summary>
    /// 参加者検索の応答情報の値を保持する
    /// </summary>
    [DataContract()]
    internal class BEParticipants
    {
        [DataMember(Name = "participants")]
        public List<BEParticipant> Participants { get; set; }
    }

    [DataContract()]
    internal class BEParticipant
    {
        /// <summary>
        /// participant_id
        /// 法人番号の場合は、0188で連携される。
        /// インボイスの登録番号の場合は、0221で連携される。
        /// </summary>
        [DataMember(Name = "participant_id")]
        public string ParticipantId { get; set; }

        /// <summary>
        /// 文書種別識別子の一覧
        /// </summary>
        [DataMember(Name = "document_type_identifiers")]
        public List<BEDocumentTypeIdentifier> DocumentTypeIdentifiers { get; set; }

        /// <summary>
        /// 参加者ID種別を取得する。
        /// </summary>
        public ParticipantIdType GetParticipantIdType()
        {
            // The marker may appear anywhere in the id, and "0188:" is tested first, so an id
            // containing both markers counts as a corporate number.
            if (ParticipantId.Contains("0188:"))
            {
                return ParticipantIdType.CorporateNumber;
            }
            else if (ParticipantId.Contains("0221:"))
            {
                return ParticipantIdType.RegistrationNumber;
            }
            else
            {
                throw new EInvoiceApiException("想定外のparticipant_idです。");
            }
        }

        /// <summary>
        /// 参加者IDの文字列にTが含まれているかを取得する。
        /// </summary>
        public bool IsContainsT()
        {
            if (ParticipantId.Contains("0188:"))
            {
                return false;
            }
            else if (ParticipantId.Contains("0221:"))
            {
                // Only registration-number ids are searched for a T; a corporate-number id returns
                // false without looking.
                return ParticipantId.Contains("T");
            }
            else
            {
                throw new EInvoiceApiException("想定外のparticipant_idです。");
            }
        }

        /// <summary>
        /// インボイスに対応しているかを取得する。
        /// </summary>
        public bool IsAvailableInvoice()
        {
            // A participant with a null or empty identifier list supports neither feature;
            // otherwise one supporting identifier is enough.
            if (DocumentTypeIdentifiers == null || DocumentTypeIdentifiers.Count == 0)
            {
                return false;
            }
            return DocumentTypeIdentifiers.Any(detail => detail.IsAvailableInvoice);
        }

        /// <summary>
        /// 自己請求書に対応しているかを取得する。
        /// </summary>
        public bool IsAvailableSelfInvoice()
        {
            if (DocumentTypeIdentifiers == null || DocumentTypeIdentifiers.Count == 0)
            {
                return false;
            }
            return DocumentTypeIdentifiers.Any(detail => detail.IsAvailableSelfInvoice);
        }
    }

    [DataContract()]
    internal class BEDocumentTypeIdentifier
    {
        /// <summary>
        /// 文書識別子
        /// </summary>
        [DataMember(Name = "identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// 文書識別子方式
        /// </summary>
        [DataMember(Name = "scheme")]
        public string Scheme { get; set; }

        /// <summary>
        /// Created on first use by whichever of the three properties below is read first, then
        /// shared by all of them.
        /// </summary>
        private Analyser m_Analyser;

        /// <summary>
        /// 仕様書のバージョンを取得する。
        /// </summary>
        public SpecificationVersion SpecificationVersion
        {
            get
            {
                if (m_Analyser == null)
                {
                    m_Analyser = new Analyser(Scheme, Identifier);
                }
                return m_Analyser.SpecificationVersion;
            }
        }

        /// <summary>
        /// インボイスに対応しているかを取得する。
        /// </summary>
        public bool IsAvailableInvoice
        {
            get
            {
                if (m_Analyser == null)
                {
                    m_Analyser = new Analyser(Scheme, Identifier);
                }
                return m_Analyser.IsAvailableInvoice;
            }
        }

        /// <summary>
        /// 自己請求書に対応しているかを取得する。
        /// </summary>
        public bool IsAvailableSelfInvoice
        {
            get
            {
                if (m_Analyser == null)
                {
                    m_Analyser = new Analyser(Scheme, Identifier);
                }
                return m_Analyser.IsAvailableSelfInvoice;
            }
        }

        /// <summary>
        /// 文書識別子を解析する。
        /// </summary>
        private class Analyser
        {
            #region プロパティ

            /// <summary>
            /// 仕様書のバージョンを取得する。
            /// </summary>
            public SpecificationVersion SpecificationVersion { get; }

            /// <summary>
            /// インボイスに対応しているかを取得する。
            /// </summary>
            public bool IsAvailableInvoice
            {
                get
                {
                    // Both invoice versions count; every other value, NotSupported included, gives
                    // false.
                    return SpecificationVersion == SpecificationVersion.Invoice10
                        || SpecificationVersion == SpecificationVersion.Invoice101;
                }
            }

            /// <summary>
            /// 自己請求書に対応しているかを取得する。
            /// </summary>
            public bool IsAvailableSelfInvoice
            {
                get
                {
                    return SpecificationVersion == SpecificationVersion.SelfBilling09
                        || SpecificationVersion == SpecificationVersion.SelfBilling10;
                }
            }

            #endregion

            #region コンストラクタ

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="scheme">文書識別子方式</param>
            /// <param name="identifier">文書識別子</param>
            public Analyser(string scheme, string identifier)
            {
                // The version is computed once here, and the two support flags are derived from it
                // on each read.
                SpecificationVersion = GetSpecificationVersion(scheme, identifier);
            }

            #endregion

            private static SpecificationVersion GetSpecificationVersion(string scheme, string identifier)
            {
                // Schemes are compared with StringTool.Equals, and each version test below pairs
                // one of these flags with substring checks on the identifier.
                var isBusDoxDocIdQnsScheme = StringTool.Equals(scheme, "busdox-docid-qns");
                var isPeppolDoctypeWildcardScheme = StringTool.Equals(scheme, "peppol-doctype-wildcard");

                // インボイス（3.0）
                if (isBusDoxDocIdQnsScheme && identifier.Contains("urn:fdc:peppol:jp:billing:3.0"))
                {
                    return SpecificationVersion.Invoice10;
                }
                // インボイス（1.0、1.1）
                if (isBusDoxDocIdQnsScheme && identifier.Contains(":billing-1@jp")
                    || isPeppolDoctypeWildcardScheme && (identifier.Contains(":billing-1*") || identifier.Contains(":billing-1@jp")))
                {
                    // && binds tighter than ||, so this test is (qns scheme and ":billing-1@jp")
                    // or (wildcard scheme and either pattern). Example: the wildcard scheme with
                    // an identifier containing ":billing-1*" returns Invoice101.
                    return SpecificationVersion.Invoice101;
                }
                // 自己請求書（3.0）
                if (isBusDoxDocIdQnsScheme && identifier.Contains("urn:fdc:peppol:jp:selfbilling:3.0"))
                {
                    return SpecificationVersion.SelfBilling09;
                }
                // 自己請求書（1.0、1.1）
                if (isBusDoxDocIdQnsScheme && identifier.Contains(":selfbilling-1@jp")
                    || isPeppolDoctypeWildcardScheme && (identifier.Contains(":selfbilling-1*") || identifier.Contains(":selfbilling-1@jp")))
                {
                    // The leading colon in ":billing-1@jp" above keeps a ":selfbilling-1@jp"
                    // identifier out of the invoice branch, because there the character before
                    // "billing" is "f".
                    return SpecificationVersion.SelfBilling10;
                }

                // Anything else ends here, including a 3.0 identifier under the wildcard scheme,
                // because the 3.0 tests require the qns scheme.
                return SpecificationVersion.NotSupported;
            }
        }
    }
}
