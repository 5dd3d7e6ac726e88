/*
 * Builds the journal table layout for allocation condition entry on top of JournalTableController.
 * The constructor always hands the base InputProgramClass.Kokuyo and keeps only one fact from the
 * caller's class: whether it is a simple allocation slip. That flag switches off BU management.
 * The footer is disabled, and the remark column is laid out from a running horizontal offset that
 * shifts when an electronic document icon is present.
 */
using TORMETO.ClientTemplates;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using System.Drawing;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 共通配賦条件テーブルコントローラ
    /// </summary>
    internal class AllocationConditionTableController : JournalTableController
    {
        #region フィールド
        bool m_IsSimpleAllocation;  // 簡単配賦かどうかを示すフラグ
        #endregion
        #region コンストラクタ
        /// <summary>
        /// The inputClass argument is not forwarded; it is only compared with SimpleAllocationSlip.
        /// </summary>
        public AllocationConditionTableController(TormetoView table, InputProgramClass inputClass, IComp controller)
            : base(table, InputProgramClass.Kokuyo, controller)
        {
            // 簡単配賦かどうか、セット
            this.m_IsSimpleAllocation = (inputClass == InputProgramClass.SimpleAllocationSlip);
        }
        #endregion
        #region プロパティ
        protected override bool IsBuManage
        {
            get
            {
                // Simple allocation never shows BU columns; other types follow the company setting
                // and are BU-managed whenever BuManageMode is not NotManage.
                if (this.m_IsSimpleAllocation)
                    return false;
                return this.Comp.BuManageMode != BuManageMode.NotManage;
            }
        }

        protected override bool UseFooter
        {
            get
            {
                return false;
            }
        }
        #endregion
        #region メソッド
        /// <summary>
        /// 入力配賦Remヘッダー／ボディの内容を作成する
        /// </summary>
        protected override JournalTableColumns CreateRemColumns(bool hasEDocArea = false)
        {
            JournalTableColumns columns = new JournalTableColumns();

            #region ヘッダー

            // ヘッダー摘要ヘッダー列
            TormetoColumn rem_HeaderColumn = new TormetoColumn("Rem", 18f);
            rem_HeaderColumn.CanResize = true;
            TormetoCell rem_HeaderCell = new TormetoCell("摘\u3000\u3000\u3000\u3000\u3000要", CellType.Header);
            rem_HeaderCell.CellStyle.Alignment = StringAlignment.Center;
            rem_HeaderCell.CellStyle.LineAlignment = StringAlignment.Center;
            rem_HeaderColumn.Cells.Add(rem_HeaderCell);
            columns.HeaderColumns.Add(rem_HeaderColumn);

            #endregion

            #region ボディ

            //　摘要の詳細内容サイズ計算用の起点を算出
            // ボディ摘要ボディ列
            TormetoColumn rem_BodyColumn = new TormetoColumn("Rem", 18f);
            rem_BodyColumn.CanResize = true;


            //EDocIconを配置するように設定。他の行には表示しない。
            float i = 0f;
            // The offset i accumulates cell starts. Without the icon: label at 0.3, InTranName at
            // 3.2, and i reaches 6.4. With the icon every start moves right by 3: label at 3.3,
            // InTranName at 6.2, and i reaches 9.4.
            if (hasEDocArea)
            {
                TormetoCell rem_BodyCell1 = JournalCommonTools.CreateBodyCell_EDocIcon("EDocIcon", 0f, this.Table.BodyTextHeight - 1.0f);
                rem_BodyColumn.Cells.Add(rem_BodyCell1);

                // 摘要の配置をずらす。
                i += 3f;
            }

            // 摘要ラベル
            TormetoCell rem_BodyCell2 = JournalCommonTools.CreateBodyCell_Label("Label", i + 0.3f, this.Table.BodyTextHeight - 1.0f);
            rem_BodyColumn.Cells.Add(rem_BodyCell2);
            i += 3.3f;

            // 科目名称(相手科目名称、貸借は入力配賦には存在しない)
            TormetoCell rem_BodyCell3 = JournalCommonTools.CreateBodyCell_InTran("InTranName", i - 0.1f, this.Table.BodyTextHeight - 1.0f);
            rem_BodyColumn.Cells.Add(rem_BodyCell3);
            
            i += 3.1f;

            // 摘要コード
            TormetoCell rem_BodyCell4 = JournalCommonTools.CreateBodyCell_RemCode("RemCode", 0, this.Table.BodyTextHeight - 1.0f);

            // The code cell starts at 0 and its TextWidth is set to this accumulated offset, which
            // also anchors the blank sizing cells below.
            float remCodeStartPos = i;

            rem_BodyCell4.TextWidth = remCodeStartPos;
            rem_BodyColumn.Cells.Add(rem_BodyCell4);

            //--- サイズ計算用起点 ---
            //--- 摘要本体には計算結果を設定するため、ここでは摘要本体セルに依存するブランクセルを生成しておく ---
            #region サイズ計算用空セル作成
            //--- 摘要本体のセルを作成 ---
            TormetoCell rem_BodyCell9 = JournalCommonTools.CreateBodyCell_RemText("RemText", 0, 0, this.Table.BodyTextHeight - 1.0f);
            rem_BodyCell9.TextWrap = true;                              //テキストの折り返し有り
            rem_BodyCell9.TextWrapLength = 0;                           //テキストの折り返し位置 0：セルの右端で折り返し(ワードラップ)
            rem_BodyCell9.MultilineText = true;                         //複数行表示有り
            rem_BodyColumn.Cells.Add(rem_BodyCell9);

            // 表示設定起点なので空のセル作成
            TormetoCell rem_BodyCellBlank =
                    JournalTableTools.CreateBlankCell(remCodeStartPos, this.Table.BodyTextHeight - 1.0f, "RemText");
            // The first blank sizing cell sits at the offset (6.4, or 9.4 with the icon) and the
            // second 8 further on (14.4 or 17.4); both refer to the RemText cell.
            rem_BodyColumn.Cells.Add(rem_BodyCellBlank);

            //--- サイズ計算用 ---
            remCodeStartPos += 8f;

            // 表示設定起点なので空のセル作成
            rem_BodyCellBlank =
                JournalTableTools.CreateBlankCell(remCodeStartPos, this.Table.BodyTextHeight - 1.0f, "RemText");
            rem_BodyColumn.Cells.Add(rem_BodyCellBlank);
            #endregion

            // Only this single Rem column is added to the body, matching the single header column.
            columns.BodyColumns.Add(rem_BodyColumn);     
            #endregion

            return columns;
        }

        #endregion
    }
}
