/*
 * Consumption tax display on checklists: 0 per slip, 1 period total, 2 inside tax. Aliases resolve
 * to 0, 2 or 22020. HyoujiZeiniGaiku (7202), Gyobetsu (22021) and No (22022) are distinct values
 * with no other name.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// スポット／得意先別チェックリストの消費税の表示です（条件画面のラジオボタンの順）。
    /// </summary>
    public enum ZeiOutputType
    {
        /// <summary>仕入伝票毎</summary>
        Denpyo = 0,

        /// <summary>期間合計</summary>
        Kikan = 1,

        /// <summary>内税（合計金額に消費税を含めて表示）</summary>
        Uchi = 2,
        // H6C00 の名前（別名・別の版の値）：内税
        Naizei = Uchi,

        // H7300 の名前（別名・別の版の値）：伝票ごとに消費税を出す（別記・表示・出力）、消費税を売上額に含める、伝票計で税を外書きにしない
        Betsu = Denpyo, Hyouji = Denpyo, Output = Denpyo,
        ShohiZei = Denpyo,
        HyoujiZeiniGaiku = 7202,
        // S7300 の名前（別名・別の版の値）：仕入伝票毎（伝票別）。本体込み・行別・出さないはこの版の条件画面にはありません
        Denpyobetsu = Denpyo,
        /// <summary>消費税を本体（仕入額）に含める</summary>
        HontaiKomi = 22020,
        Komu = HontaiKomi,
        /// <summary>行別</summary>
        Gyobetsu = 22021,
        /// <summary>出さない</summary>
        No = 22022,
    }
}
