/*
 * Supplies the page, row and item hooks for the inventory list report output. Every hook reads
 * context.Header as a List<BESAB00Condition> and uses only element 0 as the report condition. Its
 * SysInfo.ZaikoKanri, Order, Key1, Key3 and CalcType decide which key appears in bookmarks,
 * headings and captions. OnBeginPage sets an ExcelView bookmark each time the record's
 * BookMarkCode changes and tracks the last code in m_BookMarkCode. SetRowType maps DataKubun to a
 * SAB00RowType name, and Meisai rows are handed to the virtual SetMeisaiRowType outside
 * PrintExcel. The item hooks set digit formats, headings and captions, and show blank lot codes as
 * "管理外"; NeedToNextPage breaks the page after Kei1 subtotal rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    /// <summary>
    /// 在庫一覧表の出力基底クラス
    /// </summary>
    class SAB00OutputDocumentBase : PelrinixReportOutputDocumentBase<BESAB00Condition>
    {
        #region メンバ

        /// <summary>ブックマークに設定する値（コピー作成時にブックマーク位置を揃えるために使用）</summary>
        private string m_BookMarkCode;

        /// <summary>
        /// Row-type names stored in SAB00OutputEntity.RowType by SetRowType. Only RowKey2,
        /// RowKey2Kei, RowKey1Kei and RowDefault are assigned in this class; the other names are
        /// not set here.
        /// </summary>
        protected static class SAB00RowType
        {
            public const string RowKey2 = "RowKey2";
            public const string RowKey2_3Line = "RowKey2_3Line";
            public const string RowDefault = "RowDefault";
            public const string RowDefault_Kikaku = "RowDefault_Kikaku";
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
            public const string RowDefault_3Line = "RowDefault_3Line";
            public const string RowKey2Kei = "RowKey2Kei";
            public const string RowKey2Kei_3Line = "RowKey2Kei_3Line";
            public const string RowKey1Kei = "RowKey1Kei";
            public const string RowKey1Kei_3Line = "RowKey1Kei_3Line";
            public const string RowKeiLine = "RowKeiLine";
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ処理
        /// </summary>
        public SAB00OutputDocumentBase()
        {

        }

        #region 出力イベント

        /// <summary>
        /// 出力ページ開始直前に呼び出される
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The header is a list of conditions, but only its first element is used as the
            // condition for the whole page.
            List<BESAB00Condition> condList = context.Header as List<BESAB00Condition>;
            BESAB00Condition conditionsBase = condList[0];
            SAB00OutputEntity datas = context.Record as SAB00OutputEntity;
            // A record that is not a SAB00OutputEntity ends the method early, so neither a
            // bookmark nor the sheet name is set for that page.
            if ((condList == null) || (datas == null))
            {
                return;    // 中止
            }

            // Bookmarks are produced only for ExcelView output, and only when ZaikoKanri is Off.
            if ((context.OutputType == OutputType.ExcelView)
                && (conditionsBase.SysInfo.ZaikoKanri == RevOnOffType.Off))
            {
                // Comparing with the last stored code sets one bookmark per run of pages with the
                // same BookMarkCode. For example, codes A, A, B give bookmarks on the first A page
                // and on the B page. m_BookMarkCode starts null, so the first non-null code always
                // differs from it.
                if (this.m_BookMarkCode != datas.BookMarkCode)
                {
                    // In TanaKey order a bookmark is made only when CalcType is K. Otherwise
                    // m_BookMarkCode is not updated, so this check is repeated on every later
                    // page.
                    if ((int)conditionsBase.Order == (int)KomokuID.TanaKey)
                    {
                        if (conditionsBase.CalcType == SokoCalcType.K)
                        {
                            // The bookmark text is the Soko code, formatted by EditCode together
                            // with the record's two bookmark names; Trim then removes the padding
                            // around it.
                            string bkmk = KomokuEdit.EditCode(KomokuID.Soko, conditionsBase.SysInfo, datas.BookMarkCode,
                                datas.BookMarkMei1, datas.BookMarkMei2);
                            context.BookMark1 = bkmk.Trim();
                            this.m_BookMarkCode = datas.BookMarkCode;
                        }
                    }
                    else
                    {
                        string BookMark = string.Empty;
                        // When Key1 is Lot, the bookmark code is formatted as SyohinCD. Every
                        // other Key1 is formatted as its own KomokuID.
                        if ((int)conditionsBase.Key1 == (int)KomokuID.Lot)
                        {
                            BookMark = KomokuEdit.EditCode(KomokuID.SyohinCD, conditionsBase.SysInfo, datas.BookMarkCode,
                                datas.BookMarkMei1, datas.BookMarkMei2);
                        }
                        else
                        {
                            BookMark = KomokuEdit.EditCode(conditionsBase.Key1, conditionsBase.SysInfo, datas.BookMarkCode,
                                datas.BookMarkMei1, datas.BookMarkMei2);
                        }
                        context.BookMark1 = BookMark.Trim();
                        // The code is stored only after BookMark1 has been set, so the next page
                        // with the same code is skipped.
                        this.m_BookMarkCode = datas.BookMarkCode;

                    }

                }
            }

            //「印刷XLS」ファイル出力（RD方式印刷XLS出力）では、常に帳票名「期限切れ在庫一覧表」を設定
            if (context.OutputType == OutputType.PrintExcel)
            {
                context.SheetName = "期限切れ在庫一覧表";
            }
        }

        /// <summary>
        /// 行ごとに行タイプを設定
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            var datas = context.Record as SAB00OutputEntity;
            // AnyRowTypes is cleared before the main type is chosen, so row types added to this
            // record by an earlier call do not remain.
            datas.AnyRowTypes.Clear();

            // A DataKubun value other than these four cases leaves RowType as it was.
            switch (datas.DataKubun)
            {
                case BESAB00.DataKubunType.Key2:
                    datas.RowType = SAB00RowType.RowKey2;
                    return;

                // Kei2 and Kei1 are the two subtotal levels, and each gets its own row type;
                // NeedToNextPage also breaks pages only after Kei1.
                case BESAB00.DataKubunType.Kei2:
                    datas.RowType = SAB00RowType.RowKey2Kei;
                    return;

                case BESAB00.DataKubunType.Kei1:
                    datas.RowType = SAB00RowType.RowKey1Kei;
                    return;

                case BESAB00.DataKubunType.Meisai:
                    //印刷XLS出力以外で2行目項目の有無等で、罫線の種類が変わる可能性のある個所に罫線の付加コードを設定
                    datas.RowType = SAB00RowType.RowDefault;

                    // For PrintExcel a detail row stays plain RowDefault. Other outputs let a
                    // derived class refine it through SetMeisaiRowType, which does nothing in this
                    // class.
                    if (context.OutputType != OutputType.PrintExcel)
                    {
                        this.SetMeisaiRowType(context);
                    }

                    return;
            }
        }

        /// <summary>
        /// 明細の行タイプ詳細設定
        /// </summary>
        /// <param name="context"></param>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
            // 処理なし
        }

        /// <summary>
        /// 項目出力開始直前に呼び出される
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base processing runs first, even for unnamed or fixed items, which then return
            // without further changes here.
            base.OnBeginItemCommon(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            if (context.Item.OutputClass == OutputClass.FixedItem)
            {
                return;
            }

            if (context.Item.OutputClass == OutputClass.Data)
            {
                SAB00OutputEntity Data = context.Record as SAB00OutputEntity;

                // The digit counts come from each record's SuryoKeta and TankaKeta, so the number
                // of decimals can differ from row to row.
                if (context.Item.Name == "Suryo")
                {
                    //	数量フォーマット設定
                    SetDigitFormat(context, Data.SuryoKeta);
                }
                else if (context.Item.Name == "Tanka")
                {
                    //	単価フォーマット設定
                    SetDigitFormat(context, Data.TankaKeta);
                }
            }
        }

        /// <summary>
        /// 項目出力開始直前に呼び出される 独自処理
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            if (context.Item.OutputClass == OutputClass.FixedItem)
            {
                List<BESAB00Condition> condList = context.Header as List<BESAB00Condition>;
                BESAB00Condition cond = condList[0];

                // Key1Title becomes "classification id:code and name" for the key. If ZaikoKanri
                // is On, KeyCode stays empty, so the heading is written as an empty string.
                if (context.Item.Name == "Key1Title")
                {
                    string KeyCode = string.Empty;

                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off)
                    {
                        SAB00OutputEntity DataFix = context.Record as SAB00OutputEntity;

                        // In TanaKey order, CalcType K labels the heading by Soko with the
                        // record's Key1Code and Key1Mei. Any other CalcType shows the fixed text
                        // "倉庫計" instead.
                        if ((int)cond.Order == (int)KomokuID.TanaKey)
                        {
                            if (cond.CalcType == SokoCalcType.K)
                            {
                                KeyCode = KomokuEdit.EditBunruiId(KomokuID.Soko, cond.SysInfo, true)
                                    + ":" + KomokuEdit.EditCode(KomokuID.Soko, cond.SysInfo, DataFix.Key1Code,
                                    DataFix.Key1Mei);
                            }
                            else
                            {
                                KeyCode = "倉庫計";
                            }

                        }
                        else
                        {
                            // For any other order, the heading uses the SyohinCD classification id
                            // together with the record's Key1Code and Key1Mei.
                            if ((int)cond.Key1 == (int)KomokuID.Lot)
                            {
                                KeyCode = KomokuEdit.EditBunruiId(KomokuID.SyohinCD, cond.SysInfo, true)
                                    + ":" + KomokuEdit.EditCode(KomokuID.SyohinCD, cond.SysInfo, DataFix.Key1Code,
                                    DataFix.Key1Mei);
                            }
                            else
                            {
                                KeyCode = KomokuEdit.EditBunruiId(KomokuID.SyohinCD, cond.SysInfo, true)
                                    + ":" + KomokuEdit.EditCode(KomokuID.SyohinCD, cond.SysInfo, DataFix.Key1Code,
                                    DataFix.Key1Mei);
                            }
                        }

                    }

                    context.Item.Value = KeyCode;
                    return;
                }
                else if (context.Item.Name == "Key1Title_KikakuColorSize")
                {
                    // This applies only when ZaikoKanri is Off, Order is SyohinKey and at least
                    // one of IsKikaku, IsColor or IsSize is set. Otherwise the code does not
                    // return early here and leaves the item value as the base set it.
                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off && (int)cond.Order == (int)KomokuID.SyohinKey)
                    {
                        if (cond.IsKikaku || cond.IsColor || cond.IsSize)
                        {
                            SAB00OutputEntity DataFix = context.Record as SAB00OutputEntity;
                            // The text is prefixed with 13 + SyohinKeta spaces. For example,
                            // SyohinKeta 8 puts 21 spaces before the Kikaku/Color/Size text.
                            string RetKKCM = new string(' ', 13 + cond.SysInfo.SyohinKeta);
                            context.Item.Value = RetKKCM + KomokuEdit.GetDisplayStringKikakuColorSize(DataFix.KikakuKataban, DataFix.Color, DataFix.Size, cond);
                            return;
                        }
                    }
                }
                else if (context.Item.Name == "TitleYukoKikan")
                {
                    // CalcDateTo is cast to int and formatted as a YMD date using the Nengo
                    // setting; "以前" is then appended to it.
                    string Title = KomokuEdit.EditDate(cond.SysInfo.Nengo, (short)DateType.YMD, (int)cond.CalcDateTo);
                    context.Item.Value = Title + "以前";
                    return;
                }
                else if (context.Item.Name == "TaniCaption")
                {
                    context.Item.Value = cond.SysInfo.TaniMei;
                    return;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Data)
            {
                SAB00OutputEntity Data = context.Record as SAB00OutputEntity;
                List<BESAB00Condition> condList = context.Header as List<BESAB00Condition>;
                // A Key2Code that is empty after Trim prints as "管理外" when ZaikoKanri is Off,
                // Order is SyohinKey and Key1 is Lot. A code of spaces only also counts as empty.
                if (context.Item.Name == "Key2CodeMei")
                {
                    if (condList[0].SysInfo.ZaikoKanri == RevOnOffType.Off && (int)condList[0].Order == (int)KomokuID.SyohinKey
                        && (int)condList[0].Key1 == (int)KomokuID.Lot && Data.Key2Code.Trim().Length == 0)
                    {
                        context.Item.Value = "管理外";
                        return;
                    }
                }
                else if (context.Item.Name == "Key3CodeMei")
                {
                    // The Key3 rule applies when ZaikoKanri is On or Order is TanaKey, and only
                    // when Key3 is Lot.
                    if (condList[0].SysInfo.ZaikoKanri == RevOnOffType.On || (int)condList[0].Order == (int)KomokuID.TanaKey)
                    {
                        if ((int)condList[0].Key3 == (int)KomokuID.Lot && Data.Key3Code.Trim().Length == 0)
                        {
                            context.Item.Value = "管理外";
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 項目出力開始直前に呼び出される Excel独自処理
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The Excel hook sets column captions and raw values in place of the formatted print
            // headings.
            base.OnBeginItemExcel(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            if (context.Item.OutputClass == OutputClass.FixedItem)
            {
                List<BESAB00Condition> condList = context.Header as List<BESAB00Condition>;
                BESAB00Condition cond = condList[0];

                if (context.Item.Name == "Key1CodeCaption")
                {
                    // The Soko name is used in TanaKey order with ZaikoKanri Off; otherwise a Lot
                    // Key1 switches to the SyohinCD name. In any other case the caption keeps the
                    // value set by the base.
                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off && (int)cond.Order == (int)KomokuID.TanaKey)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.Soko, false) + "コード";
                        return;
                    }
                    else if ((int)cond.Key1 == (int)KomokuID.Lot)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.SyohinCD, false) + "コード";
                        return;
                    }
                }
                else if (context.Item.Name == "Key1Mei1Caption")
                {
                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off && (int)cond.Order == (int)KomokuID.TanaKey)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.Soko, false) + "名";
                        return;
                    }
                    else if ((int)cond.Key1 == (int)KomokuID.Lot)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.SyohinCD, false) + "名";
                        return;
                    }
                }
                else if (context.Item.Name == "Key2CodeCaption")
                {
                    // When Lot is Key1 in SyohinKey order, the Key2 column holds the lot, so its
                    // code caption uses the Lot name.
                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off && (int)cond.Order == (int)KomokuID.SyohinKey
                        && (int)cond.Key1 == (int)KomokuID.Lot)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.Lot, false);
                        return;
                    }
                }
                else if (context.Item.Name == "Key2Mei1Caption")
                {
                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off && (int)cond.Order == (int)KomokuID.SyohinKey
                        && (int)cond.Key1 == (int)KomokuID.Lot)
                    {
                        // An empty Mei1 caption is written for the lot column under the same
                        // condition.
                        context.Item.Value = "";
                        return;
                    }
                }
                else if (context.Item.Name == "Key3CodeCaption")
                {
                    // In SyohinKey order with ZaikoKanri Off the Key3 columns are captioned by
                    // Soko. Otherwise a Lot Key3 gets the Lot name, but its Mei1 caption is
                    // blanked only in TanaKey order.
                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off && (int)cond.Order == (int)KomokuID.SyohinKey)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.Soko, false) + "コード";
                        return;
                    }
                    else if ((int)cond.Key3 == (int)KomokuID.Lot)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.Lot, false);
                        return;
                    }
                }
                else if (context.Item.Name == "Key3Mei1Caption")
                {
                    if (cond.SysInfo.ZaikoKanri == RevOnOffType.Off && (int)cond.Order == (int)KomokuID.SyohinKey)
                    {
                        context.Item.Value = cond.SysInfo.GetName(KomokuID.Soko, false) + "名";
                        return;
                    }
                    else if ((int)cond.Order == (int)KomokuID.TanaKey && (int)cond.Key3 == (int)KomokuID.Lot)
                    {
                        context.Item.Value = "";
                        return;
                    }
                }
            }
            else if (context.Item.OutputClass == OutputClass.Data)
            {
                List<BESAB00Condition> condList = context.Header as List<BESAB00Condition>;
                SAB00OutputEntity Data = context.Record as SAB00OutputEntity;

                // DataKubun, YukoKikanTo and LotYukoKigen are written to Excel as their int
                // values.
                if (context.Item.Name == "DataKubun")
                {
                    context.Item.Value = (int)Data.DataKubun;
                }
                else if (context.Item.Name == "YukoKikanTo")
                {
                    context.Item.Value = (int)Data.YukoKikanTo;
                }
                else if (context.Item.Name == "LotYukoKigen")
                {
                    context.Item.Value = (int)Data.LotYukoKigen;
                }
                else if (context.Item.Name == "Key2Code")
                {
                    // This repeats the "管理外" rule of the print hook, here on the Key2Code column
                    // itself.
                    if (condList[0].SysInfo.ZaikoKanri == RevOnOffType.Off && (int)condList[0].Order == (int)KomokuID.SyohinKey
                        && (int)condList[0].Key1 == (int)KomokuID.Lot && Data.Key2Code.Trim().Length == 0)
                    {
                        context.Item.Value = "管理外";
                        return;
                    }
                }
                else if (context.Item.Name == "Key3Code")
                {
                    // Matching the print rule, a blank Key3Code becomes "管理外" only when Key3 is
                    // Lot and either ZaikoKanri is On or Order is TanaKey.
                    if (condList[0].SysInfo.ZaikoKanri == RevOnOffType.On || (int)condList[0].Order == (int)KomokuID.TanaKey)
                    {
                        if ((int)condList[0].Key3 == (int)KomokuID.Lot && Data.Key3Code.Trim().Length == 0)
                        {
                            context.Item.Value = "管理外";
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 改ページを行うか
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            //印刷XLSの場合は処理しない
            if (context.OutputType == OutputType.PrintExcel)
            {
                return false;
            }

            var output = context.Record as SAB00OutputEntity;
            // PeekNextRecord only checks that another record exists. Because of that, the last
            // record never causes a break, even when it is a Kei1 row.
            var nextOutput = context.PeekNextRecord() as SAB00OutputEntity;

            if (output != null && nextOutput != null && output.DataKubun == BESAB00.DataKubunType.Kei1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ExcelView項目名「Key1Code_Caption」の値設定処理
        /// デフォルトの値設定処理とともに使用する
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // A key whose name is "X" gets the caption "Xコード".
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// ExcelView項目名「Key1Mei1_Caption」の値設定処理
        /// デフォルトの値設定処理とともに使用する
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string name = sysInfo.GetName(key, false);
            string value = string.Empty;
            // GenreKey gets "名１" to pair with the "名２" caption from SetExcelKeyMei2Caption; every
            // other key gets a plain "名".
            if (key == KomokuID.GenreKey)
            {
                value = name + "名１";
            }
            else
            {
                value = name + "名";
            }

            return value;
        }

        /// <summary>
        /// ExcelView項目名「Key1Mei2_Caption」の値設定処理
        /// デフォルトの値設定処理とともに使用する
        /// </summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            return sysInfo.GetName(key, false) + "名２";
        }

        #endregion

        #endregion

    }
}
