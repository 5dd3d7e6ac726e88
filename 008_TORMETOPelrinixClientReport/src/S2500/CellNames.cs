namespace TORMETO.Pelrinix.Client.Report.S2500
{
    /// <summary>
    /// 出力帳票のセル名前
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// Appended to every S2500 cell name below, so "Nyukabi" + Suffix yields "NyukabiCell";
        /// changing it renames every cell at once and each name must still match the design file.
        /// </summary>
        private const string Suffix = "Cell";

        /// <summary>
        /// 工程CD+工程名(Cap付き)のセル名
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";

        /// <summary>
        /// ヴァリアント用製品納入日
        /// </summary>
        internal const string NyukabiKotei = "NyukabiKotei" + Suffix;
        /// <summary>
        /// 製品納入日
        /// </summary>
        internal const string Nyukabi = "Nyukabi" + Suffix;

        /// <summary>
        /// ヴァリアント用製品ロット番号
        /// </summary>
        internal const string SeihinLotNoKotei = "SeihinLotNoKotei" + Suffix;

        /// <summary>
        /// ヴァリアント用製品ロット有効期限
        /// </summary>
        internal const string SeihinLotYukoKigenKotei = "SeihinLotYukoKigenKotei" + Suffix;

        /// <summary>
        /// 製品ロット番号
        /// </summary>
        internal const string SeihinLotNo = "SeihinLotNo" + Suffix;

        /// <summary>
        /// 製品ロット有効期限
        /// </summary>
        internal const string SeihinLotYukoKigen = "SeihinLotYukoKigen" + Suffix;

        /// <summary>
        /// 資材ロット番号
        /// </summary>
        internal const string ShizaiLotNo = "SizaiLotNo" + Suffix;

        /// <summary>
        /// 資材ロット有効期限
        /// </summary>
        internal const string ShizaiLotYukoKigen = "SizaiLotYukoKigen" + Suffix;

        /// <summary>
        /// ヴァリアント用入倉庫コード
        /// </summary>
        internal const string SokoCodeSeihinKotei = "NyukaSokoCodeKotei" + Suffix;

        /// <summary>
        /// 入倉庫コード
        /// </summary>
        internal const string SokoCodeSeihin = "NyukaSokoCode" + Suffix;

        /// <summary>
        /// ヴァリアント用入数
        /// </summary>
        internal const string NyukasuKotei = "NyukasuKotei" + Suffix;
        /// <summary>
        /// 入数
        /// </summary>
        internal const string Nyukasu = "Nyukasu" + Suffix;

        /// <summary>
        /// ヴァリアント用払出日
        /// </summary>
        internal const string HaraidashibiKotei = "HaraidashibiKotei" + Suffix;
        /// <summary>
        /// 払出日
        /// </summary>
        internal const string Haraidashibi = "Haraidashibi" + Suffix;

        /// <summary>
        /// Key3のセル名
        /// </summary>
        internal const string Key3 = "Key3" + Suffix;

        /// <summary>
        /// 伝票番号のセル名
        /// </summary>
        internal const string DenpyoNo = "DenpyoNo" + Suffix;

        /// <summary>
        /// 入数のセル名
        /// </summary>
        internal const string Irisu = "Irisu" + Suffix;

        /// <summary>
        /// 出倉庫コードのセル名
        /// </summary>
        internal const string SokoCodeShizai = "SyukaSokoCode" + Suffix;

        /// <summary>
        /// 払出数のセル名
        /// </summary>
        internal const string Haraidashisu = "Haraidashisu" + Suffix;

        /// <summary>
        /// 払出単位のセル名
        /// </summary>
        internal const string Tani = "Tani" + Suffix;

        /// <summary>
        /// 原単価のセル名
        /// </summary>
        internal const string GenTanka = "GenTanka" + Suffix;

        /// <summary>
        /// 金額のセル名
        /// </summary>
        internal const string Kingaku = "Kingaku" + Suffix;
    }

    /// <summary>
    /// 出力帳票の列名前
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Prefixed to every S2500 column name below, so Prefix + "Kotei" yields "ColKotei"; every
        /// column name in the design must carry the same prefix.
        /// </summary>
        private const string Prefix = "Col";

        /// <summary>
        /// 列名：工程CD
        /// </summary>
        internal const string Kotei = Prefix + "Kotei";
        /// <summary>
        /// 列名：伝票番号
        /// </summary>
        internal const string DenpyoNo = Prefix + "DenpyoNo";
        /// <summary>
        /// 列名：入倉庫コード
        /// </summary>
        internal const string SokoCodeSeihin = Prefix + "NyukaSokoCode";
        /// <summary>
        /// 列名：製品ロット番号
        /// </summary>
        internal const string SeihinLotNo = Prefix + "SeihinLotNo";
        /// <summary>
        /// 列名：製品ロット有効期限
        /// </summary>
        internal const string SeihinLotYukoKigen = Prefix + "SeihinLotYukoKigen";
        /// <summary>
        /// 列名：資材ロット番号
        /// </summary>
        internal const string ShizaiLotNo = Prefix + "SizaiLotNo";
        /// <summary>
        /// 列名：資材ロット有効期限
        /// </summary>
        internal const string ShizaiLotYukoKigen = Prefix + "SizaiLotYukoKigen";
        /// <summary>
        /// 列名：入数
        /// </summary>
        internal const string Irisu = Prefix + "Irisu";
        /// <summary>
        /// 列名：出倉庫コード
        /// </summary>
        internal const string SokoCodeShizai = Prefix + "SyukaSokoCode";
        /// <summary>
        /// 列名：払出数
        /// </summary>
        internal const string Haraidashisu = Prefix + "Haraidashisu";
        /// <summary>
        /// 列名：単位
        /// </summary>
        internal const string Tani = Prefix + "Tani";
        /// <summary>
        /// 列名：原単価
        /// </summary>
        internal const string GenTanka = Prefix + "GenTanka";
        /// <summary>
        /// 列名：金額
        /// </summary>
        internal const string Kingaku = Prefix + "Kingaku";

        /// <summary>
        /// 列名：納入日
        /// </summary>
        internal const string Nyukabi = Prefix + "Nyukabi";
        /// <summary>
        /// 列名：払出日
        /// </summary>
        internal const string Haraidashibi = Prefix + "Haraidashibi";
        /// <summary>
        /// 列名：入数
        /// </summary>
        internal const string Nyukasu = Prefix + "Nyukasu";
    }

    /// <summary>
    /// 出力帳票の期間計部のセル名前
    /// </summary>
    internal static class Key1CellNames
    {
        /// <summary>
        /// Prefixed to the period-total cell names, so Prefix + "Nyukabi" yields "Key1Nyukabi";
        /// Key3 is the one name here that leaves the prefix off and stays plain "Key3".
        /// </summary>
        private const string Prefix = "Key1";

        /// <summary>
        /// 期間計部見出しセル名
        /// </summary>
        internal const string Caption = Prefix + "Caption";

        /// <summary>
        /// 期間計部の納入日セル名
        /// </summary>
        internal const string Nyukabi = Prefix + "Nyukabi";
        /// <summary>
        /// 期間計部の納入倉庫コードセル名
        /// </summary>
        internal const string SokoCodeSeihin = Prefix + "NyukaSokoCode";
        /// <summary>
        /// 期間計部の入数セル名
        /// </summary>
        internal const string Nyukasu = Prefix + "Nyukasu";
        /// <summary>
        /// 期間計部の払出日セル名
        /// </summary>
        internal const string Haraidashibi = Prefix + "Haraidashibi";
        /// <summary>
        /// 期間計部のキー３（工程||品番）セル名
        /// </summary>
        internal const string Key3 = "Key3";
        /// <summary>
        /// 期間計部の伝票番号セル名
        /// </summary>
        internal const string DenpyoNo = Prefix + "DenpyoNo";
        /// <summary>
        /// 期間計部の資材ロット番号セル名
        /// </summary>
        internal const string ShizaiLotNo = Prefix + "SizaiLotNo";
        /// <summary>
        /// 期間計部の資材ロット有効期限セル名
        /// </summary>
        internal const string ShizaiLotYukoKigen = Prefix + "SizaiLotYukoKigen";
        /// <summary>
        /// 期間計部の製品ロット番号セル名
        /// </summary>
        internal const string SeihinLotNo = Prefix + "SeihinLotNo";
        /// <summary>
        /// 期間計部の製品ロット有効期限セル名
        /// </summary>
        internal const string SeihinLotYukoKigen = Prefix + "SeihinLotYukoKigen";
        /// <summary>
        /// 期間計部の入数セル名
        /// </summary>
        internal const string Irisu = Prefix + "Irisu";
        /// <summary>
        /// 期間計部の出倉庫コードセル名
        /// </summary>
        internal const string SokoCodeShizai = Prefix + "SyukaSokoCode";
        /// <summary>
        /// 期間計部の払出数セル名
        /// </summary>
        internal const string Haraidashisu = Prefix + "Haraidashisu";
        /// <summary>
        /// 期間計部の払出単位セル名
        /// </summary>
        internal const string Tani = Prefix + "Tani";
        /// <summary>
        /// 期間計部の原単価セル名
        /// </summary>
        internal const string GenTanka = Prefix + "GenTanka";
        /// <summary>
        /// 期間計部の金額セル名
        /// </summary>
        internal const string Kingaku = Prefix + "Kingaku";
    }

    /// <summary>
    /// 出力帳票の期間印字部のセル名前
    /// </summary>
    internal static class KikanCellNames
    {
        /// <summary>
        /// Prefixed to the period-print cell names, so Prefix + "Kingaku" yields "KikanKingaku";
        /// Key3 again leaves the prefix off and is the same "Key3" as in Key1CellNames.
        /// </summary>
        private const string Prefix = "Kikan";

        /// <summary>
        /// 期間印字部見出しセル名
        /// </summary>
        internal const string Caption = Prefix + "Caption";

        /// <summary>
        /// 期間印字部の納入日セル名
        /// </summary>
        internal const string Nyukabi = Prefix + "Nyukabi";
        /// <summary>
        /// 期間印字部の納入倉庫コードセル名
        /// </summary>
        internal const string SokoCodeSeihin = Prefix + "NyukaSokoCode";
        /// <summary>
        /// 期間印字部の入数セル名
        /// </summary>
        internal const string Nyukasu = Prefix + "Nyukasu";
        /// <summary>
        /// 期間印字部の払出日セル名
        /// </summary>
        internal const string Haraidashibi = Prefix + "Haraidashibi";
        /// <summary>
        /// 期間印字部のキー３（工程||品番）セル名
        /// </summary>
        internal const string Key3 = "Key3";
        /// <summary>
        /// 期間印字部の伝票番号セル名
        /// </summary>
        internal const string DenpyoNo = Prefix + "DenpyoNo";
        /// <summary>
        /// 期間印字部の資材ロット番号セル名
        /// </summary>
        internal const string ShizaiLotNo = Prefix + "SizaiLotNo";
        /// <summary>
        /// 期間印字部の資材ロット有効期限セル名
        /// </summary>
        internal const string ShizaiLotYukoKigen = Prefix + "SizaiLotYukoKigen";
        /// <summary>
        /// 期間印字部の製品ロット番号セル名
        /// </summary>
        internal const string SeihinLotNo = Prefix + "SeihinLotNo";
        /// <summary>
        /// 期間印字部の製品ロット有効期限セル名
        /// </summary>
        internal const string SeihinLotYukoKigen = Prefix + "SeihinLotYukoKigen";
        /// <summary>
        /// 期間印字部の入数セル名
        /// </summary>
        internal const string Irisu = Prefix + "Irisu";
        /// <summary>
        /// 期間印字部の出倉庫コードセル名
        /// </summary>
        internal const string SokoCodeShizai = Prefix + "SyukaSokoCode";
        /// <summary>
        /// 期間印字部の払出数セル名
        /// </summary>
        internal const string Haraidashisu = Prefix + "Haraidashisu";
        /// <summary>
        /// 期間印字部の払出単位セル名
        /// </summary>
        internal const string Tani = Prefix + "Tani";
        /// <summary>
        /// 期間印字部の原単価セル名
        /// </summary>
        internal const string GenTanka = Prefix + "GenTanka";
        /// <summary>
        /// 期間印字部の金額セル名
        /// </summary>
        internal const string Kingaku = Prefix + "Kingaku";
    }
}
