/*
 * Builds and checks the search conditions of a report condition dialog, and handles its lookup
 * buttons. CreateSearchConditionItems fills SearchItemList and the two user combo boxes. The two
 * switch methods convert between KomokuID and KomokuID_Cond, and GetSearchItemList finds an item
 * by its KomokuID_Cond. The range and individual lookup handlers open a PelrinixRefController
 * dialog and write the chosen code back into the sending control, or set e.Cancel when nothing is
 * chosen. CheckErr runs in a set order: it completes the date and code ranges, checks the
 * individual code boxes for the selected title, checks the column count and then defers to the
 * base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    /// <summary>
    /// 請求書・納品書発行(印刷)</summary>
    /// <remarks>
    /// 請求書・納品書発行(印刷)出力条件入力クラス
    /// </remarks>
    internal partial class ConditionDialog : PelrinixReportConditionDialogBase
    {
        # region SearchConditionItem作成
        /// <summary>
        /// 検索品目を作成します
        /// </summary>
        private void CreateSearchConditionItems()
        {
            // SearchItemList作成
            SearchItemList = new List<SearchConditionItem>() {
                new SearchItemNone(),
                new SearchItemTokui(ReportController.SysInfo.TokuisakiKeta, ReportController.KomokuItemImeMode.TokuisakiCode),
                new SearchItemSyubumon(ReportController.SysInfo.BumonKeta, ReportController.KomokuItemImeMode.BumonCode),
                new SearchItemSyuTantosya(ReportController.SysInfo.TantosyaKeta, ReportController.KomokuItemImeMode.TantousyaCode),
                new SearchItemTKbn(KomokuID_Cond.Kubun1, ReportController.SysInfo.TokuisakiKubun1Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.Kubun2, ReportController.SysInfo.TokuisakiKubun2Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.Kubun3, ReportController.SysInfo.TokuisakiKubun3Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.Kubun4, ReportController.SysInfo.TokuisakiKubun4Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode),
                new SearchItemTKbn(KomokuID_Cond.Kubun5, ReportController.SysInfo.TokuisakiKubun5Mei, ReportController.SysInfo.TokuisakiKubunKeta, ReportController.KomokuItemImeMode.TokuisakiKubunCode),
            };

            //専用チューニング　Ｓｔａｒｔ
            LabeledComboBoxUserUri.Items.Clear();
            // Items is cleared first, so calling this again does not add duplicate entries. Index
            // 0 is the no-filter entry and the users follow it in UserList order, so the user at
            // UserList position k ends up at combo index k + 1. For example, the first user is at
            // index 1.
            LabeledComboBoxUserUri.Items.Add("※指定なし");
            this.ReportController.UserList.ForEach((beUser) =>
            {
                // Each user is shown by its NameCache text, in the order the ForEach visits
                // UserList.
                LabeledComboBoxUserUri.Items.Add(beUser.NameCache);
            });

            // The Juc combo is filled the same way from the same UserList, so a given user has the
            // same index in both combo boxes.
            LabeledComboBoxUserJuc.Items.Clear();
            LabeledComboBoxUserJuc.Items.Add("※指定なし");
            this.ReportController.UserList.ForEach((beUser) =>
            {
                LabeledComboBoxUserJuc.Items.Add(beUser.NameCache);
            });
            //専用チューニング　ＥＮＤ

        }

        /// <summary>
        /// KomokuIDをKomokuID_Cond変換
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private KomokuID_Cond KomokuIdToKomokuID_Cond(KomokuID id)
        {
            // Maps the nine listed KomokuID values onto their KomokuID_Cond counterparts, and is
            // the inverse of SearchConditionItemToKomokuID for those nine. Any other value, such
            // as KomokuID.ChokusoKobetsu, falls to the default and becomes KomokuID_Cond.None.
            switch (id)
            {
                case KomokuID.None:
                    return KomokuID_Cond.None;
                case KomokuID.Tokuisaki:
                    return KomokuID_Cond.Tokuisaki;
                case KomokuID.Tantosya:
                    return KomokuID_Cond.Syu_Tantosya;
                case KomokuID.Bumon:
                    return KomokuID_Cond.Syu_Bumon;
                case KomokuID.TK_Kubun1:
                    return KomokuID_Cond.Kubun1;
                case KomokuID.TK_Kubun2:
                    return KomokuID_Cond.Kubun2;
                case KomokuID.TK_Kubun3:
                    return KomokuID_Cond.Kubun3;
                case KomokuID.TK_Kubun4:
                    return KomokuID_Cond.Kubun4;
                case KomokuID.TK_Kubun5:
                    return KomokuID_Cond.Kubun5;
                default:
                    return KomokuID_Cond.None;
            }
        }

        /// <summary>
        /// SearchConditionItemをKomokuIDに変換
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private KomokuID SearchConditionItemToKomokuID(SearchConditionItem item)
        {
            // Only the item's KomokuID_Cond is read. A round trip keeps the value: Kubun3 becomes
            // TK_Kubun3 here, and KomokuIdToKomokuID_Cond turns it back into Kubun3. Values not
            // listed become KomokuID.None.
            switch (item.KomokuID_Cond)
            {
                case KomokuID_Cond.None:
                    return KomokuID.None;
                case KomokuID_Cond.Tokuisaki:
                    return KomokuID.Tokuisaki;
                case KomokuID_Cond.Syu_Tantosya:
                    return KomokuID.Tantosya;
                case KomokuID_Cond.Syu_Bumon:
                    return KomokuID.Bumon;
                case KomokuID_Cond.Kubun1:
                    return KomokuID.TK_Kubun1;
                case KomokuID_Cond.Kubun2:
                    return KomokuID.TK_Kubun2;
                case KomokuID_Cond.Kubun3:
                    return KomokuID.TK_Kubun3;
                case KomokuID_Cond.Kubun4:
                    return KomokuID.TK_Kubun4;
                case KomokuID_Cond.Kubun5:
                    return KomokuID.TK_Kubun5;
                default:
                    return KomokuID.None;
            }
        }

        /// <summary>
        /// 検索品目を取得する
        /// </summary>
        /// <param  name="ID"></param>
        /// <returns></returns>
        private SearchConditionItem GetSearchItemList(KomokuID_Cond ID)
        {
            // List.Find returns the first item whose KomokuID_Cond equals ID. SearchItemList must
            // already have been filled by CreateSearchConditionItems.
            SearchConditionItem item = SearchItemList.Find(target =>
            {
                return target.KomokuID_Cond == ID;
            });
            // The method never returns null. An ID that has no item yields a new SearchItemNone
            // instance, not the one already held in SearchItemList.
            if (item == null)    // 見つからない
            {
                item = new SearchItemNone();
            }
            return item;


        }

        # endregion

        /// <summary>
        /// タイトル選択時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledListBoxOutputCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the dialog's own output-condition list box to the shared title-switch logic
            // below.
            SelectedIndexChangedTitlesLabeledListBox(this.LabeledListBoxOutputCondition);
        }


        /// <summary>
        /// 編集画面-タイトル選択時の処理
        /// </summary>
        /// <param name="labeledfListBoxTitles"></param>
        protected override void SelectedIndexChangedTitlesLabeledListBox(TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox labeledfListBoxTitles)
        {
            // 同じか、未選択なら戻る
            if (labeledfListBoxTitles.SelectedIndex == ReportController.TitleNo
                || labeledfListBoxTitles.SelectedIndex == -1)
            {
                // Nothing changes when the same title is selected again or nothing is selected
                // (-1). Past this guard, the current form values are saved while
                // ReportController.TitleNo still holds the old title. Only then are the new index
                // stored in ConditionCollection[0] and TitleNo, and the form reloaded for the new
                // title. Last, m_IsOkButtonClicked is reset so the OK state does not carry over to
                // the new title.
                return;
            }
            // 現在のパラメータを保存
            RetrieveFormItemValues();
            // 選択しているタイトル番号を保存
            this.ReportController.ConditionCollection[0].SelectedIndex = (short)labeledfListBoxTitles.SelectedIndex;

            // 選択タイトルデータ反映画面パラメータに反映させる
            this.ReportController.TitleNo = (short)this.ReportController.ConditionCollection[0].SelectedIndex;

            // 画面パラメータを選択しているタイトルに反映する。
            InitializeFormItemValues();

            // ＯＫボタンを押されていない状態にする
            m_IsOkButtonClicked = false;


        }

        /// <summary>
        /// コントロールの値がエラーかどうかをチェックする
        /// </summary>
        /// <returns>エラー有無</returns>
        protected override bool CheckErr()
        {
            // Each of the four date ranges gets CompleteCurrent and then Exchange before any check
            // reads its values. The order is Uri input, Juc input, Juc, then Uri.
            this.RangeDateInputDateUri.CompleteCurrent();
            this.RangeDateInputDateUri.Exchange();

            this.RangeDateInputDateJuc.CompleteCurrent();
            this.RangeDateInputDateJuc.Exchange();

            this.RangeDateJuc.CompleteCurrent();
            this.RangeDateJuc.Exchange();

            this.RangeDateUri.CompleteCurrent();
            this.RangeDateUri.Exchange();

            #region 部門検索コントロールEnterイベントからRangeCodeSetから出てしまうとエラーになるため


            //専用　Start

            ((TormetoRangeCodeSet)this.RangeCodeSetJuchuTantoBumon).CompleteCurrent();

            ((TormetoRangeCodeSet)this.RangeCodeSetUriageTantoBumon).CompleteCurrent();

            //専用　End

            # endregion

            if (ReportController.ConditionCollection[0].SelectedIndex == 2)
            {
                // This block runs only when title index 2 is selected in ConditionCollection[0].
                // It gathers the twelve individual code boxes in screen order so one loop can
                // check them all.
                List<TormetoCodeSet> codeSetKobetsus = new List<TormetoCodeSet>();
                codeSetKobetsus.Add(this.CodeSetKobetsu1);
                codeSetKobetsus.Add(this.CodeSetKobetsu2);
                codeSetKobetsus.Add(this.CodeSetKobetsu3);
                codeSetKobetsus.Add(this.CodeSetKobetsu4);
                codeSetKobetsus.Add(this.CodeSetKobetsu5);
                codeSetKobetsus.Add(this.CodeSetKobetsu6);
                codeSetKobetsus.Add(this.CodeSetKobetsu7);
                codeSetKobetsus.Add(this.CodeSetKobetsu8);
                codeSetKobetsus.Add(this.CodeSetKobetsu9);
                codeSetKobetsus.Add(this.CodeSetKobetsu10);
                codeSetKobetsus.Add(this.CodeSetKobetsu11);
                codeSetKobetsus.Add(this.CodeSetKobetsu12);

                // Empty boxes are skipped, so gaps between filled boxes are allowed.
                for (int i = 0; i < codeSetKobetsus.Count; i++)
                {
                    if (!PelrinixStringTool.IsNullOrEmpty(codeSetKobetsus[i].CodeText))
                    {
                        // Each filled box is compared only with the boxes before it. The first
                        // copy passes and the later one is flagged. For example, if boxes 2 and 5
                        // hold the same code, the message appears and focus moves to box 5. An
                        // empty earlier box can never equal a filled one.
                        for (int j = 0; j < i; j++)
                        {
                            if (codeSetKobetsus[j].CodeText == codeSetKobetsus[i].CodeText)
                            {
                                TormetoMessageBox.ShowExclamation(this, "得意先コードが重複しています。", ReportController.MainForm.Text);
                                codeSetKobetsus[i].Focus();
                                return false;
                            }
                        }

                        // The code is looked up with GetTms. A null or empty Target means the code
                        // is not registered, and the dialog focuses that box and stops.
                        var tms = ReportController.GetTms(codeSetKobetsus[i].CodeText);
                        if (tms.Target == null || tms.Target.Count == 0)
                        {
                            TormetoMessageBox.ShowExclamation(this, "得意先コードが未登録です。", ReportController.MainForm.Text);
                            codeSetKobetsus[i].Focus();
                            return false;
                        }
                        // Only the first entry of Target is checked. If its BumonLockType is
                        // InvisibleBumon, the code is rejected.
                        if (tms.Target[0].BumonLockType == BumonLockType.InvisibleBumon)
                        {
                            TormetoMessageBox.ShowExclamation(
                                this,
                                string.Format("この{0}は参照権限のない部門が設定されています。", "得意先"),
                                ReportController.MainForm.Text);
                            codeSetKobetsus[i].Focus();
                            return false;

                        }
                    }
                }
            }
            // This is a separate check for title index 3. Both blocks read the same SelectedIndex,
            // so at most one of them runs.
            if (ReportController.ConditionCollection[0].SelectedIndex == 3)
            {
                // 直送先範囲チェック
                List<TormetoCodeSet> codeSetKobetsus = new List<TormetoCodeSet>();
                // These are the twelve Chokuso boxes, gathered in screen order for the same
                // duplicate and registration checks.
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu1);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu2);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu3);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu4);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu5);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu6);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu7);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu8);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu9);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu10);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu11);
                codeSetKobetsus.Add(this.CodeSetChokusoKobetsu12);

                for (int i = 0; i < codeSetKobetsus.Count; i++)
                {
                    if (!PelrinixStringTool.IsNullOrEmpty(codeSetKobetsus[i].CodeText))
                    {
                        // Same duplicate rule as above: a code repeated in a later box is flagged
                        // at that later box.
                        for (int j = 0; j < i; j++)
                        {
                            if (codeSetKobetsus[j].CodeText == codeSetKobetsus[i].CodeText)
                            {
                                TormetoMessageBox.ShowExclamation(this, "直送先コードが重複しています。", ReportController.MainForm.Text);
                                codeSetKobetsus[i].Focus();
                                return false;
                            }
                        }

                        // Codes are looked up with GetYms. This path checks only that the code is
                        // registered; there is no BumonLockType check.
                        var yms = ReportController.GetYms(codeSetKobetsus[i].CodeText);
                        if (yms.Target == null || yms.Target.Count == 0)
                        {
                            TormetoMessageBox.ShowExclamation(this, "直送先コードが未登録です。", ReportController.MainForm.Text);
                            codeSetKobetsus[i].Focus();
                            return false;
                        }
                    }
                }

            }

            // 列数のチェック

            bool isBoth = (this.MultiRadioButtonSealType.SelectedIndex == 0);
            // With SealType index 0 the column check is skipped. With any other seal type the
            // column count must be below 3: a value of 2 passes, 3 fails.
            bool isCheckOk = isBoth || (int.Parse(this.NumberBoxColumn.Text) < 3);

            // On failure the message is shown, focus moves to the column box, and CheckErr returns
            // false without running base.CheckErr.
            if (isCheckOk == false)
            {
                TormetoMessageBox.ShowExclamation(this, "入力値が正しくありません。", ReportController.MainForm.Text);
                this.NumberBoxColumn.Focus();

                return false;
            }



            // base.CheckErr is reached only after every local check has passed, since each failure
            // returns false earlier.
            return base.CheckErr();
        }

        /// <summary>
        /// ステータスバーにメッセージを表示します
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベント情報</param>
        protected override void SetStatusMessage(object sender, EventArgs e)
        {
            // Adds no behaviour of its own and forwards sender and e to the base implementation.
            base.SetStatusMessage(sender, e);
        }


        #region 範囲コードセット関連イベント定義

        /// <summary>
        /// 得意先参照ボタン押下時の検索処理です。
        /// </summary>
        /// <param name="owner">親になるWin32Window</param>
        /// <param name="pelrinixRefDialog">検索処理用のコントローラ</param>
        /// <param name="e">入力キーイベント情報</param>
        /// <returns>検索結果</returns>
        private PelrinixRefResult<BESakuinTms> OnCodeSetClickReferButtonTokui(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Opens the Tms lookup with fixed arguments: Tokuisaki, 0, OnOffType.Off and
            // BumonRiyu. The dialog status is copied into e.DialogResult so the caller's event
            // args also record the outcome.
            PelrinixRefResult<BESakuinTms> pelrinixRefResult = new PelrinixRefResult<BESakuinTms>();
            pelrinixRefResult = pelrinixRefDialog.ShowTms(owner, e.ReferButton, SakuinMasterTypeTms.Tokuisaki, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.BumonRiyu);
            e.DialogResult = pelrinixRefResult.DialogStatus;
            return pelrinixRefResult;
        }

        /// <summary>
        /// 直送先参照ボタン押下時の検索処理です。
        /// </summary>
        /// <param name="owner">親になるWin32Window</param>
        /// <param name="pelrinixRefDialog">検索処理用のコントローラ</param>
        /// <param name="e">入力キーイベント情報</param>
        /// <returns>検索結果</returns>
        private PelrinixRefResult<BESakuinYms> OnCodeSetClickReferButtonChokuso(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BESakuinYms> pelrinixRefResult = new PelrinixRefResult<BESakuinYms>();
            // Opens the Yms lookup with OnOffType.Off and an empty string, starting from
            // e.InitializeCode. The status is copied into e.DialogResult as in the Tokui helper.
            pelrinixRefResult = pelrinixRefDialog.ShowYms(owner, e.ReferButton, OnOffType.Off, string.Empty, e.InitializeCode);
            e.DialogResult = pelrinixRefResult.DialogStatus;
            return pelrinixRefResult;
        }

        /// <summary>
        /// 主管部門参照ボタン押下時の検索処理です。
        /// </summary>
        /// <param name="owner">親になるWin32Window</param>
        /// <param name="pelrinixRefDialog">検索処理用のコントローラ</param>
        /// <param name="e">入力キーイベント情報</param>
        /// <returns>検索結果</returns>
        private PelrinixRefResult<BEEMSB> OnCodeSetClickReferButtonBumon(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BEEMSB> pelrinixRefResult = new PelrinixRefResult<BEEMSB>();
            // BaseMultiOutputRange is passed as the dialog owner. e.DialogResult is not set here,
            // so callers read DialogStatus from the returned result.
            pelrinixRefResult = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonRiyu);
            return pelrinixRefResult;
        }

        /// <summary>
        /// 主管担当者参照ボタン押下時の検索処理です。
        /// </summary>
        /// <param name="owner">親になるWin32Window</param>
        /// <param name="pelrinixRefDialog">検索処理用のコントローラ</param>
        /// <param name="e">入力キーイベント情報</param>
        /// <returns>検索結果</returns>
        private PelrinixRefResult<BEEMST> OnCodeSetClickReferButtonTanto(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            PelrinixRefResult<BEEMST> pelrinixRefResult = new PelrinixRefResult<BEEMST>();
            // Same pattern as the Bumon helper: BaseMultiOutputRange is the owner, and callers
            // read DialogStatus from the result.
            pelrinixRefResult = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode, BumonOutputType.BumonRiyu);
            return pelrinixRefResult;
        }

        /// <summary>
        /// 区分参照ボタン押下時の検索処理です。
        /// </summary>
        /// <param name="owner">親になるWin32Window</param>
        /// <param name="pelrinixRefDialog">検索処理用のコントローラ</param>
        /// <param name="e">入力キーイベント情報</param>
        /// <param name="selectEms">参照する区分</param>
        /// <returns>検索結果</returns>
        private PelrinixRefResult<BEEMS> OnCodeSetClickReferButtonKubun(IWin32Window owner, PelrinixRefController pelrinixRefDialog, RefDataEventArgs e, EmsId selectEms)
        {
            PelrinixRefResult<BEEMS> pelrinixRefResult = new PelrinixRefResult<BEEMS>();
            // selectEms chooses which Kubun master is shown, so this one helper serves all five
            // Kubun items.
            pelrinixRefResult = pelrinixRefDialog.ShowEms(this.BaseMultiOutputRange, e.ReferButton, selectEms, e.InitializeCode);
            return pelrinixRefResult;
        }

        /// <summary>
        /// 検索条件参照ボタン押下時の検索処理を行います。引数に渡した検索品目により個別条件のセットを行います。
        /// </summary>
        /// <param name="owner">親になるWin32Window</param>
        /// <param name="refButton">呼び出し元ボタン</param>
        /// <param name="condition">検索条件に入力されている値</param>
        /// <param name="initializeCode">初期検索値となるコード</param>
        /// <returns>検索コード</returns>
        private string GetSearchConditionCollectionText(IWin32Window owner, Control refButton, PelrinixSearchCondition condition, string initializeCode)
        {
            // The item selected in the condition's combo box decides which lookup dialog opens.
            SearchConditionItem item = (SearchConditionItem)condition.LabeledComboSelectedItem;

            // A new PelrinixRefController is built on each call from the controller's SysInfo and
            // ClientInfo.
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);

            RefDataEventArgs eventArgs;
            string CodeText = string.Empty;

            // Each case builds RefDataEventArgs with the matching KomokuID and takes a different
            // code field from the result's Target. For example, Kubun2 shows EmsId.Kubun2 and
            // returns ems_kbn. None, or any value without a case, leaves CodeText empty.
            switch (item.KomokuID_Cond)
            {
                case KomokuID_Cond.Tokuisaki:
                    eventArgs = new RefDataEventArgs(KomokuID.Tokuisaki, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BESakuinTms> resultTms = OnCodeSetClickReferButtonTokui(this.SearchConditionCollection, pelrinixRefDialog, eventArgs);
                    // A null result or a Cancel status leaves CodeText empty. The same test is
                    // repeated in every case below.
                    if (resultTms != null && resultTms.DialogStatus != DialogResult.Cancel)
                    {

                        CodeText = resultTms.Target.TokuisakiCode;

                    }

                    break;
                case KomokuID_Cond.Syu_Bumon:
                    eventArgs = new RefDataEventArgs(KomokuID.Bumon, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BEEMSB> resultBmon = OnCodeSetClickReferButtonBumon(this.SearchConditionCollection, pelrinixRefDialog, eventArgs);
                    if (resultBmon != null && resultBmon.DialogStatus != DialogResult.Cancel)
                    {
                        CodeText = resultBmon.Target.emsb_kbn;
                    }
                    break;
                case KomokuID_Cond.Syu_Tantosya:
                    eventArgs = new RefDataEventArgs(KomokuID.Tantosya, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BEEMST> resultTantou = OnCodeSetClickReferButtonTanto(this.SearchConditionCollection, pelrinixRefDialog, eventArgs);
                    if (resultTantou != null && resultTantou.DialogStatus != DialogResult.Cancel)
                    {
                        CodeText = resultTantou.Target.emst_kbn;
                    }
                    break;
                case KomokuID_Cond.Kubun1:
                    eventArgs = new RefDataEventArgs(KomokuID.TK_Kubun1, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BEEMS> resultKubun1 = OnCodeSetClickReferButtonKubun(this.SearchConditionCollection, pelrinixRefDialog, eventArgs, EmsId.Kubun1);
                    if (resultKubun1 != null && resultKubun1.DialogStatus != DialogResult.Cancel)
                    {
                        CodeText = resultKubun1.Target.ems_kbn;
                    }
                    break;
                case KomokuID_Cond.Kubun2:
                    eventArgs = new RefDataEventArgs(KomokuID.TK_Kubun2, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BEEMS> resultKubun2 = OnCodeSetClickReferButtonKubun(this.SearchConditionCollection, pelrinixRefDialog, eventArgs, EmsId.Kubun2);
                    if (resultKubun2 != null && resultKubun2.DialogStatus != DialogResult.Cancel)
                    {
                        CodeText = resultKubun2.Target.ems_kbn;
                    }
                    break;
                case KomokuID_Cond.Kubun3:
                    eventArgs = new RefDataEventArgs(KomokuID.TK_Kubun3, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BEEMS> resultKubun3 = OnCodeSetClickReferButtonKubun(this.SearchConditionCollection, pelrinixRefDialog, eventArgs, EmsId.Kubun3);
                    if (resultKubun3 != null && resultKubun3.DialogStatus != DialogResult.Cancel)
                    {
                        CodeText = resultKubun3.Target.ems_kbn;
                    }
                    break;
                case KomokuID_Cond.Kubun4:
                    eventArgs = new RefDataEventArgs(KomokuID.TK_Kubun4, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BEEMS> resultKubun4 = OnCodeSetClickReferButtonKubun(this.SearchConditionCollection, pelrinixRefDialog, eventArgs, EmsId.Kubun4);
                    if (resultKubun4 != null && resultKubun4.DialogStatus != DialogResult.Cancel)
                    {
                        CodeText = resultKubun4.Target.ems_kbn;
                    }
                    break;

                case KomokuID_Cond.Kubun5:
                    eventArgs = new RefDataEventArgs(KomokuID.TK_Kubun5, RefDataEventArgs.ClickControlType.ReferButton, refButton, DialogResult.None, initializeCode);
                    PelrinixRefResult<BEEMS> resultKubun5 = OnCodeSetClickReferButtonKubun(this.SearchConditionCollection, pelrinixRefDialog, eventArgs, EmsId.Kubun5);
                    if (resultKubun5 != null && resultKubun5.DialogStatus != DialogResult.Cancel)
                    {
                        CodeText = resultKubun5.Target.ems_kbn;
                    }
                    break;
            }


            // An empty string means no code was chosen. The range handlers below treat that as a
            // cancel.
            return CodeText;


        }

        /// <summary>
        /// 検索条件範囲チェック（開始）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchConditionCollection_RangeCodeSetClickFromReferButton2(object sender, CancelEventArgs e)
        {
            PelrinixSearchCondition condition = (PelrinixSearchCondition)sender;
            string CodeText = string.Empty;

            // The current From code is passed as the initial search value, so the dialog opens at
            // what the user has already typed.
            CodeText = GetSearchConditionCollectionText(sender as IWin32Window, condition.RangeCodeFromReferButton, condition, condition.RangeCodeFromCodeText);
            if (!PelrinixStringTool.IsNullOrEmpty(CodeText))
            {
                condition.RangeCodeFromCodeText = CodeText;
            }
            else
            {
                // Cancelling, or an item with no lookup, sets e.Cancel, and the From text keeps
                // its old value.
                e.Cancel = true;
            }

        }

        /// <summary>
        /// 検索条件範囲チェック（終了）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchConditionCollection_RangeCodeSetClickToReferButton2(object sender, CancelEventArgs e)
        {
            PelrinixSearchCondition condition = (PelrinixSearchCondition)sender;
            string CodeText = string.Empty;
            // Mirrors the From handler for the To side, using the current To code as the initial
            // value.
            CodeText = GetSearchConditionCollectionText(sender as IWin32Window, condition.RangeCodeToReferButton, condition, condition.RangeCodeToCodeText);
            if (PelrinixStringTool.IsNullOrEmpty(CodeText))
            {
                // An empty result cancels the event and the To text is left unchanged.
                e.Cancel = true;

            }
            else
            {
                condition.RangeCodeToCodeText = CodeText;
            }
        }


        #endregion

        #region 個別指定検索コントローラ
        /// <summary>
        /// 得意先コード参照ボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetKobetsu_ClickReferButton2(object sender, CancelEventArgs e)
        {
            TormetoCodeSet codeSet = (TormetoCodeSet)sender;

            // An empty initial code is passed, so the lookup opens without a preset code whatever
            // the box already holds.
            RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.Tokuisaki, RefDataEventArgs.ClickControlType.ReferButton, codeSet.ReferButton, DialogResult.None, string.Empty);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);

            PelrinixRefResult<BESakuinTms> pelrinixRefResult = OnCodeSetClickReferButtonTokui(sender as IWin32Window, pelrinixRefDialog, refDataEventArgs);
            if (pelrinixRefResult != null && pelrinixRefResult.DialogStatus != DialogResult.Cancel)
            {
                codeSet.CodeText = pelrinixRefResult.Target.TokuisakiCode;
            }
            else
            {
                // When the lookup returns null or Cancel, e.Cancel is set and the box text is not
                // changed.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 直送先コード参照ボタン押下時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RangeCodeSetChokusoKobetsu_ClickReferButton2(object sender, CancelEventArgs e)
        {
            TormetoCodeSet codeSet = (TormetoCodeSet)sender;

            // Uses KomokuID.ChokusoKobetsu with an empty initial code. On success the chosen
            // ChokusosakiCode is written into the sending box.
            RefDataEventArgs refDataEventArgs = new RefDataEventArgs(KomokuID.ChokusoKobetsu, RefDataEventArgs.ClickControlType.ReferButton, codeSet.ReferButton, DialogResult.None, string.Empty);
            PelrinixRefController pelrinixRefDialog = new PelrinixRefController(ReportController.SysInfo, ReportController.ClientInfo);

            PelrinixRefResult<BESakuinYms> pelrinixRefResult = OnCodeSetClickReferButtonChokuso(sender as IWin32Window, pelrinixRefDialog, refDataEventArgs);
            if (pelrinixRefResult != null && pelrinixRefResult.DialogStatus != DialogResult.Cancel)
            {
                codeSet.CodeText = pelrinixRefResult.Target.ChokusosakiCode;
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        //専用チューニング　Ｓｔａｒｔ　戻りタイミング
        private void LabeledComboBoxTargetDenUri_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index 2 disables the checkbox, and the label of order item 0 follows both
            // controls. For example, index 0 with the box checked shows the Chokuso order label.
            // Index 2 shows the Tokui order label even if the disabled box is still checked.
            TormetoLabeledComboBox labeledComboTargetDen = (TormetoLabeledComboBox)sender;
            this.CheckBoxSendChokusosakiUri.Enabled = (labeledComboTargetDen.SelectedIndex != 2);  //直送が選ばれていたら入力不可(前月分は直送先ごとにしか印刷できない)
            this.LabeledComboBoxOrderUri.Items[0] = ((CheckBoxSendChokusosakiUri.Checked) && (labeledComboTargetDen.SelectedIndex != 2)) ? "直送先コード順" : "得意先コード順";  //直送先一括印刷が選択されていたら表示を直送先に切替える
       }

        private void LabeledComboBoxTargetDenJuc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the Uri handler for the Juc controls: CheckBoxSendChokusosakiJuc and
            // LabeledComboBoxOrderJuc.
            TormetoLabeledComboBox labeledComboTargetDen = (TormetoLabeledComboBox)sender;
            this.CheckBoxSendChokusosakiJuc.Enabled = (labeledComboTargetDen.SelectedIndex != 2);  //直送が選ばれていたら入力不可(前月分は直送先ごとにしか印刷できない)
            this.LabeledComboBoxOrderJuc.Items[0] = ((CheckBoxSendChokusosakiJuc.Checked) && (labeledComboTargetDen.SelectedIndex != 2)) ? "直送先コード順" : "得意先コード順";  //直送先一括印刷が選択されていたら表示を直送先に切替える
        }
        //専用チューニング　ＥＮＤ

    }
}
