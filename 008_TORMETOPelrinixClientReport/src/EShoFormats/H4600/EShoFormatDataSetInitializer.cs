/*
 * Resets the parameter part of an EShoFormatDataSet so that each of its nine string fields holds
 * String.Empty. The H4600 renderer calls Initialize on its bound data set inside
 * InitializeComponent, after the sheet view is set and before the template reference is read. If
 * Param is null, nothing is done; this method does not create it.
 */
using System;
using System.Data.OleDb;

// ■ 通常は変更が必要な箇所ではありません
namespace EShoFormats.H4600
{
	/// <summary>
	/// H4600EShoFormatDataSetInitializer の概要の説明です。
	/// </summary>
	public class EShoFormatDataSetInitializer
	{
		/// <summary>
        /// EShoFormatDataSetオブジェクトの初期化を行います。
		/// </summary>
		/// <param name="target">初期化するEShoFormatDataSetオブジェクト</param>
		public static void Initialize(EShoFormatDataSet target)
		{
			#region パラメータ部
			//--------------------------------------------------------------------------------------
			//パラメータ部の初期化
			//ただしオブジェクト自体が作られていなければ処理はしない
			//--------------------------------------------------------------------------------------
            if (target.Param != null)
            {
                // The split prefix and suffix fields are cleared along with the full ZIP_CD and
                // TEL_NO values, so no field is left null after this block.
                target.Param.PREFIX_CMP_YUBIN = String.Empty;
                target.Param.SUFFIX_CMP_YUBIN = String.Empty;
                target.Param.ZIP_CD = String.Empty;
                target.Param.PREFIX_CMP_TEL = String.Empty;
                target.Param.SUFFIX_CMP_TEL = String.Empty;
                target.Param.TEL_NO_1 = String.Empty;
                target.Param.PREFIX_TOK_YUBIN = String.Empty;
                target.Param.SUFFIX_TOK_YUBIN = String.Empty;
                target.Param.TEL_NO_2 = String.Empty;
            }
			#endregion
		}
	}
}
