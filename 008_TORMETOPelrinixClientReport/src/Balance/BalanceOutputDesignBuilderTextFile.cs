/*
 * Builds the ordered column definitions for the text-file output of the year-end balance
 * carry-forward list. The constructor captures system info, the counterparty caption, the selected
 * amount targets and the extraction condition. CreateTextItems yields columns in a fixed order: an
 * optional code/name pair for Key1, then one for Key2, then the data-kubun and counterparty
 * columns, then one number column per amount target. Because it is an iterator, the columns are
 * rebuilt from the captured state on every enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
	/// <summary>年度決算繰越金額一覧</summary>
	public class BalanceOutputDesignBuilderTextFile
	{
		/// <summary>テキストアイテムサイズ定義クラス</summary>
		private class TextItemSize
		{
			/// <summary>ﾏｽﾀｺｰﾄﾞ</summary>
			public const int KeyCode = 16;

			/// <summary>ﾏｽﾀ名称</summary>
			public const int KeyName = 30;

			/// <summary>取引先名１</summary>
			public const int TorihikisakiMei1 = 40;

			/// <summary>取引先名２</summary>
			public const int TorihikisakiMei2 = 36;

			/// <summary>データ区分</summary>
			public const int DataKubun = 2;

			/// <summary>金額</summary>
			public const int Kingaku = 14;
		}

		/// <summary>テキストアイテム書式定義クラス</summary>
		private class TextItemFormat
		{
			/// <summary>金額：0</summary>
			public const string Kingaku = "{0:f0}";
		}

		/// <summary>システム情報</summary>
		private BESysInfo SysInfo { get; }

		/// <summary>取引先区分</summary>
		private string TorihikisakiCaption { get; }

		/// <summary>選択された金額項目の情報リスト</summary>
		private List<IBalanceOutputTarget> OutputColumnInfos { get; }

		/// <summary>抽出条件</summary>
		private BalanceConditionBase Condition { get; }

		/// <summary>コンストラクタ</summary>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="torihikisakiCaption">取引先区分</param>
		/// <param name="kingakuColumns">出力対象列</param>
		/// <param name="condition">抽出条件</param>
		public BalanceOutputDesignBuilderTextFile(
			BESysInfo sysInfo, 
			string torihikisakiCaption,
			IEnumerable<IBalanceOutputTarget> kingakuColumns, 
			BalanceConditionBase condition)
		{
			SysInfo = sysInfo;
			TorihikisakiCaption = torihikisakiCaption;

			// ToList puts the targets in a list of this class's own, so later enumerations of
			// CreateTextItems see the same targets in the same order whatever happens to the
			// caller's sequence.
			OutputColumnInfos = kingakuColumns.ToList();

			Condition = condition;
		}

		/// <summary>ドキュメントデザインを組み立てます。</summary>
		public IEnumerable<TextItem> CreateTextItems()
		{
			//- ﾏｽﾀ名称
			switch (Condition.Key1)
			{
				// For these key kinds the caption comes from SysInfo.GetName; a Key1 not listed
				// here (for example None) yields no key columns at all.
				case KomokuID.TaishakuMeisai11:
				case KomokuID.TaishakuMeisai12:
				case KomokuID.TaishakuMeisai13:
				case KomokuID.TaishakuMeisai14:
				case KomokuID.TaishakuMeisai15:
				case KomokuID.HojoKamoku1Taishaku:
				case KomokuID.HojoKamoku2Taishaku:
				case KomokuID.HojoKamoku3Taishaku:
				case KomokuID.HojoKamoku4Taishaku:
				case KomokuID.HojoKamoku5Taishaku:
				case KomokuID.Bumon:
				case KomokuID.KanjoKamoku:
					var key1Caption = SysInfo.GetName(Condition.Key1, false);
					yield return new TextItem(
						"Key1Code",
						key1Caption + "コード",
						TextItemSize.KeyCode,
						TextItemType.String);
					yield return new TextItem(
						"Key1Mei1",
						key1Caption + "名",
						TextItemSize.KeyName,
						TextItemType.String);
					break;
				// Department groups use fixed captions instead of a name looked up through
				// SysInfo.
				case KomokuID.BumonGroup:
					yield return new TextItem(
						"Key1Code",
						"部門グループコード",
						TextItemSize.KeyCode,
						TextItemType.String);
					yield return new TextItem(
						"Key1Mei1",
						"部門グループ名",
						TextItemSize.KeyName,
						TextItemType.String);
					break;
			}

			// Same rules as for Key1; the local named key1Caption holds the Key2 caption here.
			switch (Condition.Key2)
			{
				case KomokuID.TaishakuMeisai11:
				case KomokuID.TaishakuMeisai12:
				case KomokuID.TaishakuMeisai13:
				case KomokuID.TaishakuMeisai14:
				case KomokuID.TaishakuMeisai15:
				case KomokuID.HojoKamoku1Taishaku:
				case KomokuID.HojoKamoku2Taishaku:
				case KomokuID.HojoKamoku3Taishaku:
				case KomokuID.HojoKamoku4Taishaku:
				case KomokuID.HojoKamoku5Taishaku:
				case KomokuID.Bumon:
				case KomokuID.KanjoKamoku:
					var key1Caption = SysInfo.GetName(Condition.Key2, false);
					yield return new TextItem(
						"Key2Code",
						key1Caption + "コード",
						TextItemSize.KeyCode,
						TextItemType.String);
					yield return new TextItem(
						"Key2Mei1",
						key1Caption + "名",
						TextItemSize.KeyName,
						TextItemType.String);
					break;
				case KomokuID.BumonGroup:
					yield return new TextItem(
						"Key2Code",
						"部門グループコード",
						TextItemSize.KeyCode,
						TextItemType.String);
					yield return new TextItem(
						"Key2Mei1",
						"部門グループ名",
						TextItemSize.KeyName,
						TextItemType.String);
					break;
			}

			// The data-kubun and the three counterparty columns are emitted whatever keys are
			// chosen.
			yield return new TextItem(
				"DataKubun",
				"データ区分",
				TextItemSize.DataKubun,
				TextItemType.Number);
			// Captions are built from the constructor's caption, so a caption X gives the headings
			// Xコード, X名１ and X名２.
			yield return new TextItem(
				"TorihikisakiCode",
				TorihikisakiCaption + "コード",
				TextItemSize.KeyCode,
				TextItemType.String);
			yield return new TextItem(
				"TorihikisakiMei1",
				TorihikisakiCaption + "名１",
				TextItemSize.TorihikisakiMei1,
				TextItemType.String);
			yield return new TextItem(
				"TorihikisakiMei2",
				TorihikisakiCaption + "名２",
				TextItemSize.TorihikisakiMei2,
				TextItemType.String);
			// Column names come from each target's Name, the same key that BalanceOutputDocument
			// uses to look up amount values. The f0 format writes amounts with no decimal places,
			// so 1500.00 is written as 1500.
			foreach (var columnInfo in OutputColumnInfos)
			{
				yield return new TextItem(
					columnInfo.Name,
					columnInfo.Title,
					TextItemSize.Kingaku,
					TextItemType.Number)
				{
					Format = TextItemFormat.Kingaku
				};
			}
		}
	}
}
