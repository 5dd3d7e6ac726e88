/*
 * Lets the slip-entry form move one journal line between the on-screen display entity
 * m_DisplayEntity and a BEInputSlip, and keeps the condition code sets, focus and display style in
 * step. UpdateLocalEntity fills m_DisplayEntity from a slip. RetrieveFormItemValues writes it back
 * into the slip's single data row, turning the main and match sides into debit and credit
 * according to MainDrCrMode. ValidateFormItemValues checks the header and then the data.
 * RefrectMaster binds master lists to the management, subject and department code sets and sizes
 * them. Switching display style saves focus first, rebuilds the table, and then puts the input row
 * back.
 */
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Controls;
using TORMETO.UITools;
using LabelStateType = TORMETO.Acc.UIParts.Label.LabelStateType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 伝票入力
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region プロパティ

        /// <summary>
        /// 検証の原因（直前の処理が行っていた処理）を保持
        /// </summary>
        private ValidatingCause ValidatingCausePrevRetrieve
        {
            get
            {
                return m_ValidatingCausePrevRetrieve;
            }
            set
            {
                // A PopUpAccessed cause never overwrites the stored value, so the cause seen
                // before a popup opened is kept. Every other cause replaces it.
                if (value != ValidatingCause.PopUpAccessed)
                    m_ValidatingCausePrevRetrieve = value;
            }
        }

        #endregion


        #region メソッド

        /// <summary>
        /// 部門コードセットにデフォルトの部門を指定する
        /// </summary>
        /// <remarks>
        /// 「部門」に表示されているデフォルト値とDB上のマスター値が一致するか不明である為
        /// 当該メソッドではDB上の「データ」「入力条件」を最優先し、次点として「プロファイルのデフォルト値」、
        /// DB上にも無くプロファイルにも未定の場合はデフォルトは設定しない
        /// </remarks>
        private void SetCodeSetBuDefaultValue()
        {
            // The department code set gets a default only when departments are managed on every
            // subject. In any other mode it is left untouched.
            if (Controller.Comp.BuManageMode != BuManageMode.AllKmk)
                return;

            if (Controller.Mgr == null)
            {
                // 管理区分のコードが無い場合は誰のものでもない（部門コード0）とする
                this.CodeSetBu.SetSelectedData(0, false);
                this.CodeSetBu.NameText = string.Empty;
            }
            else
            {
                // ※ここに来た場合は部門は必須とする（残高修正の空伝票登録で初期値が上がってくるパターンなど）
                int buId = Controller.InitialBu == null ? 0 : Controller.InitialBu.BuId;
                // InitialBu may be null. In that case id 0 is selected, the same value the branch
                // without a management division uses.
                CodeSetBu.SetSelectedData(buId, false);
            }
        }

        #endregion


        #region イベントハンドラ

        /// <summary>
        /// エスケープキーで仕訳検索中なら検索を中断する処理
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // エスケープキー
            if (keyData == Keys.Escape && m_IsCalclating)
            {
                // 検索を中断する
                Controller.EndSearch();
            }

            // After a running search is stopped, Escape still goes on to the base handling, and
            // its result is returned, so the key is not consumed here.
            return base.ProcessDialogKey(keyData);
        }

        #endregion


        #region JournalClientBase

        /// <summary>
        /// 画面の情報を初期表示する
        /// </summary>
        /// <param name="entity"></param>
        public override void InitializeFormItemValues<T>(T entity)
        {
            // Base initialisation runs first. After it, this override sets the display style, the
            // row count, the tax display and the accounting-term limits from the controller.
            base.InitializeFormItemValues(entity);

            // 表示形式
            switch (Controller.DisplaySlipStyle)
            {
                // PerformClick raises the menu item's Click event instead of setting the style
                // directly, so whatever handler is attached to that item runs. A DisplaySlipStyle
                // other than Detail or Normal leaves both menu items untouched.
                case ClCommon.DisplaySlipStyle.Detail:
                    // V12.11.00対応スタイルに表示
                    this.DisplayMenuItemStyle_V12.PerformClick();
                    break;
                case ClCommon.DisplaySlipStyle.Normal:
                    // 行数表示スタイルに表示
                    this.DisplayMenuItemStyle_Normal.PerformClick();
                    break;
            }

            // 1画面の行数表示
            this.Table.DataRowCount = this.Controller.InputSlipList.Count;

            // 消費税明細を非表示のままにする
            this.CalculateInfo.SetText(this.CalculateInfo.DataRowCount - 2,
                                       String.Format("【 自分 : {0} 】", "税計算しない"));

            // 日付
            // 消費税の自動計算を非計算の状態にする
            OnTaxMatch(TaxCalcMode.WithoutCalc, false);

            // 抜け番確認対応
            RangeDate.AccTermTo = (DateTime)Controller.XComp.Comp.EndDate;    // ※変換出来ない時等は例外で落とす
            // AccTermFrom and AccTermTo receive the company's start and end dates cast to
            // DateTime. FromIntDate and ToIntDate below receive the same dates without the cast.
            RangeDate.AccTermFrom = (DateTime)Controller.XComp.Comp.StartDate;

            // カレンダーのスタイルのセット
            this.RangeDate.CalendarStyle = (Controller.XComp.Comp.KoyomiMode == KoyomiMode.WareKi)
                                               ? CalendarStyle.Japanese
                                               : CalendarStyle.Western;

            // 会計年度の敷居値をセット
            this.RangeDate.FromIntDate = Controller.XComp.Comp.StartDate;
            this.RangeDate.ToIntDate = Controller.XComp.Comp.EndDate;
        }

        /// <summary>
        /// 明細テーブル上に設定された値を削除する
        /// </summary>
        public override void ClearFormItemValues()
        {
            // 内部エンティティの初期化
            m_DisplayEntity = new DisplayEntity_A250();

            // タブ停止防止
            this.Table.TabStop = false;

            // 行明細を削除する。
            this.Table.Rows.Clear();

            // 入力セル部上のデータをクリアする
            this.Table.ClearCellValues(false);

            // 行数に0を入れてテーブルを再描画する(DataRowを0にしなければ、DataRowCount=0となる。)
            this.Table.DataRowCount = 0;

            // 「前期繰越残高」セルの表示を空にする
            this.Table.SetHeadCellValue("HeaderZan", null);

            // 次に仕訳1行挿入時の行を最終行以降に挿入モードをFalseにする
            this.Table.LastRowInsertMode = false;
        }

        /// <summary>
        /// ローカルの表示に使っているフィールドにエンティティから値を反映させる
        /// </summary>
        /// <param name="entity"></param>
        public override void UpdateLocalEntity<T>(T entity)
        {
            // The as-cast yields null for any entity that is not a BEInputSlip, and that value
            // goes straight to ConvertSlipToDisplayEntity.
            BEInputSlip inputSlip = entity as BEInputSlip;

            // m_DisplayEntity is replaced rather than updated, so nothing from the previously
            // shown slip is carried over.
            m_DisplayEntity = ConvertSlipToDisplayEntity(inputSlip);

            // 消費税明細を非表示にする
            this.CalculateInfo.SetText(this.CalculateInfo.DataRowCount - 2,
                                       String.Format("【 自分 : {0} 】", "税計算しない"));

            // 消費税マッチの状態を反映する
            if (m_DisplayEntity.MatchKmkId == 0)
            {
                // 表示中の仕訳に消費税マッチの無い仕訳が表示された場合、
                // すべてのDataRow上の消費税対象区分を「非計算」の状態にして
                // 消費税情報を無効かつ集計対象外にする
                OnTaxMatch(TaxCalcMode.WithoutCalc, false);
            }
            else
            {
                // A nonzero MatchKmkId uses the display entity's MatchTaxCalcMode. The same false
                // argument is passed as in the zero case.
                OnTaxMatch(m_DisplayEntity.MatchTaxCalcMode, false);
            }

            // 画面の読み込み後であれば、計算用の伝票をコントローラーへ反映する
            if (IsLoaded)
            {
                // CreateCalcSlip works from the freshly converted m_DisplayEntity, so this call
                // has to come after the assignment above.
                this.Controller.SetBudgetBlanceModifiedEntity(CreateCalcSlip());
            }
        }

        /// <summary>
        /// n行目の「内部エンティティの値をテーブル上に設定する」、またはその逆の処理
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public override void RetrieveFormItemValues<T>(T entity)
        {
            // 検証作用が行われた直後であれば、想定外の値で正常に処理が行われなくなる。
            // 検証作用の情報を保持することで、正確な判定を可能にする。
            // 消費税の自動計算フラグの対応による検証作用の循環を断ち切る
            if (Table.ContainsFocus)
            {
                // The cause is stored before ValidateInputCellValue runs. Because the setter drops
                // PopUpAccessed, a validation that starts from a popup keeps the cause recorded
                // earlier.
                ValidatingCausePrevRetrieve = m_ValidatingCause;
                // CodeSetにフォーカスがあればValidatingイベントが起きて、VCがUnkownの時にメッセージが出る!!
                Table.ValidateInputCellValue();
            }

            // 各セットされたデータをDB登録があるか無いかは別として、Insert前に実行し、Insertの下塗りを正当にする。
            // また、Insert後のRetrieveでは、登録時に参照されるDataListを編集登録している為、二番目以降の明細行が登録されない。
            // よってInsert前は必須のメソッドである。
            BEInputSlip beInputSlip = entity as BEInputSlip;

            // 処理の簡略化の為、内部メソッド化
            RetrieveFormItemValuesCore(beInputSlip);
        }

        /// <summary>
        /// Writes m_DisplayEntity into beInputSlip: header fields first, then one data row whose
        /// debit and credit sides come from the main and match sides according to MainDrCrMode. The
        /// existing first data row is reused when there is one. A null beInputSlip throws at the
        /// first assignment.
        /// </summary>
        private void RetrieveFormItemValuesCore(BEInputSlip beInputSlip)
        {
            // エンティティの方の意思で貸借区分を切り替える事は出来ない為、ここで貸借区分を更新
            beInputSlip.MainDrCrMode = m_DisplayEntity.MainDrCrMode;

            // 伝票日付のセット
            beInputSlip.Header.Date = m_DisplayEntity.Date;

            // 伝票番号入力可能モードであるか、伝票番号手入力中であれば、DBのRetrieve前にセットしておく
            if (Controller.IsSearchModeOn || Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Manually)
            {
                // In search mode or with manual numbering, the number typed on screen goes to the
                // controller first, and the header then copies it back from the controller.
                this.Controller.JournalNumber = m_DisplayEntity.JournalNumber;
                beInputSlip.Header.Number = this.Controller.JournalNumber;
            }

            // 仕訳区分は「A250：伝票入力」特有
            beInputSlip.Header.JournalClass = JournalClass.Normal;

            // 管理区分はコントローラーの管理区分を設定
            beInputSlip.Header.MgrId = Controller.MgrId;

            // 主ID取得すべきマスター類
            BEKmk mainKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, false);
            // GetKmk is called with false for both sides. The two subjects are used only by
            // IsConsumptionTaxKmk in the tax checks below.
            BEKmk matchKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, false);
            // These tax classes decide whether tax money is kept on a side. A null class, or a
            // class with Rate 0, stores zero tax on that side.
            BETaxClass mainTaxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
            BETaxClass matchTaxClass = Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);

            BEInputSlipData inputSlipData = null;
            // Reusing DataList[0] keeps any field of the existing row that is not overwritten
            // below. With an empty list a new row is used instead.
            if (beInputSlip.DataList.Count > 0)
            {
                inputSlipData = beInputSlip.DataList[0];
            }
            else
            {
                inputSlipData = new BEInputSlipData();
            }
            // Label, in-tran type, the two numbers, summary and RemId belong to both sides, so
            // they are copied before the debit/credit direction is looked at.
            inputSlipData.LabelId = m_DisplayEntity.LabelId;
            inputSlipData.LabelString = m_DisplayEntity.LabelString;
            inputSlipData.InTranType = m_DisplayEntity.InTranType;
            inputSlipData.Number1 = m_DisplayEntity.Number1;
            inputSlipData.Number2 = m_DisplayEntity.Number2;
            inputSlipData.Summary = m_DisplayEntity.Summary;
            inputSlipData.RemId = m_DisplayEntity.RemId;

            // データの貸借区分が決定したのでそれに応じて登録対象変数へのセットを行う
            switch (m_DisplayEntity.MainDrCrMode)
            {
                // With Dr, the main side becomes the debit and the match side the credit. For
                // example, MainKmkId 100 and MatchKmkId 200 give DrKmkId 100 and CrKmkId 200, and
                // Cr swaps them. If MainDrCrMode is neither value, only the shared fields above
                // are set.
                case DrCrMode.Dr:
                    inputSlipData.DrKmkId = m_DisplayEntity.MainKmkId;
                    inputSlipData.DrHojoId = m_DisplayEntity.MainHojoId;
                    // The main side's Sho id is always written as 0, while the match side carries
                    // MatchShoId.
                    inputSlipData.DrShoId = 0;

                    // 借方の部門
                    inputSlipData.DrBuId = m_DisplayEntity.MainBuId;
                    inputSlipData.DrTaxClassId = m_DisplayEntity.MainTaxClassId;
                    inputSlipData.DrStamp = m_DisplayEntity.MainStamp;//仕訳入力と補助S管理区分使用に影響があるため
                    inputSlipData.DrReserve1 = m_DisplayEntity.MainReserve1;
                    inputSlipData.DrReserve2 = m_DisplayEntity.MainReserve2;
                    inputSlipData.DrReserve3 = m_DisplayEntity.MainReserve3;
                    // Debit money is the screen Money as entered. Only the match side can have tax
                    // added to its amount below.
                    inputSlipData.DrMoney = m_DisplayEntity.Money;
                    inputSlipData.DrTaxCalcMode = m_DisplayEntity.MainTaxCalcMode;
                    // Tax amounts are kept only when the tax class exists, its rate is nonzero and
                    // the subject is not a consumption-tax subject. In every other case both tax
                    // amounts on this side are zeroed.
                    if (mainTaxClass != null &&
                        mainTaxClass.Rate != decimal.Zero &&
                        !JournalCommonTools.IsConsumptionTaxKmk(mainKmk))
                    {
                        inputSlipData.DrTaxMoney = m_DisplayEntity.TaxMoney;
                        inputSlipData.DrTaxOrgMoney = m_DisplayEntity.TaxOrgMoney;
                    }
                    else
                    {
                        inputSlipData.DrTaxMoney = decimal.Zero;
                        inputSlipData.DrTaxOrgMoney = decimal.Zero;
                    }

                    // 相手勘定の情報をセットする
                    inputSlipData.CrKmkId = m_DisplayEntity.MatchKmkId;
                    inputSlipData.CrHojoId = m_DisplayEntity.MatchHojoId;
                    inputSlipData.CrShoId = m_DisplayEntity.MatchShoId;
                    inputSlipData.CrBuId = m_DisplayEntity.MatchBuId;
                    inputSlipData.CrTaxClassId = m_DisplayEntity.MatchTaxClassId;
                    inputSlipData.CrStamp = m_DisplayEntity.MatchStamp;
                    inputSlipData.CrReserve1 = m_DisplayEntity.MatchReserve1;
                    inputSlipData.CrReserve2 = m_DisplayEntity.MatchReserve2;
                    inputSlipData.CrReserve3 = m_DisplayEntity.MatchReserve3;
                    inputSlipData.CrTaxCalcMode = m_DisplayEntity.MatchTaxCalcMode;
                    // Bug #10950 外税（消費税額を含めて）の場合は、補助科目金額が税込みで売り掛け元帳（資産）の値と一致しない問題
                    // 目的：客商品科目の金額には消費税分も含めて登録するように修正する。
                    if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.SoreigaiTax)
                    {
                        // This branch is chosen by the display entity's overall TaxCalcMode and
                        // the main side's tax class, not by the match side's own settings.
                        // Example: Money 1000, TaxMoney 100 and a nonzero main rate give CrMoney
                        // 1100, while DrMoney stays 1000.
                        if (mainTaxClass != null && mainTaxClass.Rate != decimal.Zero)
                        {
                            inputSlipData.CrMoney = m_DisplayEntity.Money + m_DisplayEntity.TaxMoney;
                        }
                        else
                        {
                            inputSlipData.CrMoney = m_DisplayEntity.Money - m_DisplayEntity.TaxMoney;
                        }
                    }
                    else
                    {
                        // 画面.補助金額の値を格納するよう修正
                        inputSlipData.CrMoney = m_DisplayEntity.Money;
                    }
                    // The match side's tax is judged only by its own tax class and subject. When
                    // both sides qualify, both carry the same TaxMoney and TaxOrgMoney.
                    if (matchTaxClass != null &&
                        matchTaxClass.Rate != decimal.Zero &&
                        !JournalCommonTools.IsConsumptionTaxKmk(matchKmk))
                    {
                        inputSlipData.CrTaxMoney = m_DisplayEntity.TaxMoney;
                        inputSlipData.CrTaxOrgMoney = m_DisplayEntity.TaxOrgMoney;
                    }
                    else
                    {
                        inputSlipData.CrTaxMoney = decimal.Zero;
                        inputSlipData.CrTaxOrgMoney = decimal.Zero;
                    }
                    break;

                // Cr mirrors the Dr case with the sides swapped: the main side goes to credit and
                // the match side to debit. The same tax checks and SoreigaiTax rule apply.
                case DrCrMode.Cr:
                    inputSlipData.CrKmkId = m_DisplayEntity.MainKmkId;
                    inputSlipData.CrHojoId = m_DisplayEntity.MainHojoId;
                    // As in the Dr case, the main side's Sho id is fixed at 0.
                    inputSlipData.CrShoId = 0;
                    inputSlipData.CrBuId = m_DisplayEntity.MainBuId;
                    inputSlipData.CrTaxClassId = m_DisplayEntity.MainTaxClassId;
                    inputSlipData.CrStamp = m_DisplayEntity.MainStamp;//仕訳入力と補助S管理区分使用に影響があるため
                    inputSlipData.CrReserve1 = m_DisplayEntity.MainReserve1;
                    inputSlipData.CrReserve2 = m_DisplayEntity.MainReserve2;
                    inputSlipData.CrReserve3 = m_DisplayEntity.MainReserve3;
                    // Credit money on the main side is the screen Money as entered. Only the debit
                    // (match) side may receive the tax under SoreigaiTax.
                    inputSlipData.CrMoney = m_DisplayEntity.Money;
                    inputSlipData.CrTaxCalcMode = m_DisplayEntity.MainTaxCalcMode;
                    if (mainTaxClass != null &&
                        mainTaxClass.Rate != decimal.Zero &&
                        !JournalCommonTools.IsConsumptionTaxKmk(mainKmk))
                    {
                        inputSlipData.CrTaxMoney = m_DisplayEntity.TaxMoney;
                        inputSlipData.CrTaxOrgMoney = m_DisplayEntity.TaxOrgMoney;
                    }
                    else
                    {
                        inputSlipData.CrTaxMoney = decimal.Zero;
                        inputSlipData.CrTaxOrgMoney = decimal.Zero;
                    }

                    // 相手勘定の情報をセットする
                    inputSlipData.DrKmkId = m_DisplayEntity.MatchKmkId;
                    inputSlipData.DrHojoId = m_DisplayEntity.MatchHojoId;
                    inputSlipData.DrShoId = m_DisplayEntity.MatchShoId;
                    inputSlipData.DrBuId = m_DisplayEntity.MatchBuId;
                    inputSlipData.DrTaxClassId = m_DisplayEntity.MatchTaxClassId;
                    inputSlipData.DrStamp = m_DisplayEntity.MatchStamp;
                    inputSlipData.DrReserve1 = m_DisplayEntity.MatchReserve1;
                    inputSlipData.DrReserve2 = m_DisplayEntity.MatchReserve2;
                    inputSlipData.DrReserve3 = m_DisplayEntity.MatchReserve3;
                    inputSlipData.DrTaxCalcMode = m_DisplayEntity.MatchTaxCalcMode;
                    // Bug #10950 外税（消費税額を含めて）の場合は、補助科目金額が税込みで売り掛け元帳（資産）の値と一致しない問題
                    // 目的：客商品科目の金額には消費税分も含めて登録するように修正する。
                    if (m_DisplayEntity.TaxCalcMode == TaxCalcMode.SoreigaiTax)
                    {
                        // Example: under SoreigaiTax, Money 1000, TaxMoney 100 and a nonzero main
                        // rate give DrMoney 1100 against CrMoney 1000.
                        if (mainTaxClass != null && mainTaxClass.Rate != decimal.Zero)
                        {
                            inputSlipData.DrMoney = m_DisplayEntity.Money + m_DisplayEntity.TaxMoney;
                        }
                        else
                        {
                            inputSlipData.DrMoney = m_DisplayEntity.Money - m_DisplayEntity.TaxMoney;
                        }
                    }
                    else
                    {
                        // 画面.補助金額の値を格納するよう修正
                        inputSlipData.DrMoney = m_DisplayEntity.Money;
                    }
                    // The debit side's tax follows the match tax class and match subject, the same
                    // test the Dr case applies to its credit side.
                    if (matchTaxClass != null && matchTaxClass.Rate != decimal.Zero && !JournalCommonTools.IsConsumptionTaxKmk(matchKmk))
                    {
                        inputSlipData.DrTaxMoney = m_DisplayEntity.TaxMoney;
                        inputSlipData.DrTaxOrgMoney = m_DisplayEntity.TaxOrgMoney;
                    }
                    else
                    {
                        inputSlipData.DrTaxMoney = decimal.Zero;
                        inputSlipData.DrTaxOrgMoney = decimal.Zero;
                    }
                    break;
            }

            // 固定の1行のみの為、DataListをクリアしてから対象エンティティを挿入する
            beInputSlip.DataList.Clear();
            // inputSlipData may be the old DataList[0]. It is held in the local before Clear, so
            // it survives Clear, and the list ends with exactly this one row.
            beInputSlip.DataList.Add(inputSlipData);
        }

        /// <summary>
        /// 手書き伝票を消費税は非連動にして、全仕訳データを登録可能な姿に整形して返す
        /// </summary>
        /// <param name="entity">エンティティ</param>
        /// <returns></returns>
        public override bool ValidateFormItemValues<T>(T entity)
        {
            // 最終行の入力必須検証用
            bool valid = true;

            // Ver.8559 検証段階で内部エンティティの値を補完する様に変更する ※valid検証整合性確保検証対応
            valid = ValidateHeader(m_DisplayEntity);
            // ValidateData runs only after ValidateHeader has passed, so a header error returns
            // false without checking the data.
            if (valid)
            {
                valid = ValidateData(m_DisplayEntity);
            }

            return valid;
        }
        #endregion


        #region JournalCommonClientBase

        /// <summary>
        /// ローカルの表示に使っているフィールドにエンティティから値を反映させる
        /// </summary>
        /// <param name="beJournalLabel"></param>
        public override void UpdateLocalLabel(BEJournalLabel beJournalLabel, int row)
        {
            // Only the label id and label string are taken from beJournalLabel. The row argument
            // is used only for the icon.
            m_DisplayEntity.LabelId = beJournalLabel.LabelId;
            m_DisplayEntity.LabelString = beJournalLabel.LabelString;

            // ラベルマークを表示する
            UpdateLabelIcon(row);
        }

        /// <summary>
        /// ローカルの表示に使っているフィールドにエンティティから値を反映させる
        /// </summary>
        /// <param name="beJournalInTran"></param>
        public override void UpdateLocalInTran(BEJournalInTran beJournalInTran, int row)
        {
            // Only InTranType is copied from beJournalInTran, and the row argument picks which
            // row's pencil icon is refreshed.
            m_DisplayEntity.InTranType = beJournalInTran.InTranType;

            // 入力処理を表す鉛筆のマークを表示する
            UpdateInTranIcon(row);
        }

        /// <summary>
        /// コントローラーの持っている情報を新規モードに変更する
        /// </summary>
        public override void ChangeNewState()
        {
            // 状態を変更する
            Controller.State = JournalClientState.Insert;

            // 画面右上のラベル
            HeaderLabel.State = LabelStateType.New;
            // LeftText is emptied along with the state change, so no text from an earlier state
            // stays on the label.
            HeaderLabel.LeftText = string.Empty;
        }

        /// <summary>
        /// コントローラーの持っている情報を参照モードに変更する
        /// </summary>
        public override void ChangeReferState()
        {
            // 状態を変更する
            Controller.State = JournalClientState.Refer;

            // 画面右上のラベル
            HeaderLabel.State = LabelStateType.Refer;
            // As with the new state, LeftText is cleared whenever the refer state is set.
            HeaderLabel.LeftText = string.Empty;
        }

        /// <summary>
        /// マスター類を表示用のコードセットに反映する
        /// </summary>
        public override void RefrectMaster()
        {
            // 科目、補助、部門、管理区分をコードセット上に反映する
            ConditionData conditionData = new ConditionData();
            // One ConditionEx is shared by the management, subject and department code sets, which
            // are bound to it in turn. Fields set on it later (Kmk, Hojo, BuCondition) are
            // therefore present when the next set binds.
            ConditionEx cond = new ConditionEx();

            // 出納帳毎の科目
            if (ProgramId == "A230")
            {
                // 登録画面の場合は同じ用途ロックがかかっているもの以外は全部出す
                conditionData.KmkList.AddRange(Controller.KmkList.FindAll(delegate(BEKmk kmk) { return kmk.KmkLockType == MasterLockType.None && CheckKmkAtt(JournalBookType.Journal, kmk); }));
            }
            else if (ProgramId == "A240")
            {
                // 出納帳の場合は入力用に同じ用途ロックがかかっているもの以外は全部出す
                conditionData.KmkList.AddRange(Controller.KmkList.FindAll(delegate(BEKmk kmk) { return kmk.KmkLockType == MasterLockType.None && CheckKmkAtt(JournalBookType.Checkbook, kmk); }));
            }
            // Only program ids A230 and A240 add subjects here, each limited to unlocked subjects
            // that pass CheckKmkAtt for its book type. Helper subjects are copied with no lock
            // filter, unlike management divisions and departments.
            conditionData.HojoList.AddRange(Controller.HojoList);
            conditionData.MgrList.AddRange(Controller.MgrList.FindAll(delegate(BEMgr mgr) { return mgr.MgrLockType == Acc.BusinessEntity.MasterLockType.None; }));
            conditionData.BuList.AddRange(Controller.BuList.FindAll(delegate(BEBu bu) { return bu.BuLockType == MasterLockType.None; }));
            conditionData.BuGroupList.AddRange(Controller.BuGroupList.FindAll(delegate(BEBuGroup buGroup) { return buGroup.BuLockType != MasterLockType.None && buGroup.MgrLockType != MasterLockType.None; }));
            // The company entity is handed to the condition together with the lists.
            conditionData.Comp = Controller.XComp.Comp;

            cond.ConditionData = conditionData;
            int mgrId = Controller.MgrId;
            // The management condition starts from the controller's MgrId, the same id written
            // into the slip header by RetrieveFormItemValuesCore.
            cond.MgrCondition = new MgrCondition { MgrId = mgrId };
            this.CodeSetMgr.ClientProcess = Controller.ClientInfo;
            this.CodeSetMgr.BindingEntity = cond;
            // EntityToForm pushes the condition into the control. It is the first of three binds
            // that share cond.
            this.CodeSetMgr.BindData(TORMETO.Controls.DataBindingDirection.EntityToForm);

            // The subject and helper already chosen in CodeSettingKmk are written into the
            // condition, so rebinding keeps the selection. A helper is taken only when a subject
            // is chosen.
            if (CodeSettingKmk.SelectedKmk != null)
            {
                cond.Kmk = CodeSettingKmk.SelectedKmk.Id;

                if (CodeSettingKmk.SelectedHojo != null)
                {
                    cond.Hojo = CodeSettingKmk.SelectedHojo.Id;
                }
            }

            this.CodeSettingKmk.ClientProcess = Controller.ClientInfo;
            this.CodeSettingKmk.BindingEntity = cond;
            // This bind sees the Kmk and Hojo values set just above.
            this.CodeSettingKmk.BindData(TORMETO.Controls.DataBindingDirection.EntityToForm);

            // 部門
            this.CodeSetBu.ClientProcess = Controller.ClientInfo;
            // BuCondition is set from MainBu only after the subject set has been bound.
            cond.BuCondition = this.MainBu;
            this.CodeSetBu.BindingEntity = cond;
            this.CodeSetBu.BindData(TORMETO.Controls.DataBindingDirection.EntityToForm);

            // ここでリサイズを行う
            bool loadBu = Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk;
            // The panel height is adjusted before Visible is set below, and only when visibility
            // is about to change. Example: a visible department set in a non-AllKmk mode shrinks
            // the panel by its own height, and the set is then hidden.
            if (this.CodeSetBu.Visible && loadBu == false)
            {
                // 表示されていて管理部門モードではない
                this.PanelCondition.Height -= this.CodeSetBu.Height;
            }
            else if(this.CodeSetBu.Visible == false && loadBu)
            {
                // 非表示で管理部門モードである
                this.PanelCondition.Height += this.CodeSetBu.Height;
            }

            // Without a main subject, the department set simply follows the mode. With one, the
            // mode decides, and AllKmk also asks GetBuEnabled whether input is allowed.
            if (MainKmk == null)
            {
                this.CodeSetBu.Enabled = loadBu;
                this.CodeSetBu.Visible = loadBu;
            }
            else
            {
                switch (Controller.XComp.Comp.BuManageMode)
                {
                    // DoubleMode and NotManage both hide and disable the department set.
                    case BuManageMode.DoubleMode:
                    case BuManageMode.NotManage:      // ここには来ないけど
                        // 二重、使用しない設定の場合、部門は無視するので無効
                        this.CodeSetBu.Enabled = false;
                        this.CodeSetBu.Visible = false;
                        break;
                    case BuManageMode.AllKmk:
                        // 一重にもかかわらず、残高科目が部門を使用するしない設定でも入力可能部門を持っているときだけ残高科目は部門を入力させる
                        this.CodeSetBu.Enabled = JournalCommonTools.GetBuEnabled(MainKmk, Controller.XComp.Comp);
                        // Under AllKmk the set stays visible even when GetBuEnabled disables it.
                        this.CodeSetBu.Visible = true;
                        break;
                }
            }

            // 部門グループ再取得
            UpdateBuGroup();

            // MainKmk and MainHojo are refreshed only here, so the department logic above ran with
            // the values from before this call.
            MainKmk = this.CodeSettingKmk.SelectedKmk;
            MainHojo = this.CodeSettingKmk.SelectedHojo;

            // In search mode, a missing subject, or a subject with helpers and no helper chosen,
            // stops the search and moves focus to the first control. Otherwise the table and the
            // opening balance are reloaded.
            if (this.Controller.IsSearchModeOn)
            {
                // 起動後の初回は部門グループが無いので科目コード未入力状態でExec実行しているが、
                // 内容は科目と補助科目の残高を順に取得するだけなので、１回に絞れば問題は起こらない
                if (MainKmk == null || (MainKmk != null && MainKmk.HojoCount > 0 && MainHojo == null))
                {
                    // 科目コードが未入力なので検索を強制中止させる
                    this.Controller.EndSearch();
                    FocusFirst();
                }
                else
                {
                    // 科目変更で表示内容と前期繰越残高を再取得する
                    this.Table.RefreshCellValues();
                    SetHeadZanMoney();

                    // 行挿入中であれば挿入行の表示を更新する
                    if (this.Table.IsInsertingRow)
                    {
                        // A blank slip is filled from m_DisplayEntity through
                        // RetrieveFormItemValues and then shown on the row being inserted.
                        BEInputSlip inputSlip = new BEInputSlip();

                        // When the table holds focus, RetrieveFormItemValues also validates the
                        // input cell before it copies the values.
                        RetrieveFormItemValues(inputSlip);
                        SetViewData(this.Table.InsertRowIndex, inputSlip);
                    }
                }
            }

            // 文字数を計算して反映する
            int codeLength = 0, nameLength = 0;

            // codeLength becomes the larger of the subject and helper code lengths, and never less
            // than 0.
            codeLength = Math.Max(this.Controller.XComp.Comp.KmkCodeLength, codeLength);
            codeLength = Math.Max(this.Controller.XComp.Comp.HojoCodeLength, codeLength);
            nameLength = Math.Max(14, nameLength);	//「（帳簿のみ）」や税区分名称も入力する可能性があるため
            nameLength = Math.Max(14, nameLength);  // ※行追加が無くなったので部門グループ名称は無視してよい→行追加は無くなったけど、部門グループ等はデフォ信用不可だからフルスペックにして！！
            // The three Math.Max calls leave nameLength at 40, the largest of the constants.
            nameLength = Math.Max(40, nameLength);  // 暫定的に固定40文字

            // Under AllKmk the code length also takes the department set's LimitLength. Example:
            // subject length 6, helper length 4 and LimitLength 8 give codeLength 8, so each set
            // gets a code limit of 10 and a name limit of 42.
            if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
            {
                // 壁紙と同じ設定を使わないと取得した部門が入力出来ないことがあるので壁紙から取得する
                codeLength = Math.Max(this.CodeSetBu.LimitLength, codeLength);
                nameLength = Math.Max(40, nameLength);  // ※行追加が無くなったので部門グループ名称は無視してよい
                this.CodeSetBu.MaxCodeLength = codeLength + 2;
                this.CodeSetBu.MaxNameLength = nameLength + 2;
            }

            // 管理区分
            this.CodeSetMgr.MaxCodeLength = codeLength + 2;
            // Every limit adds a margin of 2. Outside AllKmk, the department set's limits keep
            // whatever values they had.
            this.CodeSetMgr.MaxNameLength = nameLength + 2;

            this.CodeSettingKmk.CodeTextLength = codeLength + 2;
            // The subject set receives the same code and name limits as the management set.
            this.CodeSettingKmk.NameTextLength = nameLength + 2;
        }

        /// <summary>
        /// ロック制御
        /// </summary>
        /// <remarks>
        /// 基本的にマスター毎の方針を決める仕組みを基底で作り、個別はフォーム側で実装
        /// 科目を入力させるフォームを開いた後に入力出来ない他機能によるロックを反映させる
        /// メソッドを用意しておくと便利かもしれない
        /// </remarks>
        protected override void UpdateKmkWindLock()
        {
            // Base lock handling always runs, even when the early return below skips the
            // management-division lock.
            base.UpdateKmkWindLock();

            // 起動初回は科目のバインドが行われていないので処理をしない
            if (Controller.IsAsyncLoading || this.CodeSettingKmk.BindingEntity == null) return;

            // 起動後にマスター類を更新する可能はトグルの切替が可能であるかもしれない
            // 今後に備えて、ログイン会社に合わせて管理区分のロックを更新するように定義
            this.CodeSettingKmk.WindLockMgrId = Controller.MgrId;
        }

        /// <summary>
        /// 他のフォームを開く前に必ず行われるデータのバックアップのうち、
        /// JournalClientBaseへ必要な「継続情報」の保持を行う
        /// </summary>
        public override void BackupLastFocus()
        {
            // The search for the focused control starts from this form's own control collection.
            Control focusControl = FindFocusedControl(base.Controls);

            if (focusControl is TormetoTable)
            {
                // For a negative InputRow, the row recorded is SelectedArea.Y instead of InputRow.
                // The cell name is saved in both branches.
                if (((TormetoTable)focusControl).InputRow < 0)
                {
                    //   入力行：-1（入力行挿入モードｍｄasを『最終行以降に挿入』） or -2(入力行挿入モードを『カーソル行の上に挿入』)
                    // フォーカス：入力セル部の最終行行頭（※最終行フォーカスを各セルレベル未満で正確に拾う為の判定）
                    FocusInfo = new FocusInfo { FocusedControl = focusControl, IsTable = true, TableRow = ((TormetoTable)focusControl).SelectedArea.Y, FocusCellName = ((TormetoTable)focusControl).InputName };
                }
                else
                {
                    FocusInfo = new FocusInfo { FocusedControl = focusControl, IsTable = true, TableRow = ((TormetoTable)focusControl).InputRow, FocusCellName = ((TormetoTable)focusControl).InputName };
                }
            }
            else
            {
                // For a control that is not a table, only the control is stored, and TableRow and
                // FocusCellName keep their defaults.
                FocusInfo = new FocusInfo { FocusedControl = focusControl, IsTable = false };
            }
        }

        /// <summary>
        /// 保持しているデータを使ってフォーカス設定のうち、
        /// JournalClientBaseへ必要な「継続情報」のフォーカス設定を行う
        /// </summary>
        public override void RestoreLastFocus()
        {
            // FocusFirst is the fallback whenever nothing was saved or the saved control can no
            // longer take focus or be selected.
            if (FocusInfo == null || FocusInfo.FocusedControl == null)
            {
                FocusFirst();
            }
            else if (FocusInfo.FocusedControl.CanFocus && FocusInfo.FocusedControl.CanSelect)
            {
                if (FocusInfo.IsTable)
                {
                    // With a saved cell name the exact cell is focused. Without one, only the
                    // input frame is moved to column 0 of the saved row.
                    if (!string.IsNullOrEmpty(FocusInfo.FocusCellName))
                    {
                        SetCellFocus(FocusInfo.TableRow, FocusInfo.FocusCellName);
                    }
                    else
                    {
                        Table.InputFrame = new System.Drawing.Point(0, FocusInfo.TableRow);
                    }
                }
                else
                {
                    // A saved control outside the table simply gets focus back.
                    FocusInfo.FocusedControl.Focus();
                }
            }
            else
            {
                FocusFirst();
            }
        }

        /// <summary>
        /// 表示形式変更後の表示行数
        /// ※起動時の一回で基準値を取得しておく。それを保証するのが本メソッドのオーバーライド
        /// </summary>
        protected override void OnDisplaySlipStyleChanged()
        {
            // Base handling runs before the table is rebuilt.
            base.OnDisplaySlipStyleChanged();

            // Table.LastRowInsertModeを保存して初期化させずにInitializeTableを呼ぶ
            // A220の「単行表示」サイズでのInitializeTableでLastRowInsertMode=falseになるので、後から戻す
            bool lastInsertMode = this.Table.LastRowInsertMode;
            InitializeTable(false);
            this.Table.LastRowInsertMode = lastInsertMode;
        }

        /// <summary>
        /// 表示書式変更を実行し、編集中の伝票があったら登録して表示形式を切替える
        /// </summary>
        /// <param name="displaySlipStyle"></param>
        protected override void OnDisplayMenuItemSlipStyleClick(DisplaySlipStyle displaySlipStyle)
        {
            // 現在の表示モードと同じ物をクリックした場合は処理無し
            if (this.Controller.DisplaySlipStyle == displaySlipStyle) return;

            // allowChange starts true, so when nothing has been edited or changed the switch goes
            // ahead without asking.
            bool allowChange = true;

            // 編集中の場合はメッセージを表示
            if (Controller.IsEditing && Controller.CheckInputChanged())
            {
                // Yes saves and then switches, No drops the edits and switches, and Cancel keeps
                // the current style.
                DialogResult dlgResult = TormetoMessageBox.Show(
                    this, "編集中の内容は未登録です。登録してもよろしいですか？",
                    ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    // m_RegistCause is RegistFunc only while Save runs, and it is reset to UnKuown
                    // after any answer.
                    m_RegistCause = RegistCause.RegistFunc;

                    //validatingが無いのでundoしない→validatingが無いんならcommitInsertRow()が不要？→commitInsertRowする必要あった
                    allowChange = Save();
                    // Only a successful Save lets the switch go ahead. A failed Save leaves
                    // allowChange false and skips the commit or unlock.
                    if (allowChange)
                    {
                        // ここでロック解除
                        if (Table.IsInsertingRow)
                        {
                            Table.CommitInsertRow();
                        }
                        else
                        {
                            // 伝票閲覧の場合は常にこの分岐を通る
                            Controller.Unlock();
                        }

                        // The line totals are updated from the slip at the table's current
                        // InputRow after the save.
                        UpdateLineTotalMoney(UpdateLineTotalMoneyType.Register, Controller.InputSlipList[Table.InputRow]);
                    }
                }
                else if (dlgResult == DialogResult.No)
                {
                    allowChange = true;
                }
                else if (dlgResult == DialogResult.Cancel)
                {
                    allowChange = false;
                }
                m_RegistCause = RegistCause.UnKuown;
            }

            if (allowChange)
            {
                // ここに到達する前の処理で末端の「入力セル部」は強制的にundoが入っている
                // ※遡るとここに到達する前の表示形式切替でのvalidating作用より以前の処理の作用が適用されていないのでそうなる
                Controller.IsEditing = false;
                // Editing flags are cleared, and the new style is stored in the controller and in
                // the profile, before the table is rebuilt.
                Controller.EndChanged();

                Controller.DisplaySlipStyle = displaySlipStyle;
                ClCommonProfile.SetDisplayRowCountType(this, Controller.DisplaySlipStyle);

                // 継続情報のバックアップとフォーカス情報の保持
                BackupLastFocus();
                // Focus is saved and then removed before OnDisplaySlipStyleChanged rebuilds the
                // table. The saved FocusInfo is what later puts the cursor back.
                FocusOut();

                // 1. 表示書式変更後の表示行数は基準値に切り替えられるが、基準値の時は４行表示されるので画面スクロール値は４行以内になっていなくてはならない
                OnDisplaySlipStyleChanged();

                // 表形式の時、挿入行があると表内部でリフレッシュされてフォーカス取得時にInputNameが脱落しているが、
                // バックアップしてある内容から情報取得して対応してある
                if (FocusInfo.IsTable)
                {
                    // バックアップの時はテーブル内行番号で設定している為、テーブルで行番号。単位は行
                    Table.InputFrame = new System.Drawing.Point(0, FocusInfo.TableRow);
                    // The row saved by BackupLastFocus is used both for the input frame and for
                    // the controller's selected journal.
                    Controller.ChangeSelectedJounral(false, FocusInfo.TableRow);
                }
                else
                {
                    // 何かしらのエラーが原因でフォーカス設定が失敗する場合の為の冗長対応
                    RestoreLastFocus();
                }
            }
            else
            {
                // 連動処理を防止する
                Controller.DisplaySlipStyle = Controller.DisplaySlipStyle;
            }
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// 税区分参照ダイアログの全件表示のチェック状態が切り替わった時に、
        /// 表示する税区分を絞り込んで一覧を更新する
        /// </summary>
        protected override void OnTaxClassRefDlgShowAllTaxClassCheckedChanged(bool isChecked)
        {
            // The list is emptied first, so each call rebuilds it from TaxClassList.
            this.RefDialogTax.Items.Clear();
            if (isChecked)
            {
                // 当該税区分を伝票の税区分として使用可能かによらず全件表示
                this.RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, Controller.XComp.Comp));
            }
            else
            {
                // 借方側なのか貸方側なのかを判別し選択されていた方の税区分をBEから取得
                BETaxClass taxClass = null;
                // The cell being edited decides the side: MainTaxClassCode uses the main tax
                // class, and any other cell uses the match one.
                if (this.Table.InputName == "MainTaxClassCode")
                    taxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
                else
                    taxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);

                // 当該税区分のみ伝票の税区分として使用可能なる
                if (taxClass != null)
                {
                    // A known tax class filters the list by that class's code. A null class falls
                    // back to the same full filtered list as the checked case.
                    this.RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, taxClass.Code, Controller.XComp.Comp));
                }
                else
                {
                    // 当該税区分を伝票の税区分として使用可能かによらず全件表示
                    this.RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, Controller.XComp.Comp));
                }
            }

            // The dialog is refreshed only after Items has been rebuilt.
            base.RefDialogTax.UpdateListEntities();
        }

        #endregion
    }
}
