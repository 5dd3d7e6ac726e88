/*
 * Fills one or two ListViews from DataAreas, using the column definitions in ListItems. Columns
 * marked as company items form a company key. With the company list shown, each distinct key
 * becomes one row in the upper list, and selecting a row refills the lower list with the areas
 * that share that key. The lists are built at load, and again when DataAreas is assigned after the
 * handle exists. Changing ListItems or CompanyListVisible alone does not rebuild them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;

namespace TORMETO.UITools
{
    /// <summary>
    /// データ領域選択ダイアログ。CompanyListVisible なら上の一覧で会社（会社の列が同じもの）を選び、下の一覧でその会社のデータ領域を選ぶ。
    /// そうでなければ一つの一覧に全部の列を出す。OK はデータ領域を選んだときだけ押せる（一覧のダブルクリックでも OK）。
    /// </summary>
    public class DataAreaSelectDialog : TormetoDialog
    {
        private readonly ListView m_CompanyList = new ListView();
        private readonly ListView m_DataAreaList = new ListView();
        private readonly SplitContainer m_Split = new SplitContainer();
        /// <summary>
        /// Never null, because the setter replaces null with an empty list.
        /// </summary>
        private List<BECommonDataArea> m_DataAreas = new List<BECommonDataArea>();
        private bool m_CompanyListVisible = true;

        public DataAreaSelectDialog()
        {
            Text = "データ領域の選択";
            FormBorderStyle = FormBorderStyle.Sizable;
            ClientSize = new Size(530, 327);
            HelpVisible = false;
            foreach (ListView list in new[] { m_CompanyList, m_DataAreaList })
            {
                list.View = View.Details;
                list.FullRowSelect = true;
                list.HideSelection = false;
                list.MultiSelect = false;
                list.Dock = DockStyle.Fill;
            }
            m_CompanyList.Name = "ListViewCompany";
            m_DataAreaList.Name = "ListViewDataArea";
            m_CompanyList.SelectedIndexChanged += (s, e) => FillDataAreaList();
            m_DataAreaList.SelectedIndexChanged += (s, e) => OkEnabled = SelectedDataArea != null;
            // A double-click with no area selected does nothing.
            m_DataAreaList.DoubleClick += (s, e) => { if (SelectedDataArea != null) ClickOkButton(); };
            m_Split.Orientation = Orientation.Horizontal;
            m_Split.Location = new Point(12, 12);
            // Leaves a 12-pixel margin on each side and stops 20 pixels above the OK button's top
            // edge. Anchoring on all sides keeps those gaps when the dialog is resized.
            m_Split.Size = new Size(ClientSize.Width - 24, ButtonOK.Top - 20);
            m_Split.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_Split.Panel1.Controls.Add(m_CompanyList);
            m_Split.Panel2.Controls.Add(m_DataAreaList);
            Controls.Add(m_Split);
            OkEnabled = false;
        }

        /// <summary>一覧の列</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DataAreaSelectListItem> ListItems { get; } = new List<DataAreaSelectListItem>();

        /// <summary>会社の一覧を出す</summary>
        [DefaultValue(true)]
        public bool CompanyListVisible
        {
            get { return m_CompanyListVisible; }
            set { m_CompanyListVisible = value; m_Split.Panel1Collapsed = !value; }
        }

        /// <summary>選ばせるデータ領域</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<BECommonDataArea> DataAreas
        {
            get { return m_DataAreas; }
            // Before the handle exists, the lists are left alone and OnLoad builds them.
            set { m_DataAreas = value ?? new List<BECommonDataArea>(); if (IsHandleCreated) FillLists(); }
        }

        /// <summary>選んだデータ領域（なければ null）</summary>
        [Browsable(false)]
        public BECommonDataArea SelectedDataArea
        {
            get { return m_DataAreaList.SelectedItems.Count == 0 ? null : (BECommonDataArea)m_DataAreaList.SelectedItems[0].Tag; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillLists();
        }

        /// <summary>会社の一覧に出す列</summary>
        private IEnumerable<DataAreaSelectListItem> CompanyItems
        {
            get { return ListItems.Where(item => item.Item.IsCompanyItem); }
        }

        /// <summary>データ領域の一覧に出す列（会社の一覧を出すときは会社の列を除く）</summary>
        private IEnumerable<DataAreaSelectListItem> DataAreaItems
        {
            get { return m_CompanyListVisible ? ListItems.Where(item => !item.Item.IsCompanyItem) : ListItems; }
        }

        /// <summary>会社の列の文字をつないだキー</summary>
        private string CompanyKey(BECommonDataArea dataArea)
        {
            // The company texts are joined with tabs, e.g. "Acme" and "01" give "Acme\t01". With
            // no company columns, every area gets the empty key and falls into one group.
            return string.Join("\t", CompanyItems.Select(item => item.Item.GetText(dataArea)));
        }

        private void FillLists()
        {
            m_CompanyList.BeginUpdate();
            m_CompanyList.Columns.Clear();
            m_CompanyList.Items.Clear();
            // Company columns are added even when the company list is hidden, but rows are added
            // only when it is shown.
            m_CompanyList.Columns.AddRange(CompanyItems.Select(item => item.CreateColumnHeader()).ToArray());
            if (m_CompanyListVisible)
            {
                // Areas with the same key collapse into one row, and the first area of each group
                // supplies its texts. For example, keys K1, K1, K2 give two company rows.
                foreach (BECommonDataArea company in m_DataAreas.GroupBy(CompanyKey).Select(group => group.First()))
                {
                    m_CompanyList.Items.Add(CreateRow(company, CompanyItems));
                }
            }
            m_CompanyList.EndUpdate();
            m_DataAreaList.Columns.Clear();
            m_DataAreaList.Columns.AddRange(DataAreaItems.Select(item => item.CreateColumnHeader()).ToArray());
            if (m_CompanyListVisible && m_CompanyList.Items.Count > 0)
            {
                // Selecting the first company fires SelectedIndexChanged, which already refills
                // the area list. The explicit call below covers the hidden-list and empty cases.
                m_CompanyList.Items[0].Selected = true;
            }
            FillDataAreaList();
        }

        /// <summary>データ領域の一覧を（会社の一覧を出すときは選んだ会社のもので）作り直す</summary>
        private void FillDataAreaList()
        {
            m_DataAreaList.BeginUpdate();
            m_DataAreaList.Items.Clear();
            IEnumerable<BECommonDataArea> areas = m_DataAreas;
            if (m_CompanyListVisible)
            {
                // With no company selected the key is null, and string.Join never returns null, so
                // no area matches and the area list stays empty.
                string key = m_CompanyList.SelectedItems.Count == 0 ? null : CompanyKey((BECommonDataArea)m_CompanyList.SelectedItems[0].Tag);
                areas = areas.Where(area => CompanyKey(area) == key);
            }
            foreach (BECommonDataArea area in areas)
            {
                m_DataAreaList.Items.Add(CreateRow(area, DataAreaItems));
            }
            if (m_DataAreaList.Items.Count > 0)
            {
                // Preselecting the first row makes OK usable at once whenever any area is listed.
                m_DataAreaList.Items[0].Selected = true;
            }
            m_DataAreaList.EndUpdate();
            // OK is set again here because an empty list selects nothing, so no event would have
            // disabled OK.
            OkEnabled = SelectedDataArea != null;
        }

        private static ListViewItem CreateRow(BECommonDataArea dataArea, IEnumerable<DataAreaSelectListItem> items)
        {
            string[] texts = items.Select(item => item.Item.GetText(dataArea)).ToArray();
            // A ListViewItem needs at least one text, so a row with no columns gets one empty
            // string. Tag keeps the area so SelectedDataArea can return it.
            ListViewItem row = new ListViewItem(texts.Length == 0 ? new[] { string.Empty } : texts);
            row.Tag = dataArea;
            return row;
        }
    }
}
