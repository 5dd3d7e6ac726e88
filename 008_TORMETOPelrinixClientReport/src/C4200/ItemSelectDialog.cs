using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts.Dialogs;


namespace TORMETO.Pelrinix.Client.Report.C4200
{
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        // whether the list box items have already been created
        private bool m_ItemCreated;

        // required designer variable
        private IContainer components;
        private TormetoMultiRadioButton MultiRadioButton;
        private TormetoGroupBox tormetoGroupBox1;
        private PelrinixCheckedListBox pelrinixCheckedListBox2;

        /// <summary>
        /// report controller passed to this dialog
        /// </summary>
        private ReportController m_Controller
        {
            get;
            set;
        }

        /// <summary>
        /// system information of the report controller
        /// </summary>
        private BESysInfo SysInfo
        {
            get
            {
                return m_Controller.SysInfo;
            }
        }

        // false when the dialog must stay open because of invalid input
        private bool m_CheckValue = true;

        /// <summary>
        /// allows app to initialize components and set up database
        /// based on specific criteria
        /// </summary>
        /// <param name="controller"></param>
        public ItemSelectDialog( ReportController controller )
        {
            // call method to initialize items
            InitializeComponent();

            // assign this dialog the passed-in report controller object
            m_Controller = controller;
        }

        /// <summary>
        /// updates the items before the dialog is shown
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad( EventArgs e )
        {
            // call method to update tasks list box
            UpdateItems();
            // call method to assume all default attributes and behavior
            // as stated in the base class
            base.OnLoad( e );
        }

        /// <summary>
        /// fires 'ClickOkButton' of 'PelrinixItemSelectDialog
        /// </summary>
        protected override void ClickOkButton()
        {
            // check if the output conditions are valid
            if ( !CheckErr( m_Controller.CurrentCondition ) )
            {
                // stop codes from running this method if output conditions
                // are invalid
                m_CheckValue = false;
                // Clearing m_CheckValue makes the FormClosing handler cancel the close, so the
                // dialog stays open with the user's choices intact and the condition is left
                // unchanged.
                return;
            }

            // call method to close itemt select dialog
            base.ClickOkButton();

            // store the state of tax display    
            m_Controller.CurrentCondition.InKomiFlg = ( InKomiFlg )this.MultiRadioButton.SelectedIndex;

            // get output conditions against their selected status
            SetOutputItemValue( m_Controller.CurrentCondition );
        }

        /// <summary>
        /// allows app to initialize checked list box items
        /// </summary>
        private void UpdateItems()
        {
            // The list boxes are filled only on the first load; reopening the same dialog instance
            // only refreshes the check states, which avoids adding every item a second time.
            if ( !m_ItemCreated )
            {
                // get the output items on the basis of the passed-in condition
                AddRangeListBoxItems( CreateOutputItemCollection().ToArray() );
                // get the interim output items on the basic of the
                // passed-in condition
                this.pelrinixCheckedListBox2.AddRangeListBoxItems(
                    CreateOutputItemCollection2().ToArray() );

                // Set after both lists are filled, so a repeat OnLoad skips item creation.
                m_ItemCreated = true;
            }

            // set selected state of tax display
            this.MultiRadioButton.SelectedIndex
                = ( int )m_Controller.CurrentCondition.InKomiFlg;
            // update item status of output items
            UpdateItemCollection( m_Controller.CurrentCondition );
        }

        /// <summary>
        /// eturns a list of output items depending upon the passed-in condition
        /// </summary>
        /// <returns></returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection()
        {
            // declare a generic list of output items
            List<PelrinixListBoxItem> outputItems =
                new List<PelrinixListBoxItem>()
                {
                    new PelrinixListBoxItem( "Mitsumori", "見積" ),
                    new PelrinixListBoxItem( "Juchu", "受注" ),
                    new PelrinixListBoxItem("Uriage", "売上"),
                    new PelrinixListBoxItem("Nyukin", "入金"),
                    new PelrinixListBoxItem("Hachu", "発注"),
                    new PelrinixListBoxItem("Shire", "仕入"),
                    new PelrinixListBoxItem("Shiharai", "支払"),
                    new PelrinixListBoxItem("Syuka", "出荷"),
                    new PelrinixListBoxItem("Sabun", "差分(売上-仕入)"),
                    new PelrinixListBoxItem("Riekiritsu", "利益率"),
                    new PelrinixListBoxItem("SyohinCode", "商品コード"),
                    new PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei),
                    new PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei),
                    new PelrinixListBoxItem("Color", this.SysInfo.ColorMei),
                    new PelrinixListBoxItem("Size", this.SysInfo.SizeMei)
                };
            // return the output items
            return outputItems;
        }

        /// <summary>
        /// returns a list of interim output items
        /// </summary>
        /// <returns></returns>
        protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection2()
        {
            // create a generic type of interim output items
            List<PelrinixListBoxItem> outputItems
                = new List<PelrinixListBoxItem>()
                {
                    new PelrinixListBoxItem( "Suryo", "数量" ),
                    new PelrinixListBoxItem("Kingaku", "金額")
                };
            // return the interim output items
            return outputItems;
        }

        /// <summary>
        /// retrive the update status of output items based on the
        /// given output condition
        /// </summary>
        /// <param name="targetCondition">output condition against which
        /// status have to be updated</param>
        protected virtual void UpdateItemCollection(
            BEC4200Condition targetCondition )
        {
            // The product detail items (second name, spec, color, size) are offered only when the
            // third key is the product code; for any other key they are passed false.
            bool isInitialSet = false;
            if ( targetCondition.Key3 == KomokuID.SyohinMei )
            {
                // if the third key is the product code then the product
                // detail items can be selected
                isInitialSet = true;
            }

            // update the status of output items
            UpdateItem( "Mitsumori", targetCondition.IsMit,
                targetCondition.InjiMitsumori );
            UpdateItem( "Juchu", targetCondition.IsJuc,
                targetCondition.InjiJuchu );
            UpdateItem( "Uriage", targetCondition.IsSyk,
                targetCondition.InjiUriage );
            UpdateItem( "Nyukin", targetCondition.IsNkn,
                targetCondition.InjiNyukin );
            UpdateItem( "Hachu", targetCondition.IsHac,
                targetCondition.InjiHachu );
            UpdateItem( "Shire", targetCondition.IsNyk,
                targetCondition.InjiShire );
            UpdateItem( "Shiharai", targetCondition.IsSkn,
                targetCondition.InjiShiharai );
            // The pairings here are crossed: Uriage maps to IsSyk and Syuka maps to IsUri, and
            // Shire maps to IsNyk. SetOutputItemValue uses the same pairs, so any change must be
            // made in both places and in the layout editor.
            UpdateItem( "Syuka", targetCondition.IsUri,
                targetCondition.InjiSyuka );
            UpdateItem( "Sabun", targetCondition.IsSabun,
                targetCondition.InjiSabun );
            UpdateItem( "Riekiritsu", targetCondition.IsRitu,
                targetCondition.InjiRiekiritsu );
            UpdateItem( "SyohinCode", targetCondition.IsScd,
                targetCondition.InjiScd );
            UpdateItem( "SyohinMei2", targetCondition.IsSyohinMei2,
                isInitialSet );
            UpdateItem( "Kikaku", targetCondition.IsKikaku, isInitialSet );
            UpdateItem( "Color", targetCondition.IsColor, isInitialSet );
            UpdateItem( "Size", targetCondition.IsSize, isInitialSet );
            // update the status of the interim output items
            this.pelrinixCheckedListBox2.UpdateItem( "Suryo", targetCondition.IsSuryo,
                targetCondition.InjiSuryo );
            // Amount is enabled by InjiSuryo, the same flag as quantity, so both interim items are
            // offered or withheld together.
            this.pelrinixCheckedListBox2.UpdateItem( "Kingaku",
                targetCondition.IsKingaku, targetCondition.InjiSuryo );
        }

        /// <summary>
        /// sets selected status of output and interim output items 
        /// </summary>
        /// <param name="itemCondition">conatins output items as per
        /// selected condition </param>
        protected virtual void SetOutputItemValue( BEC4200Condition itemCondition )
        {
            // check if output condition is empty
            if ( null == itemCondition )
            {
                return;
            }

            // get item checked status against each output item
            itemCondition.IsMit = base.GetItemChecked( "Mitsumori" );
            // Each flag is read back under the same key used in UpdateItemCollection; a key that
            // no longer matches would silently reset that flag.
            itemCondition.IsJuc = base.GetItemChecked( "Juchu" );
            itemCondition.IsSyk = base.GetItemChecked( "Uriage" );
            itemCondition.IsNkn = base.GetItemChecked( "Nyukin" );
            itemCondition.IsHac = base.GetItemChecked( "Hachu" );
            itemCondition.IsNyk = base.GetItemChecked( "Shire" );
            itemCondition.IsSkn = base.GetItemChecked( "Shiharai" );
            itemCondition.IsUri = base.GetItemChecked( "Syuka" );
            itemCondition.IsSabun = base.GetItemChecked( "Sabun" );
            itemCondition.IsRitu = base.GetItemChecked( "Riekiritsu" );
            itemCondition.IsScd = base.GetItemChecked( "SyohinCode" );
            itemCondition.IsSyohinMei2 = base.GetItemChecked( "SyohinMei2" );
            itemCondition.IsKikaku = base.GetItemChecked( "Kikaku" );
            itemCondition.IsColor = base.GetItemChecked( "Color" );
            itemCondition.IsSize = base.GetItemChecked( "Size" );
            itemCondition.IsSuryo = this.pelrinixCheckedListBox2.GetItemChecked( "Suryo" );
            itemCondition.IsKingaku = this.pelrinixCheckedListBox2.GetItemChecked( "Kingaku" );
        }

        /// <summary>
        /// /renders message to indicate invalid item selection
        /// </summary>
        /// <param name="beCondition">output condition</param>
        /// <returns>true if output items are valid; otherwise, false if 
        /// output items are invalid</returns>
        private bool CheckErr( BEC4200Condition beCondition )
        {
            // output conditions are invalid unless and until marked as true
            bool result = false;

            // check whether output conditions are valid
            if ( this.CheckKomoku( beCondition ) )
            {
                // The main check passed, so from here on only the quantity/amount choice can fail
                // the check.
                result = true;
                // The quantity/amount choice is checked only when that choice is offered;
                // otherwise no interim item is needed.
                if ( beCondition.InjiSuryo == true )
                {
                    // At least one of quantity or amount must be checked; with both cleared the
                    // report would have no values to show.
                    if ( !this.pelrinixCheckedListBox2.GetItemChecked( "Suryo" ) &&
                        !this.pelrinixCheckedListBox2.GetItemChecked( "Kingaku" ) )
                    {
                        // if no item has been selected with respect to the
                        // conditions then display error message
                        TormetoMessageBox.ShowExclamation( this, "出力内容が正しくありません。",
                            this.m_Controller.Title );
                        result = false;
                    }
                }
            }
            else
            {
                // if no item has been selected with respect to the
                // conditions then display error message
                TormetoMessageBox.ShowExclamation( this, "出力内容が正しくありません。",
                    this.m_Controller.Title );
                result = false;
            }
            return result;
        }

        /// <summary>
        /// checks whether at least one printable output item is selected
        /// </summary>
        /// <param name="beCondition">output condition</param>
        /// <returns>true if output conditions are valid; otherwise,
        /// false</returns>
        private bool CheckKomoku( BEC4200Condition beCondition )
        {
            // An item counts only if it is both offered (Inji flag) and checked, since a checked
            // item that is not offered does not print. Margin and margin rate are left out, so
            // choosing only those fails the check.
            if ( beCondition.InjiMitsumori &&
                this.GetItemChecked( "Mitsumori" ) == true )
            {
                return true;
            }
            if ( beCondition.InjiJuchu &&
                this.GetItemChecked( "Juchu" ) == true )
            {
                return true;
            }
            if ( beCondition.InjiUriage &&
                this.GetItemChecked( "Uriage" ) == true )
            {
                return true;
            }
            if ( beCondition.InjiNyukin &&
                this.GetItemChecked( "Nyukin" ) == true )
            {
                return true;
            }
            if ( beCondition.InjiHachu &&
                this.GetItemChecked( "Hachu" ) == true )
            {
                return true;
            }
            if ( beCondition.InjiShire &&
                this.GetItemChecked( "Shire" ) == true )
            {
                return true;
            }
            if ( beCondition.InjiShiharai &&
                this.GetItemChecked( "Shiharai" ) == true )
            {
                return true;
            }
            if ( beCondition.InjiSyuka &&
                this.GetItemChecked( "Syuka" ) == true )
            { 
                return true;
            }
            // Reached when no transaction column is both offered and checked; the caller then
            // shows the error message.
            return false;
        }

        /// <summary>
        /// fires 'OnCheckedChanged' method of 'PelrinixCheckedListBox'
        /// </summary>
        /// <param name="item">selected item of the list box</param>
        public override void OnCheckedChanged( PelrinixListBoxItem item )
        {
            // call base method
            base.OnCheckedChanged( item );
            // Margin depends on sales minus purchases, so only these two items change whether
            // margin can be chosen.
            if ( "Uriage" == item.Key || "Shire" == item.Key )
            {
                // check on/off of sabun
                CheckSabunOnOff();
            }
        }

        /// <summary>
        /// show sabun item on/off
        /// </summary>
        private void CheckSabunOnOff()
        {
            // In the Shiire and Uriage setup states this toggling is skipped, so the margin items
            // keep whatever state UpdateItemCollection gave them.
            if ( m_Controller.SysInfo.SetupState == SetupState.Shiire ||
                m_Controller.SysInfo.SetupState == SetupState.Uriage )
            {
                return;
            }
            if ( !m_Controller.SysInfo.IsArariekiUser )
            {
                return;
            }
            // If sales or purchases is not offered in this report, the margin items are not
            // toggled.
            if ( !m_Controller.CurrentCondition.InjiUriage ||
                !m_Controller.CurrentCondition.InjiShire )
            {
                return;
            }
            if ( this.GetItemChecked( "Uriage" ) &&
                this.GetItemChecked( "Shire" ) )
            {
                // Both sales and purchases are checked, so margin and margin rate become
                // selectable.
                this.UpdateItem( "Sabun", true );
                this.UpdateItem( "Riekiritsu", true );
            }
            else
            {
                // With either one cleared, margin and margin rate are disabled, because the
                // difference would have no meaning.
                this.UpdateItem( "Sabun", false );
                this.UpdateItem( "Riekiritsu", false );
            }
        }

        /// <summary>
        /// keeps the dialog open when the selection was invalid
        /// </summary>
        private void ItemSelectDialog_FormClosing( object sender, FormClosingEventArgs e )
        {
            // A failed OK check sets this flag to false; the close is cancelled once and the flag
            // is reset, so a later Cancel or close button still works.
            if ( !m_CheckValue )
            {
                e.Cancel = true;
                m_CheckValue = true;
            }
        }

        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// required method for designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoGroupBox1 = new TORMETO.Controls.TormetoGroupBox();
            this.pelrinixCheckedListBox2 = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedListBox();
            this.tormetoGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size( 175, 211 );
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point( 64, 319 );
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point( 142, 319 );
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point( 220, 319 );
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.MultiRadioButton.GroupBoxVisible = true;
            this.MultiRadioButton.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "税抜", 9, "" ) );
            this.MultiRadioButton.ItemList.Add( new TORMETO.Controls.TormetoMultiRadioButton.Item( "0", "税込", 9, "" ) );
            this.MultiRadioButton.Location = new System.Drawing.Point( 195, 235 );
            this.MultiRadioButton.MaxLabelLength = 16;
            this.MultiRadioButton.MaxTextLength = 16;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size( 96, 62 );
            this.MultiRadioButton.TabIndex = 3;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "金額表示(&J)";
            this.MultiRadioButton.Vertical = true;
            this.MultiRadioButton.XMargin = 12;
            this.MultiRadioButton.YMargin = 6;
            // 
            // tormetoGroupBox1
            // 
            this.tormetoGroupBox1.AutoTopMargin = false;
            this.tormetoGroupBox1.Controls.Add( this.pelrinixCheckedListBox2 );
            this.tormetoGroupBox1.Location = new System.Drawing.Point( 12, 235 );
            this.tormetoGroupBox1.Margin = new System.Windows.Forms.Padding( 0, 12, 0, 0 );
            this.tormetoGroupBox1.Name = "tormetoGroupBox1";
            this.tormetoGroupBox1.Size = new System.Drawing.Size( 175, 62 );
            this.tormetoGroupBox1.TabIndex = 2;
            this.tormetoGroupBox1.TabStop = false;
            this.tormetoGroupBox1.Text = "出力内容(&B)";
            // 
            // pelrinixCheckedListBox2
            // 
            this.pelrinixCheckedListBox2.CheckOnClick = true;
            this.pelrinixCheckedListBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.pelrinixCheckedListBox2.FormattingEnabled = true;
            this.pelrinixCheckedListBox2.ItemHeight = 16;
            this.pelrinixCheckedListBox2.Location = new System.Drawing.Point( 12, 17 );
            this.pelrinixCheckedListBox2.MaxItemCount = 2;
            this.pelrinixCheckedListBox2.Name = "pelrinixCheckedListBox2";
            this.pelrinixCheckedListBox2.Size = new System.Drawing.Size( 151, 36 );
            this.pelrinixCheckedListBox2.TabIndex = 0;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 304, 353 );
            this.Controls.Add( this.tormetoGroupBox1 );
            this.Controls.Add( this.MultiRadioButton );
            this.MaxItemCount = 11;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.ItemSelectDialog_FormClosing );
            this.Controls.SetChildIndex( this.MultiRadioButton, 0 );
            this.Controls.SetChildIndex( this.tormetoGroupBox1, 0 );
            this.Controls.SetChildIndex( this.tormetoGroupBox, 0 );
            this.Controls.SetChildIndex( this.ButtonHelp, 0 );
            this.Controls.SetChildIndex( this.ButtonOK, 0 );
            this.Controls.SetChildIndex( this.ButtonCancel, 0 );
            this.tormetoGroupBox1.ResumeLayout( false );
            this.ResumeLayout( false );
        }
    }
}
