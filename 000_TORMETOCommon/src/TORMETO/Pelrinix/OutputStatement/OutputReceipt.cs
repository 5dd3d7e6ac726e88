/*
 * Builds receipt rows from payment or collection records and hands them to the shared statement
 * output, which writes a PDF through a layout chosen by the condition's paper type. Three entry
 * points share one path: each fills a list of ReceiptOutputEntity through CreateEntity, then calls
 * the private Output, which passes the list on to the base class. The receipt number runs from a
 * start number held in the caller's condition object. The two numbered entry points write the next
 * unused number back into that object only after a successful output, so the condition carries
 * numbering state from one call to the next.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 領収書を出力します。レイアウトは用紙の種類ごとの帳票定義 TORMETO.Pelrinix.H6200.&lt;用紙&gt;.OutputDesign で、一通が一行（RowReceipt）です。
    /// 領収書番号は条件の開始番号から振り、出力したら次の番号を条件に返します。
    /// </summary>
    public class OutputReceipt : OutputStatementBase
    {
        /// <summary>正式印刷の設定画面の種類</summary>
        public enum FormalPrintDialogType
        {
            /// <summary>領収書</summary>
            Receipt = 0,
        }

        /// <summary>
        /// Shared with the caller: besides the printing switches, its BEH6200ConditionData holds
        /// the start numbers that the print methods read and advance.
        /// </summary>
        private readonly BEReceiptCondition m_Condition;

        /// <summary>
        /// 領収書の出力を用意します。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="clientInfo">プログラムの情報</param>
        /// <param name="condition">領収書の設定と発行の条件</param>
        /// <param name="header">出力の見出し（出力先のファイルが決まっていれば、そのファイルに出力します）</param>
        /// <param name="printSettingsDialog">印刷設定の画面（印刷の条件を持ちます）</param>
        public OutputReceipt(Form parent, ClientProcessInfo clientInfo, BEReceiptCondition condition, OutputDocumentHeader header, TormetoPrintSettingsDialog printSettingsDialog)
            : base(parent, clientInfo, header, printSettingsDialog)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 正式印刷の設定画面を出します。テスト印刷を選んだらテスト用の領収書を出力します。
        /// </summary>
        /// <returns>印刷を続けるなら true、取り消したら false</returns>
        public bool ShowFormalPrintDialog(FormalPrintDialogType type)
        {
            // The dialog's test-print choice runs BeginPrintReceiptTest, whose result is not used;
            // only the dialog's own result decides the return value.
            return this.ShowFormalPrintDialog(() => this.BeginPrintReceiptTest());
        }

        /// <summary>
        /// 入金伝票・集金の領収書を出力します。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="dataList">領収書にする行</param>
        /// <param name="isReissue">再発行なら true（表題に「再発行」を付けます）</param>
        /// <param name="isNumbering">出力したら、条件の開始番号を次の番号に進めるなら true</param>
        public OutputStatementResult BeginPrintReceipt(OutputMethodType methodType, List<BEH6200> dataList, bool isReissue, bool isNumbering)
        {
            // An empty or null list shows a message and returns NoData before any number is used
            // or a file dialog appears.
            if (dataList == null || dataList.Count == 0)
            {
                TormetoMessageBox.ShowInformation(m_Parent, "対象データがありません。", this.JobName);
                return OutputStatementResult.NoData;
            }
            BEH6200Condition condition = m_Condition.BEH6200ConditionData;
            // Each row takes the next number in order: with a start of 100 and three rows the
            // receipts are 100, 101 and 102, and number ends at 103.
            int number = condition.StartDenpyoNoKaisyu;
            List<ReceiptOutputEntity> records = new List<ReceiptOutputEntity>();
            foreach (BEH6200 data in dataList)
            {
                records.Add(this.CreateEntity(data, number++, isReissue));
            }
            OutputStatementResult result = this.Output(methodType, records);
            // The start number moves on only when output succeeded and numbering is asked for, so
            // a canceled file choice or an error leaves the same numbers for the next attempt.
            if (result == OutputStatementResult.OKForm && isNumbering)
            {
                condition.StartDenpyoNoKaisyu = number;
            }
            return result;
        }

        /// <summary>
        /// 手書き用の領収書（番号と自社名だけのもの）を条件の部数だけ出力します。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="isReissue">再発行なら true</param>
        /// <param name="isNumbering">出力したら、条件の開始番号を次の番号に進めるなら true</param>
        public OutputStatementResult BeginPrintReceiptHandwriting(OutputMethodType methodType, bool isReissue, bool isNumbering)
        {
            BEH6200Condition condition = m_Condition.BEH6200ConditionData;
            // Handwritten receipts use their own counter, separate from the one used for payment
            // rows.
            int number = condition.StartDenpyoNoTegaki;
            List<ReceiptOutputEntity> records = new List<ReceiptOutputEntity>();
            // Math.Max makes at least one receipt: an OutputCount of 0 or below still prints one,
            // and numbering then advances by one.
            for (int i = 0; i < Math.Max(1, condition.OutputCount); i++)
            {
                // A null record gives a receipt with only the title, the number and, if enabled,
                // the company names.
                ReceiptOutputEntity entity = this.CreateEntity(null, number++, isReissue);
                records.Add(entity);
            }
            OutputStatementResult result = this.Output(methodType, records);
            if (result == OutputStatementResult.OKForm && isNumbering)
            {
                condition.StartDenpyoNoTegaki = number;
            }
            return result;
        }

        /// <summary>
        /// 用紙の位置合わせのテスト用の領収書（見本の値）を一枚プレビューします。番号は進めません。
        /// </summary>
        public OutputStatementResult BeginPrintReceiptTest()
        {
            BEH6200 sample = new BEH6200()
            {
                Nyukinbi = IntDate.Today,
                TokuisakiMei1 = "得意先名１",
                TokuisakiMei2 = "得意先名２",
                NyukinGokei = 123456789,
                Kingaku = 123456789,
                Tekiyo = "摘要",
            };
            // Number 0 is only a placeholder that is replaced by a fixed display number; the start
            // numbers in the condition are neither read nor changed.
            ReceiptOutputEntity entity = this.CreateEntity(sample, 0, false);
            entity.ReceiptNo = "99999999";
            // Preview output goes to a temporary file unless the header names one, and the base
            // class skips the eDOC upload for previews.
            return this.Output(OutputMethodType.Preview, new List<ReceiptOutputEntity>() { entity });
        }

        /// <summary>出力の名前</summary>
        protected override string JobName
        {
            get { return "領収書"; }
        }

        /// <summary>一通の領収書の印字する値を作ります（手書き用は data が null）。</summary>
        private ReceiptOutputEntity CreateEntity(BEH6200 data, int number, bool isReissue)
        {
            // An empty company-name object stands in when the condition has none, so the copy
            // below needs no null check.
            BESyameiDetail syamei = m_Condition.RyousyushoSyamei ?? new BESyameiDetail();
            ReceiptOutputEntity entity = new ReceiptOutputEntity()
            {
                RowType = "RowReceipt",
                Title = isReissue ? "領収書（再発行）" : "領収書",
                ReceiptNo = number.ToString(),
            };
            if (m_Condition.IsCompanyName)
            {
                entity.Syamei1 = syamei.Syamei1;
                entity.Syamei2 = syamei.Syamei2;
                entity.Syamei3 = syamei.Syamei3;
                entity.Syamei4 = syamei.Syamei4;
                entity.Syamei5 = syamei.Syamei5;
            }
            // Handwritten receipts stop here; every field below comes from the record.
            if (data == null)
            {
                return entity;
            }
            string keisyo;
            // With the contact-person switch on and a name present, both customer name parts are
            // joined into the first address line, the person goes on the second, and the second
            // honorific is used.
            if (m_Condition.IsSenpoTantosya && !string.IsNullOrEmpty(data.SenpoTantosyaMei))
            {
                // Trim removes the joining space when the second name is empty: "A" and "" give
                // "A".
                entity.Atena1 = (data.TokuisakiMei1 + " " + data.TokuisakiMei2).Trim();
                entity.Atena2 = data.SenpoTantosyaMei;
                keisyo = data.Keisyo2;
            }
            else
            {
                entity.Atena1 = data.TokuisakiMei1;
                entity.Atena2 = data.TokuisakiMei2;
                keisyo = data.Keisyo;
            }
            entity.Keisyo = m_Condition.IsKeisyo ? keisyo : string.Empty;
            // Collection receipts print the record's amount; payment receipts print the payment
            // total.
            decimal kingaku = m_Condition.PrintType == BEReceipt.PrintType.Kaisyu ? data.Kingaku : data.NyukinGokei;
            BEH6200Condition condition = m_Condition.BEH6200ConditionData;
            bool kaisyu = m_Condition.PrintType == BEReceipt.PrintType.Kaisyu;
            // Payment receipts always print the amount; collection receipts print it only when
            // there is no BEH6200 condition or its amount switch is on.
            if (!kaisyu || condition == null || condition.IsKingaku)
            {
                // The format rounds to whole yen with thousands separators: 123456789 becomes
                // "￥123,456,789－".
                string text = "￥" + kingaku.ToString("#,0") + "－";
                // For collection receipts the condition can send the amount, with a prefix, to the
                // reference field instead of the amount field.
                if (kaisyu && condition != null && condition.SiteKingaku == BEReceipt.OutputKingakuSite.Sanko)
                {
                    entity.Sanko = "参考 " + text;
                }
                else
                {
                    entity.Kingaku = text;
                }
            }
            // The description is used only on payment receipts; the condition's placement choice
            // either wraps it as a proviso sentence or puts it in the description field.
            if (!kaisyu && !string.IsNullOrEmpty(data.Tekiyo))
            {
                if (m_Condition.SiteTekiyo == BEReceipt.OutputTekiyoSite.Tadashigaki)
                {
                    entity.Tadashigaki = "但し " + data.Tekiyo + "として";
                }
                else
                {
                    entity.Tekiyo = data.Tekiyo;
                }
            }
            // Collection receipts use the planned collection date, printed only when the condition
            // allows it or is absent; payment receipts always print the payment date, in the
            // header's calendar mode.
            IntDate date = kaisyu ? data.KaisyuYoteibi : data.Nyukinbi;
            if (!kaisyu || condition == null || condition.IsKaisyuYoteibi)
            {
                entity.Hiduke = date.ToDisplayString(m_Header.KoyomiMode, IntDateDisplayStyle.Full);
            }
            // The collector name appears only on collection receipts with the switch on.
            if (kaisyu && condition != null && condition.IsSyuTantosya)
            {
                entity.Tantosya = data.SyuTantosya;
            }
            entity.TokuisakiCode = data.TokuisakiCode;
            return entity;
        }

        /// <summary>
        /// 領収書を、用紙の種類の帳票定義で PDF に出力します（出力先は OutputStatementBase.Output）。
        /// </summary>
        private OutputStatementResult Output(OutputMethodType methodType, List<ReceiptOutputEntity> records)
        {
            // The paper type picks the layout; an unknown type makes the base class report a
            // missing definition for this paper and return Error.
            string designName = "TORMETO.Pelrinix.H6200." + m_Condition.PaperType + ".OutputDesign";
            // No header record and no suffix are passed, so a PDF file chosen in the dialog is not
            // kept in the header for later calls.
            return this.Output(methodType, m_Condition.ProgramKey, "用紙", designName, new OutputDocument(), null, records, false);
        }
    }
}
