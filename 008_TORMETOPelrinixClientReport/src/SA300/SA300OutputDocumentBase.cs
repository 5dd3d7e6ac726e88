/*
 * Drives SA300 output for print (Reporter) and Excel one SA300OutputEntity at a time, taking the
 * first BESA300Condition in context.Header as the settings. SetRowType clears each record's
 * AnyRowTypes and sets RowType by DataKubun; Key2 rows also collect SyohinMei2 and Kikaku extra
 * rows. OnBeforeRecordOutput and OnAfterRecordOutput use these types to insert rule lines, extra
 * rows and blank rows around Key2 and KikanTotal rows. NeedToNextPage breaks after a KikanTotal
 * row when SokoCode or Key1Code changes. OnBeginPage writes bookmarks on SokoCode and BookMarkCode
 * breaks, remembered across pages in two fields, and the OnBeginItem and SetExcelKey overrides
 * format items and Excel captions.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA300
{
    /// <summary>
    /// 製品受払帳出力ドキュメント基底クラス。
    /// 出力時に固定で処理しなければならない共通項目はここに記述する
    /// </summary>
    internal class SA300OutputDocumentBase : PelrinixReportOutputDocumentBase<BESA300Condition>
    {
        /// <summary>
        /// BookMarkCode of the last record whose Key1 bookmark was written. A different code at a
        /// later page start writes a new bookmark.
        /// </summary>
        private string m_BookMarkCode;
        /// <summary>
        /// SokoCode at the previous page start, updated on every page start, so OnBeginPage can
        /// detect a SokoCode change.
        /// </summary>
        private string m_soko;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SA300OutputDocumentBase()
        {
        }

        #region NestedByOutputTools

        /// <summary>
        /// Only Reporter output with SelectMode SetteiNyuryokuTable writes bookmarks. Under
        /// ZaikoKanri On, a SokoCode change writes BookMark1 from SokoCode and SokoMei and forces
        /// BookMark2 to be rewritten even when BookMarkCode is unchanged. Under ZaikoKanri Off,
        /// BookMark1 carries the Key1 code and names instead. Example with Key1 set: pages starting
        /// at A/X, A/X, then B/X write both bookmarks, then none, then both again.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            var headerData = context.Header as List<BESA300Condition>;
            var condition = headerData[0];
            var dataRow = context.Record as SA300OutputEntity;
            var BookMark1 = string.Empty;
            var BookMark2 = string.Empty;
            var IsBreak = false;

            // ヘッダ・レコードが長さゼロまたはヌル、あるいは、DBNull またはヌルの場合
            if (headerData == null || dataRow == null) return;

            // データ指定
            if (context.OutputType == OutputType.Reporter &&
                    condition.SelectMode == BESA300.SelectModeType.SetteiNyuryokuTable)
            {
                // 在庫管理有り
                if (condition.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    // ６：倉庫管理で倉庫が変わった場合
                    if (this.m_soko != dataRow.SokoCode)
                    {
                        // １のブックマークは倉庫と倉庫名を編集する
                        BookMark1 = KomokuEdit.EditCode(KomokuID.Soko, condition.SysInfo, dataRow.SokoCode, dataRow.SokoMei);
                        context.BookMark1 = BookMark1.Trim();
                        // ２と３の内容をクリアするフラグをON
                        IsBreak = true;
                    }
                    // ３行見出しにし、Key1属性が指定があり、ブレイクキーが異なるか変更フラグがTRUEの場合
                    if (condition.Key1 != KomokuID.None && this.m_BookMarkCode != dataRow.BookMarkCode | IsBreak)
                    {
                        // 編集
                        BookMark2 = KomokuEdit.EditCode(condition.Key1, condition.SysInfo,
                                        dataRow.BookMarkCode, dataRow.BookMarkMei1,
                                        dataRow.BookMarkMei2);
                        // コードと名称はＢＡＳＥの２の行と関連づけされているブックマークにして、コピー用としてコードも保存しておく。
                        context.BookMark2 = BookMark2.Trim();
                        // ブレイクキーが違うので再保管
                        this.m_BookMarkCode = dataRow.BookMarkCode;
                    }
                }
                else
                {
                    // 在庫管理なし
                    // ２行見出しにし、ブレイクキーが異なる場合
                    if (condition.Key1 != KomokuID.None && this.m_BookMarkCode != dataRow.BookMarkCode)
                    {
                        // 編集
                        BookMark1 = KomokuEdit.EditCode(condition.Key1, condition.SysInfo,
                                                        dataRow.BookMarkCode, dataRow.BookMarkMei1, 
                                                        dataRow.BookMarkMei2);
                        // コードと名称はＥＹＭの１の行と関連づけされているブックマークにして、コピー用としてコードも保存しておく。
                        context.BookMark1 = BookMark1.Trim();
                        // ブレイクキーが違うので再保管
                        this.m_BookMarkCode = dataRow.BookMarkCode;
                    }
                }
            }
            // 今回の値をブレイク用に保管する
            this.m_soko = dataRow.SokoCode;
            // Excel output always gets this fixed sheet name, independent of the bookmark logic
            // above.
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "在庫受払帳";
            }
        }


        /// <summary>
        /// Adds RowKey2_SyohinMei2 and RowKey2_Kikaku to AnyRowTypes only when the option is on and
        /// the record has a non-empty value for it. RowKey2_Kikaku is added at most once, even when
        /// KikakuKataban, Color and Size all qualify. With IsLotBetsuSyukei nothing is added.
        /// </summary>
        protected void SetKey2RowType(DocumentContext context)
        {
            var headerData = context.Header as List<BESA300Condition>;
            var condition = headerData[0];
            var dataRow = context.Record as SA300OutputEntity;

            if (!condition.IsLotBetsuSyukei)
            {
                // 入出荷条件行出力可能判定
                var needSyohinMei2 = condition.IsSyohinMei2 && !PelrinixStringTool.IsNullOrEmpty(dataRow.SyohinMei2);
                var needKikakuColorSize = (condition.IsKikaku && !PelrinixStringTool.IsNullOrEmpty(dataRow.KikakuKataban))
                    || (condition.IsColor && !PelrinixStringTool.IsNullOrEmpty(dataRow.Color))
                    || (condition.IsSize && !PelrinixStringTool.IsNullOrEmpty(dataRow.Size));

                if (needSyohinMei2) dataRow.AnyRowTypes.Add(SA300RowType.RowKey2_SyohinMei2);
                if (needKikakuColorSize) dataRow.AnyRowTypes.Add(SA300RowType.RowKey2_Kikaku);
            }
        }

        /// <summary>
        /// 行出力前イベント。出力行の挿入ロジックをここに記述する
        /// </summary>
        /// <param name="context">出力コンテキスト</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // EXCEL出力は何も行わない
            if (context.OutputType == OutputType.Excel) return;

            // A Key2 row and its extra rows are checked as one group. If the page cannot hold them
            // all, NextPage is set before the Key2 row is output.
            var dataRow = context.Record as SA300OutputEntity;

            // KEY２行の場合
            if (dataRow.DataKubun == BESA300.DataKubunType.Key2)
            {
                // The list is a copy, so adding RowType here leaves the record's own AnyRowTypes
                // unchanged for OnAfterRecordOutput.
                var rowTypeAnds = new List<string>(dataRow.AnyRowTypes);
                rowTypeAnds.Add(dataRow.RowType);
                if (!context.IsPrintAbleRow(rowTypeAnds))
                {
                    context.NextPage = true;
                }
            }
            else if (dataRow.DataKubun == BESA300.DataKubunType.KikanTotal)
            {
                // グループ終了に罫線
                InsertRow(new SA300OutputEntity(dataRow) { RowType = SA300RowType.RowKey2Line });
            }
        }

        /// <summary>
        /// 行出力後イベント。出力行の挿入ロジックをここに記述する
        /// </summary>
        /// <param name="context">出力コンテキスト</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // EXCEL出力は何も行わない
            if (context.OutputType == OutputType.Excel) return;

            var dataRow = context.Record as SA300OutputEntity;

            // Key2 and KikanTotal rows are followed by one inserted copy per AnyRowTypes entry, in
            // list order. A RowBlank copy follows when the next record is a Key2 or Detail row.
            // When the next record is null or not an SA300OutputEntity, no blank row is added.
            if (dataRow.DataKubun == BESA300.DataKubunType.Key2
                || dataRow.DataKubun == BESA300.DataKubunType.KikanTotal)
            {
                // 印字設定行を追加する
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    // Each copy is built with the one-argument constructor, so only RowType is set
                    // beyond the copied data and its condition stays unset.
                    InsertRow(new SA300OutputEntity(dataRow) { RowType = type });
                });

                // 次行がKEY２行または明細行の場合は、空行を出力する。
                var nextLine = context.PeekNextRecord() as SA300OutputEntity;
                if (nextLine != null)
                {
                    if (nextLine.DataKubun == BESA300.DataKubunType.Key2 ||
                        nextLine.DataKubun == BESA300.DataKubunType.Detail)
                    {
                        InsertRow(new SA300OutputEntity(dataRow) { RowType = "RowBlank" });
                    }
                }
            }
        }

        /// <summary>
        /// 行種類の設定
        /// </summary>
        /// <param name="context">出力コンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            // AnyRowTypes is cleared first so only the types added below remain. A DataKubun other
            // than Key2, Detail or KikanTotal leaves RowType as it was.
            var dataRow = context.Record as SA300OutputEntity;

            dataRow.AnyRowTypes.Clear();
            switch (dataRow.DataKubun)
            {
                case BESA300.DataKubunType.Key2:
                    dataRow.RowType = SA300RowType.RowKey2;
                    this.SetKey2RowType(context);
                    break;
                case BESA300.DataKubunType.Detail:
                    dataRow.RowType = SA300RowType.RowDefault;
                    break;
                case BESA300.DataKubunType.KikanTotal:
                    dataRow.RowType = SA300RowType.RowKikanTotal;
                    break;
            }
        }

        /// <summary>
        /// Row-type names assigned to RowType and AnyRowTypes and passed to IsPrintAbleRow;
        /// RowBlank is used as a literal elsewhere.
        /// </summary>
        protected static class SA300RowType
        {
            /// <summary>
            /// Key2行
            /// </summary>
            public const string RowKey2 = "RowKey2";

            /// <summary>
            /// Key2カテゴリ、規格型番、色、サイズ指定行
            /// </summary>
            public const string RowKey2_Kikaku = "RowKey2_Kikaku";

            /// <summary>
            /// Key2カテゴリ、商品名２呼出し行
            /// </summary>
            public const string RowKey2_SyohinMei2 = "RowKey2_SyohinMei2";
            /// <summary>
            /// デフォルト行
            /// </summary>
            public const string RowDefault = "RowDefault";

            /// <summary>
            /// 期間合計行
            /// </summary>
            public const string RowKikanTotal = "RowKikanTotal";

            /// <summary>
            /// 各項目グループの罫線出力行
            /// </summary>
            public const string RowKey2Line = "RowKey2Line";
        }

        #endregion

        #region NestedByCommonParts

        /// <summary>
        /// Runs the base handling first, then overrides values of named items. TitleOther gets the
        /// CalcDateFrom-CalcDateTo period, and Image items are formatted by DataKubun. Unnamed
        /// items keep the base value.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);


            var headerData = context.Header as List<BESA300Condition>;
            var condition = headerData[0];
            // 項目の固定値を設定する。
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Text)
                {
                    // 期間（？から？まで）
                    if (context.Item.Name == "TitleOther")
                    {
                        context.Item.Value = KomokuEdit.EditDateFromTo(condition.SysInfo.Nengo, condition.CalcDateFrom, condition.CalcDateTo);
                    }

                }
                else if (context.Item.OutputClass == OutputClass.Image)
                {
                    var dataRow = context.Record as SA300OutputEntity;

                    // 伝票種類
                    if (context.Item.Name == "DenpyoSyurui"
                        && dataRow.DataKubun == BESA300.DataKubunType.Detail)
                    {
                        // The label depends on DenpyoSyurui and DenpyoShikibetu. For SIr, SO and
                        // KS, a DenpyoShikibetu of 0 picks the first label and any other value the
                        // second. UR checks for 5 instead. Doc always gets one label, and any
                        // other type leaves the value unchanged.
                        if (dataRow.DenpyoSyurui == BESA300.DenpyoSyuruiType.SIr) // ＳＩｒ
                        {
                            context.Item.Value = dataRow.DenpyoShikibetu == 0 ? "仕入" : "完成";
                        }
                        else if (dataRow.DenpyoSyurui == BESA300.DenpyoSyuruiType.SO) // ＳＯ
                        {
                            context.Item.Value = dataRow.DenpyoShikibetu == 0 ? "出荷" : "払出";
                        }
                        else if (dataRow.DenpyoSyurui == BESA300.DenpyoSyuruiType.KS) // 仮出
                        {
                            context.Item.Value = dataRow.DenpyoShikibetu == 0 ? "仮出" : "戻り";
                        }
                        else if (dataRow.DenpyoSyurui == BESA300.DenpyoSyuruiType.UR)
                        {
                            context.Item.Value = dataRow.DenpyoShikibetu == 5 ? "仮納" : "売上";
                        }
                        else if (dataRow.DenpyoSyurui == BESA300.DenpyoSyuruiType.Doc)
                        {
                            context.Item.Value = "振替";
                        }
                    }
                    else if (context.Item.Name == "ShireTanka")
                    {
                        // The unit price shows only on Detail rows of type SIr; every other row
                        // gets an empty value.
                        if (dataRow.DataKubun == BESA300.DataKubunType.Detail && dataRow.DenpyoSyurui == BESA300.DenpyoSyuruiType.SIr)
                        {
                            SetDigitFormat(context, dataRow.TankaKeta);
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Nyukasu")
                    {
                        // コードタイプ
                        if (dataRow.DataKubun == BESA300.DataKubunType.Detail && ((int)dataRow.NyukasuKeta) != -1)
                        {
                            // Detail rows are formatted unless NyukasuKeta casts to -1, and
                            // KikanTotal rows always are. All other rows, including Detail rows
                            // with -1, are blanked.
                            SetDigitFormat(context, dataRow.NyukasuKeta);
                        }
                        else if (dataRow.DataKubun == BESA300.DataKubunType.KikanTotal)
                        {
                            SetDigitFormat(context, dataRow.NyukasuKeta);
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Syukasu")
                    {
                        // コードタイプ
                        if (dataRow.DataKubun == BESA300.DataKubunType.Detail && (int)dataRow.SyukasuKeta != -1)
                        {
                            // Same rule as Nyukasu, using SyukasuKeta.
                            SetDigitFormat(context, dataRow.SyukasuKeta);
                        }
                        else if (dataRow.DataKubun == BESA300.DataKubunType.KikanTotal)
                        {
                            SetDigitFormat(context, dataRow.SyukasuKeta);
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Zaikosu")
                    {
                        // Zaikosu shows on Detail rows only when IsDispZaikosu, and on every Key2
                        // row. KikanTotal rows get an empty value.
                        if (dataRow.DataKubun == BESA300.DataKubunType.Detail && dataRow.IsDispZaikosu)
                        {
                            SetDigitFormat(context, dataRow.SuryoKeta);
                        }
                        else if (dataRow.DataKubun == BESA300.DataKubunType.Key2)
                        {
                            SetDigitFormat(context, dataRow.SuryoKeta);
                        }
                        else
                        {
                            context.Item.Value = string.Empty;
                        }
                    }
                    else if (context.Item.Name == "Irisu")
                    {
                        // Irisu is formatted for every row kind with IrisuKeta.
                        SetDigitFormat(context, dataRow.IrisuKeta);
                    }
                }
            }

        }


        /// <summary>
        /// Sets print-only item values after the base handling. Under ZaikoKanri Off, SokoTitle
        /// returns early and keeps the base value. Key1Title shows the Syohin code from Key1Code
        /// under ZenKen with IsLotBetsuSyukei, is emptied under ZenKen without it, and otherwise
        /// uses condition.Key1 when set. With Key1 None outside ZenKen, Key1Title is left
        /// unchanged.
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            var headerData = context.Header as List<BESA300Condition>;
            var condition = headerData[0];
            var dataRow = context.Record as SA300OutputEntity;

            //*** 項目が空の場合処理しない
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                //*** 項目の固定値を設定する。
                if (context.Item.OutputClass == OutputClass.Text)
                {
                    //*** 在庫・配置場所
                    if (context.Item.Name == "SokoTitle")
                    {
                        //*** 在庫管理無しの場合値を設定しない
                        if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off) return;
                        // The EditBunruiId label and the edited SokoCode and SokoMei are joined
                        // with a full-width colon.
                        string displayGroupName = KomokuEdit.EditBunruiId(KomokuID.Soko, condition.SysInfo, true);
                        context.Item.Value = displayGroupName + "：" + KomokuEdit.EditCode(KomokuID.Soko, condition.SysInfo, dataRow.SokoCode, dataRow.SokoMei);
                    }
                    else if (context.Item.Name == "Key1Title")
                    {
                        //***  作成条件が全件の場合
                        if (condition.SelectMode == BESA300.SelectModeType.ZenKen)
                        {
                            // *** ロット別集計
                            if (condition.IsLotBetsuSyukei)
                            {
                                string displayGroupName = KomokuEdit.EditBunruiId(KomokuID.Syohin, condition.SysInfo, true);
                                context.Item.Value = displayGroupName + "：" + KomokuEdit.EditCode(KomokuID.Syohin, condition.SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
                            }
                            else
                            {
                                context.Item.Value = string.Empty;
                            }
                        }
                        // 作成条件が設定ずみテーブルで指定されているキー１を使用する
                        else if (condition.Key1 != KomokuID.None)
                        {
                            // 区分名
                            string displayGroupName = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                            // ブックマークのコードと名称を編集
                            context.Item.Value = displayGroupName + "：" + KomokuEdit.EditCode(condition.Key1, condition.SysInfo,  
                                                    dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
                        }
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Image)
                {
                    string spaceValue = string.Empty;

                    // 入出荷荷日
                    if (context.Item.Name == "NyuSyukabi")
                    {
                        // The date shows only on rows flagged IsFirstMeisai; others get null.
                        if (!dataRow.IsFirstMeisai)
                        {
                            context.Item.Value = null; // nullの場合"."にはならない
                        }
                    }
                    // 商品名２
                    else if (context.Item.Name == "SyohinMei2")
                    {
                        //入出荷荷日までのスペース
                        spaceValue = new string(' ', condition.SysInfo.SyohinKeta + 2 + 2);
                        // The indent is SyohinKeta + 2 + 2 spaces, so SyohinKeta 8 gives 12. The
                        // name is passed through GetDisplayDigitText with SyohinMei2DisplayDigits.
                        context.Item.Value = spaceValue + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, condition.SyohinMei2DisplayDigits);
                    }
                    // 規格型番、色、サイズ
                    else if (context.Item.Name == "Kikaku_Color_Size")
                    {
                        //入出荷荷日までのスペース
                        spaceValue = new string(' ', condition.SysInfo.SyohinKeta + 2 + 2);
                        // Uses the same indent as SyohinMei2. Only KikakuKataban goes through
                        // display digits before EditKikakuColorSize combines it with Color and
                        // Size.
                        context.Item.Value = spaceValue + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, condition.KikakuKatabanDisplayDigits), dataRow.Color, dataRow.Size, condition);
                    }
                }
            }
        }


        /// <summary>
        /// Excel cells get raw values: DataKubun and NyuSyukabi as int, and LotNo replaced by the
        /// fixed 管理外 text when LotId is 0.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            //*** 項目が空の場合処理しない
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Image)
                {
                    var dataRow = context.Record as SA300OutputEntity;

                    if (context.Item.Name == "DataKubun")
                    {
                        context.Item.Value = (int)dataRow.DataKubun;
                    }
                    else if (context.Item.Name == "NyuSyukabi")
                    {
                        context.Item.Value = (int)dataRow.NyuSyukabi;
                    }
                    else if (context.Item.Name == "LotNo")
                    {
                        if (dataRow.LotId == 0)
                        {
                            context.Item.Value = "管理外";
                        }
                        else
                        {
                            context.Item.Value = dataRow.LotNo;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 改ページ判定メソッド
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // EXCEL出力の場合はFALSE
            if (context.OutputType == OutputType.Excel) return false;

            // Breaks only after a KikanTotal row followed by a record whose SokoCode or Key1Code
            // differs. Excel output and the last record never break.
            var currentRow = context.Record as SA300OutputEntity;
            var nextRow = context.PeekNextRecord() as SA300OutputEntity;

            // 明細行を取得
            if (currentRow != null && nextRow != null)
            {
                // グループ終了行の場合
                if (currentRow.DataKubun == BESA300.DataKubunType.KikanTotal)
                {
                    // 倉庫ブレイクなら改ページ
                    if (currentRow.SokoCode != nextRow.SokoCode)
                    {
                        return true;
                    }
                    // 管理区分別集計の場合
                    if (currentRow.Key1Code != nextRow.Key1Code)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Excel code caption: the key's SysInfo name with コード appended.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// Only SyohinKubun takes 名１; every other key takes 名.
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            var itemName = sysInfo.GetName(key, false);
            var displayName = string.Empty;
            if (key == KomokuID.SyohinKubun)
            {
                displayName = itemName + "名１";
            }
            else
            {
                displayName = itemName + "名";
            }
            return displayName;
        }
        /// <summary>
        /// The Mei2 caption always appends 名２, whatever the key.
        /// </summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名２";
        }
        #endregion
    }
}
