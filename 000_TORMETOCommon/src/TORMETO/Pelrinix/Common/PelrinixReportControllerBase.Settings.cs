/*
 * Provides the title conditions and per-user input settings that the condition panels read. Each
 * property builds its value on every access. TitleConditions returns a new list over the same
 * condition objects, so adding to it leaves ConditionCollection unchanged, while the date and IME
 * settings are fetched again from the user profile.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票のコントローラーが条件欄に渡す利用者ごとの入力の設定（日付入力、項目ごとの IME）です。
    /// </summary>
    public abstract partial class PelrinixReportControllerBase<T> : IPelrinixTitleController
    {
        /// <summary>タイトルごとの印刷条件（印刷条件画面のタイトルの一覧）</summary>
        IList<BEPelrinixConditionBase> IPelrinixTitleController.TitleConditions
        {
            get { return this.ConditionCollection.Cast<BEPelrinixConditionBase>().ToList(); }
        }

        /// <summary>日付入力の設定（利用者ごと）</summary>
        public InputDateSetting InputDateSetting
        {
            get { return InputDateSettingProfile.GetInputDateSetting(this.ClientInfo); }
        }

        /// <summary>項目ごとの入力の IME（利用者ごと）</summary>
        public override KomokuItemImeMode KomokuItemImeMode
        {
            get { return KomokuItemImeModeProfile.GetImeCollection(this.ClientInfo); }
        }
    }
}
