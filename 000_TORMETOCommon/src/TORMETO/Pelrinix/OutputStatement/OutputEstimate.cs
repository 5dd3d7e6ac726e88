/*
 * Turns estimate slips (BEInputMIT) into printable estimate documents. BeginPrintEstimateModal and
 * BeginPrintEstimateTest both build one EstimateHeaderEntity per slip with CreateHeader and a run
 * of EstimateRowEntity rows with CreateRows. They then hand the two lists to the private Output,
 * which passes them, with the design name and a new EstimateOutputDocument, to the base class
 * Output. The condition given to the constructor is the only shared state. Its PrintType picks the
 * design and, through IsOuyoushi, decides whether optional fields and total rows follow the user's
 * options or are fixed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.OutputStatement
{
    /// <summary>
    /// 見積書を出力します。応用紙（BEEstimate.PrintType.MEI_HYOJI）は帳票定義 TORMETO.Pelrinix.H2200.OutputDesign、
    /// 登録された様式（PrintType 101 以上）は様式 RAYM の帳票定義 TORMETO.Pelrinix.RAYM.0.&lt;PrintType - 101&gt;.OutputDesign で、
    /// 一通ごとにページを改めます（見出しに見積書の値、明細行・合計行・終わりの行）。
    /// </summary>
    public class OutputEstimate : OutputStatementBase
    {
        /// <summary>正式印刷の設定画面の種類</summary>
        public enum FormalPrintDialogType
        {
            /// <summary>鑑（見積書）の印刷だけ</summary>
            鑑印のみ = 0,
        }

        /// <summary>
        /// Set once in the constructor and read by every builder method, so all documents from one
        /// instance share the same format, company name and total-row settings.
        /// </summary>
        private readonly BEEstimateCondition m_Condition;

        /// <summary>
        /// 見積書の出力を用意します。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="clientInfo">プログラムの情報</param>
        /// <param name="condition">見積書の設定（様式・自社名・合計行）</param>
        /// <param name="header">出力の見出し（出力先のファイルが決まっていれば、そのファイルに出力します）</param>
        /// <param name="printSettingsDialog">印刷設定の画面（印刷の条件を持ちます）</param>
        public OutputEstimate(Form parent, ClientProcessInfo clientInfo, BEEstimateCondition condition, OutputDocumentHeader header, TormetoPrintSettingsDialog printSettingsDialog)
            : base(parent, clientInfo, header, printSettingsDialog)
        {
            m_Condition = condition;
        }

        /// <summary>
        /// 正式印刷の設定画面を出します。テスト印刷を選んだらテスト用の見積書を出力します。
        /// </summary>
        /// <returns>印刷を続けるなら true、取り消したら false</returns>
        public bool ShowFormalPrintDialog(FormalPrintDialogType type)
        {
            // The dialog's test print previews the sample estimate with isFormalPrint true.
            return this.ShowFormalPrintDialog(() => this.BeginPrintEstimateTest(true));
        }

        /// <summary>
        /// 見積伝票の見積書を一通ずつ出力します。
        /// </summary>
        /// <param name="methodType">出力方法</param>
        /// <param name="dataList">見積書にする見積伝票</param>
        /// <param name="isShowNoData">見積伝票がないとき、そのことを知らせるなら true</param>
        /// <param name="zeiritsuUchiwakeOutputOrder">税率別内訳の並び（見積の表は税率を持たないため、内訳の行は出ません）</param>
        public OutputStatementResult BeginPrintEstimateModal(OutputMethodType methodType, List<BEInputMIT> dataList, bool isShowNoData, short zeiritsuUchiwakeOutputOrder)
        {
            // A null list and an empty list are handled alike: nothing is built and NoData is
            // returned, with a message only when the caller asks for it.
            if (dataList == null || dataList.Count == 0)
            {
                if (isShowNoData)
                {
                    TormetoMessageBox.ShowInformation(m_Parent, "対象データがありません。", this.JobName);
                }
                return OutputStatementResult.NoData;
            }
            List<EstimateHeaderEntity> headers = new List<EstimateHeaderEntity>();
            List<EstimateRowEntity> rows = new List<EstimateRowEntity>();
            // Headers and rows go into two flat lists in the same slip order; each slip's rows
            // close with the end row from CreateRows, so the row list stays grouped slip by slip
            // in the order of the header list.
            foreach (BEInputMIT data in dataList)
            {
                headers.Add(this.CreateHeader(data));
                rows.AddRange(this.CreateRows(data));
            }
            // Real slips always pass isFormalPrint false; only the test path can pass true.
            return this.Output(methodType, headers, rows, false);
        }

        /// <summary>
        /// 用紙の位置合わせのテスト用の見積書（見本の値）を一通プレビューします。
        /// </summary>
        /// <param name="isFormalPrint">正式印刷の設定（プリンターの位置調整）で出すなら true</param>
        public OutputStatementResult BeginPrintEstimateTest(bool isFormalPrint)
        {
            // A fixed sample slip with placeholder values is built for paper alignment and is
            // always shown as a preview dialog, whatever output method real printing uses.
            BEInputMIT sample = new BEInputMIT();
            sample.InputMITH.MitsumoriNo = 99999999;
            sample.InputMITH.Mitsumoribi = IntDate.Today;
            sample.InputMITH.TokuisakiCode = "9999999999999";
            sample.InputMITH.TokuisakiMei1 = "得意先名１";
            sample.InputMITH.TokuisakiMei2 = "得意先名２";
            sample.InputMITH.Yoken = "用件";
            sample.InputMITT.KingakuGokei = 1234567;
            sample.InputMITT.SotoZeiGokei = 123456;
            sample.InputMITDList.Add(new BEInputMITD() { Gyo = 1, SyohinCode = "9999999999999", SyohinMei = "商品名", KikakuKataban = "規格・型番", Suryo = 1, Kingaku = 1234567 });
            return this.Output(OutputMethodType.PreviewDialog, new List<EstimateHeaderEntity>() { this.CreateHeader(sample) },
                this.CreateRows(sample), isFormalPrint);
        }

        /// <summary>出力の名前</summary>
        protected override string JobName
        {
            get { return "見積書"; }
        }

        /// <summary>応用紙（出力項目・合計行を選べる様式）なら true</summary>
        private bool IsOuyoushi
        {
            // PrintType 100 or below is the configurable sheet; 101 and above are registered
            // formats, for which CreateHeader sets the customer code and company name without
            // checking the options, and CreateRows ignores TotalCondition.
            get { return m_Condition.PrintType < 101; }
        }

        /// <summary>帳票定義の名前（様式による）</summary>
        private string DesignName
        {
            get
            {
                // Registered formats are numbered from zero in the design name: PrintType 101
                // gives TORMETO.Pelrinix.RAYM.0.0.OutputDesign and 103 gives
                // TORMETO.Pelrinix.RAYM.0.2.OutputDesign.
                return this.IsOuyoushi ? "TORMETO.Pelrinix.H2200.OutputDesign"
                    : "TORMETO.Pelrinix.RAYM.0." + (m_Condition.PrintType - 101).ToString() + ".OutputDesign";
            }
        }

        /// <summary>一通の見積書の見出しを作ります。</summary>
        private EstimateHeaderEntity CreateHeader(BEInputMIT data)
        {
            BEInputMITH mith = data.InputMITH;
            BEInputMITT mitt = data.InputMITT;
            // An empty estimate date prints blank, and other dates use the calendar mode of the
            // output header. The headline amount is goods total plus outside tax plus adjustment,
            // the same sum as the total row: 1,234,567 + 123,456 + 0 gives ￥1,358,023－.
            EstimateHeaderEntity header = new EstimateHeaderEntity()
            {
                MitsumoriNo = mith.MitsumoriNo.ToString(),
                Mitsumoribi = mith.Mitsumoribi.IsEmpty() ? string.Empty : mith.Mitsumoribi.ToDisplayString(m_Header.KoyomiMode, IntDateDisplayStyle.Full),
                YubinBango = string.IsNullOrEmpty(mith.YubinBango) ? string.Empty : "〒" + mith.YubinBango,
                Jyusyo1 = mith.Jyusyo1,
                Jyusyo2 = mith.Jyusyo2,
                TelNo = mith.TelNo,
                Yoken = mith.Yoken,
                MitsumoriKingaku = "￥" + (mitt.KingakuGokei + mitt.SotoZeiGokei + mitt.Hosei).ToString("#,0") + "－",
            };
            bool ouyoushi = this.IsOuyoushi;
            // Registered formats always get the customer code; the configurable sheet gets it only
            // when IsTokuisakiCode is on.
            if (!ouyoushi || m_Condition.IsTokuisakiCode)
            {
                header.TokuisakiCode = mith.TokuisakiCode;
            }
            // With a contact person, both customer names merge into the first line and the contact
            // goes on the second, with 様 as the default honorific; Trim drops the joining space
            // when the second name is empty. Without a contact, or with the option off, the names
            // print as given with 御中 by default.
            if (m_Condition.IsSenpoTantosya && !string.IsNullOrEmpty(mith.SenpoTantosyaMei))
            {
                header.Atena1 = (mith.TokuisakiMei1 + " " + mith.TokuisakiMei2).Trim();
                header.Atena2 = mith.SenpoTantosyaMei;
                header.Keisyo = string.IsNullOrEmpty(mith.Keisyo2) ? "様" : mith.Keisyo2;
            }
            else
            {
                header.Atena1 = mith.TokuisakiMei1;
                header.Atena2 = mith.TokuisakiMei2;
                header.Keisyo = string.IsNullOrEmpty(mith.Keisyo) ? "御中" : mith.Keisyo;
            }
            BESyameiDetail syamei = m_Condition.MitsumorisyoSyamei;
            // Company name lines are copied only when a company name detail exists, and on the
            // configurable sheet only when IsCompanyName is also on; otherwise they stay unset.
            if (syamei != null && (!ouyoushi || m_Condition.IsCompanyName))
            {
                header.Syamei1 = syamei.Syamei1;
                header.Syamei2 = syamei.Syamei2;
                header.Syamei3 = syamei.Syamei3;
                header.Syamei4 = syamei.Syamei4;
                header.Syamei5 = syamei.Syamei5;
            }
            return header;
        }

        /// <summary>一通の見積書の行（明細、合計行、終わりの行）を作ります。</summary>
        private List<EstimateRowEntity> CreateRows(BEInputMIT data)
        {
            List<EstimateRowEntity> rows = new List<EstimateRowEntity>();
            // Detail lines print in Gyo order, whatever order the list holds them in.
            foreach (BEInputMITD line in data.InputMITDList.OrderBy(d => d.Gyo))
            {
                // SuryoKeta fixes the number of decimals for the quantity: 2 gives #,0.00, so
                // 1234.5 prints as 1,234.50; 0 or less prints grouped whole numbers.
                string format = line.SuryoKeta > 0 ? "#,0." + new string('0', line.SuryoKeta) : "#,0";
                // The unit price is derived as amount over quantity, rounded to two places and
                // shown without trailing zeros; a zero quantity leaves it blank instead of
                // dividing.
                rows.Add(new EstimateRowEntity()
                {
                    RowType = "RowMeisai",
                    SyohinCode = line.SyohinCode,
                    SyohinMei = line.SyohinMei,
                    KikakuKataban = line.KikakuKataban,
                    Suryo = line.Suryo.ToString(format),
                    Tanka = line.Suryo == 0 ? string.Empty : Math.Round(line.Kingaku / line.Suryo, 2).ToString("#,0.##"),
                    Kingaku = line.Kingaku.ToString("#,0"),
                });
            }
            BEInputMITT mitt = data.InputMITT;
            // Registered formats, and a configurable sheet whose TotalCondition is null, use a
            // freshly made BEPrintTotalCondition, so its default flags decide which total rows
            // appear.
            BEPrintTotalCondition total = (this.IsOuyoushi ? m_Condition.TotalCondition : null) ?? new BEPrintTotalCondition();
            // The three totals agree. With K as KingakuGokei, U as inside tax, S as outside tax
            // and H as adjustment, subtotal K − U plus tax S + U + H equals total K + S + H. The
            // subtotal subtracts inside tax from K.
            if (total.IsSyokei)
            {
                rows.Add(new EstimateRowEntity() { RowType = "RowSyokei", SyohinMei = "小　計", Kingaku = (mitt.KingakuGokei - mitt.UchiZeiGokei).ToString("#,0") });
            }
            if (total.IsSyohizei)
            {
                rows.Add(new EstimateRowEntity() { RowType = "RowSyohizei", SyohinMei = "消費税", Kingaku = (mitt.SotoZeiGokei + mitt.UchiZeiGokei + mitt.Hosei).ToString("#,0") });
            }
            if (total.IsGokei)
            {
                rows.Add(new EstimateRowEntity() { RowType = "RowGokei", SyohinMei = "合　計", Kingaku = (mitt.KingakuGokei + mitt.SotoZeiGokei + mitt.Hosei).ToString("#,0") });
            }
            // The end row is appended even when no detail or total rows were added, so every slip
            // contributes at least one row.
            rows.Add(new EstimateRowEntity() { RowType = EstimateOutputDocument.RowEnd });
            return rows;
        }

        /// <summary>
        /// 見積書を、様式の帳票定義で PDF に出力します（出力先は OutputStatementBase.Output）。
        /// </summary>
        private OutputStatementResult Output(OutputMethodType methodType, List<EstimateHeaderEntity> headers, List<EstimateRowEntity> rows, bool isFormalPrint)
        {
            // Each call makes a new EstimateOutputDocument and passes it to the base Output with
            // the program key, the design name and both lists.
            return this.Output(methodType, m_Condition.ProgramKey, "様式", this.DesignName, new EstimateOutputDocument(), headers, rows, isFormalPrint);
        }
    }
}
