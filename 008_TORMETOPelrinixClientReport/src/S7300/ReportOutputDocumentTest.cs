/*
 * Prints a sample of the Senyo layout in which header and detail values are replaced by fixed
 * masks of 9s. The constructor sets IsTestData, and OnBeginItemPrint runs the full Senyo editing
 * before overwriting selected items. Cancel is never cleared here, so an item the Senyo code
 * cancelled stays hidden even when a mask is assigned.
 */
using System;
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// テストデータ出力用の専用帳票を定義します
    /// </summary>
    class ReportOutputDocumentTest : ReportOutputDocumentSenyo
    {
        public ReportOutputDocumentTest()
            : base()
        {
            // Turns on the test-data mode of the base document for every instance.
            this.IsTestData = true;
        }

        /// <summary>
        /// 項目が処理される前に行う処理です。
        /// </summary>
        /// <param name="context">ドキュメントの出力位置を保持するコンテキストオブジェクトです。</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The Senyo editing runs first. The masks below replace its results for the named
            // items, and all other items keep the real edited values.
            base.OnBeginItemPrint(context);
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                //見出し部項目
                if (context.Item.OutputClass == OutputClass.PageHeader)
                {
                    List<BES7300Condition> header = context.Header as List<BES7300Condition>;

                    switch (context.Item.Name)
                    {
                        case "CompName":          //自社名（御中表示）
                            // On Senyo paper the company name item is suppressed. Other paper
                            // keeps the base value.
                            if (header[0].Paper == YoshiType.Senyo)
                            {
                                //専用様式出力時は御中を印字しない。
                                context.Item.Cancel = true;
                                return;
                            }
                            break;

                        case "PageManually":      //系統出力時ページ編集
                            // Six-character masks match the width the Senyo code pads page numbers
                            // to. Non-Senyo paper also keeps the page suffix.
                            if (header[0].Paper == YoshiType.Senyo)
                            {
                                //専用様式出力時
                                context.Item.Value = "999999";
                            }
                            else
                            {
                                //系統出力時
                                context.Item.Value = "999999 ページ";
                            }
                            return;

                        case "Kamoku":            //指定科目
                        // Both items are always suppressed in test output, whatever the paper
                        // type.
                        case "TitleOther":        //「その他科目の合計」を印字しない。
                            context.Item.Cancel = true;
                            return;

                        case "PrintDate":        //出力日編集
                            // The item is switched to a plain string with no format before the
                            // mask text is assigned.
                            context.Item.DataType = TORMETO.OutputTools.DataType.String;
                            context.Item.Format = string.Empty;
                            if (header[0].Paper == YoshiType.Senyo)
                            {
                                //専用様式出力時
                                context.Item.Value = "    99   99   99";
                            }
                            else
                            {
                                //系統出力時
                                context.Item.Value = "    99年99月99日作成";
                            }
                            return;

                        case "HeadYear":        //元号指定の際の下に３桁表示する2ケタ年度を編集する。
                            // Always a two-character mask, regardless of the era setting.
                            context.Item.Value = "99";
                            return;
                    }
                }
                //明細部項目
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    List<BES7300Condition> header = context.Header as List<BES7300Condition>;

                    switch (context.Item.Name)
                    {
                        case "Hizuke":       //日付
                            // As with PrintDate, the type and format are cleared so the mask is
                            // placed as text. Senyo and non-Senyo paper use different separators.
                            context.Item.DataType = TORMETO.OutputTools.DataType.String;
                            context.Item.Format = string.Empty;
                            if (header[0].Paper == YoshiType.Senyo)
                            {
                                //専用様式の場合
                                context.Item.Value = "99 99";
                            }
                            else
                            {
                                //系統様式の場合
                                context.Item.Value = "99/99/99";
                            }
                            return;

                        case "Hakosu":      //箱数項目の末端オーバーフロー文字数に「0」を設定し、他のオーバーフロー印字しないようにする。
                            // Only the overflow length is changed. The box count value itself
                            // stays as the Senyo editing left it.
                            context.Item.OverflowLength = 0;
                            return;
                    }
                }
            }
        }
    }
}
