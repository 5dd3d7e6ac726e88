namespace TORMETO.EITool.Client.ReceivedEInvoice
{
		partial class ReceivedListTable
		{
				/// <summary>
				/// 必要なデザイナー変数です。
				/// </summary>
				private System.ComponentModel.IContainer components = null;

				/// <summary>
				/// 使用中のリソースをすべてクリーンアップします。
				/// </summary>
				/// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
				protected override void Dispose(bool disposing) {
						if ( disposing && ( components != null ) ) {
								components.Dispose();
						}
						base.Dispose(disposing);
				}

				#region コンポーネント デザイナーで生成されたコード

				/// <summary>
				/// デザイナー サポートに必要なメソッドです。
				/// </summary>
				private void InitializeComponent() {
						this.components = new System.ComponentModel.Container();
						this.TableMain = new MainTable();
						this.ContextStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
						this.ContextMenuItemRestoreDefault = new System.Windows.Forms.ToolStripMenuItem();
						this.ContextStrip.SuspendLayout();
						this.SuspendLayout();
						// 
						// TableMain
						// 
						this.TableMain.AutoInputMode = true;
						this.TableMain.ContextMenu = null;
						this.TableMain.Dock = System.Windows.Forms.DockStyle.Fill;
						this.TableMain.HeadContextMenu = null;
						this.TableMain.HeadContextMenuStrip = this.ContextStrip;
						this.TableMain.ImeMode = System.Windows.Forms.ImeMode.Disable;
						this.TableMain.Location = new System.Drawing.Point(0, 0);
						this.TableMain.MultiSelectMode = true;
						this.TableMain.Name = "TableMain";
						this.TableMain.SelectColumnsMode = true;
						this.TableMain.SelectedMultiArea = new System.Drawing.Rectangle[0];
						this.TableMain.Size = new System.Drawing.Size(902, 549);
						this.TableMain.TabIndex = 0;
						this.TableMain.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.TableMain_DemandCellData);
						this.TableMain.ClickCell += new TORMETO.Controls.CellEventHandler(this.TableMain_ClickCell);
						this.TableMain.DoubleClickCell += new TORMETO.Controls.CellEventHandler(this.TableMain_DoubleClickCell);
						this.TableMain.PopupTipHelp += new System.EventHandler<TORMETO.Controls.TipHelpEventArgs>(this.TableMain_PopupTipHelp);
						this.TableMain.ColumnUserResized += new System.EventHandler<TORMETO.Controls.ColumnUserResizedEventArgs>(this.TableMain_ColumnUserResized);
						this.TableMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.TableMain_DragDrop);
						this.TableMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.TableMain_DragEnter);
						this.TableMain.DragOver += new System.Windows.Forms.DragEventHandler(this.TableMain_DragOver);
						this.TableMain.DragLeave += new System.EventHandler(this.TableMain_DragLeave);
						// 
						// ContextStrip
						// 
						this.ContextStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
						this.ContextStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
						this.ContextMenuItemRestoreDefault});
						this.ContextStrip.Name = "ContextStrip";
						this.ContextStrip.Size = new System.Drawing.Size(277, 36);
						// 
						// ContextMenuItemRestoreDefault
						// 
						this.ContextMenuItemRestoreDefault.Name = "ContextMenuItemRestoreDefault";
						this.ContextMenuItemRestoreDefault.Size = new System.Drawing.Size(276, 32);
						this.ContextMenuItemRestoreDefault.Text = "列幅を初期設定に戻す(&D)";
						this.ContextMenuItemRestoreDefault.Click += new System.EventHandler(this.ContextMenuItemRestoreDefault_Click);
						// 
						// ReceivedListTable
						// 
						this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
						this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
						this.Controls.Add(this.TableMain);
						this.Name = "ReceivedListTable";
						this.Size = new System.Drawing.Size(902, 549);
						this.ContextStrip.ResumeLayout(false);
						this.ResumeLayout(false);
				}

				#endregion

				private MainTable TableMain;
				private System.Windows.Forms.ContextMenuStrip ContextStrip;
				private System.Windows.Forms.ToolStripMenuItem ContextMenuItemRestoreDefault;
		}
}
