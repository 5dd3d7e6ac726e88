using System.Drawing;

namespace TORMETO.EITool.Client.ReceivedEInvoice {
	partial class MainTable {
		/// <summary> 必要なデザイナ変数です。 </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>指定された位置のデータ部の行番号を取得します</summary>
        /// <param name="point">調べたい位置</param>
        public int GetBodyRowIndex(Point point) {
            const int emptyIndex = -1;
            int result = emptyIndex;
            if (point.Y < this.ViewBodyRectangle.Y ||
                this.ViewBodyRectangle.Bottom < point.Y) {
                return result;
            }
            if (0 <= point.Y) {
                result = ((point.Y - this.HeadHeight) / this.BodyColumns.Height);
            }
            return result;
		}

		/// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
