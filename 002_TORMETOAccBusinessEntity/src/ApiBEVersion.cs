/*
 * Collects version numbers for business-entity classes, either as plain constants or as nested
 * static classes whose Newest member names the current version. Versions step by hundreds (100,
 * 200, 300). Newest in BEKmk, BECyu and BESho depends on ApplicationConfig.AppId at run time, so
 * those values can differ between applications; the others are fixed. BEComp uses const members,
 * which are copied into calling assemblies at compile time, unlike the property-based members.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// システムクラスバージョン定義集
    /// </summary>
    public static class ApiBEVersion
    {
        /// <summary>
        /// Holds the tax-class entity versions. Three versions exist, and Newest points to the
        /// highest.
        /// </summary>
        public static class BETaxClass
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest
            {
                // Returns 300 for every application, unlike the AppId-dependent classes below.
                get { return Version300; }
            }

            /// <summary>
            /// The highest tax-class version, so a stored version compared with Newest matches only
            /// at 300.
            /// </summary>
            public static int Version300 { get { return 300; } }

            /// <summary>
            /// NV課税方式対応
            /// </summary>
            public static int Version200 { get { return 200; } }

            /// <summary>
            /// The lowest tax-class version, below the NV taxation support of Version200.
            /// </summary>
            public static int Version100 { get { return 100; } }
        }

        /// <summary>
        /// BEKmkAttribute
        /// </summary>
        public const int BEKmkAttribute = 100;

        /// <summary>
        /// BEMgr
        /// </summary>
        public const int BEMgr = 100;

        /// <summary>
        /// BEBu
        /// </summary>
        public const int BEBu = 100;

        /// <summary>
        /// BEKmk
        /// </summary>
        public static class BEKmk
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest
            {
                // Any AppId other than "Psc20" gets 200 (service-fee support), and exactly "Psc20"
                // gets 100. The != comparison is ordinal and case-sensitive, so "psc20" would get
                // 200.
                get { return ApplicationConfig.AppId != "Psc20" ? Version200 : Version100; }
            }

            /// <summary>
            /// サービス料対応
            /// </summary>
            public static int Version200 { get { return 200; } }

            public static int Version100 { get { return 100; } }
        }

        /// <summary>
        /// BEHojo
        /// </summary>
        public static class BEHojo
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest
            {
                // Unlike BEKmk, BECyu and BESho, there is no AppId check here, so Newest is 200
                // even for "Psc20".
                get { return Version200; }
            }

            /// <summary>
            /// サービス料対応
            /// </summary>
            public static int Version200 { get { return 200; } }

            public static int Version100 { get { return 100; } }
        }

        /// <summary>
        /// BECyu
        /// </summary>
        public static class BECyu
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest
            {
                // Follows the same AppId rule as BEKmk: 100 for "Psc20", otherwise 200.
                get { return ApplicationConfig.AppId != "Psc20" ? Version200 : Version100; }
            }

            /// <summary>
            /// サービス料対応
            /// </summary>
            public static int Version200 { get { return 200; } }

            public static int Version100 { get { return 100; } }
        }

        /// <summary>
        /// BESho
        /// </summary>
        public static class BESho
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest
            {
                // Follows the same AppId rule again: 100 for "Psc20", otherwise 200.
                get { return ApplicationConfig.AppId != "Psc20" ? Version200 : Version100; }
            }

            /// <summary>
            /// サービス料対応
            /// </summary>
            public static int Version200 { get { return 200; } }

            public static int Version100 { get { return 100; } }
        }

        #region 入力系
        /// <summary>
        /// BEJournalPay
        /// </summary>
        public const int BEJournalPay = 100;

        /// <summary>
        /// BEInputSlip
        /// </summary>
        public const int BEInputSlip = 100;

        /// <summary>
        /// 入力〜指定行明細クラス
        /// </summary>
        public static class BESlipRow
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest
            {
                // Fixed at 200, the version that covers the breakdown-related changes.
                get { return Version200; }
            }

            /// <summary>
            /// 内訳関連整備
            /// </summary>
            public static int Version200 { get { return 200; } }

            public static int Version100 { get { return 100; } }
        }

        /// <summary>
        /// BESlipRowCondition
        /// </summary>
        public static class BESlipRowCondition
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest
            {
                get { return Version200; }
            }

            /// <summary>
            /// 内訳関連整備
            /// </summary>
            public static int Version200 { get { return 200; } }

            public static int Version100 { get { return 100; } }
        }

        /// <summary>
        /// 電子帳簿機能添付ファイルリンク情報
        /// </summary>
        public static class BEEDocLink
        {
            /// <summary>
            /// 現時点で最新のバージョン
            /// </summary>
            public static int Newest => Version100;

            /// <summary>
            /// Only one version exists, so Newest and Version100 both return 100.
            /// </summary>
            public static int Version100 { get { return 100; } }
        }
        #endregion

        #region 帳票関連
        /// <summary>
        /// BEAreaUser
        /// </summary>
        public const int BEAreaUser = 100;

        /// <summary>
        /// 表デザイン設定クラス
        /// </summary>
        public static class BEAreaUserCondition
        {
            /// <summary>
            /// リリース時のバージョン
            /// </summary>
            public const int Release = 100;
        }

        /// <summary>
        /// 会社情報クラス
        /// </summary>
        public static class BEComp
        {
            /// <summary>
            /// Newest is a const bound to Version200, so a caller compiled against it embeds 200
            /// and must be rebuilt to see a change.
            /// </summary>
            public const int Newest   = Version200;

            public const int Version200 = 200;

            /// <summary>
            /// バージョン100　法人デザイン・会社情報対応
            /// </summary>
            public const int Version100 = 100;
        }

        /// <summary>
        /// 入力データ帳票条件クラス
        /// </summary>
        public static class BEInputSlipCondition
        {
            /// <summary>
            /// リリース時のバージョン
            /// </summary>
            public const int Release = 100;
        }

        #endregion

    }
}
