/*
 * Shows received-journal patterns in an owner-drawn list box whose header labels and row height
 * depend on the detail type. Initialize passes the detail type to ChangeSourceDetailType, which
 * sets the labels and the row height. SetTargetValues then stores the patterns in m_Targets and
 * adds the same objects in the same order to the list box, so a list index is also an m_Targets
 * index. DrawItem paints each row as the keys from CreateDisplayText, one per line. A selection
 * change raises SelectedPatternChanged with the pattern at the selected index, and the error
 * members report no error.
 */
using TORMETO.Acc.ClientProxy.Journal;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.BusinessEntity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 受入仕訳設定一覧
    /// </summary>
    /// <remarks></remarks>
    public partial class PatternListView : UserControlBase, IReceivedJournalControl, ISetTargetValue<IEnumerable<BEReceivedJournalPattern>>
    {
        /// <summary>
        /// 受入仕訳設定フィールド
        /// </summary>
        /// <remarks></remarks>
        List<BEReceivedJournalPattern> m_Targets;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        public PatternListView()
        {
            InitializeComponent();
        }

        // ------------------------------------------------------------
        // 初期化処理
        // ------------------------------------------------------------
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="clientInfo">クライアント情報</param>
        /// <param name="relationalMaster">画面内で使用する関連マスター</param>
        public void Initialize(IClientProcess clientInfo,IRelationalMaster relationalMaster, SourceDetailType sourceDetailType)
        {
            // Only the detail type is used; clientInfo and relationalMaster are ignored.
            ChangeSourceDetailType(sourceDetailType);
        }

        // ------------------------------------------------------------
        // 明細種類によるコントローラー変更
        // ------------------------------------------------------------
        /// <summary>
        /// 明細種類によるコントローラー変更
        /// </summary>
        /// <param name="sourceDetailType">明細種類</param>
        /// <remarks></remarks>
        public void ChangeSourceDetailType(SourceDetailType sourceDetailType)
        {
            // Clearing the items means a change of type drops the rows shown, while m_Targets
            // still holds the old list, so SetTargetValues must be called again to fill the list.
            MainListBox.Items.Clear();
            switch(sourceDetailType)
            {
                case SourceDetailType.Normal:
                    {
                        Key1Label.Text = "取引内容";
                        Key2Label.Text = "備考";
                        Key3Label.Text = "取引先支店名";
                        Key1Label.Visible = true;
                        Key2Label.Visible = true;
                        Key3Label.Visible = true;
                        // Normal rows show three keys stacked, so the row is three times the unit
                        // height from ControlSizeUnit.CalculateSize; for example, a unit height of
                        // 12 gives 36.
                        MainListBox.ItemHeight = ControlSizeUnit.CalculateSize(this).Height * 3;
                        break;
                    }
                case SourceDetailType.CreditCard:
                    {
                        Key1Label.Text = "利用先";
                        Key2Label.Text = "利用者";
                        Key3Label.Text = string.Empty;
                        Key1Label.Visible = true;
                        Key2Label.Visible = true;
                        Key3Label.Visible = false;
                        // Credit-card rows show only two keys, so the row is twice the unit
                        // height, and the third header label is blanked and hidden.
                        MainListBox.ItemHeight = ControlSizeUnit.CalculateSize(this).Height * 2;
                        break;
                    }
                default:
                    // Any other type throws, and by then the list box has already been cleared.
                    throw new TormetoArgumentException("サポートしていないSourceDetailTypeが指定されました。");
            }
        }

        // ------------------------------------------------------------
        // 画面内関連マスターの更新
        // ------------------------------------------------------------
        /// <summary>
        /// 画面内関連マスターの更新
        /// </summary>
        /// <param name="relationalMaster">画面内関連マスターコンテナ</param>
        /// <remarks></remarks>
        public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
        {
            // 使用する画面内関連マスターが無いのでパス
        }

        // ------------------------------------------------------------
        // 選択データセットセット
        // ------------------------------------------------------------
        /// <summary>
        /// 選択データセットセット
        /// </summary>
        /// <param name="target">対象</param>
        /// <remarks></remarks>
        public void SetTargetValues(IEnumerable<BEReceivedJournalPattern> target)
        {
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException("target");
            }

            // All patterns must share one SourceType because the header and row height fit a
            // single type. An empty sequence counts 0 and passes. Whether that type matches the
            // one set by ChangeSourceDetailType is not checked here.
            if (target.Select(pattern => pattern.TransactionDetailKey.SourceType).Distinct().Count() > 1)
            {
                throw new TormetoArgumentException("複数の明細種類の受入仕訳設定が指定されました。");
            }

            // 受け取ったパターン
            m_Targets = target.ToList();

            MainListBox.Items.Clear();
            // DrawItem and SelectedIndexChanged both index m_Targets with the list index, so the
            // items must stay in the same order as m_Targets.
            MainListBox.Items.AddRange(m_Targets.ToArray());
            
            using (Graphics graphics = MainListBox.CreateGraphics())
            {
                // The extent is the widest measured key of any pattern, so the horizontal
                // scrollbar reaches the longest line. An empty list gives 0 because Max would
                // throw on an empty sequence.
                MainListBox.HorizontalExtent = m_Targets.Count == 0 ? 0 : m_Targets.Max(pattern => GeListBoxItemWidth(pattern, graphics, Font));
            }
        }
                
        // ------------------------------------------------------------
        // リストボックスのアイテムの横幅を取得
        // ------------------------------------------------------------
        /// <summary>
        /// リストボックスのアイテムの横幅を取得
        /// </summary>
        /// <param name="target">対象設定</param>
        /// <param name="graphics">グラフィック</param>
        /// <param name="font">フォント</param>
        /// <returns>リストボックスのアイテムの横幅</returns>
        /// <remarks></remarks>
        private int GeListBoxItemWidth(BEReceivedJournalPattern target, Graphics graphics, Font font)
        {
            // Each key is measured with "00" appended as a margin, and the widest of the three is
            // returned, truncated to whole pixels. Key3 is measured for credit-card patterns too,
            // even though it is not drawn for them.
            return new int[]
            {
                (int)graphics.MeasureString(target.TransactionDetailKey.Key1 + "00",font).Width,
                (int)graphics.MeasureString(target.TransactionDetailKey.Key2 + "00",font).Width,
                (int)graphics.MeasureString(target.TransactionDetailKey.Key3 + "00",font).Width
            }.Max();

        }

        // ------------------------------------------------------------
        // リストボックスのアイテムの描画
        // ------------------------------------------------------------
        /// <summary>
        /// リストボックスのアイテムの描画
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">描画イベント引数</param>
        /// <remarks></remarks>
        private void MainListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 names no item, so there is nothing to paint and m_Targets must not be
            // read.
            if (e.Index < 0)
            {
                return;
            }

            e.DrawBackground();
            
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                // The text rectangle is as wide as the widest key and as tall as the row, so the
                // newlines from CreateDisplayText put each key on its own line within the row.
                e.Graphics.DrawString(CreateDisplayText(m_Targets[e.Index]), e.Font, brush, new Rectangle(e.Bounds.X, e.Bounds.Y, GeListBoxItemWidth(m_Targets[e.Index], e.Graphics,  e.Font), e.Bounds.Height));
            }
        }

        private string CreateDisplayText(BEReceivedJournalPattern target)
        {
            // The number of lines matches the row heights set in ChangeSourceDetailType: three for
            // Normal, two for CreditCard.
            switch (target.TransactionDetailKey.SourceType)
            {
                case SourceDetailType.Normal:
                    return string.Join(Environment.NewLine, target.TransactionDetailKey.Key1, target.TransactionDetailKey.Key2, target.TransactionDetailKey.Key3);
                    
                case SourceDetailType.CreditCard:
                    return string.Join(Environment.NewLine, target.TransactionDetailKey.Key1, target.TransactionDetailKey.Key2);
                    
                default:
                    throw new TormetoArgumentException("サポートしていないSourceDetailTypeが指定されました。");
            }
        }

        // ------------------------------------------------------------
        // 選択データ取得処理
        // ------------------------------------------------------------
        /// <summary>
        /// 選択データ取得処理
        /// </summary>
        /// <returns>選択データ</returns>
        /// <param name="target">編集・参照対象BE</param>
        /// <remarks>引数に、SetTargetValueで渡されたBEを返します。 Null 返却はできません。</remarks>
        public IEnumerable<BEReceivedJournalPattern> GetTargetValues(IEnumerable<BEReceivedJournalPattern> target)
        {
            // The argument is returned unchanged because this list makes no edits to merge into
            // it.
            return target;
        }

        [Category("ACC")]
        [Description("受入仕訳設定の選択が変更された時に発生します。 ")]
        public event EventHandler<SelectedPatternChangedEventArgs> SelectedPatternChanged;

        private void MainListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and then no event is raised.
            if (MainListBox.SelectedIndex > -1)
            {
                SelectedPatternChanged?.Invoke(this, new SelectedPatternChangedEventArgs(m_Targets[MainListBox.SelectedIndex]));
            }
        }

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        /// <remarks></remarks>
        [Browsable(false)]
        public string ErrorMessage
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// エラー有無フラグ
        /// </summary>
        /// <returns>エラー有無フラグ</returns>
        /// <remarks></remarks>
        [Browsable(false)]
        public bool HasError
        {
            get { return false; }
        }

        /// <summary>
        /// エラー箇所へフォーカス移動
        /// </summary>
        /// <remarks></remarks>
        public void FocusError()
        {
        }

        public void SetSelected(int index)
        {
            // ListBox.SetSelected throws for an index outside the items. A change of selection
            // raises SelectedIndexChanged, and through it SelectedPatternChanged.
            MainListBox.SetSelected(index, true);
        }

        [Browsable(false)]
        public bool IsSelectedItem
        {
            get
            {
                // True while any row is selected.
                return MainListBox.SelectedIndex > -1;
            }
        }
    } 
}
