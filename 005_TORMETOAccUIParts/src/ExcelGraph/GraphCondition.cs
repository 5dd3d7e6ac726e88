/*
 * Holds the settings for building a chart from one or more DataTables: which table kind is
 * charted, the chart kind and subtype, the title and axis captions, the currency mode and the
 * source tables. The simple constructor applies one fixed set of defaults. The constructor that
 * takes a date and an account first checks the arguments that kind requires, then
 * ApplyDefaultGraphInfo fills in a preset for that kind. Callers then add tables to DataTables,
 * whose setter is private, and call Validate. Validate checks the fields that kind requires and,
 * if asked, the content of the tables through ValidateDataTables.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.OutputTools.WrapOffice;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// グラフ作成のためのコンディションクラス
    /// </summary>
    public class GraphCondition
    {
        #region 自動実装プロパティ
        /// <summary>
        /// 一覧の日付
        /// </summary>
        public DateTime OutputDate { get; set; }

        /// <summary>
        /// 勘定科目
        /// </summary>
        public BEKmk SelectedKmk { get; set; }

        /// <summary>
        /// グラフに表示する表の種類（試算表、メモ仕訳残高分析、…）
        /// </summary>
        public DataKind DataKind { get; set; }

        /// <summary>
        /// グラフの種類（折線、円、…）
        /// </summary>
        public GraphKind GraphKind { get; set; }

        /// <summary>
        /// グラフの種類を細分化したタイプ（明細付き？、奥行き付き？、…）
        /// </summary>
        public GraphType GraphType { get; set; }

        /// <summary>
        /// グラフのタイトル
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 横軸タイトル
        /// </summary>
        public string HName { get; set; }

        /// <summary>
        /// 縦軸タイトル
        /// </summary>
        public string VName { get; set; }

        /// <summary>
        /// 出力通貨（円貨か、外貨か、共通通貨か）
        /// </summary>
        public MoneyType MoneyType { get; set; }

        /// <summary>
        /// グラフの元データとなっているデータテーブル
        /// </summary>
        public List<DataTable> DataTables { get; private set; }

        /// <summary>
        /// 行方向にデータを並べるかどうか（行方向で折れ線グラフを書くと年度推移など、列方向で折れ線グラフを書くと月次推移になる）
        /// </summary>
        public bool PlotByRows { get; set; }

        /// <summary>
        /// グラフ作成シートを使用するか
        /// </summary>
        public bool IsGraphSheet { get; set; }

        /// <summary>
        /// 通貨種別を使用するか
        /// </summary>
        public bool MoneyKindEnable { get; set; }

        /// <summary>
        /// 摘要分析名（「メモ仕訳残高分析」と「摘要一覧」の場合のみ使用）
        /// </summary>
        public string RemAttributeName { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 既定値の設定
        /// </summary>
        public GraphCondition(DataKind dataKind)
        {
            // These defaults are the same whatever dataKind is passed; no per-kind preset is
            // applied, so a RemCalc condition built here still gets a line chart and an empty
            // title.
            DataKind = dataKind;
            MoneyKindEnable = false;
            // DataTables can only be replaced inside the class, so callers fill this list instead
            // of assigning one; it has to exist from the start.
            DataTables = new List<DataTable>();
            GraphKind = GraphKind.Line;
            GraphType = GraphType.Line;
            HName = string.Empty; ;
            IsGraphSheet = false;
            MoneyType = MoneyType.UnInput;
            // The default date is the current moment, time of day included.
            OutputDate = System.DateTime.Now;
            PlotByRows = false;
            RemAttributeName = string.Empty;
            SelectedKmk = null;
            Title = string.Empty;
            VName = string.Empty;
        }

        /// <summary>
        /// 出力条件をデフォルト値で設定
        /// </summary>
        /// <exception cref="TORMETO.BaseFramework.TormetoArgumentException">引数outputDateが必須だが、outputDateがnull</exception>
        /// <exception cref="TORMETO.BaseFramework.TormetoArgumentException">引数selectedKmkが必須だが、selectedKmkがnull</exception>
        public GraphCondition(DataKind dataKind, DateTime? outputDate, BEKmk selectedKmk)
        {
            // DataKind has to be set first, because both the checks below and the switch in
            // ApplyDefaultGraphInfo read the property.
            DataKind = dataKind;
            //出力日付が必要なのに、引数にnullが指定されたら例外を投げる
            if (DataKind == DataKind.DailyTrialBalance)
            {
                // Only DailyTrialBalance needs a date. For every other kind a null outputDate is
                // accepted and ApplyDefaultGraphInfo ignores it.
                if (null == outputDate)
                    throw new TormetoArgumentException();
            }
            //勘定科目が必要なのに、引数にnullが指定されたら例外を投げる
            else if (DataKind == DataKind.HojoBalanceMonthlyChangeList
                || dataKind == DataKind.HojoBalanceTable
                || DataKind == DataKind.BuBalanceTable)
            {
                // For these three kinds a null account throws before any property other than
                // DataKind has been set.
                if (null == selectedKmk)
                    throw new TormetoArgumentException();
            }

            // This constructor sets nothing else, so whatever the switch does not touch keeps the
            // CLR default: MoneyType gets its enum's zero value, OutputDate gets DateTime.MinValue
            // for kinds other than DailyTrialBalance, and the strings are null. With DataMining,
            // which has no case, Title, HName and VName stay null and Validate returns false.
            ApplyDefaultGraphInfo(outputDate, selectedKmk);
        }
        #endregion

        #region もろもろ
        /// <summary>
        /// 与えられた勘定科目から、グラフ作成の情報を自動で初期化する。途中で種類を変更した場合なども呼び出して再初期化する。
        /// </summary>
        private void ApplyDefaultGraphInfo(DateTime? outputDate, BEKmk selectedKmk)
        {
            // Each case sets a full preset for its kind. A kind with no case leaves all the
            // presets as they were and only gets a new, empty table list.
            switch (DataKind)
            {
                // Both comparison kinds share the same clustered column chart with account names
                // on the horizontal axis.
                case DataKind.ComparisonFinancialStatements:
                case DataKind.ComparisonFinancialStatementsBu:
                    GraphKind = GraphKind.Bar;//棒
                    GraphType = GraphType.ColumnClustered;//標準-集合
                    // The default title is the display text that EnumToString gives for the kind,
                    // and it can be overwritten through Title.
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "勘定科目";
                    VName = "金額";
                    PlotByRows = false;
                    MoneyKindEnable = false;
                    break;
                case DataKind.DailyTrialBalance:
                    GraphKind = GraphKind.Pie;//円
                    GraphType = GraphType.Pie;//標準
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "勘定科目";
                    VName = "残高金額";
                    PlotByRows = false;
                    // Every pie preset in this switch turns MoneyKindEnable on, and every line or
                    // bar preset turns it off.
                    MoneyKindEnable = true;
                    // Only this case stores a date. The fallback to the current time is reached
                    // only when the method is called with a null date.
                    OutputDate = !outputDate.HasValue ? DateTime.Now : outputDate.Value;
                    break;
                case DataKind.MonthlyChange:
                    GraphKind = GraphKind.Line;//折線
                    GraphType = GraphType.LineMarkers;//標準-折線
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "月度";
                    VName = "金額";
                    // The monthly and remark-list presets set PlotByRows to true, so the series
                    // are taken along rows, as the property's doc describes.
                    PlotByRows = true;
                    MoneyKindEnable = false;
                    break;
                case DataKind.MonthlyChangeBu:
                    GraphKind = GraphKind.Line;//折線
                    GraphType = GraphType.LineMarkers;//標準-折線
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "月度";
                    VName = "金額";
                    PlotByRows = true;
                    MoneyKindEnable = false;
                    break;
                case DataKind.RemCalc:
                    GraphKind = GraphKind.Pie;//円
                    GraphType = GraphType.Pie;//標準
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "勘定科目";
                    VName = "金額";
                    PlotByRows = false;
                    MoneyKindEnable = true;
                    break;
                case DataKind.RemList:
                    GraphKind = GraphKind.Line;//折線
                    GraphType = GraphType.LineMarkers;//標準-折線
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "摘要";
                    VName = "金額";
                    PlotByRows = true;
                    MoneyKindEnable = false;
                    break;
                case DataKind.TotalBalance:
                    GraphKind = GraphKind.Pie;//円
                    GraphType = GraphType.Pie;//標準
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "勘定科目";
                    VName = "残高金額";
                    PlotByRows = false;
                    MoneyKindEnable = true;
                    break;
                case DataKind.TableAccordingToBu:
                    GraphKind = GraphKind.Line;//折線
                    GraphType = GraphType.LineMarkers;//標準-折線
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "勘定科目";
                    VName = "金額";
                    PlotByRows = false;
                    MoneyKindEnable = false;
                    break;
                case DataKind.HojoBalanceTable:
                    GraphKind = GraphKind.Pie;//円
                    GraphType = GraphType.Pie;//標準
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "補助科目";
                    VName = "残高金額";
                    PlotByRows = false;
                    MoneyKindEnable = true;
                    // SelectedKmk is stored only for the three account-bound kinds. For any other
                    // kind the account passed in is discarded and SelectedKmk stays null.
                    SelectedKmk = selectedKmk;
                    break;
                case DataKind.BuBalanceTable:
                    GraphKind = GraphKind.Pie;//円
                    GraphType = GraphType.Pie;//標準
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "部門";
                    VName = "残高金額";
                    PlotByRows = false;
                    MoneyKindEnable = true;
                    SelectedKmk = selectedKmk;
                    break;
                case DataKind.HojoBalanceMonthlyChangeList:
                    GraphKind = GraphKind.Line;//折線
                    GraphType = GraphType.LineMarkers;//標準-折線
                    Title = EnumToString.DataKindValue(DataKind);
                    HName = "月度";
                    VName = "金額";
                    PlotByRows = true;
                    MoneyKindEnable = false;
                    SelectedKmk = selectedKmk;
                    break;
            }

            // Replacing the list drops any tables added before a re-initialisation, so
            // Validate(true) fails until tables are added again.
            DataTables = new List<DataTable>();
        }

        /// <summary>
        /// 複数の摘要から、グラフのデフォルトのタイトルを作る。
        /// </summary>
        /// <param name="selectedRems">選択されている摘要のリスト</param>
        private string ToTitle(List<BERem> selectedRems)
        {
            // The names are built as "[A]" for the first one and " AND [B]" for each later one.
            // For remarks X and Y the title is the kind's display text, a newline, then "[X] AND
            // [Y]".
            var names = new StringBuilder();
            selectedRems.ForEach(rem =>
                names.AppendFormat(names.Length == 0 ? "[{0}]" : " AND [{0}]", rem.Name));
            // For an empty list the result is the kind's display text followed by a bare newline.
            return EnumToString.DataKindValue(DataKind) + System.Environment.NewLine + names.ToString();
        }

        /// <summary>
        /// 入力した値が正しいかどうかチェック。
        /// </summary>
        /// <param name="dataTable">データテーブルがnullで無いかどうか確かめる場合はtrue。検証前に足りない条件でデータテーブルを作るときはfalse</param>
        public bool Validate(bool dataTable)
        {
            if (null == this)
                return false;
            //グラフの対象と、グラフ表示ES資料がnullで無いか
            if (DataKind.None == DataKind)
                return false;
            //必須項目がnullで無いか
            if (DataKind.DailyTrialBalance == DataKind && null == OutputDate)
                return false;
            // DataMining requires a non-empty RemAttributeName. Neither constructor supplies one,
            // so the caller has to set it.
            if (DataKind.DataMining == DataKind && string.IsNullOrEmpty(RemAttributeName))
                return false;
            // This repeats the constructor's account check because SelectedKmk is publicly
            // settable and may have been cleared since.
            if ((DataKind.HojoBalanceTable == DataKind || DataKind.HojoBalanceMonthlyChangeList == DataKind
                || DataKind.BuBalanceTable == DataKind) && null == this.SelectedKmk)
                return false;

            // Pass false to check the conditions before the tables are built, and true once they
            // have been added.
            if (dataTable)
            {
                //データテーブル群が空で無いか
                if (!ValidateDataTables())
                    return false;
            }

            //土台のグラフ情報がnullで無いか
            if (null == HName)
                return false;
            // Title, HName and VName are null when the second constructor ran for a kind the
            // switch does not cover.
            if (null == Title)
                return false;
            if (null == VName)
                return false;

            // The result is true only after every required field, and the tables when asked for,
            // have passed.
            return true;
        }

        /// <summary>
        /// データテーブル群が空で無いなら真を返す
        /// </summary>
        private bool ValidateDataTables()
        {
            // A null list or a list with no tables fails.
            if (null == DataTables || 0 >= DataTables.Count)
                return false;
            // One bad table fails the whole set: it may be null, have no columns or have no rows.
            // For example, two tables where the second has columns but zero rows gives false.
            if (DataTables.Exists(dataTable =>
                null == dataTable || null == dataTable.Columns || 0 >= dataTable.Columns.Count || null == dataTable.Rows || 0 >= dataTable.Rows.Count))
                return false;
            return true;
        }
        #endregion
    }
}
