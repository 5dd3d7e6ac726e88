/*
 * Manages the slip display table. The constructor stores the table and the company settings, and
 * Initialize rebuilds the table from scratch on each call. Initialize checks the display style and
 * empties the rows and all three column sets. It then sets the body row height and default
 * colours, asks HeaderCreator, BodyCreator and FootCreator for their columns, redraws, and loads
 * the cell images. The default body styles must be set before the body columns are created,
 * because BodyCreator reads their back colours while building the tax cells. Both the row height
 * here and the body layout depend on whether the company manages departments.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.ClientTemplates;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 伝票表示テーブルマネージャー
	/// </summary>
	internal partial class ViewDenpManager  {

		private readonly TormetoTable m_ViewDenp;
		private readonly BEComp m_Comp;

		public ViewDenpManager(TormetoTable tableDenp,BEComp comp)
		{
			m_ViewDenp = tableDenp;
			m_Comp = comp;
		}

        /// <summary>
        /// テーブルの初期化
        /// </summary>
        /// <param name="displaySlipStyle">表示方法</param>
		public void Initialize(DisplaySlipStyle displaySlipStyle)
		{
		    //入力チェック
		    if (displaySlipStyle != DisplaySlipStyle.UpDown && displaySlipStyle != DisplaySlipStyle.LeftRight)
			{
				// Only UpDown and LeftRight pass. Any other value, including an undefined cast,
				// throws before the table is touched.
				throw AccExceptionFactory.CreateInvalidEnumException("DisplaySlipStyle");
			}

			//テーブルのリセット
			m_ViewDenp.DataRowCount = 0;
			// Clearing first means a repeated Initialize call replaces the columns instead of
			// appending to them.
			m_ViewDenp.HeadColumns.Clear();
			m_ViewDenp.BodyColumns.Clear();
			m_ViewDenp.FootColumns.Clear();
			m_ViewDenp.Rows.Clear();
			
			//テーブルの行幅を設定
            m_ViewDenp.BodyTextHeight = GetRowHeight();
			//テーブルデザインの初期化
            m_ViewDenp.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            m_ViewDenp.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TitleRowBackColor2;
            //前景色と背景色
            m_ViewDenp.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportRowForeColor;
            // These body defaults are read by BodyCreator.CreateTaxCalcModeMarkCell and
            // CreateTaxMoneyCell, so they must be assigned before CreateBodyCollection runs below.
            m_ViewDenp.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportRowBackColor;
            m_ViewDenp.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.ReportRowAltForeColor;
            m_ViewDenp.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.ReportRowAltBackColor;
            m_ViewDenp.FootColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            m_ViewDenp.FootColumns.DefaultStyle.BackColor = DefaultLabelStyle.TitleRowBackColor2;
			//テーブルの列を設定
			foreach (var column in CreateHeaderCollection())
			{
				// A new creator is built for each section, and the columns it returns are added to
				// the table one by one in their left-to-right order.
				m_ViewDenp.HeadColumns.Add(column);
			}
			foreach (var column in CreateBodyCollection())
			{
				m_ViewDenp.BodyColumns.Add(column);
			}
			foreach (var column in CreateFootCollection())
			{
				m_ViewDenp.FootColumns.Add(column);
			}

            //テーブルの再描画
			m_ViewDenp.UpdateView();
            //テーブルセルで表示する画像の初期化
            InitializeTableImageList();
		}

        /// <summary>
        /// テーブルセルで表示する画像の初期化
        /// </summary>
        private void InitializeTableImageList(){
            // A new ImageList replaces any earlier one on every Initialize. The images are 20 by
            // 20 and are added in the order ResourceManager.GetInTranBitmapList returns them.
            m_ViewDenp.CellIamgeList = new ImageList();
            //イメージリストのサイズ
            m_ViewDenp.CellIamgeList.ImageSize = new Size(20, 20);
            //イメージリストに画像を追加
            ImageList.ImageCollection imageCollection = m_ViewDenp.CellIamgeList.Images;
            Image[] imageArray = ResourceManager.GetInTranBitmapList().ToArray();
            imageCollection.AddRange(imageArray);
        }
        /// <summary>
        /// テーブルの行幅を取得
        /// </summary>
        /// <returns></returns>
        private float GetRowHeight()
        {
            // Same test as ColumnCollectionCreatorBase.RequiresBu. BodyCreator.GetRowHeight
            // repeats it, so the table height and the cell layout agree.
            if (m_Comp.BuManageMode != BuManageMode.NotManage)
            {
                return CellHeight.FourRows;
            }
            return CellHeight.ThreeRows;
        }

        /// <summary>
        /// ヘッダー列を作成
        /// </summary>
        /// <returns></returns>
        private TormetoColumnCollection CreateHeaderCollection()
        {
            return new HeaderCreator(m_ViewDenp, m_Comp).Execute();
        }

        /// <summary>
        /// ボディ列を作成
        /// </summary>
        /// <returns></returns>
        private TormetoColumnCollection CreateBodyCollection()
        {
            return new BodyCreator(m_ViewDenp, m_Comp).Execute();
        }

        /// <summary>
        /// フッター列を作成
        /// </summary>
        /// <returns></returns>
        private TormetoColumnCollection CreateFootCollection()
        {
            return new FootCreator(m_ViewDenp, m_Comp).Execute();
        }

        /// <summary>
        /// テーブルの列を作成するクラスの基本クラス
        /// </summary>
        private abstract class ColumnCollectionCreatorBase
        {
            /// <summary>
            /// Read only through RequiresBu, so subclasses see the department setting but not the
            /// company object itself.
            /// </summary>
            private readonly BEComp m_Comp;

            /// <summary>
            /// 列を取得
            /// </summary>
            /// <returns></returns>
            public abstract TormetoColumnCollection Execute();

            /// <summary>
            /// 対象のテーブル
            /// </summary>
            protected TormetoView View { get; private set; }

            /// <summary>
            /// 部門を管理する場合はTrue
            /// </summary>
            protected bool RequiresBu
            {
                get
                {
                    // Any mode other than NotManage counts as managing departments.
                    return m_Comp.BuManageMode != BuManageMode.NotManage;
                }
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="view"></param>
            /// <param name="comp"></param>
            public ColumnCollectionCreatorBase(TormetoView view, BEComp comp)
            {
                View = view;
                m_Comp = comp;
            }
        }

    }
}
