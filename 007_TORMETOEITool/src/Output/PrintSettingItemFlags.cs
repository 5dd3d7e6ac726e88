using System;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 印刷の設定画面（正式印刷の設定）に出す項目です。
    /// </summary>
    [Flags]
    public enum PrintSettingItemFlags
    {
        None = 0,
        /// <summary>起動時に設定画面を出すか</summary>
        StartUpType = 0x0001,
        /// <summary>出力済みの伝票も印刷するか</summary>
        出力済伝票 = 0x0002,
        /// <summary>修正履歴の付いた伝票も印刷するか</summary>
        履歴付伝票 = 0x0004,
        // S6700 の名前（別名・別の版の値）：連続用紙の改行の種類の項目を出さない（フラグなので 2 の累乗の値です）
        RemoveFormContinuationLineType = 0x0008,
        // H6200 の名前（別名・別の版の値）：領収書の印刷設定の項目（フラグのため、値は次のビット）
        /// <summary>用紙の向き（縦）を選ばせるか</summary>
        Portrait = 0x0010,
        /// <summary>用紙の向き（横）を選ばせるか</summary>
        Landscape = 0x0020,
        /// <summary>用紙の大きさを選ばせるか</summary>
        PaperSize = 0x0040,
        /// <summary>プリンターの設定を出すか</summary>
        PrintSetting = 0x0080,
        /// <summary>起動時に設定画面を出すか（StartUpType の別名）</summary>
        StartUpFormalSetting = StartUpType,
        // S5300 の名前（別名・別の版の値）：フラグのため、値は次のビット
        /// <summary>用紙の設定</summary>
        FormSettings = 0x0100,
        /// <summary>印刷の形式</summary>
        PrintFormat = 0x0200,
        // H2200 の名前（別名・別の版の値）：フラグのため、値は次のビット
        /// <summary>位置調整の行の高さ</summary>
        RowHeight = 0x0400,
        // H5300 の名前（別名・別の版の値）：帳票プリンターの設定（S5300 の用紙の設定）、印刷範囲の確認（S5300 の印刷の形式）
        FormalPrint = FormSettings,
        ValidatePrintArea = PrintFormat,

        // H7300 の名前（別名・別の版の値）：帳票の用紙（専用用紙）のプリンター設定を使う（フラグのため、値は次のビット）
        UseFormWorkPrinterSettings = 0x0800,
        // S3800 の名前（別名・別の版の値）：フラグのため、値は次のビット
        /// <summary>カラー・モノクロを選ばせるか</summary>
        Color = 0x1000,
        /// <summary>部数を選ばせるか</summary>
        Copies = 0x2000,
        /// <summary>解像度を選ばせるか</summary>
        Resolution = 0x4000,
        /// <summary>プリンター名を選ばせるか</summary>
        PrinterName = 0x8000,
        // H4500 の名前（別名・別の版の値）：正式印刷の用紙の種類の項目と、カラー印刷の項目を出さない（フラグのため、値は次のビット）
        FormalPrintType = FormSettings,
        NotColorPrint = 0x10000,
        // H4600 の名前（別名・別の版の値）：給紙トレイの選択、用紙の全面チェックの項目（フラグのため、値は次のビット）
        TrayChoice = 0x20000,
        PerfectCheck = 0x40000,
        // H4400 の名前（別名・別の版の値）：フラグのため、値は次のビット（正式印刷のプリンターは H7300 の帳票の用紙のプリンター）
        /// <summary>プレビューを表示する</summary>
        ViewPreview = 0x80000,
        /// <summary>印刷の前に印刷の設定を表示する</summary>
        StartUpSetting = 0x100000,
        /// <summary>正式印刷のプリンターの設定を使う</summary>
        FormalPrinterSettings = UseFormWorkPrinterSettings,
        // C2B00 の名前（別名・別の版の値）：用紙のサイズ（別名）、ラベルの面のパターン・印字位置の微調整の項目（フラグのため、値は次のビット）
        Size = PaperSize,
        Pattern = 0x200000,
        Near = 0x400000,
        // S7300 の名前（別名・別の版の値）：帳票プリンターの設定のボタン
        FormalPrintButton = FormalPrint,
    }
}
