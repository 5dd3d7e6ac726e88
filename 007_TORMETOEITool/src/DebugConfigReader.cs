/*
 * Reads optional debug settings from an XML file placed beside the assembly. The file is loaded
 * once in the constructor, and each lookup runs an XPath query against it. Every getter falls back
 * to a default when the file is absent or unreadable or lacks the element: an empty string for
 * text and Production for access points.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;

namespace TORMETO.EITool {
    /// <summary>
    /// デバッグ用Configファイルの内容を取得するためのクラス
    /// </summary>
    class DebugConfigReader {

        /// <summary>
        /// ターゲットのConfigファイルの取得
        /// </summary>
        private XDocument TargetConfig {
            get;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DebugConfigReader() {
            TargetConfig = Load();
        }

        /// <summary>
        /// デバッグ用Configファイルのロード
        /// </summary>
        /// <returns>デバッグ用ConfigファイルのXML情報</returns>
        private static XDocument Load() {
            // For an assembly at X.dll the file read is X.dll.Debug.config; a missing file or any
            // load failure leaves TargetConfig null.
            string target = Assembly.GetCallingAssembly().Location + ".Debug.config";
            if (!File.Exists(target)) {
                return null;
            }
            try {
                return XDocument.Load(target);
            } catch {
                return null;
            }
        }

        /// <summary>
        /// 申請先の取得
        /// </summary>
        public string GetToAddress() {
            if (TargetConfig == null) {
                return string.Empty;
            }
            try {
                // Reads registration/toAddress the same way GetText does, with an empty string as
                // the fallback.
                return TargetConfig.XPathSelectElement("/configuration/registration/toAddress")?.Value ?? string.Empty;
            } catch {
                return string.Empty;
            }
        }

        /// <summary>
        /// 受信用アクセスポイントの取得
        /// </summary>
        public AccessPointKind GetRecievedAccessPoint() {
            return GetAccessPoint("/configuration/recieved/accessPoint");
        }

        /// <summary>
        /// 照会用アクセスポイントの取得
        /// </summary>
        public AccessPointKind GetLookupAccessPoint() {
            return GetAccessPoint("/configuration/lookup/accessPoint");
        }

        /// <summary>
        /// アクセスポイントの取得
        /// </summary>
        private AccessPointKind GetAccessPoint(string expression) {
            if (TargetConfig == null) {
                return AccessPointKind.Production;
            }
            try {
                // A missing element falls back to "0", which is Production; non-numeric text makes
                // int.Parse throw, and the catch also turns that into Production.
                int target = int.Parse(TargetConfig.XPathSelectElement(expression)?.Value ?? "0");
                // Numbers outside the enum, e.g. 5, are turned away by IsDefined instead of being
                // cast, while 1 gives Prerelease and 2 gives Local.
                return Enum.IsDefined(typeof(AccessPointKind), target) ? (AccessPointKind)target : AccessPointKind.Production;
            } catch {
                return AccessPointKind.Production;
            }
        }

        /// <summary>
        /// アクセスポイント区分
        /// </summary>
        public enum AccessPointKind {
            /// <summary>
            /// 本番
            /// </summary>
            Production = 0,
            /// <summary>
            /// 試験
            /// </summary>
            Prerelease = 1,
            /// <summary>
            /// このマシン（localAccessPointUrl の代替サービス）
            /// </summary>
            Local = 2
        }

        /// <summary>
        /// このマシンで動く代替サービスのURL（例 http://localhost:18181/）。未設定は空文字列です。
        /// </summary>
        public string GetLocalAccessPointUrl() {
            return GetText("/configuration/localAccessPointUrl");
        }

        /// <summary>
        /// 適格請求書発行事業者公表システムAPIのURLの設定。未設定は空文字列です。
        /// </summary>
        public string GetInvoiceIssuerApiUrl() {
            return GetText("/configuration/invoiceIssuerApiUrl");
        }

        /// <summary>
        /// Shared by the URL getters: returns the element's text, or an empty string when the file,
        /// the element or the query is missing or fails.
        /// </summary>
        private string GetText(string expression) {
            if (TargetConfig == null) {
                return string.Empty;
            }
            try {
                return TargetConfig.XPathSelectElement(expression)?.Value ?? string.Empty;
            } catch {
                return string.Empty;
            }
        }
    }
}
