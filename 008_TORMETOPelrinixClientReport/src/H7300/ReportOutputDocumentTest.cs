/*
 * Test-data variant of the preprinted-form template. It sets IsTestData, lets the parent fill each
 * item, then replaces page number, print date, year and date items with fixed placeholder digits.
 * It also hides the company name on continuous paper and always hides TitleOther. Cancel decisions
 * the parent makes, such as hiding Hizuke, are not undone.
 */
namespace TORMETO.Pelrinix.Client.Report.H7300
{
    using TORMETO.BaseFramework;
    using TORMETO.Pelrinix.BusinessEntity;
    using TORMETO.Pelrinix.ClTools;
    using TORMETO.Pelrinix.Tools;
    using TORMETO.OutputTools;
    using System.Collections.Generic;

    /// <summary>
    /// テストデータ専用テンプレートクラス
    /// </summary>
    internal class ReportOutputDocumentTest : ReportOutputDocumentSenyo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportOutputDocumentTest()
        {
            this.IsTestData = true;
        }


        /// <summary>
        /// 項目の印刷直前の処理
        /// </summary>
        /// <param name="context">ドキュメントテンプレートの印刷情報</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Parent processing must come first; the assignments below overwrite its values for
            // the same items.
            base.OnBeginItemPrint(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            // ================================
            // 帳票タイプ別に処理を切り替える
            // ================================
            // ボディ帳票の場合
            if (context.Item.OutputClass == OutputClass.BodyDocument)
            {
                List<BEH7300Condition> header
                    = context.Header as List<BEH7300Condition>;

                // 1ページ目
                if (context.Item.Name == "CompName")
                {
                    // CompNameは連続伝票の場合は印字しない
                    if (header[0].Paper == YoshiType.Renzoku)
                    {
                        context.Item.Cancel = true;
                        return;
                    }

                }
                else if (context.Item.Name == "PageManually")
                {
                    // ページ数は連続伝票は「ページ」を印字しない
                    if (header[0].Paper == YoshiType.Renzoku)
                    {
                        // The placeholders keep the width of the real edit: six columns for the
                        // page, with the page word only off continuous paper.
                        context.Item.Value = "999999";
                    }
                    else
                    {
                        context.Item.Value = "999999 ページ";
                    }
                    return;
                }
                else if (context.Item.Name == "TitleOther")
                {
                    context.Item.Cancel = true; ;
                    return;
                }
                else if (context.Item.Name == "PrintDate")
                {
                    // Type and format are cleared so the placeholder is set as plain text with no
                    // type or format of its own.
                    context.Item.DataType = DataType.None;
                    context.Item.Format = string.Empty;
                    if (header[0].Paper == YoshiType.Renzoku)
                    {
                        context.Item.Value = "    99   99   99";
                    }
                    else
                    {
                        context.Item.Value = "    99年99月99日作成";
                    }
                    return;
                }
                else if (context.Item.Name == "HeadYear")
                {
                    context.Item.Value = "99";
                    return;
                }
            }

            if (context.Item.OutputClass == OutputClass.LineDocument)
            {
                List<BEH7300Condition> header
                    = context.Header as List<BEH7300Condition>;

                // Kessaibi gets the placeholder even where the parent left it unset for an empty
                // date.
                if (context.Item.Name == "Hizuke"
                    || context.Item.Name == "Kessaibi")
                {
                    context.Item.DataType = DataType.None;
                    context.Item.Format = string.Empty;
                    if (header[0].Paper == YoshiType.Renzoku)
                    {
                        context.Item.Value = "99 99";
                    }
                    else
                    {
                        context.Item.Value = "99/99/99";
                    }
                    return;
                }
                else if (context.Item.Name == "Hakosu")
                {
                    // 箱数
                    context.Item.OverflowLength = 0;
                    return;
                }

            }
        }
    }
}
