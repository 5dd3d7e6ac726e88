/*
 * Adjusts how the output engine lays out ABC ranking records by overriding the base document's
 * page, row-type and item hooks. Excel pages get a fixed sheet name, and every record gets the
 * default row type. Title items are filled from the first print condition in the header, and the
 * four composition-ratio columns are wrapped in parentheses. The class also supplies the Excel
 * captions for the code and name columns. ReportController uses this class for tabular output and
 * the HP400OutputDocumentNormal subclass otherwise.
 */
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.HP400
{
    /// <summary>
    /// ＡＢＣランキング表　（得意先別・商品別）の帳票オブジェクトドキュメント
    /// </summary>
    class HP400OutputDocument : PelrinixReportOutputDocumentBase<BEHP400Condition>
    {

        #region "ページ開始の処理"
        /// <summary>
        /// ページ開始の処理
        /// </summary>
        /// <param name="context">ドキュメント構築を取り巻く状態を表現するコンテキスト</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base page handling runs first, so for Excel output the sheet name below is the
            // last value this hook writes.
            base.OnBeginPage(context);

            if (context.OutputType == OutputType.Excel) context.SheetName = "ABCランク分布表";

        }
        #endregion

        #region "レコード区分を設定"
        /// <summary>
        /// レコード区分を設定
        /// </summary>
        /// <param name="context">ドキュメント構築を取り巻く状態を表現するコンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            // Records are the HP400OutputEntity objects ReportController adds, and each one gets
            // the same row type here. Blank rows from the Normal subclass are created with
            // "RowBlank" instead.
            HP400OutputEntity report = context.Record as HP400OutputEntity;
            report.RowType = "RowDefault";
        }
        #endregion

        #region "印字項目の出力前の処理"
        /// <summary>
        /// 印字項目の出力前の処理
        /// </summary>
        /// <param name="context">ドキュメント構築を取り巻く状態を表現するコンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Base item handling runs first; the branches below change values or formats only for
            // the named items and leave every other item as the base produced it.
            base.OnBeginItemPrint(context);

            if (context.Item.OutputClass == OutputClass.Title)
            {
                if (context.Item.Name == "Title")
                {
                    List<BEHP400Condition> headers = context.Header as List<BEHP400Condition>;
                    // Only the first header condition decides the title: ShohinBetsu gives "商品別"
                    // and any other ABCType gives "得意先別".
                    string tmpst = (headers[0].ABCType == ABCType.ShohinBetsu ? "商品" : "得意先");
                    context.Item.Value = tmpst + "別";
                }
                else if (context.Item.Name == "TitleOther")
                {
                    List<BEHP400Condition> conditions = context.Header as List<BEHP400Condition>;
                    // The secondary title comes from ABCTool, using the first condition's system
                    // information and its ABC period target.
                    context.Item.Value = ABCTool.EditTitleOther(conditions[0].SysInfo, conditions[0].ABCKikanTaisyo, false);
                }
            }
            else if (context.Item.OutputClass == OutputClass.Report)
            {
                /* 帳票オブジェクトの印字書式設定
                 * 構成率の各項目は、数値記号の前後に()をつけて
                 * 出力するように表示形式を設定しています。
                */
                if (context.Item.Name == "KoseiRitsuKensu")
                {
                    // All four ratio branches repeat the same steps: parse the item's format into
                    // a MoneyFormat, set "(" and ")" as prefix and suffix, and write the format
                    // back. A ratio such as 12.5 is then printed as (12.5), with the rest of the
                    // format kept.
                    MoneyFormat format = MoneyFormat.ToMoneyFormat(context.Item.Format);
                    format.Prefix = "(";
                    format.Suffix = ")";
                    context.Item.Format = MoneyFormat.ToFormatString(format);
                }
                else if (context.Item.Name == "KoseiRitsuKikanUriage")
                {
                    MoneyFormat format = MoneyFormat.ToMoneyFormat(context.Item.Format);
                    format.Prefix = "(";
                    format.Suffix = ")";
                    context.Item.Format = MoneyFormat.ToFormatString(format);
                }
                else if (context.Item.Name == "KoseiRitsuKensuRuikei")
                {
                    MoneyFormat format = MoneyFormat.ToMoneyFormat(context.Item.Format);
                    format.Prefix = "(";
                    format.Suffix = ")";
                    context.Item.Format = MoneyFormat.ToFormatString(format);
                }
                else if (context.Item.Name == "KoseiRitsuUriageRuikei")
                {
                    MoneyFormat format = MoneyFormat.ToMoneyFormat(context.Item.Format);
                    format.Prefix = "(";
                    format.Suffix = ")";
                    context.Item.Format = MoneyFormat.ToFormatString(format);
                }
            }
        }
        #endregion

        // Excel設定値取り出し用

        #region "コードキー項目見出し文字の取得"
        /// <summary>
        /// コードキー項目見出し文字の取得
        /// </summary>
        /// <param name="key">キー項目種類</param>
        /// <param name="sysInfo">システム情報</param>
        /// <returns>名称</returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string caption = sysInfo.GetName(key, false);

            return caption + "コード";
        }
        #endregion

        #region "名称１項目見出し文字の取得"
        /// <summary>
        /// 名称１項目見出し文字の取得
        /// </summary>
        /// <param name="key">キー項目種類</param>
        /// <param name="sysInfo">システム情報</param>
        /// <returns>名称</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string caption = sysInfo.GetName(key, false);
            string result = string.Empty;

            // Only Key1 gets a numbered caption: a key whose name is N yields "N名１", while any
            // other key yields "N名".
            if (key == KomokuID.Key1)
            {
                result = caption + "名１";
            }
            else
            {
                result = caption + "名";
            }

            return result;
        }
        #endregion

        #region "名称２項目見出し文字の取得"
        /// <summary>
        /// 名称２項目見出し文字の取得
        /// </summary>
        /// <param name="key">キー項目種類</param>
        /// <param name="sysInfo">システム情報</param>
        /// <returns>名称</returns>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            // The second-name caption appends "名２" whatever the key, unlike the first-name
            // caption.
            string caption = sysInfo.GetName(key, false);

            return caption + "名２";
        }
        #endregion

    }
}
