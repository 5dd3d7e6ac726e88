/*
 * Builds the condition dialog from its designer layout at construction and releases its component
 * container when disposed.
 */
using System.Windows.Forms;


using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N310
{
	/// <summary>
	/// [N310]補助仕訳増減表
	/// 出力条件ダイアログクラスです
	/// </summary>
	public partial class OutputConditionDialog : TORMETO.Acc.ClTools.JournalOutputConditionDialogBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OutputConditionDialog()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// components can be null here, since InitializeComponent never assigns it.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}		// OutputConditionDialog	
}
