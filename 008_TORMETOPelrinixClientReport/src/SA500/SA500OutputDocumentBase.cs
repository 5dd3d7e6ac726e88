/*
 * Prepares a stock ranking detail report for PDF and Excel by filling the hooks that the report
 * output framework calls for each page, record and item. The header is always read as a
 * List<BESA500Condition>, and only its first element is used. Each record is an SA500OutputEntity
 * whose DataKubun decides its template row type and which cells are blanked. Between page calls
 * the two bookmark fields remember the last warehouse and Key1 codes, so PDF bookmarks change only
 * when a code changes. The output condition passed to the constructor supplies the tabular flag
 * that SetRowType reads. NeedToNextPage adds page breaks after totals, but only for non-Excel
 * output.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.Common;
using TORMETO.Controls;
using TORMETO.EDocIntegration;
using TORMETO.Pelrinix.ClientProxy;

using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;

using TORMETO.Pelrinix.Tools;


namespace TORMETO.Pelrinix.Client.Report.SA500
{
    /// <summary>
    /// 在庫一覧表（明細）の出力基底クラスです。
    /// </summary>
    class SA500OutputDocumentBase
        : PelrinixReportOutputDocumentBase<BESA500Condition>
    {
        #region メンバ変数

        /// <summary>
        /// Raw code last written to BookMark1. It is a warehouse code or a Key1 code, depending on
        /// which bookmark path runs. It starts null, so the first page whose code is non-null sets
        /// a bookmark.
        /// </summary>
        private string m_BookMark1Code; // ブックマーク１にセットしたコード
        /// <summary>
        /// Raw Key1 code last written to BookMark2. It is read and written only by SetPdfBookMark2.
        /// </summary>
        private string m_BookMark2Code; // ブックマーク２にセットしたコード

        // 出力条件
        private readonly OutputConditionEx m_OutputCondition;


        #endregion

        /// <summary>
        /// 在庫一覧表（明細）の出力基底クラスのデフォルトコンストラクタです。
        /// </summary>
        /// <param name="outputCondition">出力条件</param>
        public SA500OutputDocumentBase(OutputConditionEx outputCondition)
        {
            // Kept for SetRowType, which reads OtherOutputCondition.IsTabular for Junigai and
            // KikakuKataban rows.
            m_OutputCondition = outputCondition;
        }

        #region コントロールイベント

        /// <summary>
        /// 各ページ出力前イベントハンドラです。
        /// </summary>
        /// <param name="context">ドキュメントのコンテキスト</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Both casts use "as", so a header or record of another type becomes null, and the
            // later beCondition[0] or dataRow access throws.
            List<BESA500Condition> beCondition = context.Header as List<BESA500Condition>;
            SA500OutputEntity dataRow = context.Record as SA500OutputEntity;

            // Excel output only gets the sheet renamed. No bookmarks are set and no page-break
            // logic runs here.
            if (context.OutputType == OutputType.Excel)
            {
                // シート名を変更
                context.SheetName = "在庫順位表";
                return;
            }
            else if (context.OutputType == OutputType.Pdf)
            {
                // With stock management ON and page-per-warehouse set, the bookmark is per
                // warehouse when there is no Key1, or warehouse then Key1 when there is. Otherwise
                // a Key1 gives a per-Key1 bookmark, and no Key1 gives no bookmark.
                if (beCondition[0].SysInfo.ZaikoKanri == RevOnOffType.ON
                    && beCondition[0].IsSokoGoto)
                {
                    // 在庫管理：ON、倉庫毎に改頁する
                    if (beCondition[0].Key1 == KomokuID.None)
                    {
                        // 一次キー印刷なし：倉庫コードが変わった場合のみブックマークセット
                        this.SetPdfBookMark1(context, beCondition[0], dataRow, true);
                    }
                    else
                    {
                        // 一次キー印刷あり：倉庫・品目ごと改頁可
                        this.SetPdfBookMark2(context, beCondition[0], dataRow);
                    }
                    
                }
                else
                {
                    // 在庫管理：OFF、倉庫毎に改頁しない
                    if (beCondition[0].Key1 != KomokuID.None)
                    {
                        // 一次キー印刷あり：品目ごと改頁可
                        this.SetPdfBookMark1(context, beCondition[0], dataRow, false);
                    }
                    
                    // 一次キー印刷なし：改頁なし
                }
            }
        }

        /// <summary>
        /// ブックマーク１をセットします。
        /// </summary>
        /// <param name="context">ドキュメントのコンテキスト</param>
        /// <param name="beCondition">出力条件</param>
        /// <param name="dataRow">明細データ</param>
        /// <param name="isSoko">倉庫で改頁グループを作成するか</param>
        private void SetPdfBookMark1(DocumentContext context, BESA500Condition beCondition, SA500OutputEntity dataRow, bool isSoko)
        {
            // With isSoko true and pages whose SokoCode is "01", "01", "02", BookMark1 is set on
            // the first and third pages only. On the second page the context bookmark is left
            // untouched.
            string strEditCode;
            
            // 次のキーと異なれば改ページ
            string strCompareCode = isSoko ? dataRow.SokoCode
                                : dataRow.Key1Code;
           
            // The change test uses the raw code, while the bookmark text is the edited
            // code-and-name string from KomokuEdit.
            if (this.m_BookMark1Code != strCompareCode)
            {
                // コードを編集したもの
                if (isSoko)
                {
                    strEditCode = KomokuEdit.EditCode(KomokuID.Soko,
                        beCondition.SysInfo, dataRow.SokoCode, dataRow.SokoMei);
                }
                else
                {
                    strEditCode = KomokuEdit.EditCode(beCondition.Key1,
                        beCondition.SysInfo, dataRow.Key1Code,
                        dataRow.Key1Mei1, dataRow.Key1Mei2);
                }
                // Trimmed so that padding from the edited code does not reach the bookmark title.
                context.BookMark1 = strEditCode.Trim();
                
                // Recorded only after the bookmark is set, so the next page compares against this
                // page's code.
                this.m_BookMark1Code = strCompareCode;
            }
        }

        /// <summary>
        /// ブックマーク２をセットします。
        /// </summary>
        /// <param name="context">ドキュメントのコンテキスト</param>
        /// <param name="beCondition">出力条件</param>
        /// <param name="dataRow">明細データ</param>
        private void SetPdfBookMark2(DocumentContext context, BESA500Condition beCondition, SA500OutputEntity dataRow)
        {
            String strEditCode;

            // ブックマークの取得処理
            bool bChangeSoko = this.m_BookMark1Code != dataRow.SokoCode;
            // A warehouse change forces a new Key1 bookmark even when the Key1 code is unchanged.
            // For example, warehouse A/key X followed by warehouse B/key X gets BookMark1 "B" and
            // a fresh BookMark2 "X" under it.
            if (this.m_BookMark2Code != dataRow.Key1Code || bChangeSoko)
            {
                // 倉庫ブックマークをセット
                if(bChangeSoko)
                {
                    // BookMark1 is written before BookMark2 in the same call, so the Key1 bookmark
                    // falls under the new warehouse bookmark.
                    strEditCode = KomokuEdit.EditCode(KomokuID.Soko,
                        beCondition.SysInfo, dataRow.SokoCode, dataRow.SokoMei);
                    context.BookMark1 = strEditCode.Trim();

                    // Shares m_BookMark1Code with SetPdfBookMark1. In this path the field always
                    // holds a warehouse code.
                    this.m_BookMark1Code = dataRow.SokoCode;
                }

                // 次キーとが変わればブックマーク変更
                strEditCode = KomokuEdit.EditCode(beCondition.Key1,
                    beCondition.SysInfo, dataRow.Key1Code,
                    dataRow.Key1Mei1, dataRow.Key1Mei2);
                context.BookMark2 = strEditCode.Trim();
                this.m_BookMark2Code = dataRow.Key1Code;
            }
        }


        /// <summary>
        /// 明細行のROW TYPEを設定するメソッドです。
        /// </summary>
        /// <param name="context">ドキュメント コンテキスト</param>
        protected virtual void SetMeisaiRowType(TORMETO.OutputTools.DocumentContext context)
        {
            
        }

        /// <summary>
        /// レコード単位の ROW TYPEをセットします。
        /// </summary>
        /// <param name="context">ドキュメントのコンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            // Maps the record's DataKubun to a template row name. A DataKubun value with no case
            // leaves RowType as it already was.
            SA500OutputEntity dataRow = context.Record as SA500OutputEntity;

            switch (dataRow.DataKubun)
            {
                case BESA500.DataKubunType.Key2Title: // キー2見出し
                    dataRow.RowType = "RowKey2";
                    break;
                case BESA500.DataKubunType.Root:
                    // 明細
                    dataRow.RowType = "RowDefault";

                    // The SetMeisaiRowType hook is empty here and is called only for non-Excel
                    // output. Derived classes can override it to replace "RowDefault" for detail
                    // rows.
                    if (context.OutputType != OutputType.Excel)
                    {
                        SetMeisaiRowType(context);
                    }
                    break;

                case BESA500.DataKubunType.Junigai: // 順位外
                    // Out-of-rank rows get their own row only in tabular, non-Excel output. In
                    // Excel they always print as ordinary detail rows.
                    if (this.m_OutputCondition.OtherOutputCondition.IsTabular && (context.OutputType != OutputType.Excel))
                    {
                        // 三表印刷の場合
                        dataRow.RowType = "RowJunigai";
                    }
                    else
                    {
                        // 三表でない場合、明細として出力
                        dataRow.RowType = "RowDefault";
                    }
                    break;

                case BESA500.DataKubunType.KikakuKataban: // 規格型番
                    // The result here does not depend on output type. Tabular output folds the
                    // spec/model row into the default row, and other output uses the dedicated
                    // row.
                    if (this.m_OutputCondition.OtherOutputCondition.IsTabular)
                    {
                        dataRow.RowType = "RowDefault";
                    }
                    else
                    {
                        dataRow.RowType = "RowKikakuKataban";
                    }
                    break;

                case BESA500.DataKubunType.Key2Total: // キー２計
                    dataRow.RowType = "RowKey2Total";
                    break;

                case BESA500.DataKubunType.Key1Total: // キー１計
                    dataRow.RowType = "RowKey1Total";
                    break;
                case BESA500.DataKubunType.SokoTotal: // 倉庫計
                    dataRow.RowType = "RowSokoTotal";
                    break;
            }
        }

        /// <summary>
        /// アイテムの各出力形式ごとの共通処理イベントハンドラです。
        /// </summary>
        /// <param name="context">ドキュメントのコンテキスト</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base handler runs first, so the cases below can overwrite or null whatever value
            // it set.
            base.OnBeginItemCommon(context);

            // Unnamed items are skipped, because every case below matches on the item name.
            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            if (context.Item.OutputClass == OutputClass.Caption)
            {
                List<BESA500Condition> beConditions = context.Header as List<BESA500Condition>;
                SA500OutputEntity dataRow = context.Record as SA500OutputEntity;

                switch (context.Item.Name)
                {
                    case "SokoTitle":
                        // 在庫管理：OFF、倉庫の見出し部分：非表示
                        if (beConditions[0].SysInfo.ZaikoKanri == RevOnOffType.OFF)
                        {
                            return;
                        }

                        //倉庫コード及倉庫名を編集してセットする
                        if (beConditions[0].IsSokoGoto == true)
                        {
                            // 倉庫区分の表示
                            string strSokoKbn = KomokuEdit.EditBunruiId(KomokuID.Soko,
                                beConditions[0].SysInfo, true);

                            // The caption is the warehouse class name plus "：" plus the edited
                            // warehouse code and name. When not paging per warehouse, it shows a
                            // fixed total label instead.
                            context.Item.Value = strSokoKbn + "：" + KomokuEdit.EditCode(KomokuID.Soko,
                                beConditions[0].SysInfo, dataRow.SokoCode, dataRow.SokoMei);
                        }
                        else
                        {
                            context.Item.Value = "倉庫計";
                        }

                        break;

                    case "Key1Title":
                        // 一次キー：なしの場合、一次キー見出し部分：非表示
                        if (beConditions[0].Key1 == KomokuID.None)
                        {
                            // Without a Key1 the caption keeps its base value, and the Key1 title
                            // is not built.
                            return;
                        }

                        //キー名称及キーコードを編集してセットする
                        string strKey1 = KomokuEdit.EditBunruiId(beConditions[0].Key1,
                                beConditions[0].SysInfo, true);
                        context.Item.Value = strKey1 + "：" + KomokuEdit.EditCode(beConditions[0].Key1,
                            beConditions[0].SysInfo, dataRow.Key1Code,
                            dataRow.Key1Mei1, dataRow.Key1Mei2);

                        break;

                    case "TitleOther":
                        // Puts SysInfo.ZaiYMDTo into the TitleOther caption.
                        context.Item.Value = beConditions[0].SysInfo.ZaiYMDTo;

                        break;

                }
            }
            else if (context.Item.OutputClass == OutputClass.Data)
            {
                List<BESA500Condition> beConditions = context.Header as List<BESA500Condition>;
                SA500OutputEntity dataRow = context.Record as SA500OutputEntity;

                switch (context.Item.Name)
                {
                    // The share column stays only on the lowest-level total for the chosen keys.
                    // With Key1 set and Key2 None, the Key2Total and SokoTotal cells are nulled
                    // and Key1Total keeps its value. Rows that are not totals are never touched.
                    case "KoseiRitsuZaikoKingaku":
                        // 改ページ以外の合計行では出力しない
                        switch (dataRow.DataKubun)
                        {
                            // キー２計
                            case BESA500.DataKubunType.Key2Total:
                                if (beConditions[0].Key2 == KomokuID.None)
                                {
                                    context.Item.Value = null;
                                }

                                break;

                            // キー１計
                            case BESA500.DataKubunType.Key1Total:
                                if (beConditions[0].Key2 != KomokuID.None
                                    || beConditions[0].Key1 == KomokuID.None)
                                {
                                    context.Item.Value = null;
                                }
                                break;

                            // 倉庫計
                            case BESA500.DataKubunType.SokoTotal:
                                if (beConditions[0].Key2 != KomokuID.None
                                    || beConditions[0].Key1 != KomokuID.None)
                                {
                                    context.Item.Value = null;
                                }
                                break;
                        }
                        break;

                    case "Juni":
                        // 順位外の場合は、非表示
                        if (dataRow.DataKubun == BESA500.DataKubunType.Junigai)
                        {
                            context.Item.Value = null;
                        }
                        break;

                    // Applies the record's own quantity digit count through the base class
                    // formatter.
                    case "Zaikosu":
                        // 数値の桁数制御を行う
                        base.SetDigitFormat(context, dataRow.SuryoKeta);
                        break;

                    case "HyokaTanka":
                        // 順位外の場合は、非表示
                        if (dataRow.DataKubun == BESA500.DataKubunType.Junigai)
                        {
                            context.Item.Value = null;
                            // Returning skips the digit formatting, so an out-of-rank row shows an
                            // empty unit price.
                            return;
                        }

                        // 数値の桁数制御を行う
                        base.SetDigitFormat(context, dataRow.TankaKeta);
                        break;
                }
            }
        }

        /// <summary>
        /// アイテムの印刷出力のみの処理イベントハンドラです。
        /// </summary>
        /// <param name="context">ドキュメントのコンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            if (context.Item.OutputClass == OutputClass.Caption)
            {
            }
            else if (context.Item.OutputClass == OutputClass.Data)
            {
                // Indexes the header list directly, so an empty list or a header of another type
                // throws here.
                BESA500Condition beCondition = (context.Header as List<BESA500Condition>)[0];
                SA500OutputEntity dataRow = context.Record as SA500OutputEntity;
                // When IsScd is set, the product code/name width grows by SyohinKeta + 2, and the
                // second-name and spec lines get that many leading spaces. For example, SyohinKeta
                // 8 gives 10 extra characters and a 10-space indent.
                int iAddSize = beCondition.IsScd ? (beCondition.SysInfo.SyohinKeta + 2) : 0;
                string strSpace = beCondition.IsScd ? new string(' ', beCondition.SysInfo.SyohinKeta + 2) : string.Empty;

                switch (context.Item.Name)
                {
                    case "Key2Title":
                        // キー２が印刷「する」場合
                        if (beCondition.Key2 != KomokuID.None)
                        {
                            // キー２（■マーク付きで表示）編集してセットする
                            context.Item.Value = "■" + KomokuEdit.EditCode(beCondition.Key2,
                                beCondition.SysInfo, dataRow.Key2Code,
                                dataRow.Key2Mei1, dataRow.Key2Mei2);
                        }
                        break;

                    case "Key2TotalCaption":
                        // キー２区分名編集してセットする
                        context.Item.Value = KomokuEdit.EditBunruiId(beCondition.Key2,
                            beCondition.SysInfo, true);
                        break;

                    case "Key1TotalCaption":
                        // 一次キー区分名編集してセットする
                        context.Item.Value = KomokuEdit.EditBunruiId(beCondition.Key1,
                            beCondition.SysInfo, true);
                        break;

                    case "SyohinCodeMei":
                        // 商品コードを編集
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.SyohinCodeMei,
                            (beCondition.SyohinMeiDisplayDigits + iAddSize));
                        break;

                    case "SyohinMei2":
                        // 商品名２を編集
                        context.Item.Value = strSpace
                            + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2,
                            (beCondition.SyohinMei2DisplayDigits));
                        break;

                    case "KikakuColorSize":
                        // 規格／伝種カラー／伝種サイズを編集
                        context.Item.Value = strSpace + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, beCondition.KikakuKatabanDisplayDigits),
                            dataRow.Color, dataRow.Size, beCondition);
                        break;

                }
            }
        }

        /// <summary>
        /// アイテムのExcel出力のみの処理イベントハンドラです。
        /// </summary>
        /// <param name="context">ドキュメントのコンテキスト</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // Excel column captions for spec, color and size come from the configurable names in
            // SysInfo, not from the template text.
            if (context.Item.OutputClass == OutputClass.Caption)
            {
                List<BESA500Condition> beConditions = context.Header as List<BESA500Condition>;

                switch (context.Item.Name)
                {
                    case "KikakuKatabanCaption":
                        context.Item.Value = beConditions[0].SysInfo.KikakuMei;
                        break;

                    case "ColorCaption":
                        context.Item.Value = beConditions[0].SysInfo.ColorMei;
                        break;

                    case "SizeCaption":
                        context.Item.Value = beConditions[0].SysInfo.SizeMei;
                        break;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Data)
            {
                List<BESA500Condition> beConditions = context.Header as List<BESA500Condition>;
                SA500OutputEntity dataRow = context.Record as SA500OutputEntity;
                switch(context.Item.Name)
                {
                    case "SokoCode":
                        // 在庫管理：ON かつ 倉庫毎に改頁しない場合
                        if (beConditions[0].SysInfo.ZaikoKanri == RevOnOffType.ON
                            && beConditions[0].IsSokoGoto == false)
                        {
                            // Excel時：明細行・倉庫のコードを非表示
                            context.Item.Value = null;
                        }

                        break;

                    case "SokoMei":
                        // 在庫管理：ON かつ 倉庫毎に改頁しない場合
                        if (beConditions[0].SysInfo.ZaikoKanri == RevOnOffType.ON
                            && beConditions[0].IsSokoGoto == false)
                        {
                            // Excel時：明細行・倉庫の計の名称を"倉庫計"とする
                            context.Item.Value = "倉庫計";
                        }

                        break;                        

                    case "SyohinCode":
                        // 順位外の場合は、非表示
                        if (dataRow.DataKubun == BESA500.DataKubunType.Junigai)
                        {
                            context.Item.Value = null;
                        }
                        break;

                    case "DataKubun":
                        // Written as an int so that the Excel cell holds the numeric kind and not
                        // the enum name.
                        context.Item.Value = (int)dataRow.DataKubun;
                        break;
                }
            }
        }

        #endregion



        #region オーバライド メソッド

        /// <summary>
        /// 改ページが必要か否か判定を行うメソッドです。
        /// </summary>
        /// <param name="context"></param>
        /// <returns>bool</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            //Excel時改ページせず出力する
            if (context.OutputType == OutputType.Excel)
            {
                // Excel output is written as one continuous sheet, so no break is ever requested.
                return false;
            }

            SA500OutputEntity dataRow = context.Record as SA500OutputEntity;
            // The last record has no next record and never forces a break. A record that fails the
            // cast is treated the same way.
            SA500OutputEntity nextRow = context.PeekNextRecord() as SA500OutputEntity;
            if(dataRow != null && nextRow != null)
            {
                switch (dataRow.DataKubun)
                {
                    case BESA500.DataKubunType.Key1Total:
                        // A Key1 total forces a new page unless a warehouse total follows. This
                        // keeps the warehouse total on the same page as its last Key1 total.
                        if (nextRow.DataKubun != BESA500.DataKubunType.SokoTotal)
                        {
                            return true;
                        }
                        break;

                    case BESA500.DataKubunType.SokoTotal:
                        // By this point nextRow is known to be non-null. So a warehouse total
                        // followed by any record always starts a new page.
                        if (nextRow  != null)
                        {
                            return true;
                        }
                        break;
                }
            }

            return false;
        }

        /// <summary>
        /// Excel変換した時のキー見出し名称を返す関数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // The Excel header is the item name from SysInfo.GetName(key, false) with a "code"
            // suffix.
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// Excel変換した時のキー見出し名を返す関数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            var result = sysInfo.GetName(key, false);
            // The customer key gets the numbered "name 1" suffix to pair with the "name 2" column.
            // Every other key gets a plain "name" suffix.
            if (key == KomokuID.Tokuisaki) // 得意先
            {
                result += "名１";
            }
            else
            {
                result += "名";
            }

            return result;
        }

        /// <summary>
        /// Excel変換した時のキー見出し名を返す関数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // Always adds the "name 2" suffix, whatever the key.
            return sysInfo.GetName(key, false) + "名２";
        }

        #endregion
    }
}
