/*
 * Fills the S6800 list template as the output framework raises callbacks for each page, record and
 * item. SetRowType maps each S6800OutputEntity's DataKubun to one of the S6800RowType names that
 * select template rows. The item callbacks fill named template items from two sources. The current
 * record supplies caption counts, the bank and branch names, and the integer values of DataKubun
 * and ShiharaiKijitsu for Excel. The first header condition supplies the company telephone and
 * Seikyubi. The page callback names the sheet when the output is Excel.
 */
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
    /// <summary>
    /// テンプレートからデザイン及び出力処理を行う出力ドキュメント
    /// (S6800:発生記録請求一覧表)
    /// </summary>
    class S6800OutputDocumentBase : PelrinixReportOutputDocumentBase<BES6800Condition>
    {
        /// <summary>
        /// 行属性情報
        /// </summary>
        protected static class S6800RowType
        {
            /// <summary>ヘッダ部（会社／口座名）</summary>
            public const string RowKaisyaKozaMei = "RowKaisyaKozaMei";

            /// <summary>明細行（初期値）</summary>
            public const string RowDefault = "RowDefault";

            /// <summary>「計」合計行</summary>
            public const string RowPageTotal = "RowPageTotal";

            /// <summary>【会社／口座】件数会の合計行</summary>
            public const string RowKaisyaKozaTotal = "RowKaisyaKozaTotal";

            /// <summary>【期間＋締日＋金融機関】件数会の合計行</summary>
            public const string RowKikanTotal = "RowKikanTotal";

            /// <summary>ブランク行のための定義名</summary>
            public const string RowBlank2 = "RowBlank2";
        }

        public S6800OutputDocumentBase()
        {
        }

        /// <summary>
        /// 各ページ出力の開始時に呼び出される。全ての出力情報が取得済みの際に発火する
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Base page handling runs first. The sheet name is then set only for Excel output, and
            // other output types are left untouched.
            base.OnBeginPage(context);

            if (context.OutputType == TORMETO.BaseFramework.OutputType.Excel)
            {
                context.SheetName = "発生記録請求一覧表";
            }
        }

        /// <summary>
        /// 入力レコード内容から行属性を決定するメソッド。<br />
        /// データ区分に応じてS6800RowTypeの行属性を設定する
        /// </summary>
        /// <param name="context">出力コンテキスト</param> 
        protected override void SetRowType(DocumentContext context)
        {
            // The record is cast with as, so it has to be an S6800OutputEntity for the DataKubun
            // read below.
            S6800OutputEntity outputEntity = context.Record as S6800OutputEntity;

            // Each listed DataKubun value picks one row-type string. A value not listed in the
            // switch leaves the entity's RowType unchanged.
            switch (outputEntity.DataKubun)
            {
                case TORMETO.Pelrinix.BusinessEntity.BES6800.DataKubunType.KaisyaKozaMei:
                    outputEntity.RowType = S6800RowType.RowKaisyaKozaMei;
                    break;

                case TORMETO.Pelrinix.BusinessEntity.BES6800.DataKubunType.Meisai:
                    outputEntity.RowType = S6800RowType.RowDefault;
                    break;

                case TORMETO.Pelrinix.BusinessEntity.BES6800.DataKubunType.Total:
                    outputEntity.RowType = S6800RowType.RowKaisyaKozaTotal;
                    break;

                case TORMETO.Pelrinix.BusinessEntity.BES6800.DataKubunType.KikanTotal:
                    outputEntity.RowType = S6800RowType.RowKikanTotal;
                    break;
            }
        }

        /// <summary>
        /// アイテム共通情報出力時に呼び出される。<br />
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            //ユーザー定義アイテム、テンプレートアイテムのみ
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                // This common callback handles only Image-class items; Text-class items are filled
                // in OnBeginItemPrint.
                if (context.Item.OutputClass == TORMETO.OutputTools.OutputClass.Image)
                {
                    switch (context.Item.Name)
                    {
                        // Both total rows show their record count the same way.
                        case "KaisyaKozaTotalCaption":
                        case "KikanTotalCaption":
                            int intKensu;

                            S6800OutputEntity outputEntity2 = context.Record as S6800OutputEntity;
                            intKensu = outputEntity2.Kensu;

                            // The count is shown as text; for example, a Kensu of 12 gives "12".
                            context.Item.Value = intKensu.ToString();
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 印刷アイテム出力時に呼び出される。<br />
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            // The header is read as a list of conditions. Only header[0] is used below, so the
            // list needs at least one entry for the CompanyTel and Seikyubi items.
            List<BES6800Condition> header = context.Header as List<BES6800Condition>;


            //印刷のみブロック
            //ユーザー定義アイテム、テンプレートアイテムのみ
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                // Only Text-class items are filled when printing.
                if (context.Item.OutputClass == TORMETO.OutputTools.OutputClass.Text)
                {
                    switch (context.Item.Name)
                    {
                        case "ToriatsukaiKinyukikanMei":
                            string kinyukikanMei;
                            S6800OutputEntity outputEntity1 = context.Record as S6800OutputEntity;

                            kinyukikanMei = outputEntity1.ToriatsukaiKinyukikanMei;

                            // The bank name is copied from the current record unchanged.
                            context.Item.Value = kinyukikanMei;
                            break;

                        case "ToriatsukaiKinyukikanShitenMei":
                            string kinyukikanShitenMei;
                            S6800OutputEntity outputEntity12 = context.Record as S6800OutputEntity;

                            kinyukikanShitenMei = outputEntity12.ToriatsukaiKinyukikanShitenMei;

                            // The branch name is likewise copied from the current record
                            // unchanged.
                            context.Item.Value = kinyukikanShitenMei;
                            break;

                        case "CompanyTel":
                            // The cast reaches SysInfo, which is declared on
                            // BEPelrinixConditionBase rather than on BES6800Condition.
                            context.Item.Value = ((BEPelrinixConditionBase)header[0]).SysInfo.CompanyTel;
                            break;

                        case "Seikyubi":
                            // Seikyubi comes from the first condition in the header list, so every
                            // page shows the same value.
                            context.Item.Value = header[0].Seikyubi;
                            break;
                        default:
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Excel出力アイテム出力時に呼び出される。<br />
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            //ユーザー定義アイテム、テンプレートアイテムのみ
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                // Only Image-class items are filled for Excel here.
                if (context.Item.OutputClass == TORMETO.OutputTools.OutputClass.Image)
                {
                    switch (context.Item.Name)
                    {
                        case "DataKubun":
                            S6800OutputEntity outputEntity = context.Record as S6800OutputEntity;

                            // The enum is written as its integer value, so the Excel cell receives
                            // a number rather than the enum's name.
                            context.Item.Value = (int)outputEntity.DataKubun;
                            break;

                        case "ShiharaiKijitsu":
                            S6800OutputEntity outputEntity2 = context.Record as S6800OutputEntity;

                            // ShiharaiKijitsu is also written as its integer value.
                            context.Item.Value = (int)outputEntity2.ShiharaiKijitsu;
                            break;

                        default:
                            break;
                    }
                }
            }
        }
    }
}
