/*
 * Defines what the output digits dialog asks of its controller: the rows to show, how to store the
 * edited rows, optional notes shown below, and whether grouped rows share one width. Only the
 * notes have a default, which is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 出力桁数ダイアログ（PelrinixOutputDigitsDialog）のコントローラの基本クラスです。
    /// </summary>
    public abstract class PelrinixDigitsDialogControllerBase
    {
        /// <summary>ダイアログに並べる項目を作ります。</summary>
        public abstract IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems();

        /// <summary>ダイアログで設定した項目（グループは中の項目に展開したもの）を出力条件に入れます。</summary>
        public abstract void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items);

        /// <summary>ダイアログの下に出す案内を作ります。</summary>
        public virtual IEnumerable<string> CreateInformationMessages()
        {
            return Enumerable.Empty<string>();
        }

        /// <summary>グループの LengthGroups に並べた項目が出力幅を１つ共有するなら true</summary>
        public abstract bool IsSharedLength { get; }
    }
}
