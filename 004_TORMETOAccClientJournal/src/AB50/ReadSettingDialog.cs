/*
 * Lets the user choose where EB data is read from (the link folder or a specified file), along
 * with the file format and its sub-format, and copies the choice into ReadCondition. The
 * constructor tags the two radio items with ReadTargetType values and fills the three combo boxes
 * from fixed item lists. OnCreateControl copies ReadCondition onto the controls, forcing file mode
 * when the link folder does not exist. ClickOkButton writes the controls back into that same
 * object. A change to the radio buttons or to any of the three combo boxes re-runs
 * SetDataTypeEnabled, which enables only the inputs relevant to the current choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// 読込先の設定
    /// </summary>
    internal partial class ReadSettingDialog : TormetoDialog
    {
        #region プロパティ

        /// <summary>
        /// The getter casts the radio control's selected value directly, so it relies on the
        /// selected item carrying a ReadTargetType, as set up in the constructor.
        /// </summary>
        private ReadTargetType ReadTargetType
        {
            set { MultiRadioButtonReadSetting.SelectedValue = value; }
            get { return (ReadTargetType)MultiRadioButtonReadSetting.SelectedValue; }
        }
        /// <summary>
        /// 電子取引ツール 読込条件のデータ
        /// </summary>
        public EBDataReadCondition ReadCondition { get; set; }
        /// <summary>
        /// メッセージキャプション
        /// </summary>
        public string MessageCaption { get; set; }

        #endregion

        #region フィールド

        /// <summary>
        /// ファイル種類のアイテムリスト
        /// </summary>
        private List<ComboBoxItem<EBDataFormatType>> m_FormatTypeItemList
                = new List<ComboBoxItem<EBDataFormatType>>()
                {
                    new ComboBoxItem<EBDataFormatType>(EBDataFormatType.ZENGIN, EBDataFormatTypeEx.ToStringEx(EBDataFormatType.ZENGIN)),
                    new ComboBoxItem<EBDataFormatType>(EBDataFormatType.ZEDI, EBDataFormatTypeEx.ToStringEx(EBDataFormatType.ZEDI)),
                    new ComboBoxItem<EBDataFormatType>(EBDataFormatType.ANSER, EBDataFormatTypeEx.ToStringEx(EBDataFormatType.ANSER)),
                };
        /// <summary>
        /// 全銀協データ種類のアイテムリスト
        /// </summary>
        private List<ComboBoxItem<ZenginDataType>> m_ZenginDataTypeItemList
                = new List<ComboBoxItem<ZenginDataType>>()
                {
                    new ComboBoxItem<ZenginDataType>(ZenginDataType.ExistsNewLine, "改行あり"),
                    new ComboBoxItem<ZenginDataType>(ZenginDataType.NotExistsNewLine, "改行なし"),
                };
        /// <summary>
        /// ANSERデータ種類のアイテムリスト
        /// </summary>
        private List<ComboBoxItem<AnserDataType>> m_AnserDataTypeItemList
                = new List<ComboBoxItem<AnserDataType>>()
                {
                    new ComboBoxItem<AnserDataType>(AnserDataType.Tab, "タブ区切り"),
                    new ComboBoxItem<AnserDataType>(AnserDataType.Comma, "カンマ区切り"),
                };

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 電子取引ツール連携 読込先の設定工程 ダイアログ 標準コンストラクタ
        /// </summary>
        public ReadSettingDialog(bool isLaunchedByClient)
        {
            InitializeComponent();

            // The designer gives both items the value "0", so these Tags are what tell the choices
            // apart. Index 0 is the link folder and index 1 is the file path, an order that
            // SetEnabled(0, ...) and SetDataTypeEnabled also rely on.
            MultiRadioButtonReadSetting.ItemList[0].Tag = ReadTargetType.EBNextFolder;
            MultiRadioButtonReadSetting.ItemList[1].Tag = ReadTargetType.FilePath;

            MultiRadioButtonReadSetting.SelectedIndex = 0;

            // The checkbox is only disabled here; its value is still loaded in OnCreateControl and
            // saved on OK.
            CheckBoxLoadOnInit.Enabled = !isLaunchedByClient;

            InitializeComboBox();
        }
        /// <summary>
        /// コンボボックス初期化処理
        /// </summary>
        private void InitializeComboBox()
        {
            // Selecting the first entry of each list means SelectedItem starts non-null, which
            // matters because SetDataTypeEnabled and ClickOkButton cast SelectedItem and read its
            // Value.
            ComboBoxFileType.Items.AddRange(m_FormatTypeItemList.ToArray());
            ComboBoxFileType.SelectedIndex = 0;

            ComboBoxDataTypeZengin.Items.AddRange(m_ZenginDataTypeItemList.ToArray());
            ComboBoxDataTypeZengin.SelectedIndex = 0;

            ComboBoxDataTypeAnser.Items.AddRange(m_AnserDataTypeItemList.ToArray());
            ComboBoxDataTypeAnser.SelectedIndex = 0;
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// フォーム生成時の処理
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // A fresh default condition is created so the mapping below and ClickOkButton always
            // have an object to read and write.
            if (ReadCondition == null)
            {
                ReadCondition = new EBDataReadCondition();
            }

            //フォルダがない場合は連携フォルダを選択不可にしてファイル指定にする
            if (!Tool.ExistsDirectory(Receive.GetEBNextFolder()))
            {
                // This also changes the caller's ReadCondition object, even if the dialog is later
                // cancelled.
                MultiRadioButtonReadSetting.SetEnabled(0, false);
                ReadCondition.ReadTargetType = ReadTargetType.FilePath;
            }

            ReadTargetType = ReadCondition.ReadTargetType;

            // Each Find matches the stored enum value against the fixed item list; a value that is
            // not in a list yields null.
            ComboBoxFileType.SelectedItem = m_FormatTypeItemList.Find((target) => { return target.Value == ReadCondition.FormatType; });
            PathSet.PathText = ReadCondition.Path;
            ComboBoxDataTypeZengin.SelectedItem = m_ZenginDataTypeItemList.Find((target) => { return target.Value == ReadCondition.ZenginDataType; });
            ComboBoxDataTypeAnser.SelectedItem = m_AnserDataTypeItemList.Find((target) => { return target.Value == ReadCondition.AnserDataType; });
            CheckBoxLoadOnInit.Checked = ReadCondition.IsReadAtStartup;

            // This is called explicitly because the assignments above may leave the selection
            // unchanged, and then no change event would refresh the enabled states.
            SetDataTypeEnabled();

        }

        /// <summary>
        /// OKボタンクリック時の処理
        /// </summary>
        protected override void ClickOkButton()
        {
            base.ClickOkButton();

            // Only file mode validates the path. On failure, setting DialogResult to None keeps
            // the dialog open and moves focus to the path input.
            if (ReadTargetType == ReadTargetType.FilePath)
            {
                BusinessResult status = PathSet.CheckPath();
                if (status.Status == BusinessStatus.Error)
                {
                    DialogResult = DialogResult.None;
                    PathSet.Focus();

                    TormetoMessageBox.ShowExclamation(this, status.ErrorMessage, MessageCaption);
                }
            }

            // Every field is written back, even in folder mode, so the file type, path and
            // sub-format choices are kept for the next opening.
            this.ReadCondition.ReadTargetType = this.ReadTargetType;

            this.ReadCondition.FormatType = (ComboBoxFileType.SelectedItem as ComboBoxItem<EBDataFormatType>).Value;
            this.ReadCondition.Path = PathSet.PathText;

            this.ReadCondition.ZenginDataType = (ComboBoxDataTypeZengin.SelectedItem as ComboBoxItem<ZenginDataType>).Value;
            this.ReadCondition.AnserDataType = (ComboBoxDataTypeAnser.SelectedItem as ComboBoxItem<AnserDataType>).Value;
            this.ReadCondition.IsReadAtStartup = CheckBoxLoadOnInit.Checked;

        }

        /// <summary>
        /// データ形式の有効無効を実施
        /// </summary>
        private void SetDataTypeEnabled()
        {
            // Index 0 (link folder) disables all file detail inputs. Otherwise the file type and
            // path are enabled, and the sub-format combo follows the format. For example, choosing
            // ANSER enables only the ANSER combo, ZENGIN enables only the Zengin combo, and ZEDI
            // enables neither.
            if (MultiRadioButtonReadSetting.SelectedIndex == 0)
            {
                ComboBoxFileType.Enabled = false;
                PathSet.Enabled = false;
                ComboBoxDataTypeZengin.Enabled = false;
                ComboBoxDataTypeAnser.Enabled = false;
            }
            else
            {
                ComboBoxFileType.Enabled = true;
                PathSet.Enabled = true;

                switch ((ComboBoxFileType.SelectedItem as ComboBoxItem<EBDataFormatType>).Value)
                {
                    case EBDataFormatType.ZENGIN:
                        ComboBoxDataTypeZengin.Enabled = true;
                        ComboBoxDataTypeAnser.Enabled = false;
                        break;
                    case EBDataFormatType.ZEDI:
                        ComboBoxDataTypeZengin.Enabled = false;
                        ComboBoxDataTypeAnser.Enabled = false;
                        break;
                    case EBDataFormatType.ANSER:
                        ComboBoxDataTypeZengin.Enabled = false;
                        ComboBoxDataTypeAnser.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// 入力項目 値が変わったときのイベント
        /// </summary>
        private void InputControl_ValueChanged(object sender, EventArgs e)
        {
            // The designer wires the radio control and all three combo boxes to this handler, so
            // any of their changes refreshes the enabled states.
            SetDataTypeEnabled();
        }
        #endregion
    }
}
