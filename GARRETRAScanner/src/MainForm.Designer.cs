namespace GARRETRA.Scanner
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConnections = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExportLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listViewTasks = new System.Windows.Forms.ListView();
            this.columnHeaderTaskFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTaskStatus = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listViewLog = new System.Windows.Forms.ListView();
            this.columnHeaderLogFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLogArchive = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLogDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLogStatus = new System.Windows.Forms.ColumnHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.listViewErrorFiles = new System.Windows.Forms.ListView();
            this.columnHeaderErrorFile = new System.Windows.Forms.ColumnHeader();
            this.timerUpload = new System.Windows.Forms.Timer(this.components);
            this.timerPrint = new System.Windows.Forms.Timer(this.components);
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSettings,
            this.toolStripMenuItemConnections,
            this.toolStripMenuItemExportLog});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItemSettings
            // 
            this.toolStripMenuItemSettings.Name = "toolStripMenuItemSettings";
            this.toolStripMenuItemSettings.Text = "Beállítások";
            this.toolStripMenuItemSettings.Click += new System.EventHandler(this.toolStripMenuItemSettings_Click);
            // 
            // toolStripMenuItemConnections
            // 
            this.toolStripMenuItemConnections.Name = "toolStripMenuItemConnections";
            this.toolStripMenuItemConnections.Text = "Kapcsolatok";
            this.toolStripMenuItemConnections.Click += new System.EventHandler(this.toolStripMenuItemConnections_Click);
            // 
            // toolStripMenuItemExportLog
            // 
            this.toolStripMenuItemExportLog.Name = "toolStripMenuItemExportLog";
            this.toolStripMenuItemExportLog.Text = "Napló exportálása";
            this.toolStripMenuItemExportLog.Click += new System.EventHandler(this.toolStripMenuItemExportLog_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(784, 437);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listViewTasks);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Feladatok";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listViewTasks
            // 
            this.listViewTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTaskFile,
            this.columnHeaderTaskStatus});
            this.listViewTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTasks.Name = "listViewTasks";
            this.listViewTasks.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderTaskFile
            // 
            this.columnHeaderTaskFile.Text = "Fájl";
            this.columnHeaderTaskFile.Width = 300;
            // 
            // columnHeaderTaskStatus
            // 
            this.columnHeaderTaskStatus.Text = "Státusz";
            this.columnHeaderTaskStatus.Width = 450;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewLog);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Feltöltési napló";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listViewLog
            // 
            this.listViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderLogFile,
            this.columnHeaderLogArchive,
            this.columnHeaderLogDate,
            this.columnHeaderLogStatus});
            this.listViewLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderLogFile
            // 
            this.columnHeaderLogFile.Text = "Fájl";
            this.columnHeaderLogFile.Width = 150;
            // 
            // columnHeaderLogArchive
            // 
            this.columnHeaderLogArchive.Text = "Archív fájl elérési útja";
            this.columnHeaderLogArchive.Width = 300;
            // 
            // columnHeaderLogDate
            // 
            this.columnHeaderLogDate.Text = "Dátum";
            this.columnHeaderLogDate.Width = 120;
            // 
            // columnHeaderLogStatus
            // 
            this.columnHeaderLogStatus.Text = "Státusz";
            this.columnHeaderLogStatus.Width = 200;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.listViewErrorFiles);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Hibás fájlok";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // listViewErrorFiles
            // 
            this.listViewErrorFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderErrorFile});
            this.listViewErrorFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewErrorFiles.Name = "listViewErrorFiles";
            this.listViewErrorFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderErrorFile
            // 
            this.columnHeaderErrorFile.Text = "Fájl";
            this.columnHeaderErrorFile.Width = 750;
            // 
            // timerUpload
            // 
            this.timerUpload.Interval = 1000;
            this.timerUpload.Tick += new System.EventHandler(this.timerUpload_Tick);
            // 
            // timerPrint
            // 
            this.timerPrint.Interval = 5000;
            this.timerPrint.Tick += new System.EventHandler(this.timerPrint_Tick);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 60000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "jalriVo Scanner";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSettings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConnections;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExportLog;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ListView listViewTasks;
        private System.Windows.Forms.ColumnHeader columnHeaderTaskFile;
        private System.Windows.Forms.ColumnHeader columnHeaderTaskStatus;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView listViewLog;
        private System.Windows.Forms.ColumnHeader columnHeaderLogFile;
        private System.Windows.Forms.ColumnHeader columnHeaderLogArchive;
        private System.Windows.Forms.ColumnHeader columnHeaderLogDate;
        private System.Windows.Forms.ColumnHeader columnHeaderLogStatus;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.ListView listViewErrorFiles;
        private System.Windows.Forms.ColumnHeader columnHeaderErrorFile;
        private System.Windows.Forms.Timer timerUpload;
        private System.Windows.Forms.Timer timerPrint;
        private System.Windows.Forms.Timer timerUpdate;
    }
}
