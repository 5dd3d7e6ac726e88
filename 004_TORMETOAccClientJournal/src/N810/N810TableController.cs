/*
 * Builds the account column of the journal entry table, where account, sub-account and
 * detail-account codes sit on rows 0 to 2 and a department code goes on row 3 when departments are
 * managed. UpdateColumnWidth derives the column width and the x offset of the name cells from the
 * configured code lengths and stores them in two fields. CreateKmkBodyColumn_Normal reads those
 * fields, so the widths must be updated before the column is built; until then both fields hold
 * zero. The class also loads the label icon list, turns off the shared debit/credit cell and
 * leaves F8 unsuppressed.
 */
namespace TORMETO.Acc.Client.Journal.N810
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.ClTools;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.Controls;


    /// <summary>
    /// 伝票入力表コントローラークラス。
    /// </summary>
    /// <remarks>コントロールの情報はここで取得・操作する。</remarks>
    public sealed class N810TableController : JournalTableController
    {
        /// <summary>
        /// Computed column width before any padding; each name cell's text width is this minus
        /// m_KmkNameLocationX.
        /// </summary>
        private float m_ColumnKmkWidth;
        /// <summary>
        /// X offset where name cells start, two past the widest code length, so names sit right of
        /// the codes on the same row.
        /// </summary>
        private float m_KmkNameLocationX;

        ///==========================================================================================
        ///
        ///		overrideプロパティ
        ///
        ///==========================================================================================

        #region overrideプロパティ
        /// <summary>
        /// 貸借兼用セルの利用可否を取得する。
        /// </summary>
        protected override bool UseInTranCell
        {
            // Fixed to false, so this table reports that it does not use a cell shared by debit
            // and credit.
            get { return false; }
        }
        #endregion


        /// <summary>
        /// <see cref="N810TableController"/>クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="table">伝票入力表</param>
        /// <param name="controller">伝票入力制御情報</param>
        public N810TableController(TormetoView table, IComp controller)
            : base(table, InputProgramClass.Kokuyo, controller)
        {
        }

        ///==========================================================================================
        ///
        ///		overrideメソッド
        ///
        ///==========================================================================================
        #region overrideメソッド
        /// <summary>
        /// 伝票入力表のカラム幅を更新する。
        /// </summary>
        /// <param name="style">新しい表示伝票スタイル</param>
        protected override void UpdateColumnWidth(DisplaySlipStyle style)
        {
            // The base sets ColumnWidth first; it is overwritten below only when departments are
            // not managed, so other modes keep the base value.
            base.UpdateColumnWidth(style);

            //科目項目の文字数（科目コード、補助コードで大きい方）
            int keta = Math.Max(Comp.KmkCodeLength, Comp.CyuCodeLength);
            // keta ends as the widest of the three code lengths; with lengths 5, 3 and 4 it is 5.
            keta = Math.Max(Comp.ShoCodeLength, keta);
            //科目名称の文字数
            int ketaKmkName = Math.Max(14, 14);


            //
            // 部門管理なしの場合、科目・補助欄の幅を+2行って、
            // 入力セッションの初期セルの位置と合わせる
            //
            if (this.Comp.BuManageMode == BuManageMode.NotManage)
            {
                // Only this mode adds the padding of 2; the unpadded width is still stored below
                // in every mode.
                ColumnWidth = JournalTableTools.GetColumnWidth(keta, ketaKmkName) + 2;
            }

            // Stored without the padding so that name text widths do not grow by the extra 2.
            m_ColumnKmkWidth = JournalTableTools.GetColumnWidth(keta, ketaKmkName);
            // With keta 5, name cells start at x 7.
            m_KmkNameLocationX = keta + 2;
        }

        /// <summary>
        /// 伝票入力表の科目補助欄イメージリストを初期化する。
        /// </summary>
        /// <param name="labelList">ブック定義情報のラベルリスト</param>
        public override void InitializeTableImageList(List<BELabel> labelList)
        {
            // Each call replaces the table's image list with a new one holding 20x20, 32-bit
            // icons.
            Table.CellIamgeList = new System.Windows.Forms.ImageList();
            Table.CellIamgeList.ImageSize = new System.Drawing.Size(20, 20);
            Table.CellIamgeList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            // Icons are added in the order the resource manager returns them for labelList.
            Table.CellIamgeList.Images.AddRange(ResourceManager.GetLabelBitmapList(labelList).ToArray());
        }
        #endregion

        ///==========================================================================================
        ///
        ///		protectedメソッド
        ///
        ///==========================================================================================
        #region protectedメソッド

        /// <summary>
        /// [F8]キー押下だけで部門入力が起動するか判断する
        /// </summary>
        /// <param name="drCrMode">BEDrCrMode列挙型</param>
        /// <remarks>デフォルト機能でF8キー押下だけで部門入力起動したい場合には、falseを返します。</remarks>
        /// <returns>部門入力領域を起動させない場合はtrue、起動させる場合はfalse</returns>
        protected override bool IsSuppressF8Key(DrCrMode drCrMode)
        {
            // 起動させる場合はfalse
            return false;
        }
        #endregion

		#region Private Method

		/// <summary>
		/// 科目列のテキストを取得する
		/// </summary>
        /// <remarks>
        /// 各メソッドで同じようなスイッチを書くのを防止するために用意したべき等メソッド。
        /// 部門管理名称を設定する。部門管理モードではない場合には"科目名称"を返す。
        /// </remarks>
        /// <param name="define">列定義情報</param>
        /// <returns>科目列のテキスト</returns>
		protected override string GetKmkColumnText(IDrCrDefine define)
		{
            // Any mode other than NotManage shows the combined account-and-department heading.
            if(this.Comp.BuManageMode != BuManageMode.NotManage)
            {
                return define.KmkAndBuText;
            }
            else
            {
                return define.KmkText;
            }
		}

        /// <summary>
        /// 標準の伝票に科目列を作成する。
        /// </summary>
        /// <remarks>科目列は行ごとに存在する</remarks>
        /// <param name="define">列定義情報</param>
        /// <returns>科目列</returns>
        protected override TormetoColumn CreateKmkBodyColumn_Normal(IDrCrDefine define)
        {
            // ColumnWidth already includes the +2 padding when departments are not managed.
            TormetoColumn column = new TormetoColumn(define.ColumnNameKmk, ColumnWidth);
            TormetoCell cell;

            // 科目・補助・部門ツリーボタン
            cell = JournalTableTools.CreateBlankCell(0, 0, define.BodyKmkCodeName);
            column.Cells.Add(cell);

            cell = JournalTableTools.CreateBlankCell(0, 1, define.BodyCyuCodeName);
            column.Cells.Add(cell);

            cell = JournalTableTools.CreateBlankCell(0, 2, define.BodyShoCodeName);
            column.Cells.Add(cell);

            // 科目コード
            cell = JournalCommonTools.CreateBodyCell_KmkCode(define.BodyKmkCodeName, 0, 0, Comp.KmkCodeLength, Comp.KmkCodeFillZero);
            // Code cells sit at x 0 and their name cells at m_KmkNameLocationX on the same row.
            column.Cells.Add(cell);

            // 科目名称
            cell = JournalCommonTools.CreateBodyCell_KmkText(define.BodyKmkTextName, m_KmkNameLocationX, 0);
            // For example, a computed width of 20 and an offset of 7 give a name text width of 13.
            cell.TextWidth = m_ColumnKmkWidth - m_KmkNameLocationX;
            // Each name cell is partnered with the code cell on its row.
            cell.Partner = define.BodyKmkCodeName;
            column.Cells.Add(cell);

            // 補助科目コード
            cell = JournalCommonTools.CreateBodyCell_CyuCode(define.BodyCyuCodeName, 0, 1, Comp.CyuCodeLength, Comp.CyuCodeFillZero);
            // Code cells are partnered in a chain: sub-account to account, detail to sub-account,
            // and department to detail.
            cell.Partner = define.BodyKmkCodeName;
            column.Cells.Add(cell);

            // 補助科目名称
            cell = JournalCommonTools.CreateBodyCell_HojoText(define.BodyCyuTextName, m_KmkNameLocationX, 1);
            cell.TextWidth = m_ColumnKmkWidth - m_KmkNameLocationX;
            cell.Partner = define.BodyCyuCodeName;
            column.Cells.Add(cell);

            // 内訳科目コード
            cell = JournalCommonTools.CreateBodyCell_ShoCode(define.BodyShoCodeName, 0, 2, Comp.ShoCodeLength, Comp.ShoCodeFillZero);
            cell.Partner = define.BodyCyuCodeName;
            column.Cells.Add(cell);

            // 内訳科目名称
            cell = JournalCommonTools.CreateBodyCell_ShoText(define.BodyShoTextName, m_KmkNameLocationX, 2);
            cell.TextWidth = m_ColumnKmkWidth - m_KmkNameLocationX;
            cell.Partner = define.BodyShoCodeName;
            column.Cells.Add(cell);

            //部門管理を使用するか
            if (this.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // 部門コード(内訳科目の一つ下に表示)
                cell = JournalCommonTools.CreateBodyCell_BuCode(define.BodyBuCodeName, 0, 3, Comp.BuCodeLength);
                cell.Partner = define.BodyShoCodeName;
                column.Cells.Add(cell);

                // 部門名称
                cell = JournalCommonTools.CreateBodyCell_BuText(define.BodyBuTextName, m_KmkNameLocationX, 3);
                // The department name uses a fixed width of 42 instead of the width derived from
                // the code lengths.
                cell.TextWidth = 42;
                cell.Partner = define.BodyBuCodeName;
                column.Cells.Add(cell);
            }

            return column;
        }
		#endregion
    }
}
