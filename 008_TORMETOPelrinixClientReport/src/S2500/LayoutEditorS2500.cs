/*
 * Sets up the column layout of the S2500 report from the condition object passed to the
 * constructor. SetColumnDigits sizes the ColKey3 column and both lot number columns from system
 * settings. GetInvisibleColumnNames builds the list of column names hidden when the report first
 * shows. The hidden list depends on the stock setting ZaikoKanri, the lot option, the report kind
 * in Key2 and per-column flags of the condition, with separate rules for the Seihin and Shizai
 * report kinds. Both overrides only read m_Condition and never change it.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.S2500
{
	/// <summary>
	/// レイアウトエディタークラス
	/// </summary>
	class LayoutEditorS2500 : PelrinixReportLayoutEditor
	{
		/// <summary>
		/// 条件情報
		/// </summary>
		private readonly BES2500Condition m_Condition;

		/// <summary>
		/// レイアウトエディタークラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="beCondition">条件情報</param>
		public LayoutEditorS2500(BES2500Condition beCondition)
		{
			// Both overrides read this condition and its SysInfo without null checks, so a
			// condition must be passed here.
			m_Condition = beCondition;
		}

		/// <summary>
		/// 項目桁数を指定する
		/// </summary>
		/// <param name="editor">OutputDesignEditorManager</param>
		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			// 品番/品名桁数を「商品桁数+2」とする
			int digits = m_Condition.SysInfo.SyohinKeta + 2
						 + 37;

			// 資材入出庫明細の場合
            if (m_Condition.Key2 == OutputID.ShizaiNyushukoMeisaiBySeihinCode ||
                m_Condition.Key2 == OutputID.ShizaiNyushukoMeisaiByShizaiCode)
			{
				// The width narrows only when exactly one of the two flags is set: code only gives
				// SyohinKeta + 2 (15 for 13), and name only gives 37. When both flags or neither
				// flag is set, the combined default stays. With neither flag set,
				// GetInvisibleColumnNames hides ColKey3 anyway.
				if (m_Condition.IsSeihinCode && !m_Condition.IsSeihinMei)
				{
					digits = m_Condition.SysInfo.SyohinKeta + 2;
				}
				else if (m_Condition.IsSeihinMei && !m_Condition.IsSeihinCode)
				{
					digits = 37;
				}
			}
			//項目桁数
			editor.SetColumnDigits(KomokuID.ColKey3.ToString(), digits + 1, digits);

			//項目桁数
			short lotKeta = (short)m_Condition.SysInfo.LotNoKeta;
			// The lot columns use the same pairing as ColKey3, LotNoKeta + 1 and LotNoKeta. The
			// value is cast to short and is widened back to int for the + 1.
			editor.SetColumnDigits(KomokuID.ColSeihinLotNo.ToString(), lotKeta + 1, lotKeta);
			editor.SetColumnDigits(KomokuID.ColShizaiLotNo.ToString(), lotKeta + 1, lotKeta);
		}

		/// <summary>
		/// 非表示列名称を取得する
		/// </summary>
		/// <returns>非表示列名称リスト</returns>
		protected override IEnumerable<string> GetInvisibleColumnNames()
		{
			// Columns are named by the string form of their KomokuID, so these names must match
			// the names the layout uses for its columns.
			var retList = new List<string>();

			// When ZaikoKanri is Off, both warehouse code columns are hidden, and this happens
			// before the switch, so it applies to every report kind.
			if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
			{
				retList.Add(KomokuID.ColSokoCodeSeihin.ToString());
				retList.Add(KomokuID.ColSokoCodeShizai.ToString());
			}

			// A Key2 value other than the four listed cases adds nothing more, so only the
			// warehouse columns can be hidden for it.
			switch (m_Condition.Key2)
			{
			    case OutputID.SeihinNyushukoMeisaiBySeihinCode:
			    case OutputID.SeihinNyushukoMeisaiByShizaiCode:
			        {
			            // For the Seihin kinds, the Seihin lot columns are hidden only by the lot
			            // option. The Shizai lot columns below are hidden when the option is Off
			            // or their own flag is false.
			            if (m_Condition.SysInfo.LotOption == OnOffType.Off)
			            {
			                retList.Add(KomokuID.ColSeihinLotNo.ToString());
			                retList.Add(KomokuID.ColSeihinLotLimit.ToString());
			            }

			            // 以下項目は初期表示を非表示にする
			            if (m_Condition.IsDenpyoNoSeihin == false)
			            {
			                retList.Add(KomokuID.ColDenpyoNoSeihin.ToString());
			            }
			            if (m_Condition.IsIrisuSeihin == false)
			            {
			                retList.Add(KomokuID.ColIrisu.ToString());
			            }
			            if (m_Condition.IsTaniSeihin == false)
			            {
			                retList.Add(KomokuID.ColTani.ToString());
			            }
			            if (m_Condition.IsTankaKingakuSeihin == false)
			            {
			                retList.Add(KomokuID.ColGenTanka.ToString());
			                retList.Add(KomokuID.ColKingaku.ToString());
			            }
			            // When the lot option is Off, both lot columns are hidden even if the
			            // per-column flag is true.
			            if (m_Condition.SysInfo.LotOption == OnOffType.Off || m_Condition.IsShizaiLotNoSeihin == false)
			            {
			                retList.Add(KomokuID.ColShizaiLotNo.ToString());
			            }
			            if (m_Condition.SysInfo.LotOption == OnOffType.Off || m_Condition.IsShizaiLotYukoKigenSeihin == false)
			            {
			                retList.Add(KomokuID.ColShizaiLotLimit.ToString());
			            }
			        }
			        break;
			    case OutputID.ShizaiNyushukoMeisaiBySeihinCode:
			    case OutputID.ShizaiNyushukoMeisaiByShizaiCode:
			        {
			            if (m_Condition.SysInfo.LotOption == OnOffType.Off)
			            {
			                retList.Add(KomokuID.ColShizaiLotNo.ToString());
			                retList.Add(KomokuID.ColShizaiLotLimit.ToString());
			            }

			            // 以下項目は初期表示を非表示にする
			            if (m_Condition.IsIrisuShizai == false)
			            {
			                retList.Add(KomokuID.ColIrisu.ToString());
			            }
			            if (m_Condition.IsTaniShizai == false)
			            {
			                retList.Add(KomokuID.ColTani.ToString());
			            }
			            if (m_Condition.IsTankaKingakuShizai == false)
			            {
			                retList.Add(KomokuID.ColGenTanka.ToString());
			                retList.Add(KomokuID.ColKingaku.ToString());
			            }
			            // Hiding ColKey3 when both flags are false matches SetColumnDigits, which
			            // keeps the default width in that case.
			            if (!m_Condition.IsSeihinCode && !m_Condition.IsSeihinMei)
			            {
			                // 品番順の場合で商品を出力しない場合は品名も表示しない
			                retList.Add(KomokuID.ColKey3.ToString());
			            }
			            if (!m_Condition.IsNyukabi)
			            {
			                retList.Add(KomokuID.ColNyukabi.ToString());
			            }
			            if (!m_Condition.IsDenpyoNoShizai)
			            {
			                // The Shizai kinds use their own flag IsDenpyoNoShizai but hide the
			                // same ColDenpyoNoSeihin column as the Seihin kinds.
			                retList.Add(KomokuID.ColDenpyoNoSeihin.ToString());
			            }
			            if (!m_Condition.IsNyukasu)
			            {
			                retList.Add(KomokuID.ColNyukasu.ToString());
			            }
			            if (m_Condition.SysInfo.LotOption == OnOffType.Off || m_Condition.IsSeihinLotNoShizai == false)
			            {
			                retList.Add(KomokuID.ColSeihinLotNo.ToString());
			            }
			            if (m_Condition.SysInfo.LotOption == OnOffType.Off || m_Condition.IsSeihinLotYukoKigenShizai == false)
			            {
			                retList.Add(KomokuID.ColSeihinLotLimit.ToString());
			            }
			        }
			        break;
			}

			// The list can be empty, for example when stock management is On, Key2 matches no
			// case, and nothing else applies.
			return retList;
		}
	}
}
