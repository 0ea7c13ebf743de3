namespace UpdateService.Client
{
    partial class UpdateForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonTovabb0 = new System.Windows.Forms.Button();
            this.labelWelcome2 = new System.Windows.Forms.Label();
            this.labelWelcome1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelFrissitesekKeresese1 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonTovabb2 = new System.Windows.Forms.Button();
            this.textBoxFrissitesek = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.labelLetoltottAdatMennyiseg = new System.Windows.Forms.Label();
            this.progressBarFajlLetoltes = new System.Windows.Forms.ProgressBar();
            this.labelLetoltesAlattAlloFajl = new System.Windows.Forms.Label();
            this.progressBarLetoltottFajlok = new System.Windows.Forms.ProgressBar();
            this.labelAktualisFrissites = new System.Windows.Forms.Label();
            this.progressBarFrissitesek = new System.Windows.Forms.ProgressBar();
            this.labelFrissitesFeldolgozas = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.buttonBezaras = new System.Windows.Forms.Button();
            this.labelBefejezes2 = new System.Windows.Forms.Label();
            this.labelBefejezes1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.buttonTovabb6 = new System.Windows.Forms.Button();
            this.labelFolytatas6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listBoxFutoFolyamatok = new System.Windows.Forms.ListBox();
            this.buttonFutoFolyamatokFrissites = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Right;
            this.tabControl1.Location = new System.Drawing.Point(174, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(523, 324);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.buttonTovabb0);
            this.tabPage1.Controls.Add(this.labelWelcome2);
            this.tabPage1.Controls.Add(this.labelWelcome1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(515, 298);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Üdvözlő képernyő";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonTovabb0
            // 
            this.buttonTovabb0.Location = new System.Drawing.Point(432, 267);
            this.buttonTovabb0.Name = "buttonTovabb0";
            this.buttonTovabb0.Size = new System.Drawing.Size(75, 23);
            this.buttonTovabb0.TabIndex = 2;
            this.buttonTovabb0.Text = "Tovább >>";
            this.buttonTovabb0.UseVisualStyleBackColor = true;
            this.buttonTovabb0.Click += new System.EventHandler(this.buttonTovabb0_Click);
            // 
            // labelWelcome2
            // 
            this.labelWelcome2.AutoSize = true;
            this.labelWelcome2.Location = new System.Drawing.Point(26, 59);
            this.labelWelcome2.Name = "labelWelcome2";
            this.labelWelcome2.Size = new System.Drawing.Size(398, 13);
            this.labelWelcome2.TabIndex = 1;
            this.labelWelcome2.Text = "A Tovább gombra kattintva ellenőrizheti, hogy elérhető-e frissítés a {0} szoftverhez.";
            // 
            // labelWelcome1
            // 
            this.labelWelcome1.AutoSize = true;
            this.labelWelcome1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelWelcome1.Location = new System.Drawing.Point(25, 10);
            this.labelWelcome1.Name = "labelWelcome1";
            this.labelWelcome1.Size = new System.Drawing.Size(317, 22);
            this.labelWelcome1.TabIndex = 0;
            this.labelWelcome1.Text = "Üdvözli a Frissítések letöltése varázsló";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.progressBar1);
            this.tabPage2.Controls.Add(this.labelFrissitesekKeresese1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(515, 298);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Frissítések keresése";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(241, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Frissítések keresése folyamatban... Kérjük várjon.";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(26, 59);
            this.progressBar1.MarqueeAnimationSpeed = 30;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(464, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 5;
            // 
            // labelFrissitesekKeresese1
            // 
            this.labelFrissitesekKeresese1.AutoSize = true;
            this.labelFrissitesekKeresese1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFrissitesekKeresese1.Location = new System.Drawing.Point(25, 10);
            this.labelFrissitesekKeresese1.Name = "labelFrissitesekKeresese1";
            this.labelFrissitesekKeresese1.Size = new System.Drawing.Size(174, 22);
            this.labelFrissitesekKeresese1.TabIndex = 1;
            this.labelFrissitesekKeresese1.Text = "Frissítések keresése";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label2);
            this.tabPage5.Controls.Add(this.buttonTovabb2);
            this.tabPage5.Controls.Add(this.textBoxFrissitesek);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(515, 298);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Frissítések áttekintése";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(25, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(188, 22);
            this.label2.TabIndex = 3;
            this.label2.Text = "Frissítések áttekintése";
            // 
            // buttonTovabb2
            // 
            this.buttonTovabb2.Location = new System.Drawing.Point(378, 267);
            this.buttonTovabb2.Name = "buttonTovabb2";
            this.buttonTovabb2.Size = new System.Drawing.Size(115, 23);
            this.buttonTovabb2.TabIndex = 2;
            this.buttonTovabb2.Text = "Frissítések letöltése";
            this.buttonTovabb2.UseVisualStyleBackColor = true;
            this.buttonTovabb2.Click += new System.EventHandler(this.buttonTovabb2_Click);
            // 
            // textBoxFrissitesek
            // 
            this.textBoxFrissitesek.Location = new System.Drawing.Point(26, 35);
            this.textBoxFrissitesek.Multiline = true;
            this.textBoxFrissitesek.Name = "textBoxFrissitesek";
            this.textBoxFrissitesek.ReadOnly = true;
            this.textBoxFrissitesek.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxFrissitesek.Size = new System.Drawing.Size(464, 204);
            this.textBoxFrissitesek.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button1);
            this.tabPage3.Controls.Add(this.labelLetoltottAdatMennyiseg);
            this.tabPage3.Controls.Add(this.progressBarFajlLetoltes);
            this.tabPage3.Controls.Add(this.labelLetoltesAlattAlloFajl);
            this.tabPage3.Controls.Add(this.progressBarLetoltottFajlok);
            this.tabPage3.Controls.Add(this.labelAktualisFrissites);
            this.tabPage3.Controls.Add(this.progressBarFrissitesek);
            this.tabPage3.Controls.Add(this.labelFrissitesFeldolgozas);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(515, 298);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Frissítések letöltése";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(432, 267);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 13;
            this.button1.Text = "Tovább >>";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // labelLetoltottAdatMennyiseg
            // 
            this.labelLetoltottAdatMennyiseg.AutoSize = true;
            this.labelLetoltottAdatMennyiseg.Location = new System.Drawing.Point(23, 169);
            this.labelLetoltottAdatMennyiseg.Name = "labelLetoltottAdatMennyiseg";
            this.labelLetoltottAdatMennyiseg.Size = new System.Drawing.Size(0, 13);
            this.labelLetoltottAdatMennyiseg.TabIndex = 12;
            this.labelLetoltottAdatMennyiseg.Visible = false;
            // 
            // progressBarFajlLetoltes
            // 
            this.progressBarFajlLetoltes.Location = new System.Drawing.Point(26, 143);
            this.progressBarFajlLetoltes.MarqueeAnimationSpeed = 30;
            this.progressBarFajlLetoltes.Name = "progressBarFajlLetoltes";
            this.progressBarFajlLetoltes.Size = new System.Drawing.Size(464, 23);
            this.progressBarFajlLetoltes.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarFajlLetoltes.TabIndex = 11;
            this.progressBarFajlLetoltes.Visible = false;
            // 
            // labelLetoltesAlattAlloFajl
            // 
            this.labelLetoltesAlattAlloFajl.AutoSize = true;
            this.labelLetoltesAlattAlloFajl.Location = new System.Drawing.Point(23, 127);
            this.labelLetoltesAlattAlloFajl.Name = "labelLetoltesAlattAlloFajl";
            this.labelLetoltesAlattAlloFajl.Size = new System.Drawing.Size(0, 13);
            this.labelLetoltesAlattAlloFajl.TabIndex = 10;
            this.labelLetoltesAlattAlloFajl.Visible = false;
            // 
            // progressBarLetoltottFajlok
            // 
            this.progressBarLetoltottFajlok.Location = new System.Drawing.Point(26, 101);
            this.progressBarLetoltottFajlok.MarqueeAnimationSpeed = 30;
            this.progressBarLetoltottFajlok.Name = "progressBarLetoltottFajlok";
            this.progressBarLetoltottFajlok.Size = new System.Drawing.Size(464, 23);
            this.progressBarLetoltottFajlok.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarLetoltottFajlok.TabIndex = 9;
            this.progressBarLetoltottFajlok.Visible = false;
            // 
            // labelAktualisFrissites
            // 
            this.labelAktualisFrissites.AutoSize = true;
            this.labelAktualisFrissites.Location = new System.Drawing.Point(23, 85);
            this.labelAktualisFrissites.Name = "labelAktualisFrissites";
            this.labelAktualisFrissites.Size = new System.Drawing.Size(0, 13);
            this.labelAktualisFrissites.TabIndex = 8;
            // 
            // progressBarFrissitesek
            // 
            this.progressBarFrissitesek.Location = new System.Drawing.Point(26, 59);
            this.progressBarFrissitesek.MarqueeAnimationSpeed = 30;
            this.progressBarFrissitesek.Name = "progressBarFrissitesek";
            this.progressBarFrissitesek.Size = new System.Drawing.Size(464, 23);
            this.progressBarFrissitesek.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarFrissitesek.TabIndex = 7;
            // 
            // labelFrissitesFeldolgozas
            // 
            this.labelFrissitesFeldolgozas.AutoSize = true;
            this.labelFrissitesFeldolgozas.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFrissitesFeldolgozas.Location = new System.Drawing.Point(25, 10);
            this.labelFrissitesFeldolgozas.Name = "labelFrissitesFeldolgozas";
            this.labelFrissitesFeldolgozas.Size = new System.Drawing.Size(168, 22);
            this.labelFrissitesFeldolgozas.TabIndex = 4;
            this.labelFrissitesFeldolgozas.Text = "Frissítések letöltése";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.buttonBezaras);
            this.tabPage4.Controls.Add(this.labelBefejezes2);
            this.tabPage4.Controls.Add(this.labelBefejezes1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(515, 298);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Záró képernyő";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // buttonBezaras
            // 
            this.buttonBezaras.Location = new System.Drawing.Point(432, 267);
            this.buttonBezaras.Name = "buttonBezaras";
            this.buttonBezaras.Size = new System.Drawing.Size(75, 23);
            this.buttonBezaras.TabIndex = 6;
            this.buttonBezaras.Text = "Bezárás";
            this.buttonBezaras.UseVisualStyleBackColor = true;
            this.buttonBezaras.Click += new System.EventHandler(this.buttonBezaras_Click);
            // 
            // labelBefejezes2
            // 
            this.labelBefejezes2.AutoSize = true;
            this.labelBefejezes2.Location = new System.Drawing.Point(26, 59);
            this.labelBefejezes2.Name = "labelBefejezes2";
            this.labelBefejezes2.Size = new System.Drawing.Size(44, 13);
            this.labelBefejezes2.TabIndex = 5;
            this.labelBefejezes2.Text = "[állapot]";
            // 
            // labelBefejezes1
            // 
            this.labelBefejezes1.AutoSize = true;
            this.labelBefejezes1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelBefejezes1.Location = new System.Drawing.Point(25, 10);
            this.labelBefejezes1.Name = "labelBefejezes1";
            this.labelBefejezes1.Size = new System.Drawing.Size(88, 22);
            this.labelBefejezes1.TabIndex = 4;
            this.labelBefejezes1.Text = "Befejezés";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(168, 324);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.buttonFutoFolyamatokFrissites);
            this.tabPage6.Controls.Add(this.listBoxFutoFolyamatok);
            this.tabPage6.Controls.Add(this.labelFolytatas6);
            this.tabPage6.Controls.Add(this.label4);
            this.tabPage6.Controls.Add(this.buttonTovabb6);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(515, 298);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "Frissítések letöltése befejeződött";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // buttonTovabb6
            // 
            this.buttonTovabb6.Location = new System.Drawing.Point(432, 267);
            this.buttonTovabb6.Name = "buttonTovabb6";
            this.buttonTovabb6.Size = new System.Drawing.Size(75, 23);
            this.buttonTovabb6.TabIndex = 7;
            this.buttonTovabb6.Text = "Tovább >>";
            this.buttonTovabb6.UseVisualStyleBackColor = true;
            this.buttonTovabb6.Click += new System.EventHandler(this.buttonTovabb6_Click);
            // 
            // labelFolytatas6
            // 
            this.labelFolytatas6.Location = new System.Drawing.Point(26, 59);
            this.labelFolytatas6.Name = "labelFolytatas6";
            this.labelFolytatas6.Size = new System.Drawing.Size(467, 26);
            this.labelFolytatas6.TabIndex = 9;
            this.labelFolytatas6.Text = "A frissítések telepítéséhez kattintson a Tovább gombra.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(25, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(352, 22);
            this.label4.TabIndex = 8;
            this.label4.Text = "Frissítések letöltése sikeresen befejeződött";
            // 
            // listBoxFutoFolyamatok
            // 
            this.listBoxFutoFolyamatok.FormattingEnabled = true;
            this.listBoxFutoFolyamatok.Location = new System.Drawing.Point(29, 88);
            this.listBoxFutoFolyamatok.Name = "listBoxFutoFolyamatok";
            this.listBoxFutoFolyamatok.Size = new System.Drawing.Size(464, 82);
            this.listBoxFutoFolyamatok.TabIndex = 10;
            // 
            // buttonFutoFolyamatokFrissites
            // 
            this.buttonFutoFolyamatokFrissites.Location = new System.Drawing.Point(29, 176);
            this.buttonFutoFolyamatokFrissites.Name = "buttonFutoFolyamatokFrissites";
            this.buttonFutoFolyamatokFrissites.Size = new System.Drawing.Size(75, 23);
            this.buttonFutoFolyamatokFrissites.TabIndex = 11;
            this.buttonFutoFolyamatokFrissites.Text = "Frissítés";
            this.buttonFutoFolyamatokFrissites.UseVisualStyleBackColor = true;
            this.buttonFutoFolyamatokFrissites.Click += new System.EventHandler(this.buttonFutoFolyamatokFrissites_Click);
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(697, 324);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Frissítések keresése";
            this.Load += new System.EventHandler(this.UpdateForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateForm_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label labelWelcome1;
        private System.Windows.Forms.Label labelWelcome2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelFrissitesekKeresese1;
        private System.Windows.Forms.Button buttonTovabb0;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button buttonTovabb2;
        private System.Windows.Forms.TextBox textBoxFrissitesek;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelBefejezes2;
        private System.Windows.Forms.Label labelBefejezes1;
        private System.Windows.Forms.Button buttonBezaras;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label labelLetoltottAdatMennyiseg;
        private System.Windows.Forms.ProgressBar progressBarFajlLetoltes;
        private System.Windows.Forms.Label labelLetoltesAlattAlloFajl;
        private System.Windows.Forms.ProgressBar progressBarLetoltottFajlok;
        private System.Windows.Forms.Label labelAktualisFrissites;
        private System.Windows.Forms.ProgressBar progressBarFrissitesek;
        private System.Windows.Forms.Label labelFrissitesFeldolgozas;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Label labelFolytatas6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonTovabb6;
        private System.Windows.Forms.Button buttonFutoFolyamatokFrissites;
        private System.Windows.Forms.ListBox listBoxFutoFolyamatok;
    }
}
