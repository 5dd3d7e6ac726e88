/*
 * Builds the participant registration detail held by a connector: a participant ID plus document
 * type identifiers picked by two flags. One flag adds the fixed identifiers under the busdox
 * scheme, the other those under the wildcard scheme. Both identifier lists are created anew on
 * each access, so nothing returned shares a list with later calls.
 */
using TORMETO.EDocIntegration;
using System;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス制度用の検証ツールです。
    /// </summary>
    public class ElectronicInvoiceTestTool {

        /// <summary>
        /// 登録・照会の処理時のBusdoxスキーム固定値
        /// </summary>
        const string BusdoxScheme = "busdox-docid-qns";
        /// <summary>
        /// 登録・照会の処理時のDDTSスキーム固定値
        /// </summary>
        const string DDTSScheme = "peppol-doctype-wildcard";
        /// <summary>
        /// Busdoxの登録
        /// </summary>
        static List<string> BusdoxIdentifiers => new List<string>()
        {
            // 請求書
            "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##urn:fdc:peppol:jp:billing:3.0::2.1",
            // 自己請求書
            "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##urn:fdc:peppol:jp:selfbilling:3.0::2.1"
        };
        /// <summary>
        /// DDTSの登録
        /// </summary>
        static List<string> DDTSIdentifiers => new List<string>()
        {
            // 請求書
            "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##urn:peppol:pint:billing-1@jp-1*::2.1",
            // 適用税率・消費税額合計を記載しない請求書
            "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##urn:peppol:pint:nontaxinvoice-1@jp-1*::2.1",
            // 自己請求書
            "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##urn:peppol:pint:selfbilling-1@jp-1*::2.1"
        };

        /// <summary>
        /// コネクタが保持する ParticipantIDRegistration の情報を作成する。
        /// </summary>
        /// <param name="participantId">ParticipantID</param>
        /// <param name="needBusdox">Busdox登録区分</param>
        /// <param name="needDDTS">DDTS登録区分</param>
        public static BEParticipantIdRegistrationDetail CreateParticipantIdRegistrationDetail(string participantId, bool needBusdox, bool needDDTS)
        {
            // Null and empty IDs are both rejected; the exception carries no parameter name.
            if (string.IsNullOrEmpty(participantId))
            {
                throw new ArgumentNullException();
            }

            return new BEParticipantIdRegistrationDetail(
                new BEParticipant
                {
                    ParticipantId = participantId,
                    DocumentTypeIdentifiers = CreateDocumentTypeIdentifier(needBusdox, needDDTS)
                });
        }

        /// <summary>
        /// DocumentTypeIdentifierの情報を作成する。
        /// </summary>
        /// <param name="needBusdox">Busdox登録区分</param>
        /// <param name="needDDTS">DDTS登録区分</param>
        private static List<BEDocumentTypeIdentifier> CreateDocumentTypeIdentifier(bool needBusdox, bool needDDTS)
        {
            List<BEDocumentTypeIdentifier> returnValue = new List<BEDocumentTypeIdentifier>();
            // Maps each identifier string to a BEDocumentTypeIdentifier under the given scheme; a
            // null list gives an empty list instead of a NullReferenceException.
            Func<string, List<string>, List<BEDocumentTypeIdentifier>> getList
                = (scheme, identifiers) => identifiers?.ConvertAll(target => new BEDocumentTypeIdentifier
                {
                    Scheme = scheme,
                    Identifier = target
                })
                ?? new List<BEDocumentTypeIdentifier>();

            // Busdox entries come first, then DDTS; with both flags set the result has 2 + 3 = 5
            // entries, and with neither it is empty.
            if (needBusdox)
            {
                returnValue.AddRange(getList(BusdoxScheme, BusdoxIdentifiers));
            }
            if (needDDTS)
            {
                returnValue.AddRange(getList(DDTSScheme, DDTSIdentifiers));
            }
            return returnValue;
        }
    }
}
