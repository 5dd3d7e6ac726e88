/*
 * Adapts the HP300 report document to Excel-book output. Paging and the per-record after-output
 * step are switched off, and every record is forced onto a single default row type. Cells are then
 * filled as each item is emitted. Caption cells on control lines take their text from the first
 * condition in the header list, and the condition's ABC type picks product-name or customer-name
 * wording. Data cells are filled from the current HP300OutputEntity. The three caption builders
 * add a fixed suffix to the item name that the system info returns for the chosen key.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    /// <summary>
    /// Excel出力用出力ドキュメントクラスを表します。
    /// </summary>
    internal class HP300OutputDocumentExcel : HP300OutputDocument
    {
        #region コンストラクタ

        /// <summary>
        /// HP300OutputDocumentExcelクラスの新しいインスタンスを初期化します。
        /// </summary>
        public HP300OutputDocumentExcel()
        {
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// [Overrideしたもの] レポートにデータ出力して次の行に移る直前に実行されます。
        /// </summary>
        /// <param name="context">[IN]出力コンテキスト</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Excel出力の場合は、何も行わない。
        }

        /// <summary>
        /// [Overrideしたもの] 次ページへの移動が必要かを調べます。
        /// </summary>
        /// <param name="context">[IN]出力コンテキスト</param>
        /// <returns>Excel出力では改ページしないため、常に false を返します。</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Returning false keeps every record on one continuous sheet with no page breaks.
            return false;
        }

        /// <summary>
        /// レポートの印刷行タイプを取得します。
        /// </summary>
        /// <param name="context">出力のイベント引数</param>
        protected override void SetRowType(DocumentContext context)
        {
            // The record must be an HP300OutputEntity; the as-cast yields null for any other
            // record type.
            HP300OutputEntity item = context.Record as HP300OutputEntity;
            // Extra row types are cleared before the single default is set, so each record is laid
            // out only with the "RowDefault" row.
            item.AnyRowTypes.Clear();
            item.RowType = "RowDefault";
        }

        /// <summary>
        /// 文書にあるフィールドおよびパケットが出力される前に発生するイベントを処理します。
        /// </summary>
        /// <param name="context">出力のイベント引数。</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // The base handler runs first, so the values assigned below replace anything it set
            // for these item names.
            base.OnBeginItemExcel(context);

            // 出力帳票制御行の場合
            if (context.Item.OutputClass == OutputClass.ControlLine)
            {
                // The header must be a non-empty List<BEHP300Condition>, because every branch
                // reads only element 0.
                if (context.Item.Name == "Key3CodeCaption")
                {
                    // グループ集計キーの場合
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    // Example: with ABCType Shohin the key is k020_ShohinMei, and any other type
                    // uses k010_TorihikisakiMei. The caption is that item's name followed by
                    // "コード".
                    context.Item.Value = this.SetExcelKeyCodeCaption((conditionList[0].ABCType == ABCType.Shohin ? KomokuID.k020_ShohinMei : KomokuID.k010_TorihikisakiMei), conditionList[0].SysInfo);
                }
                else if (context.Item.Name == "Key3Mei1Caption")
                {
                    // グループ集計キーの場合
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    // With k010_TorihikisakiMei the caption ends in "名１"; with the product key it
                    // ends in "名".
                    context.Item.Value = this.SetExcelKeyMei1Caption((conditionList[0].ABCType == ABCType.Shohin ? KomokuID.k020_ShohinMei : KomokuID.k010_TorihikisakiMei), conditionList[0].SysInfo);
                }
                else if (context.Item.Name == "Key3Mei2Caption")
                {
                    // グループ集計キーの場合
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    // The name-2 caption always ends in "名２", whichever key is passed.
                    context.Item.Value = this.SetExcelKeyMei2Caption((conditionList[0].ABCType == ABCType.Shohin ? KomokuID.k020_ShohinMei : KomokuID.k010_TorihikisakiMei), conditionList[0].SysInfo);
                }
                else if (context.Item.Name == "HikakuUriageCaption")
                {
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    // This caption and the four that follow all get the same text: the period
                    // title that ABCTool builds from the condition's comparison period.
                    context.Item.Value = TORMETO.Pelrinix.ClTools.ABCTool.EditKikanTitle(conditionList[0].SysInfo, conditionList[0].ABCKikanHikaku);
                }
                else if (context.Item.Name == "UriageHiritsuCaption")
                {
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    context.Item.Value = TORMETO.Pelrinix.ClTools.ABCTool.EditKikanTitle(conditionList[0].SysInfo, conditionList[0].ABCKikanHikaku);
                }
                else if (context.Item.Name == "HikakuJuniCaption")
                {
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    context.Item.Value = TORMETO.Pelrinix.ClTools.ABCTool.EditKikanTitle(conditionList[0].SysInfo, conditionList[0].ABCKikanHikaku);
                }
                else if (context.Item.Name == "HikakuRankCaption")
                {
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    context.Item.Value = TORMETO.Pelrinix.ClTools.ABCTool.EditKikanTitle(conditionList[0].SysInfo, conditionList[0].ABCKikanHikaku);
                }
                else if (context.Item.Name == "MarkCaption")
                {
                    List<BEHP300Condition> conditionList = context.Header as List<BEHP300Condition>;
                    context.Item.Value = TORMETO.Pelrinix.ClTools.ABCTool.EditKikanTitle(conditionList[0].SysInfo, conditionList[0].ABCKikanHikaku);
                }
            }
            else if (context.Item.OutputClass == OutputClass.NormalData)        // 通常のデータ出力行の場合
            {
                // Data rows also require the record to be an HP300OutputEntity.
                HP300OutputEntity entity = context.Record as HP300OutputEntity;
                if (context.Item.Name == "Key1Mei1")
                {
                    // The Key1Mei1 cell shows Key1Mei, and the Key2Mei1 cell below shows Key2Mei.
                    context.Item.Value = entity.Key1Mei;
                }
                else if (context.Item.Name == "Key2Mei1")
                {
                    context.Item.Value = entity.Key2Mei;
                }
                else if (context.Item.Name == "JisekiKanri")
                {
                    // ExecuteOutputHelper sets the mark to "*" or a single space. TrimEnd turns
                    // the space into an empty cell, while "*" is kept.
                    context.Item.Value = entity.JisekiKanriMark.TrimEnd();
                }
            }
        }

        #endregion

        #region オブジェクトメソッド

        /// <summary>
        /// 集計キーのコード帳票制御行キャプションの取得
        /// </summary>
        /// <param name="key">[IN]集計キー</param>
        /// <param name="sysInfo">[IN]BESysInfo</param>
        /// <returns>キャプション</returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // The key's item name from the system info, followed by "コード".
            return sysInfo.GetName(key, false) + "コード";
        }

        /// <summary>
        /// 【Excel専用】集計キーの名称1帳票制御行キャプションの取得
        /// </summary>
        /// <param name="key">[IN]集計キー</param>
        /// <param name="sysInfo">[IN]BESysInfo</param>
        /// <returns>キャプション</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // komokuName is the item name for the key; caption is overwritten in both branches
            // below.
            string komokuName = sysInfo.GetName(key, false);
            string caption = string.Empty;

            // 得意先名は「得意先名１」にする。
            if (key == KomokuID.k010_TorihikisakiMei)
            {
                // Example: for the customer key the caption is the name plus "名１", which pairs
                // with the "名２" caption from SetExcelKeyMei2Caption.
                caption = komokuName + "名１";
            }
            else
            {
                caption = komokuName + "名";
            }
            
            return caption;
        }

        /// <summary>
        /// 集計キーの名称2帳票制御行キャプションの取得
        /// </summary>
        /// <param name="key">[IN]集計キー</param>
        /// <param name="sysInfo">[IN]BESysInfo</param>
        /// <returns>キャプション</returns>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The suffix is fixed, so the product key also gets "名２".
            return sysInfo.GetName(key, false) + "名２";
        }

        #endregion
    }
}
