using System;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 条件欄の項目ごとの入力方式（IME）です。コードは英数字だけを入れるので IME を使わず、名称はひらがなで入れます。
    /// </summary>
    [Serializable]
    public class KomokuItemImeMode
    {
        /// <summary>得意先コード</summary>
        public ImeMode TokuisakiCode { get; set; } = ImeMode.Disable;

        /// <summary>直送先コード</summary>
        public ImeMode ChokusousakiCode { get; set; } = ImeMode.Disable;

        /// <summary>仕入先コード</summary>
        public ImeMode ShiresakiCode { get; set; } = ImeMode.Disable;

        /// <summary>得意先区分コード</summary>
        public ImeMode TokuisakiKubunCode { get; set; } = ImeMode.Disable;

        /// <summary>仕入先区分コード</summary>
        public ImeMode ShiresakiKubunCode { get; set; } = ImeMode.Disable;

        /// <summary>部門コード</summary>
        public ImeMode BumonCode { get; set; } = ImeMode.Disable;

        /// <summary>部門グループコード</summary>
        public ImeMode BumonGroupCode { get; set; } = ImeMode.Disable;

        /// <summary>担当者コード</summary>
        public ImeMode TantousyaCode { get; set; } = ImeMode.Disable;

        /// <summary>商品コード</summary>
        public ImeMode SyohinCode { get; set; } = ImeMode.Disable;

        /// <summary>商品コード２</summary>
        public ImeMode SyohinCode2 { get; set; } = ImeMode.Disable;

        /// <summary>商品コード３</summary>
        public ImeMode SyohinCode3 { get; set; } = ImeMode.Disable;

        /// <summary>商品区分コード</summary>
        public ImeMode SyohinKubunCode { get; set; } = ImeMode.Disable;

        /// <summary>倉庫コード</summary>
        public ImeMode SokoCode { get; set; } = ImeMode.Disable;

        /// <summary>ロット番号</summary>
        public ImeMode LotNo { get; set; } = ImeMode.Disable;

        /// <summary>商品名</summary>
        public ImeMode SyohinMei { get; set; } = ImeMode.Hiragana;

        /// <summary>商品名２</summary>
        public ImeMode SyohinMei2 { get; set; } = ImeMode.Hiragana;
    }
}
