/*
 * A modal settings dialog with three feature switches (label printing, attachment upload, update
 * checks), each of which enables its own options panel. On Load it fills the barcode-kind combo
 * and the printer list, then applies the values returned by GeneralSettings.LoadSettings, so a
 * saved printer name can be matched against the list that is already bound. On OK, CheckDatas
 * validates only the enabled features, and then SaveSettings builds a fresh settings item from the
 * controls and stores it; if either step fails, the dialog stays open. The test button prints a
 * sample label through PrinterProvider.PrintBarcode using the current, unsaved choices.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARRETRA.Scanner.Utils.Printers;

namespace GARRETRA.Scanner.Forms
{
    public partial class GeneralSettingsForm : Form
    {
        public GeneralSettingsForm()
        {
            InitializeComponent();
        }

        private void GeneralSettingsForm_Load(object sender, EventArgs e)
        {
            // Index 0 ("Code 39") is the fallback kind; LoadSettings overrides it only when the
            // Image type was saved.
            comboBoxBarcodeKind.SelectedIndex = 0;
            // This must run before LoadSettings, because LoadSettings picks the saved printer by
            // assigning SelectedItem against these items.
            LoadPrinterList();
            LoadSettings();
        }

        private void checkBoxEnableUpload_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts each panel disabled, so this handler and its two siblings are
            // also what enable the panels when LoadSettings sets a switch to true.
            panelUpload.Enabled = checkBoxEnableUpload.Checked;
        }

        private void checkBoxEnablePrint_CheckedChanged(object sender, EventArgs e)
        {
            panelPrintBarcode.Enabled = checkBoxEnablePrint.Checked;
        }

        private void checkBoxEnableUpdate_CheckedChanged(object sender, EventArgs e)
        {
            panelUpdate.Enabled = checkBoxEnableUpdate.Checked;
        }

        private void buttonPrintTestPage_Click(object sender, EventArgs e)
        {
            // With no printer in the list or none selected, the click does nothing and shows no
            // message.
            if (comboBoxPrinter.SelectedItem != null)
            {
                string Message = "";
                if (!PrintTestPage(out Message))
                {
                    // The detail text is added after a blank line only when Message is non-empty;
                    // a null or "" message shows just the first sentence.
                    MessageBox.Show("A teszt oldal nyomtatása nem sikerült!" + ((Message??"") != "" ? Environment.NewLine + Environment.NewLine + Message : ""), "Teszt nyomtatás", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void buttonSelectUploadPath_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                labelUploadPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Because of short-circuiting, SaveSettings runs only after CheckDatas passes.
            if (CheckDatas() && SaveSettings())
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // None keeps the dialog open so the user can correct the input or save again.
                // buttonOK sets no DialogResult of its own.
                this.DialogResult = DialogResult.None;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void LoadPrinterList()
        {
            // Clearing the data source first detaches the old binding before the new printer list
            // is attached.
            comboBoxPrinter.DataSource = null;
            comboBoxPrinter.DataSource = PrinterProvider.GetPrinterList();
        }

        private bool CheckDatas()
        {
            // Sections whose switch is off are not validated at all, since their values are not
            // saved either.
            if (checkBoxEnablePrint.Checked)
            {
                if (comboBoxPrinter.SelectedItem == null)
                {
                    MessageBox.Show("A nyomtató kiválasztása kötelező", "Mentés", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    comboBoxPrinter.Focus();
                    return false;
                }
            }

            if (checkBoxEnableUpload.Checked)
            {
                // The path label is filled only by the folder browser or by LoadSettings, so empty
                // text means no folder has been chosen.
                if (labelUploadPath.Text == "")
                {
                    MessageBox.Show("A feltöltés helyének kiválasztása kötelező", "Mentés", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        private void LoadSettings()
        {
            try
            {
                // A null result leaves every control at its designer default; an exception shows
                // the error box and keeps whatever was applied before it.
                var SettingItem = Utils.Settings.GeneralSettings.LoadSettings();

                if (SettingItem != null)
                {
                    checkBoxEnableUpload.Checked = SettingItem.EnableUpload;
                    checkBoxEnablePrint.Checked = SettingItem.EnablePrint;
                    checkBoxEnableUpdate.Checked = SettingItem.EnableUpdate;

                    // Values of disabled features are not loaded, so their controls keep their
                    // defaults.
                    if (checkBoxEnableUpload.Checked)
                    {
                        labelUploadPath.Text = SettingItem.UploadPath;
                    }

                    if (checkBoxEnablePrint.Checked)
                    {
                        try
                        {
                            // Any exception raised while selecting the saved printer name is
                            // swallowed, so the remaining print settings still load.
                            comboBoxPrinter.SelectedItem = SettingItem.PrinterName;
                        }
                        catch { }

                        radioButtonBarcodeTypeFont.Checked = SettingItem.BarcodeType == PrinterProvider.BarcodeTypes.Font;
                        radioButtonBarcodeTypeImage.Checked = SettingItem.BarcodeType == PrinterProvider.BarcodeTypes.Image;

                        // The handler is called directly because assigning an unchanged Checked
                        // value raises no CheckedChanged; this keeps the kind combo and its label
                        // in step with the loaded type.
                        radioButtonBarcodeTypeFont_CheckedChanged(this, new EventArgs());

                        if (radioButtonBarcodeTypeImage.Checked)
                        {
                            // The enum's numeric value is used as the item index, the same mapping
                            // that the cast in SaveSettings reverses (0 is "Code 39", 1 is "Code
                            // 128").
                            comboBoxBarcodeKind.SelectedIndex = Convert.ToInt32(SettingItem.BarcodeKind);
                        }

                        checkBoxCustomBarcodeStamper.Checked = SettingItem.Stamper;
                        checkBoxCustomBarcodeUserCode.Checked = SettingItem.UserCode;
                        checkBoxCustomBarcodeDeadline.Checked = SettingItem.Deadline;
                        checkBoxLabelClient.Checked = SettingItem.ShowLabelClientDetails;                        
                    }

                    if (checkBoxEnableUpdate.Checked)
                    {
                        textBoxUpdateDays.Text = SettingItem.UpdateDays.ToString();
                    }
                }
            }
            catch
            {
                MessageBox.Show("A beállítások betöltése során hiba történt!", "Betöltés", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private bool SaveSettings()
        {
            try
            {
                // Each save starts from a new item, so fields of disabled features are never
                // assigned here.
                var SettingItem = new Utils.Settings.GeneralSettings.GeneralSettingsItem();

                SettingItem.EnableUpload = checkBoxEnableUpload.Checked;
                SettingItem.EnablePrint = checkBoxEnablePrint.Checked;
                SettingItem.EnableUpdate = checkBoxEnableUpdate.Checked;

                if (checkBoxEnableUpload.Checked)
                {
                    SettingItem.UploadPath = labelUploadPath.Text;
                }

                if (checkBoxEnablePrint.Checked)
                {
                    // SelectedItem is non-null at this point, because CheckDatas rejects an
                    // enabled print section without a printer.
                    SettingItem.PrinterName = comboBoxPrinter.SelectedItem.ToString();
                    SettingItem.BarcodeType = radioButtonBarcodeTypeFont.Checked ? PrinterProvider.BarcodeTypes.Font : PrinterProvider.BarcodeTypes.Image;

                    if (radioButtonBarcodeTypeImage.Checked)
                    {
                        SettingItem.BarcodeKind = (PrinterProvider.BarcodeKinds)comboBoxBarcodeKind.SelectedIndex;
                    }
                    else
                    {
                        // With the Normal (Font) type, Code39 is stored whatever the combo shows.
                        SettingItem.BarcodeKind = PrinterProvider.BarcodeKinds.Code39;
                    }

                    SettingItem.Stamper = checkBoxCustomBarcodeStamper.Checked;
                    SettingItem.UserCode = checkBoxCustomBarcodeUserCode.Checked;
                    SettingItem.Deadline = checkBoxCustomBarcodeDeadline.Checked;
                    SettingItem.ShowLabelClientDetails = checkBoxLabelClient.Checked;                    
                }

                if (checkBoxEnableUpdate.Checked)
                {
                    // A blank interval is saved as 1 day and is also written back into the box.
                    // Non-numeric text is stopped by the Validating handler, and a conversion
                    // failure falls into the catch, which shows the save error.
                    if (textBoxUpdateDays.Text == "")
                    {
                        textBoxUpdateDays.Text = "1";
                    }

                    SettingItem.UpdateDays = Convert.ToInt32(textBoxUpdateDays.Text);
                }

                Utils.Settings.GeneralSettings.SaveSettings(SettingItem);
                return true;
            }
            catch
            {
                MessageBox.Show("A beállítások mentése során hiba történt!", "Mentés", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool PrintTestPage(out string Message)
        {
            // Only called after the click handler has checked SelectedItem; today's date in
            // yyyy-MM-dd form fills both date arguments. The combo index is passed even when the
            // Font type is chosen.
            return PrinterProvider.PrintBarcode(comboBoxPrinter.SelectedItem.ToString(),
                                                "***TESZT OLDAL***",
                                                "T",
                                                DateTime.Now.ToString("yyyy-MM-dd"),
                                                DateTime.Now.ToString("yyyy-MM-dd"),
                                                radioButtonBarcodeTypeFont.Checked ? PrinterProvider.BarcodeTypes.Font : PrinterProvider.BarcodeTypes.Image,
                                                (PrinterProvider.BarcodeKinds)comboBoxBarcodeKind.SelectedIndex,
                                                checkBoxCustomBarcodeStamper.Checked,
                                                checkBoxCustomBarcodeUserCode.Checked,
                                                checkBoxCustomBarcodeDeadline.Checked, out Message
                                                );
        }

        private void textBoxUpdateDays_Validating(object sender, CancelEventArgs e)
        {
            int IntValue;
            // Empty text is accepted; for example "7" passes, while "7.5" or "abc" sets Cancel,
            // which keeps the focus in the box until the value is fixed.
            e.Cancel = textBoxUpdateDays.Text != "" && !int.TryParse(textBoxUpdateDays.Text, out IntValue);

            if (e.Cancel)
            {
                MessageBox.Show("Az értéknek számnak kell lennie!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void radioButtonBarcodeTypeFont_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons are wired to this handler, so it runs whenever either one
            // changes; the kind selector is usable only for the Image type.
            comboBoxBarcodeKind.Enabled = radioButtonBarcodeTypeImage.Checked;
            label10.Enabled = radioButtonBarcodeTypeImage.Checked;
        }
    }
}
