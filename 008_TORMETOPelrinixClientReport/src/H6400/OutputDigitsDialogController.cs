/*
 * Holds one digits setting, for the customer column, and moves it between the condition and the
 * digits dialog. CreateDigitsItems builds that item at index 0 from the condition's display and
 * width digits. SetSetting finds the same index among the edited items and copies Digits and
 * Length back, so both methods must use the same index.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;


namespace TORMETO.Pelrinix.Client.Report.H6400
{
	/// <summary>
	/// 桁数指定ダイアログクラス
	/// </summary>
	public class OutputDigitsDialogController : PelrinixSingleSpaceDigitsDialogControllerBase<BEH6400Condition>
	{
		/// <summary>
		/// Index that pairs the single dialog item with its two condition fields, in both
		/// CreateDigitsItems and SetSetting.
		/// </summary>
		private const int TorihikisakiIndex = 0;

		/// <overloads>初期化処理を行います。</overloads>
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="condition">出力条件</param>
		/// <param name="sysInfo">システム情報</param>
		public OutputDigitsDialogController(BEH6400Condition condition, BESysInfo sysInfo) :
			base(condition, sysInfo)
		{ }

		/// <summary>
		/// 桁数指定アイテムリストを作成します。
		/// </summary>
		public override IEnumerable<IPelrinixOutputDigitsItem> CreateDigitsItems()
		{
			var torihikisaki = new TorihikisakiDigitsItem(TorihikisakiIndex)
			{
				Digits = Condition.TorihikisakiDisplayDigits,
				Length = Condition.TorihikisakiWidthDigits,
			};
			// The item is built only when the sequence is enumerated, so it reads the condition
			// values at that moment.
			yield return torihikisaki;
		}
		/// <summary>
		/// アプリケーション条件へ変更内容を反映させます。
		/// </summary>
		/// <param name="items">桁数指定アイテムのIEnumerable</param>
		public override void SetSetting(IEnumerable<PelrinixOutputDigitsItemBase> items)
		{
			// ToDictionary throws if two items share an Index, and the lookups below throw
			// KeyNotFoundException if no item has index 0.
			var settingDictionary = items.ToDictionary(target => target.Index);
			Condition.TorihikisakiDisplayDigits = settingDictionary[TorihikisakiIndex].Digits;
			Condition.TorihikisakiWidthDigits = settingDictionary[TorihikisakiIndex].Length;
		}
	}
}
