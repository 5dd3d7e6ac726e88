/*
 * On/off setting from system management info: 0 off, 1 on, 2 hold. Every alias equals 0 or 1, and
 * none equals Hold.
 */
namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報の使う・使わないの設定です。呼び出し側が使う名前ごとに別名を持ちます。
    /// </summary>
    public enum RevOnOffType
    {
        /// <summary>使わない</summary>
        Off = 0,
        OFF = Off,
        Zero = Off,

        /// <summary>使う</summary>
        On = 1,
        ON = On,
        Rev = On,
        RevOn = On,
        On_1 = On,

        /// <summary>保留（使う設定のまま今は止めている）</summary>
        Hold = 2,

        // S4C00 の名前（別名・別の版の値）
        _1 = On,
        // S2400 の名前（別名・別の版の値）：在庫を評価する（在庫管理あり）
        評価する = On,
    }
}
