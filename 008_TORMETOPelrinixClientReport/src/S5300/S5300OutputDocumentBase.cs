/*
 * Base output document for S5300, whose records carry up to four label entities, Label1 to Label4.
 * For each body item, OnBeginItemCommon picks the label named by the item's column. It copies that
 * label into a fresh S5300LabelEntity and fills the item whose name is the column name plus a
 * field suffix. OnBeginPage has an empty body, NeedToNextPage returns false, and S5300RowType
 * holds the row type name constants.
 */
using System;
using System.Collections.Generic;
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    /// <summary>
    /// ReportOutputDocument derives from this class and sets IsTestData.
    /// </summary>
    class S5300OutputDocumentBase :
        PelrinixReportOutputDocumentBase<BES5300Condition>
    {
        /// <summary>
        /// 行タイプ
        /// </summary>
        protected static class S5300RowType
        {
            /// <summary>
            /// 行タイプ別キー２
            /// </summary>
            public const string RowKey2 = "RowKey2";

            /// <summary>
            /// 行タイプ別デフォルト
            /// </summary>
            public const string RowDefault = "RowDefault";

            /// <summary>
            /// 行タイプ別受注残あり
            /// </summary>
            public const string RowJunigai = "RowJunigai";

            /// <summary>
            /// 行タイプ別キー２合計
            /// </summary>
            public const string RowKey2Total = "RowKey2Total";

            /// <summary>
            /// 行タイプ別キー１合計
            /// </summary>
            public const string RowKey1Total = "RowKey1Total";

            /// <summary>
            /// 行タイプ別飛ばした指定期間合計
            /// </summary>
            public const string RowKikanTotal = "RowKikanTotal";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public S5300OutputDocumentBase()
        {
        }

        #region オーバーライドメソッド

        /// <summary>
        /// 指定レコード書き込み開始時に呼び出される
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
        }

        /// <summary>
        /// 行タイプの選択
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            S5300OutputEntity record = context.Record as S5300OutputEntity;
        }

        /// <summary>
        /// 指定行・指定列に対して文字列置き換え時に呼び出される
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base item handling runs first, and only body items are changed afterwards.
            base.OnBeginItemCommon(context);

            //出力エンティティ取得
            var record = context.Record as S5300OutputEntity;

            //列区分が明細の場合のみのデータ加工
            if (context.Item.OutputClass == OutputClass.Body)
            {
                //ボディ部出力エンティティ生成
                var bodyEntity = new S5300LabelEntity();

                //列名を基に出力エンティティからコピー
                switch (context.Item.ColumnName)
                {
                    // A null label returns before any value is set, so the item keeps what the
                    // base gave it. A column name outside Label1 to Label4 copies nothing, and the
                    // fields then come from the freshly constructed entity.
                    case "Label1":
                        if (record.Label1 == null) return;
                        // CopyTo is called with bodyEntity as its target.
                        record.Label1.CopyTo(bodyEntity);
                        break;
                    case "Label2":
                        if (record.Label2 == null) return;
                        record.Label2.CopyTo(bodyEntity);
                        break;
                    case "Label3":
                        if (record.Label3 == null) return;
                        record.Label3.CopyTo(bodyEntity);
                        break;
                    case "Label4":
                        if (record.Label4 == null) return;
                        record.Label4.CopyTo(bodyEntity);
                        break;
                }

                // Item names are the column name plus a suffix, so for example column "Label2"
                // with item "Label2Mei1" takes bodyEntity.Mei1. The postal code goes through
                // ConvertPostCode.
                if (context.Item.Name == context.Item.ColumnName + "YubinBango")
                    context.Item.Value = PelrinixStringTool.ConvertPostCode(bodyEntity.YubinBango);

                else if (context.Item.Name == context.Item.ColumnName + "Jyusyo1")
                    context.Item.Value = bodyEntity.Jyusyo1;

                else if (context.Item.Name == context.Item.ColumnName + "Jyusyo2")
                {
                    // Jyusyo2 is indented by two spaces only when Jyusyo1 has text. When Jyusyo1
                    // is null or empty, Jyusyo2 is printed as is.
                    if (PelrinixStringTool.IsNullOrEmpty(bodyEntity.Jyusyo1))
                        context.Item.Value = bodyEntity.Jyusyo2;
                    else
                        context.Item.Value = new string(' ', 2) + bodyEntity.Jyusyo2;
                }

                else if (context.Item.Name == context.Item.ColumnName + "Mei1")
                    context.Item.Value = bodyEntity.Mei1;

                else if (context.Item.Name == context.Item.ColumnName + "Mei2")
                    context.Item.Value = bodyEntity.Mei2;

                else if (context.Item.Name == context.Item.ColumnName + "Mei3")
                    context.Item.Value = bodyEntity.Mei3;
            }
        }

        /// <summary>
        /// データの出力時に呼び出される
        /// </summary> 
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Print handling here is only the base behavior.
            base.OnBeginItemPrint(context);
        }

        /// <summary>
        /// 改ページをするかの判断をおこなう。
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            S5300OutputEntity record = context.Record as S5300OutputEntity;
            var peekRecord = context.PeekNextRecord() as S5300OutputEntity;



            // S5300 never requests a page break here, whatever the current and next records are.
            return false;
        }
        #endregion
    }
}
