/*
 * Reservation voucher notification window. On load it asks the Controller to load data and closes
 * if that fails; otherwise it centres itself on the launcher, builds the message from the user's
 * ReserveAnnounce days, and fills a grouped, column-sortable list of reservations. "Yes" launches
 * A210 and records Yes; the form then closes when A210 notifies. "No" records No and closes. On
 * close, the recorded DialogResult is posted back to the host through CallReceiver. The window's
 * close box is disabled through its class style, and it also closes on a service-terminate
 * message.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.ClientTemplates;
using TORMETO.Services;

namespace TORMETO.Acc.Client.Journal.A1D1
{
    /// <summary>
    /// 予約伝票通知ウィンドウ
    /// </summary>
    public partial class MainForm : ClientBase, IClientProcess
    {
        /// <summary>
        /// These IClientProcess members only forward to the Controller's ClientInfo, so they work
        /// once the constructor has created m_Controller.
        /// </summary>
        public Guid ClientGuid
        {
            get { return this.m_Controller.ClientInfo.ClientGuid; }
            set { this.m_Controller.ClientInfo.ClientGuid = value; }
        }

        public string ProgramId
        {
            // A null ProgramId is reported as an empty string.
            get { return this.m_Controller.ClientInfo.ProgramId ?? string.Empty; }
            set { this.m_Controller.ClientInfo.ProgramId = value; }
        }

        public IClientCallReceiver CallReceiver
        {
            get { return this.m_Controller.ClientInfo.CallReceiver; }
            set { this.m_Controller.ClientInfo.CallReceiver = value; }
        }

        public string CallerId
        {
            get { return this.m_Controller.ClientInfo.CallerId; }
            set { this.m_Controller.ClientInfo.CallerId = value; }
        }

        #region フィールド

        /// <summary>
        /// コントローラー
        /// </summary>
        private Controller m_Controller;

        /// <summary>
        /// ダイアログの結果
        /// </summary>
        private DialogResult m_DialogResult;

        /// <summary>
        /// ListViewのソーター
        /// </summary>
        private ListViewSorter m_ListViewSorter;

        /// <summary>
        /// サービス終了メッセージ
        /// </summary>
        private const int WM_SERVICE_TERMINATE = 0xB001;

        /// <summary>
        /// 閉じるボタンを無効にするクラススタイル
        /// </summary>
        private const int CS_NOCLOSE = 0x200;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
            this.PictureBox.Image = System.Drawing.SystemIcons.Question.ToBitmap();
            // Created after InitializeComponent; the Controller keeps this form to show error
            // boxes and to close it.
            this.m_Controller = new Controller(this);
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// ロード時の処理
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // On failure the form closes before base.OnLoad, so Load event handlers never run.
            if (!this.m_Controller.LoadMaster())
            {
                this.Close();
                return;
            }

            base.OnLoad(e);

            // ランチャーの中央に配置
            int x = this.Left;
            int y = this.Top;
            // x and y go in as the current position and come back as the centred position.
            NativeMethods.SetLauncherCenterLocation(this.CallReceiver.HostProcessId, ref x, ref y, this.Width, this.Height);

            this.Left = x;
            this.Top = y;

            // A ReserveAnnounce of 0 gives "本日"; a value of 3 gives "3日後".
            string dayText = this.m_Controller.LogOnUser.ReserveAnnounce == 0 ? "本日" : this.m_Controller.LogOnUser.ReserveAnnounce.ToString() + "日後";

            this.Label.Text = String.Format(MessageFormat, dayText);

            // ListViewの設定
            this.InitializeListView();

            // Focus on Yes makes Enter the default answer.
            this.ButtonYes.Select();
            this.ButtonYes.Focus();

            // 確認音
            SystemSounds.Question.Play();

            // Subscribed only after a successful load, so the static event closes this form from
            // then on.
            ServiceHelper.ServiceTerminated += ServiceHelper_ServiceTerminated;
        }

        private void ServiceHelper_ServiceTerminated(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ウィンドウプロシージャ
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // This window message is turned into the ServiceTerminated event, which reaches the
            // handler subscribed in OnLoad; it is not passed on to base.WndProc.
            if (m.Msg == WM_SERVICE_TERMINATE)
            {
                ServiceHelper.InvokeServiceTerminated();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// フォームを閉じた時の処理
        /// </summary>
        protected override void OnClosed(System.EventArgs e)
        {
            // If neither button was pressed, m_DialogResult still holds its default value,
            // DialogResult.None, and that is what the host receives.
            this.m_Controller.ClientInfo.CallReceiver.PostRequest(this.m_Controller.ClientInfo.ClientGuid, ClientRequestType.CloseProcess, m_DialogResult);
            base.OnClosed(e);
        }

        private const string MessageFormat = "{0}までが予約日となっている予約伝票は下記の通りです。\r\n伝票登録を行いますか？";

        #region Override CreateParams
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adding CS_NOCLOSE to the window class style disables the window's close button.
                cp.ClassStyle = cp.ClassStyle | CS_NOCLOSE;
                return cp;
            }
        }
        #endregion

        #region InitializeListView
        private void InitializeListView()
        {
            this.ListView.BeginUpdate();
            // The designer's columns are replaced with ones whose Tag holds a ColumnType, which
            // the sorter reads to choose a comparison.
            this.ListView.Columns.Clear();
            this.ListView.Columns.Add(new ColumnHeader { Text = "次回実行日", Tag = ColumnType.Date });
            this.ListView.Columns.Add(new ColumnHeader { Text = "コード", Tag = ColumnType.Code });
            this.ListView.Columns.Add(new ColumnHeader { Text = "予約伝票名", Tag = ColumnType.Name });
            this.ListView.Columns.Add(new ColumnHeader { Text = "予約種別", Tag = ColumnType.Type });
            this.ListView.Columns.Add(new ColumnHeader { Text = TermTool.会計区分, Tag = ColumnType.Mgr });

            // ソーターの初期化
            InitializeListViewSorter();

            // Group index matches days until the scheduled date: index 0 for today or earlier,
            // index n for n days ahead, up to 7.
            this.ListView.Groups.AddRange(new ListViewGroup[]
                {
                    new ListViewGroup("本日まで"),
                    new ListViewGroup("1日後"),
                    new ListViewGroup("2日後"),
                    new ListViewGroup("3日後"),
                    new ListViewGroup("4日後"),
                    new ListViewGroup("5日後"),
                    new ListViewGroup("6日後"),
                    new ListViewGroup("7日後"),
                });

            // 項目を追加
            int count = 0;
            // The array has one slot per reservation and is filled in order by count, then added
            // in a single call.
            var items = new ListViewItem[this.m_Controller.ReserveAnnounceList.Count];
            this.m_Controller.ReserveAnnounceList.ForEach(beReserve =>
                {
                    string[] array = new string[5];

                    // The date text follows the company's calendar mode: Western-year format for
                    // Seireki, Japanese-era format otherwise.
                    if (this.m_Controller.Comp.KoyomiMode == KoyomiMode.Seireki)
                    {
                        array[0] = beReserve.ScheduledDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
                    }
                    else
                    {
                        array[0] = beReserve.ScheduledDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                    }
                    
                    array[1] = beReserve.Code;
                    array[2] = beReserve.Name;

                    switch (beReserve.Type)
                    {
                        case ReserveJournalType.Monthly:
                            array[3] = "毎月予約";
                            break;

                        case ReserveJournalType.Weekly:
                            array[3] = "毎週予約";
                            break;

                        case ReserveJournalType.Daily:
                            array[3] = "毎日予約";
                            break;

                        case ReserveJournalType.Once:
                            array[3] = "一回予約";
                            break;

                        default:
                            // A type outside these four throws and stops building the list.
                            throw new TormetoException();
                    }

                    // Reservations whose Mgr id is not in the dictionary show "指定なし(法人全体)", and
                    // that text is also what they sort by.
                    string MgrName = this.m_Controller.MgrDict.ContainsKey(beReserve.MgrId) ? this.m_Controller.MgrDict[beReserve.MgrId].Name : "指定なし(法人全体)";
                    array[4] = MgrName;

                    // The tag keeps the raw values, so sorting by date compares IntDate values and
                    // not the displayed text.
                    var tag = new SortItem(beReserve.ScheduledDate, beReserve.Code, beReserve.Name, beReserve.Type, MgrName);
                    var item = new ListViewItem(array) { Tag = tag };

                    // Days are counted from today's date to the scheduled date, with time of day
                    // dropped. For example, three days ahead gives 3 and Groups[3] ("3日後");
                    // yesterday gives -1 and Groups[0]. More than 7 days leaves the item without a
                    // group.
                    var span = new DateTime(beReserve.ScheduledDate.Year, beReserve.ScheduledDate.Month, beReserve.ScheduledDate.Day) - DateTime.Today;
                    int days = span.Days;
                    if (days <= 0)
                    {
                        item.Group = this.ListView.Groups[0];
                    }
                    else if (1 <= days && days <= 7)
                    {
                        item.Group = this.ListView.Groups[days];
                    }

                    items[count] = item;

                    ++count;
                });
            this.ListView.Items.AddRange(items);

            ControlTool.ScaleByDpi(ListView);

            this.ListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            // Marks column 0 as ascending, matching the order set by InitializeListViewSorter.
            this.ListView.SetMarking(0, System.Windows.Forms.SortOrder.Ascending);

            this.ListView.EndUpdate();
        }

        #region ソーター
        /// <summary>
        /// ソーターの初期化
        /// </summary>
        private void InitializeListViewSorter()
        {
            this.m_ListViewSorter = new ListViewSorter(this.m_Controller.ClientInfo.CallReceiver.Collation);
            // m_ColumnIndex starts at 0 and m_Order at None, so this assignment hits the
            // same-index branch and toggles None to Ascending.
            this.m_ListViewSorter.ColumnIndex = 0;
            this.m_ListViewSorter.SortColumnType = (ColumnType)this.ListView.Columns[this.m_ListViewSorter.ColumnIndex].Tag;
            // Once assigned, the sorter orders the items as they are added, so the list starts
            // sorted by date ascending.
            this.ListView.ListViewItemSorter = this.m_ListViewSorter;
        }
        #endregion
        #endregion
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 「はい」ボタンクリック
        /// </summary>
        private void ButtonYes_Click(object sender, EventArgs e)
        {
            this.m_Controller.LaunchA210();
            // The form stays open here; it closes when A210 notifies the Controller. Yes is
            // recorded whether or not the launch succeeded.
            this.m_DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// 「いいえ」ボタンクリック
        /// </summary>
        private void ButtonNo_Click(object sender, EventArgs e)
        {
            this.m_DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// ListViewの列クリック
        /// </summary>
        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // ColumnIndex must be set first: clicking the current column toggles the order, while
            // a new column resets it to ascending before the sort runs.
            this.m_ListViewSorter.ColumnIndex = e.Column;
            this.m_ListViewSorter.SortColumnType = (ColumnType)this.ListView.Columns[e.Column].Tag;
            this.ListView.Sort();
            // The sort mark is drawn from the sorter's order after it was toggled or reset.
            this.ListView.SetMarking(e.Column, this.m_ListViewSorter.Order);
        }
        #endregion

        #region 内部クラス
        /// <summary>
        /// ソート用の予約伝票情報
        /// </summary>
        private class SortItem
        {
            /// <summary>
            /// Holds the values that one list row sorts by; each row's Tag holds one of these.
            /// </summary>
            public IntDate Date { get; private set; }

            public string ReserveCode { get; private set; }

            public string ReserveName { get; private set; }

            public ReserveJournalType Type { get; private set; }

            public string MgrName
            { get; private set; }

            public SortItem(IntDate date, string reserveCode, string reserveName, ReserveJournalType type, string mgrName)
            {
                this.Date = date;
                this.ReserveCode = reserveCode;
                this.ReserveName = reserveName;
                this.Type = type;
                this.MgrName = mgrName;
            }
        }

        /// <summary>
        /// ListViewの項目を比較するソーター
        /// </summary>
        private class ListViewSorter : System.Collections.IComparer
        {
            /// <summary>
            /// The collation is fixed at construction and used for the code, name and Mgr-name
            /// comparisons.
            /// </summary>
            public ListViewSorter(DatabaseCollationType collation)
            {
                m_CollationType = collation;
            }

            public ColumnType SortColumnType { get; set; }

            public System.Windows.Forms.SortOrder Order
            {
                get { return m_Order; }
            }

            public int ColumnIndex
            {
                get { return m_ColumnIndex; }
                set
                {
                    // Setting the same index again flips Ascending and Descending; from None it
                    // becomes Ascending.
                    if (value == m_ColumnIndex)
                    {
                        this.m_Order = this.m_Order == System.Windows.Forms.SortOrder.Ascending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending;
                    }
                    else
                    {
                        this.m_Order = System.Windows.Forms.SortOrder.Ascending;
                    }
                    m_ColumnIndex = value;
                }
            }

            public int Compare(object x, object y)
            {
                var itemX = (ListViewItem)x;
                var itemY = (ListViewItem)y;

                // When either item lacks a sub-item at the sort column, the two items compare as
                // equal.
                if (itemX.SubItems.Count <= this.ColumnIndex || itemY.SubItems.Count <= this.ColumnIndex)
                {
                    return 0;
                }

                int ret = 0;

                // In ascending order, an item without a tag sorts before an item with one.
                if (itemX.Tag == null && itemY.Tag == null)
                {
                    ret = 0;
                }
                else if (itemX.Tag != null && itemY.Tag == null)
                {
                    ret = 1;
                }
                else if (itemX.Tag == null && itemY.Tag != null)
                {
                    ret = -1;
                }
                else
                {
                    ret = this.CompareCore(this.SortColumnType, (SortItem)itemX.Tag, (SortItem)itemY.Tag);
                }

                // With order None every pair compares equal; Descending negates the result, and
                // any other value is treated as Ascending.
                switch (this.m_Order)
                {
                    case System.Windows.Forms.SortOrder.None:
                        return 0;

                    default:
                    case System.Windows.Forms.SortOrder.Ascending:
                        return ret;

                    case System.Windows.Forms.SortOrder.Descending:
                        return -ret;
                }
            }

            /// <summary>
            /// Picks the field named by the column type; text fields use the database collation.
            /// </summary>
            private int CompareCore(ColumnType sortColumnType, SortItem x, SortItem y)
            {
                switch (sortColumnType)
                {
                    case ColumnType.Date:
                        return IntDate.Compare(x.Date, y.Date);

                    case ColumnType.Code:
                        return StringTool.Compare(x.ReserveCode, y.ReserveCode, this.m_CollationType);

                    case ColumnType.Name:
                        return StringTool.Compare(x.ReserveName, y.ReserveName, this.m_CollationType);

                    case ColumnType.Type:
                        // Enum CompareTo compares the underlying values, e.g. Monthly against
                        // Weekly by their numbers.
                        return x.Type.CompareTo(y.Type);

                    case ColumnType.Mgr:
                        return StringTool.Compare(x.MgrName, y.MgrName, this.m_CollationType);

                    default:
                        // A column type outside the five handled cases throws instead of returning
                        // a comparison.
                        throw new TormetoArgumentException("想定外のソートタイプが指定されました。");
                }
            }

            private int m_ColumnIndex;

            private System.Windows.Forms.SortOrder m_Order;

            private DatabaseCollationType m_CollationType;
        }

        /// <summary>
        /// ListViewの列の種類
        /// </summary>
        private enum ColumnType
        {
            /// <summary>
            /// 日付
            /// </summary>
            Date = 0,

            /// <summary>
            /// コード
            /// </summary>
            Code = 1,

            /// <summary>
            /// 名称
            /// </summary>
            Name = 2,

            /// <summary>
            /// 予約種別
            /// </summary>
            Type = 3,

            /// <summary>
            /// 会計区分
            /// </summary>
            Mgr = 4,
        }
        #endregion
    }
}
