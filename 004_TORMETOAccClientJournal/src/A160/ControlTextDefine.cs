using System.Linq;

using System.Text;

using TORMETO.Acc.BusinessEntity;



namespace TORMETO.Acc.Client.Journal.A160

{
    /// <summary>
    /// Builds the caption strings for the allocation pattern grid. Each label is a fixed prefix
    /// joined to a master term, with an access key suffix added only on request.
    /// </summary>
    internal static class ControlTextDefine

    {

        #region 定数

        /// <summary>

        /// 配賦元事業セルのアクセスキー

        /// </summary>

        private const string AllocationSourceBuAcceleratorKey = "(&B)";

        /// <summary>
        /// 配賦先事業セルのアクセスキー
        /// </summary>
        private const string AllocationDestinationBuAcceleratorKey = "(&T)";



        /// <summary>

        /// 配賦先科目セルのアクセスキー

        /// </summary>

        private const string AllocationDestinationKmkAcceleratorKey = "(&I)";



        /// <summary>

        /// 科目セルのテキスト

        /// </summary>

        private const string Kmk = "科目";



        /// <summary>

        /// 配賦元のセルのテキスト

        /// </summary>

        private const string AllocationSourceText = "配賦元";



        /// <summary>

        /// 配賦先のセルのテキスト

        /// </summary>

        public const string AllocationDestinationText = "配賦先";

/// <summary>

        /// 指定なし

        /// </summary>

        public const string NoSpecify = "指定なし";



        /// <summary>

        /// 列名：行番号

        /// </summary>

        public const string ColumnNameRowNumber = "RowNumber";



        /// <summary>

        /// 列名：番号

        /// </summary>

        public const string BodyNumberCellName = "Number";



        /// <summary>

        /// フッター：合計割合 事業

        /// </summary>

        public const string FooterTotalRatioBuName = "TotalRatioBu";



        /// <summary>

        /// フッター：合計割合 科目

        /// </summary>

        public const string FooterTotalRatioKmkName = "TotalRatioKmk";

        #endregion



        #region パブリックメソッド



        /// <summary>

        /// 配賦元テキスト取得

        /// </summary>

        /// <param name="master">マスタ</param>

        /// <returns>配賦元テキスト</returns>

        public static string GetAllocationSourceBu(string master)

        {

            return GetAllocationText(AllocationSourceText, master, false, string.Empty);

        }



        /// <summary>

        /// 配賦元テキスト取得

        /// </summary>

        /// <param name="manageBu">使用フラグ</param>

        /// <param name="showAcceleratorKey">アクセスキーを表示する場合True</param>

        /// <returns>配賦元テキスト</returns>

        public static string GetAllocationSourceBu(bool manageBu, bool showAcceleratorKey)

        {

            // The business term is used when business units are managed; otherwise the
            // accounting-division term is used, so the caption follows the company's setting.
            string master = manageBu ? TermTool.事業 : TermTool.会計区分;

            return GetAllocationText(AllocationSourceText, master, showAcceleratorKey, AllocationSourceBuAcceleratorKey);

        }



        /// <summary>

        /// 配賦先テキスト取得

        /// </summary>

        /// <param name="master">マスタ</param>

        /// <returns>配賦先テキスト</returns>

        public static string GetAllocationDestinationBu(string master)

        {

            return GetAllocationText(AllocationDestinationText, master, false, string.Empty);

        }



        /// <summary>

        /// 配賦先テキスト取得

        /// </summary>

        /// <param name="manageBu">使用フラグ</param>

        /// <param name="showAcceleratorKey">アクセスキーを表示する場合True</param>

        /// <returns>配賦先テキスト</returns>

        public static string GetAllocationDestinationBu(bool manageBu, bool showAcceleratorKey)

        {

            string master = manageBu ? TermTool.事業 : TermTool.会計区分;

            // The destination uses its own access key, distinct from the source key "(&B)".
            return GetAllocationText(AllocationDestinationText, master, showAcceleratorKey, AllocationDestinationBuAcceleratorKey);

        }



        /// <summary>

        /// 配賦先テキスト取得

        /// </summary>

        /// <param name="showAcceleratorKey">アクセスキーを表示する場合True</param>

        /// <returns>配賦先テキスト</returns>

        public static string GetAllocationDestinationKmk(bool showAcceleratorKey)

        {

            // The account column always uses the fixed account term, because it does not depend on
            // whether business units are managed.
            return GetAllocationText(AllocationDestinationText, Kmk, showAcceleratorKey, AllocationDestinationKmkAcceleratorKey);

        }



        /// <summary>

        /// 比率部門テキスト取得

        /// </summary>

        /// <param name="manageBu">事業を管理するかどうか</param>

        /// <returns>比率部門テキスト</returns>

        public static string GetRateCellBuText(bool manageBu)

        {

            // The result has the form 比率(term), with the master wrapped in parentheses.
            return GetRateCellText(manageBu ? TermTool.事業 : TermTool.会計区分);

        }



        /// <summary>

        /// 合計割合部門テキスト取得

        /// </summary>

        /// <param name="manageBu">事業を管理するかどうか</param>

        /// <returns>合計割合部門テキスト</returns>

        public static string GetTotalRateBuCellText(bool manageBu)

        {

            return GetTotalRateCellText(manageBu ? TermTool.事業 : TermTool.会計区分);

        }



        /// <summary>

        /// 合計割合科目テキスト取得

        /// </summary>

        /// <returns>合計割合科目テキスト</returns>

        public static string GetTotalRateKmkCellText()

        {

            return GetTotalRateCellText(Kmk);

        }

        #endregion



        #region 内部メソッド

        /// <summary>

        /// 配賦先のテキストを取得します

        /// </summary>

        /// <param name="allocationText">配賦元 or 配賦先</param>

        /// <param name="master">事業 or 会計区分 or 科目</param>

        /// <param name="showAcceleratorKey">アクセスキーを表示する場合True</param> 

        /// <param name="acceleratorKey">アクセスキー</param>

        /// <returns>主キーのテキスト</returns>

        private static string GetAllocationText(string allocationText, string master, bool showAcceleratorKey, string acceleratorKey)

        {

            // The order is prefix, then master, then key. For example, source with the business
            // term and a key gives 配賦元 + term + "(&B)".
            StringBuilder builder = new StringBuilder();

            builder.Append(allocationText);

            builder.Append(master);

            // When the flag is false, the key argument is ignored, so callers pass string.Empty.
            if (showAcceleratorKey)

            {

                builder.Append(acceleratorKey);

            }

            return builder.ToString();

        }



        /// <summary>

        /// 比率のテキストを取得します

        /// </summary>

        /// <param name="master">事業 or 会計区分 or 科目</param>

        /// <returns>比率のテキスト</returns>

        private static string GetRateCellText(string master)

        {

            StringBuilder builder = new StringBuilder();

            builder.Append("比率");

            builder.AppendFormat("({0})", master);

            return builder.ToString();

        }







        /// <summary>

        /// 合計割合のテキストを取得します

        /// </summary>

        /// <param name="master">事業 or 会計区分 or 科目</param>

        /// <returns>合計割合のテキスト</returns>

        private static string GetTotalRateCellText(string master)

        {

            // The result has the form 合計(term), the caption for the footer total cells.
            StringBuilder builder = new StringBuilder();

            builder.Append("合計");

            builder.AppendFormat("({0})", master);

            return builder.ToString();

        }

        #endregion

    }

}
