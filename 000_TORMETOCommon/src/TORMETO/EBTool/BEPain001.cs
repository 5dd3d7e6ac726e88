using System;
using System.Collections.Generic;

namespace TORMETO.EBTool
{
    /// <summary>
    /// 総合振込の依頼（ISO 20022 pain.001、全銀EDIシステムの XML 電文）の内容です。要素名は電文のタグ名のままです。
    /// 電文の要素ごとのクラスは、このクラスの中に置きます（作るプログラムが派生させて値を詰めます）。
    /// 値のない（null の）要素は <see cref="Agent.Pain001Writer"/> が書きません。
    /// </summary>
    public class BEPain001
    {
        /// <summary>振込依頼（CstmrCdtTrfInitn）</summary>
        public BECstmrCdtTrfInitn CstmrCdtTrfInitn { get; set; }

        /// <summary>振込依頼（CstmrCdtTrfInitn）</summary>
        public class BECstmrCdtTrfInitn
        {
            /// <summary>グループヘッダー</summary>
            public BEGrpHdr GrpHdr { get; set; }

            /// <summary>支払指図（依頼人の口座・振込指定日ごと）</summary>
            public List<BEPmtInf> PmtInf { get; set; } = new List<BEPmtInf>();
        }

        /// <summary>グループヘッダー（GrpHdr）</summary>
        public class BEGrpHdr
        {
            /// <summary>メッセージID</summary>
            public string MsgId { get; set; }

            /// <summary>作成日時</summary>
            public DateTime CreDtTm { get; set; }

            /// <summary>取引の件数</summary>
            public int NbOfTxs { get; set; }
        }

        /// <summary>支払指図（PmtInf）</summary>
        public class BEPmtInf
        {
            /// <summary>支払指図ID</summary>
            public string PmtInfId { get; set; }

            /// <summary>支払方法（TRF：振込）</summary>
            public string PmtMtd { get; set; }

            /// <summary>取引の件数</summary>
            public int NbOfTxs { get; set; }

            /// <summary>合計金額</summary>
            public decimal CtrlSum { get; set; }

            /// <summary>支払の種類</summary>
            public BEPmtTpInf PmtTpInf { get; set; }

            /// <summary>振込指定日</summary>
            public FinancialEdiDate ReqdExctnDt { get; set; }

            /// <summary>依頼人</summary>
            public BEDbtr Dbtr { get; set; }

            /// <summary>依頼人の口座</summary>
            public BEDbtrAcct DbtrAcct { get; set; }

            /// <summary>依頼人の銀行・支店</summary>
            public BEDbtrAgt DbtrAgt { get; set; }

            /// <summary>依頼人名</summary>
            public BEUltmtDbtr UltmtDbtr { get; set; }

            /// <summary>振込の明細</summary>
            public List<BECdtTrfTxInf> CdtTrfTxInf { get; set; } = new List<BECdtTrfTxInf>();
        }

        /// <summary>支払の種類（PmtTpInf）</summary>
        public class BEPmtTpInf
        {
            /// <summary>種類の目的</summary>
            public BECtgyPurp CtgyPurp { get; set; }
        }

        /// <summary>種類の目的（CtgyPurp）</summary>
        public class BECtgyPurp
        {
            /// <summary>コード</summary>
            public string Cd { get; set; }
        }

        /// <summary>依頼人（Dbtr）</summary>
        public class BEDbtr
        {
            /// <summary>識別番号</summary>
            public BEId Id { get; set; }
        }

        /// <summary>受取人（Cdtr）</summary>
        public class BECdtr
        {
            /// <summary>名前</summary>
            public string Nm { get; set; }

            /// <summary>識別番号</summary>
            public BEId Id { get; set; }
        }

        /// <summary>依頼人の名前（UltmtDbtr）</summary>
        public class BEUltmtDbtr
        {
            /// <summary>名前</summary>
            public string Nm { get; set; }
        }

        /// <summary>識別（Id）：人・会社なら OrgId、口座なら Othr です。</summary>
        public class BEId
        {
            /// <summary>会社の識別番号</summary>
            public BEOrgId OrgId { get; set; }

            /// <summary>口座番号</summary>
            public BEOthr Othr { get; set; }
        }

        /// <summary>会社の識別番号（OrgId）：各 Othr 要素をこの順に書きます。</summary>
        public class BEOrgId
        {
            /// <summary>委託者コード（SchmeNm/Cd BANK）</summary>
            public BEOthr_Bank Othr_Bank { get; set; }

            /// <summary>法人番号（SchmeNm/Cd TXID）</summary>
            public BEOthr_Txid Othr_Txid { get; set; }

            /// <summary>顧客コード１</summary>
            public BEOthr_CustomerCode1 Othr_CustomerCode1 { get; set; }

            /// <summary>顧客コード２</summary>
            public BEOthr_CustomerCode2 Othr_CustomerCode2 { get; set; }
        }

        /// <summary>そのほかの識別番号（Othr）</summary>
        public class BEOthr
        {
            /// <summary>番号</summary>
            public string Id { get; set; }

            /// <summary>番号の体系</summary>
            public BESchmeNm SchmeNm { get; set; }
        }

        /// <summary>委託者コード（Othr）</summary>
        public class BEOthr_Bank : BEOthr
        {
        }

        /// <summary>法人番号（Othr）</summary>
        public class BEOthr_Txid : BEOthr
        {
        }

        /// <summary>顧客コード１（Othr）</summary>
        public class BEOthr_CustomerCode1 : BEOthr
        {
        }

        /// <summary>顧客コード２（Othr）</summary>
        public class BEOthr_CustomerCode2 : BEOthr
        {
        }

        /// <summary>番号の体系（SchmeNm）：Cd か Prtry のどちらかです。</summary>
        public class BESchmeNm
        {
            /// <summary>コード</summary>
            public string Cd { get; set; }

            /// <summary>独自の名前</summary>
            public string Prtry { get; set; }
        }

        /// <summary>口座（DbtrAcct・CdtrAcct）</summary>
        public class BEAcct
        {
            /// <summary>口座番号</summary>
            public BEId Id { get; set; }

            /// <summary>預金種目</summary>
            public BETp Tp { get; set; }
        }

        /// <summary>依頼人の口座（DbtrAcct）</summary>
        public class BEDbtrAcct : BEAcct
        {
        }

        /// <summary>受取人の口座（CdtrAcct）</summary>
        public class BECdtrAcct : BEAcct
        {
        }

        /// <summary>預金種目（Tp）</summary>
        public class BETp
        {
            /// <summary>独自の値（1 普通・2 当座・9 その他）</summary>
            public string Prtry { get; set; }
        }

        /// <summary>銀行・支店（DbtrAgt・CdtrAgt）</summary>
        public class BEAgt
        {
            /// <summary>銀行</summary>
            public BEFinInstnId FinInstnId { get; set; }

            /// <summary>支店</summary>
            public BEBrnchId BrnchId { get; set; }
        }

        /// <summary>依頼人の銀行・支店（DbtrAgt）</summary>
        public class BEDbtrAgt : BEAgt
        {
        }

        /// <summary>受取人の銀行・支店（CdtrAgt）</summary>
        public class BECdtrAgt : BEAgt
        {
        }

        /// <summary>銀行（FinInstnId）</summary>
        public class BEFinInstnId
        {
            /// <summary>金融機関コード</summary>
            public BEClrSysMmbId ClrSysMmbId { get; set; }

            /// <summary>名前</summary>
            public string Nm { get; set; }
        }

        /// <summary>金融機関コード（ClrSysMmbId）</summary>
        public class BEClrSysMmbId
        {
            /// <summary>決済システム</summary>
            public BEClrSysId ClrSysId { get; set; }

            /// <summary>金融機関コード</summary>
            public string MmbId { get; set; }
        }

        /// <summary>決済システム（ClrSysId）</summary>
        public class BEClrSysId
        {
            /// <summary>コード（JPZGN：全銀システム）</summary>
            public string Cd { get; set; }
        }

        /// <summary>支店（BrnchId）</summary>
        public class BEBrnchId
        {
            /// <summary>店番号</summary>
            public string Id { get; set; }

            /// <summary>名前</summary>
            public string Nm { get; set; }
        }

        /// <summary>振込の明細（CdtTrfTxInf）</summary>
        public class BECdtTrfTxInf
        {
            /// <summary>取引ID</summary>
            public BEPmtId PmtId { get; set; }

            /// <summary>金額</summary>
            public BEAmt Amt { get; set; }

            /// <summary>受取人の銀行・支店</summary>
            public BECdtrAgt CdtrAgt { get; set; }

            /// <summary>受取人</summary>
            public BECdtr Cdtr { get; set; }

            /// <summary>受取人の口座</summary>
            public BECdtrAcct CdtrAcct { get; set; }

            /// <summary>受取人の銀行への指示</summary>
            public BEInstrForCdtrAgt InstrForCdtrAgt { get; set; }

            /// <summary>依頼人の銀行への指示</summary>
            public string InstrForDbtrAgt { get; set; }

            /// <summary>目的</summary>
            public BEPurp Purp { get; set; }

            /// <summary>送金情報</summary>
            public BERmtInf RmtInf { get; set; }
        }

        /// <summary>取引ID（PmtId）</summary>
        public class BEPmtId
        {
            /// <summary>エンドツーエンドID</summary>
            public string EndToEndId { get; set; }
        }

        /// <summary>金額（Amt）</summary>
        public class BEAmt
        {
            /// <summary>振込金額（円）</summary>
            public decimal InstdAmt { get; set; }
        }

        /// <summary>受取人の銀行への指示（InstrForCdtrAgt）</summary>
        public class BEInstrForCdtrAgt
        {
            /// <summary>指示（7 電信・8 文書）</summary>
            public string InstrInf { get; set; }
        }

        /// <summary>目的（Purp）</summary>
        public class BEPurp
        {
            /// <summary>独自の値</summary>
            public string Prtry { get; set; }
        }

        /// <summary>送金情報（RmtInf）</summary>
        public class BERmtInf
        {
            /// <summary>非定型の送金情報（EDI 情報）</summary>
            public List<string> Ustrd { get; set; }
        }
    }
}
