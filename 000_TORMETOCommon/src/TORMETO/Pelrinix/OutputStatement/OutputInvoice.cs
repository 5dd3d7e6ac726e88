/*
 * Produces shipping labels as flat RowInvoice records, one per printed copy, with no header list.
 * BeginPrintInvoiceModal expands each selected recipient into its copies. For each record,
 * CreateEntity combines the recipient's values with the settings shared through the condition:
 * ship date, pieces, notes and sender. The private Output then picks the design from PrintType and
 * calls the base Output. BeginPrintInvoiceTest sends one record built from placeholder values
 * through the same CreateEntity and Output path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 送り状を出力します。レイアウトは運送会社の用紙（送り状の種類 1～7）に共通の帳票定義 TORMETO.Pelrinix.H4600.OutputDesign で、
    /// 一枚が一行（RowInvoice）です。宛先ごとに部数だけ出力します。登録された様式（送り状の種類 101 以上）はその様式の帳票定義で出力します。
    /// </summary>
    public class OutputInvoice : OutputStatementBase
    {
        /// <summary>正式印刷の設定画面の種類</summary>
        public enum FormalPrintDialogType
        {
            /// <summary>送り状の印刷</summary>
            Print = 0,
        }

        /// <summary>運送会社の用紙の名前（送り状の種類 1～7 の順）</summary>
        private static readonly string[] s_PrintTypeNames = { "佐川急便 一般", "ヤマト運輸 宅急便", "名鉄運輸 こぐま便", "西濃運輸 カンガルーミニ便", "西濃運輸 カンガルー便", "福山通運", "郵便局 ゆうパック" };

        /// <summary>
        /// Read by CreateEntity and Output for every record, so ship date, pieces, notes, title and
        /// sender are the same on all labels of one instance.
        /// </summary>
        private readonly BEInvoiceCondition m_Condition;

        /// <summary>
        /// 送り状の出力を用意します。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="clientInfo">プログラムの情報</param>
        /// <param name="condition">送り状の印字の設定（種類・依頼主・記事・個口・送り日）</param>
        /// <param name="header">出力の見出し（出力先のファイルが決まっていれば、そのファイルに出力します）</param>
        /// <param name="printSettingsDialog">印刷設定の画面（印刷の条件を持ちます）</param>
        public OutputInvoice(Form parent, ClientProcessInfo clientInfo, BEInvoiceCondition condition, OutputDocumentHeader header, TormetoPrintSettingsDialog printSettingsDialog)
            : base(parent, clientInfo, header, printSettingsDialog)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 正式印刷の設定画面を出します。テスト印刷を選んだらテスト用の送り状を出力します。
        /// </summary>
        /// <returns>印刷を続けるなら true、取り消したら false</returns>
        public bool ShowFormalPrintDialog(FormalPrintDialogType type)
        {
            // The dialog's test print uses the short placeholder pattern (isFullPattern false).
            return this.ShowFormalPrintDialog(() => this.BeginPrintInvoiceTest(false));
        }

        /// <summary>
        /// 出力する（IsOutput の）宛先の送り状を、宛先ごとに部数（0 なら 1 部）だけ出力します。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="dataList">送り状にする宛先</param>
        /// <param name="isModal">出力が終わるまで戻らないなら true（この出力はいつも終わってから戻ります）</param>
        public OutputStatementResult BeginPrintInvoiceModal(OutputMethodType methodType, List<BEInvoice> dataList, bool isModal)
        {
            List<InvoiceOutputEntity> records = new List<InvoiceOutputEntity>();
            // A null list is treated as empty, and recipients not marked IsOutput are skipped.
            foreach (BEInvoice data in dataList ?? new List<BEInvoice>())
            {
                if (!data.IsOutput)
                {
                    continue;
                }
                // At least one copy is made: OutputCount 0 or negative prints one label, while 3
                // adds three identical records one after another.
                for (int i = 0; i < Math.Max((short)1, data.OutputCount); i++)
                {
                    records.Add(this.CreateEntity(data.Header));
                }
            }
            // The no-data message is always shown here, whether the list was null, empty, or every
            // recipient was skipped.
            if (records.Count == 0)
            {
                TormetoMessageBox.ShowInformation(m_Parent, "対象データがありません。", this.JobName);
                return OutputStatementResult.NoData;
            }
            return this.Output(methodType, records);
        }

        /// <summary>
        /// 用紙の位置合わせのテスト用の送り状（見本の値）を一枚プレビューします。
        /// </summary>
        /// <param name="isFullPattern">見本の値を欄いっぱいに埋めるなら true</param>
        public OutputStatementResult BeginPrintInvoiceTest(bool isFullPattern)
        {
            // isFullPattern true fills names and addresses with 30 full-width characters and the
            // customer code with 13; false uses 10 and 6, to check how long values fit.
            int length = isFullPattern ? 30 : 10;
            BEInvoiceHeader sample = new BEInvoiceHeader()
            {
                Uriagebi = IntDate.Today,
                DenpyoNo = 99999999,
                TokuisakiCode = new string('X', isFullPattern ? 13 : 6),
                TokuisakiMei1 = new string('Ｘ', length),
                TokuisakiMei2 = new string('Ｘ', length),
                Yubin = "9999999",
                Jyusyo1 = new string('Ｘ', length),
                Jyusyo2 = new string('Ｘ', length),
                TelNo = "9999-99-9999",
                Keisyo = "様",
            };
            // The sample goes through CreateEntity, so the current condition (title, ship date,
            // pieces, notes, sender) appears on it as well.
            return this.Output(OutputMethodType.Preview, new List<InvoiceOutputEntity>() { this.CreateEntity(sample) });
        }

        /// <summary>出力の名前</summary>
        protected override string JobName
        {
            get { return "送り状"; }
        }

        /// <summary>一枚の送り状の印字する値を作ります。</summary>
        private InvoiceOutputEntity CreateEntity(BEInvoiceHeader header)
        {
            // Title is a carrier name only for PrintType 1 to 7; 2 reads the second name, and any
            // other value gets an empty title. DenpyoNo 0 prints blank. The recipient code uses
            // the direct-delivery code only when IsSendChokusosaki is on and that code is present.
            // Koguchi 3 prints 3 個口 and 0 prints nothing; null notes become empty.
            InvoiceOutputEntity entity = new InvoiceOutputEntity()
            {
                RowType = "RowInvoice",
                Title = m_Condition.PrintType >= 1 && m_Condition.PrintType <= s_PrintTypeNames.Length ? s_PrintTypeNames[m_Condition.PrintType - 1] : string.Empty,
                Okuribi = m_Condition.Okuribi.ToDisplayString(m_Header.KoyomiMode, IntDateDisplayStyle.Full),
                DenpyoNo = header.DenpyoNo != 0 ? header.DenpyoNo.ToString() : string.Empty,
                AtesakiCode = m_Condition.IsSendChokusosaki && !string.IsNullOrEmpty(header.ChokusosakiCode) ? header.ChokusosakiCode : header.TokuisakiCode,
                YubinBango = PelrinixStringTool.ConvertPostCode(header.Yubin),
                Jyusyo1 = header.Jyusyo1,
                Jyusyo2 = header.Jyusyo2,
                TelNo = header.TelNo,
                Koguchi = m_Condition.Koguchi > 0 ? m_Condition.Koguchi + " 個口" : string.Empty,
                Kiji1 = m_Condition.Kiji1 ?? string.Empty,
                Kiji2 = m_Condition.Kiji2 ?? string.Empty,
                Kiji3 = m_Condition.Kiji3 ?? string.Empty,
                Kiji4 = m_Condition.Kiji4 ?? string.Empty,
                Kiji5 = m_Condition.Kiji5 ?? string.Empty,
            };
            // 先方担当者があれば、社名の下に担当者と担当者の敬称を印字します。
            if (!string.IsNullOrEmpty(header.SenpoTantosyaMei))
            {
                entity.Atena1 = (header.TokuisakiMei1 + " " + header.TokuisakiMei2).Trim();
                // Trim drops the trailing space when Keisyo2 is empty.
                entity.Atena2 = (header.SenpoTantosyaMei + " " + header.Keisyo2).Trim();
            }
            else
            {
                // Without a contact, the honorific follows the last non-empty name: 得意先名１ with an
                // empty second name gives Atena1 得意先名１ 様 and an empty Atena2; with both names, the
                // honorific goes on the second line.
                entity.Atena1 = string.IsNullOrEmpty(header.TokuisakiMei2) ? (header.TokuisakiMei1 + " " + header.Keisyo).Trim() : header.TokuisakiMei1;
                entity.Atena2 = string.IsNullOrEmpty(header.TokuisakiMei2) ? string.Empty : (header.TokuisakiMei2 + " " + header.Keisyo).Trim();
            }
            // Sender lines are filled only when the company-name option is on and a sender detail
            // exists; otherwise they stay unset.
            if (m_Condition.OutputCompanyName && m_Condition.SyameiOkurijyo != null)
            {
                entity.Irainin1 = m_Condition.SyameiOkurijyo.Syamei1;
                entity.Irainin2 = m_Condition.SyameiOkurijyo.Syamei2;
                entity.Irainin3 = m_Condition.SyameiOkurijyo.Syamei3;
                entity.Irainin4 = m_Condition.SyameiOkurijyo.Syamei4;
                entity.Irainin5 = m_Condition.SyameiOkurijyo.Syamei5;
            }
            return entity;
        }

        /// <summary>
        /// 送り状を PDF に出力します。運送会社の用紙（1～7）は共通の帳票定義 TORMETO.Pelrinix.H4600.OutputDesign、登録された様式（101 以上）は
        /// その様式の帳票定義 TORMETO.Pelrinix.RAYO.0.&lt;様式の番号&gt;.OutputDesign（BCRAY が読む送り状の様式）です。
        /// </summary>
        private OutputStatementResult Output(OutputMethodType methodType, List<InvoiceOutputEntity> records)
        {
            // Types from Format1 upward are numbered from zero in the design name, so Format1
            // itself gives TORMETO.Pelrinix.RAYO.0.0.OutputDesign; anything below shares the
            // carrier design.
            string designName = m_Condition.PrintType >= (short)BEInvoice.PrintType.Format1
                ? "TORMETO.Pelrinix.RAYO.0." + (m_Condition.PrintType - (short)BEInvoice.PrintType.Format1) + ".OutputDesign"
                : "TORMETO.Pelrinix.H4600.OutputDesign";
            // A null program key falls back to the caller id, the header list is null, and
            // isFormalPrint is always false for labels.
            return this.Output(methodType, m_Condition.ProgramKey ?? m_ClientInfo.CallerId, "送り状の種類", designName, new OutputDocument(), null, records, false);
        }
    }
}
