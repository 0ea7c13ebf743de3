namespace GARRETRA.Scanner.Forms
{
    partial class GeneralSettingsForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelPrintBarcode = new System.Windows.Forms.Panel();
            this.groupBoxLabelSettings = new System.Windows.Forms.GroupBox();
            this.checkBoxLabelClient = new System.Windows.Forms.CheckBox();
            this.groupBoxBarcodeType = new System.Windows.Forms.GroupBox();
            this.checkBoxCustomBarcodeDeadline = new System.Windows.Forms.CheckBox();
            this.checkBoxCustomBarcodeUserCode = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxCustomBarcodeStamper = new System.Windows.Forms.CheckBox();
            this.comboBoxBarcodeKind = new System.Windows.Forms.ComboBox();
            this.radioButtonBarcodeTypeImage = new System.Windows.Forms.RadioButton();
            this.radioButtonBarcodeTypeFont = new System.Windows.Forms.RadioButton();
            this.buttonPrintTestPage = new System.Windows.Forms.Button();
            this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxEnablePrint = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelUpload = new System.Windows.Forms.Panel();
            this.buttonSelectUploadPath = new System.Windows.Forms.Button();
            this.labelUploadPath = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxEnableUpload = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panelUpdate = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxUpdateDays = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxEnableUpdate = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelPrintBarcode.SuspendLayout();
            this.groupBoxLabelSettings.SuspendLayout();
            this.groupBoxBarcodeType.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelUpload.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panelUpdate.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(470, 314);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panelPrintBarcode);
            this.tabPage1.Controls.Add(this.checkBoxEnablePrint);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(462, 288);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Vonalkód és etikett nyomtatás";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panelPrintBarcode
            // 
            this.panelPrintBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPrintBarcode.Controls.Add(this.groupBoxLabelSettings);
            this.panelPrintBarcode.Controls.Add(this.groupBoxBarcodeType);
            this.panelPrintBarcode.Controls.Add(this.buttonPrintTestPage);
            this.panelPrintBarcode.Controls.Add(this.comboBoxPrinter);
            this.panelPrintBarcode.Controls.Add(this.label1);
            this.panelPrintBarcode.Enabled = false;
            this.panelPrintBarcode.Location = new System.Drawing.Point(3, 29);
            this.panelPrintBarcode.Name = "panelPrintBarcode";
            this.panelPrintBarcode.Size = new System.Drawing.Size(453, 253);
            this.panelPrintBarcode.TabIndex = 1;
            // 
            // groupBoxLabelSettings
            // 
            this.groupBoxLabelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxLabelSettings.Controls.Add(this.checkBoxLabelClient);
            this.groupBoxLabelSettings.Location = new System.Drawing.Point(6, 208);
            this.groupBoxLabelSettings.Name = "groupBoxLabelSettings";
            this.groupBoxLabelSettings.Size = new System.Drawing.Size(444, 42);
            this.groupBoxLabelSettings.TabIndex = 4;
            this.groupBoxLabelSettings.TabStop = false;
            this.groupBoxLabelSettings.Text = "Etikett beállításai";
            // 
            // checkBoxLabelClient
            // 
            this.checkBoxLabelClient.AutoSize = true;
            this.checkBoxLabelClient.Location = new System.Drawing.Point(6, 19);
            this.checkBoxLabelClient.Name = "checkBoxLabelClient";
            this.checkBoxLabelClient.Size = new System.Drawing.Size(177, 17);
            this.checkBoxLabelClient.TabIndex = 5;
            this.checkBoxLabelClient.Text = "Partner ügyintéző megjelenítése";
            this.checkBoxLabelClient.UseVisualStyleBackColor = true;
            // 
            // groupBoxBarcodeType
            // 
            this.groupBoxBarcodeType.Controls.Add(this.checkBoxCustomBarcodeDeadline);
            this.groupBoxBarcodeType.Controls.Add(this.checkBoxCustomBarcodeUserCode);
            this.groupBoxBarcodeType.Controls.Add(this.label10);
            this.groupBoxBarcodeType.Controls.Add(this.checkBoxCustomBarcodeStamper);
            this.groupBoxBarcodeType.Controls.Add(this.comboBoxBarcodeKind);
            this.groupBoxBarcodeType.Controls.Add(this.radioButtonBarcodeTypeImage);
            this.groupBoxBarcodeType.Controls.Add(this.radioButtonBarcodeTypeFont);
            this.groupBoxBarcodeType.Location = new System.Drawing.Point(6, 59);
            this.groupBoxBarcodeType.Name = "groupBoxBarcodeType";
            this.groupBoxBarcodeType.Size = new System.Drawing.Size(444, 143);
            this.groupBoxBarcodeType.TabIndex = 3;
            this.groupBoxBarcodeType.TabStop = false;
            this.groupBoxBarcodeType.Text = "Vonalkód típusa";
            // 
            // checkBoxCustomBarcodeDeadline
            // 
            this.checkBoxCustomBarcodeDeadline.AutoSize = true;
            this.checkBoxCustomBarcodeDeadline.Location = new System.Drawing.Point(6, 114);
            this.checkBoxCustomBarcodeDeadline.Name = "checkBoxCustomBarcodeDeadline";
            this.checkBoxCustomBarcodeDeadline.Size = new System.Drawing.Size(135, 17);
            this.checkBoxCustomBarcodeDeadline.TabIndex = 6;
            this.checkBoxCustomBarcodeDeadline.Text = "Határidő megjelenítése";
            this.checkBoxCustomBarcodeDeadline.UseVisualStyleBackColor = true;
            // 
            // checkBoxCustomBarcodeUserCode
            // 
            this.checkBoxCustomBarcodeUserCode.AutoSize = true;
            this.checkBoxCustomBarcodeUserCode.Location = new System.Drawing.Point(6, 91);
            this.checkBoxCustomBarcodeUserCode.Name = "checkBoxCustomBarcodeUserCode";
            this.checkBoxCustomBarcodeUserCode.Size = new System.Drawing.Size(201, 17);
            this.checkBoxCustomBarcodeUserCode.TabIndex = 5;
            this.checkBoxCustomBarcodeUserCode.Text = "Felhasználó azonosító megjelenítése";
            this.checkBoxCustomBarcodeUserCode.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Enabled = false;
            this.label10.Location = new System.Drawing.Point(148, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Vonalkód fajtája:";
            // 
            // checkBoxCustomBarcodeStamper
            // 
            this.checkBoxCustomBarcodeStamper.AutoSize = true;
            this.checkBoxCustomBarcodeStamper.Location = new System.Drawing.Point(6, 68);
            this.checkBoxCustomBarcodeStamper.Name = "checkBoxCustomBarcodeStamper";
            this.checkBoxCustomBarcodeStamper.Size = new System.Drawing.Size(152, 17);
            this.checkBoxCustomBarcodeStamper.TabIndex = 4;
            this.checkBoxCustomBarcodeStamper.Text = "Időbélyegző megjelenítése";
            this.checkBoxCustomBarcodeStamper.UseVisualStyleBackColor = true;
            // 
            // comboBoxBarcodeKind
            // 
            this.comboBoxBarcodeKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBarcodeKind.Enabled = false;
            this.comboBoxBarcodeKind.FormattingEnabled = true;
            this.comboBoxBarcodeKind.Items.AddRange(new object[] {
            "Code 39",
            "Code 128"});
            this.comboBoxBarcodeKind.Location = new System.Drawing.Point(240, 41);
            this.comboBoxBarcodeKind.Name = "comboBoxBarcodeKind";
            this.comboBoxBarcodeKind.Size = new System.Drawing.Size(198, 21);
            this.comboBoxBarcodeKind.TabIndex = 3;
            // 
            // radioButtonBarcodeTypeImage
            // 
            this.radioButtonBarcodeTypeImage.AutoSize = true;
            this.radioButtonBarcodeTypeImage.Location = new System.Drawing.Point(6, 42);
            this.radioButtonBarcodeTypeImage.Name = "radioButtonBarcodeTypeImage";
            this.radioButtonBarcodeTypeImage.Size = new System.Drawing.Size(103, 17);
            this.radioButtonBarcodeTypeImage.TabIndex = 1;
            this.radioButtonBarcodeTypeImage.Text = "Nagyobb méretű";
            this.radioButtonBarcodeTypeImage.UseVisualStyleBackColor = true;
            this.radioButtonBarcodeTypeImage.CheckedChanged += new System.EventHandler(this.radioButtonBarcodeTypeFont_CheckedChanged);
            // 
            // radioButtonBarcodeTypeFont
            // 
            this.radioButtonBarcodeTypeFont.AutoSize = true;
            this.radioButtonBarcodeTypeFont.Checked = true;
            this.radioButtonBarcodeTypeFont.Location = new System.Drawing.Point(6, 19);
            this.radioButtonBarcodeTypeFont.Name = "radioButtonBarcodeTypeFont";
            this.radioButtonBarcodeTypeFont.Size = new System.Drawing.Size(58, 17);
            this.radioButtonBarcodeTypeFont.TabIndex = 0;
            this.radioButtonBarcodeTypeFont.TabStop = true;
            this.radioButtonBarcodeTypeFont.Text = "Normál";
            this.radioButtonBarcodeTypeFont.UseVisualStyleBackColor = true;
            this.radioButtonBarcodeTypeFont.CheckedChanged += new System.EventHandler(this.radioButtonBarcodeTypeFont_CheckedChanged);
            // 
            // buttonPrintTestPage
            // 
            this.buttonPrintTestPage.Location = new System.Drawing.Point(64, 30);
            this.buttonPrintTestPage.Name = "buttonPrintTestPage";
            this.buttonPrintTestPage.Size = new System.Drawing.Size(386, 23);
            this.buttonPrintTestPage.TabIndex = 2;
            this.buttonPrintTestPage.Text = "Teszt nyomtatása";
            this.buttonPrintTestPage.UseVisualStyleBackColor = true;
            this.buttonPrintTestPage.Click += new System.EventHandler(this.buttonPrintTestPage_Click);
            // 
            // comboBoxPrinter
            // 
            this.comboBoxPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPrinter.FormattingEnabled = true;
            this.comboBoxPrinter.Location = new System.Drawing.Point(64, 3);
            this.comboBoxPrinter.Name = "comboBoxPrinter";
            this.comboBoxPrinter.Size = new System.Drawing.Size(386, 21);
            this.comboBoxPrinter.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nyomtató:";
            // 
            // checkBoxEnablePrint
            // 
            this.checkBoxEnablePrint.AutoSize = true;
            this.checkBoxEnablePrint.Location = new System.Drawing.Point(6, 6);
            this.checkBoxEnablePrint.Name = "checkBoxEnablePrint";
            this.checkBoxEnablePrint.Size = new System.Drawing.Size(242, 17);
            this.checkBoxEnablePrint.TabIndex = 0;
            this.checkBoxEnablePrint.Text = "Vonalkód és etikett nyomtatás engedélyezése";
            this.checkBoxEnablePrint.UseVisualStyleBackColor = true;
            this.checkBoxEnablePrint.CheckedChanged += new System.EventHandler(this.checkBoxEnablePrint_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panelUpload);
            this.tabPage2.Controls.Add(this.checkBoxEnableUpload);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(462, 288);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Csatolmány feltöltés";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panelUpload
            // 
            this.panelUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUpload.Controls.Add(this.buttonSelectUploadPath);
            this.panelUpload.Controls.Add(this.labelUploadPath);
            this.panelUpload.Controls.Add(this.label7);
            this.panelUpload.Enabled = false;
            this.panelUpload.Location = new System.Drawing.Point(3, 29);
            this.panelUpload.Name = "panelUpload";
            this.panelUpload.Size = new System.Drawing.Size(453, 205);
            this.panelUpload.TabIndex = 2;
            // 
            // buttonSelectUploadPath
            // 
            this.buttonSelectUploadPath.Location = new System.Drawing.Point(418, 6);
            this.buttonSelectUploadPath.Name = "buttonSelectUploadPath";
            this.buttonSelectUploadPath.Size = new System.Drawing.Size(32, 23);
            this.buttonSelectUploadPath.TabIndex = 2;
            this.buttonSelectUploadPath.Text = "...";
            this.buttonSelectUploadPath.UseVisualStyleBackColor = true;
            this.buttonSelectUploadPath.Click += new System.EventHandler(this.buttonSelectUploadPath_Click);
            // 
            // labelUploadPath
            // 
            this.labelUploadPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelUploadPath.Location = new System.Drawing.Point(175, 6);
            this.labelUploadPath.Name = "labelUploadPath";
            this.labelUploadPath.Size = new System.Drawing.Size(237, 23);
            this.labelUploadPath.TabIndex = 1;
            this.labelUploadPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(166, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Feltöltendő dokumentumok helye:";
            // 
            // checkBoxEnableUpload
            // 
            this.checkBoxEnableUpload.AutoSize = true;
            this.checkBoxEnableUpload.Location = new System.Drawing.Point(6, 6);
            this.checkBoxEnableUpload.Name = "checkBoxEnableUpload";
            this.checkBoxEnableUpload.Size = new System.Drawing.Size(193, 17);
            this.checkBoxEnableUpload.TabIndex = 0;
            this.checkBoxEnableUpload.Text = "Csatolmány feltöltés engedélyezése";
            this.checkBoxEnableUpload.UseVisualStyleBackColor = true;
            this.checkBoxEnableUpload.CheckedChanged += new System.EventHandler(this.checkBoxEnableUpload_CheckedChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.panelUpdate);
            this.tabPage4.Controls.Add(this.checkBoxEnableUpdate);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(462, 288);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Frissítések";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // panelUpdate
            // 
            this.panelUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUpdate.Controls.Add(this.label9);
            this.panelUpdate.Controls.Add(this.textBoxUpdateDays);
            this.panelUpdate.Controls.Add(this.label8);
            this.panelUpdate.Enabled = false;
            this.panelUpdate.Location = new System.Drawing.Point(3, 29);
            this.panelUpdate.Name = "panelUpdate";
            this.panelUpdate.Size = new System.Drawing.Size(455, 205);
            this.panelUpdate.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(229, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "naponta";
            // 
            // textBoxUpdateDays
            // 
            this.textBoxUpdateDays.Location = new System.Drawing.Point(123, 3);
            this.textBoxUpdateDays.Name = "textBoxUpdateDays";
            this.textBoxUpdateDays.Size = new System.Drawing.Size(100, 20);
            this.textBoxUpdateDays.TabIndex = 1;
            this.textBoxUpdateDays.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxUpdateDays_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(114, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Frissítések ellenőrzése";
            // 
            // checkBoxEnableUpdate
            // 
            this.checkBoxEnableUpdate.AutoSize = true;
            this.checkBoxEnableUpdate.Location = new System.Drawing.Point(6, 6);
            this.checkBoxEnableUpdate.Name = "checkBoxEnableUpdate";
            this.checkBoxEnableUpdate.Size = new System.Drawing.Size(183, 17);
            this.checkBoxEnableUpdate.TabIndex = 0;
            this.checkBoxEnableUpdate.Text = "Frissítések automatikus keresése";
            this.checkBoxEnableUpdate.UseVisualStyleBackColor = true;
            this.checkBoxEnableUpdate.CheckedChanged += new System.EventHandler(this.checkBoxEnableUpdate_CheckedChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(318, 19);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(399, 19);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Mégse";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 332);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(494, 57);
            this.panel1.TabIndex = 3;
            // 
            // GeneralSettingsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(494, 389);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GeneralSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Beállítások";
            this.Load += new System.EventHandler(this.GeneralSettingsForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panelPrintBarcode.ResumeLayout(false);
            this.panelPrintBarcode.PerformLayout();
            this.groupBoxLabelSettings.ResumeLayout(false);
            this.groupBoxLabelSettings.PerformLayout();
            this.groupBoxBarcodeType.ResumeLayout(false);
            this.groupBoxBarcodeType.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panelUpload.ResumeLayout(false);
            this.panelUpload.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.panelUpdate.ResumeLayout(false);
            this.panelUpdate.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelPrintBarcode;
        private System.Windows.Forms.ComboBox comboBoxPrinter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxEnablePrint;
        private System.Windows.Forms.Button buttonPrintTestPage;
        private System.Windows.Forms.CheckBox checkBoxEnableUpload;
        private System.Windows.Forms.Panel panelUpload;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonSelectUploadPath;
        private System.Windows.Forms.Label labelUploadPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.CheckBox checkBoxEnableUpdate;
        private System.Windows.Forms.Panel panelUpdate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxUpdateDays;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBoxBarcodeType;
        private System.Windows.Forms.RadioButton radioButtonBarcodeTypeImage;
        private System.Windows.Forms.RadioButton radioButtonBarcodeTypeFont;
        private System.Windows.Forms.CheckBox checkBoxCustomBarcodeUserCode;
        private System.Windows.Forms.CheckBox checkBoxCustomBarcodeStamper;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxBarcodeKind;
        private System.Windows.Forms.CheckBox checkBoxCustomBarcodeDeadline;
        private System.Windows.Forms.GroupBox groupBoxLabelSettings;
        private System.Windows.Forms.CheckBox checkBoxLabelClient;
    }
}
