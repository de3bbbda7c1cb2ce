using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TTSVoicePatcher
{
    partial class frmPrincipal
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private ListView lvwVoix2;
        private ColumnHeader colLangue2;
        private ColumnHeader colVoix2;
        private ColumnHeader colGenre2;
        private ListView lvwVoix1;
        private ColumnHeader colLangue1;
        private ColumnHeader colVoix1;
        private ColumnHeader colGenre1;
        private MenuStrip mnu;
        private ToolStripMenuItem mnuFichier;
        private ToolStripMenuItem mnuFichierQuitter;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem mnuAide;
        private ToolStripMenuItem mnuAideAProposDe;
        private PictureBox picPar;
        private ToolStripMenuItem mnuOptionsLangue;
        private ToolStripMenuItem mnuOptionsLangueFrançais;
        private ToolStripMenuItem mnuOptionsLangueEnglish;
        private ToolStripMenuItem mnuOptionsGestionVoix;
        private ToolStripSeparator mnuOptionsSep1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPrincipal));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lvwVoix2 = new ListView();
            this.colLangue2 = new ColumnHeader();
            this.colVoix2 = new ColumnHeader();
            this.colGenre2 = new ColumnHeader();
            this.lvwVoix1 = new ListView();
            this.colLangue1 = new ColumnHeader();
            this.colVoix1 = new ColumnHeader();
            this.colGenre1 = new ColumnHeader();
            this.mnu = new MenuStrip();
            this.mnuFichier = new ToolStripMenuItem();
            this.mnuFichierQuitter = new ToolStripMenuItem();
            this.mnuOptions = new ToolStripMenuItem();
            this.mnuOptionsLangue = new ToolStripMenuItem();
            this.mnuOptionsLangueFrançais = new ToolStripMenuItem();
            this.mnuOptionsLangueEnglish = new ToolStripMenuItem();
            this.mnuAide = new ToolStripMenuItem();
            this.mnuAideAProposDe = new ToolStripMenuItem();
            this.picPar = new PictureBox();
            this.mnuOptionsGestionVoix = new ToolStripMenuItem();
            this.mnuOptionsSep1 = new ToolStripSeparator();
            this.tableLayoutPanel1.SuspendLayout();
            this.mnu.SuspendLayout();
            ((ISupportInitialize)(this.picPar)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lvwVoix2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lvwVoix1, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 38);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(760, 391);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lvwVoix2
            // 
            this.lvwVoix2.Columns.AddRange(new ColumnHeader[] {
            this.colLangue2,
            this.colVoix2,
            this.colGenre2});
            this.lvwVoix2.Dock = DockStyle.Fill;
            this.lvwVoix2.FullRowSelect = true;
            this.lvwVoix2.GridLines = true;
            this.lvwVoix2.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvwVoix2.HideSelection = false;
            this.lvwVoix2.Location = new System.Drawing.Point(385, 3);
            this.lvwVoix2.Margin = new Padding(5, 3, 3, 3);
            this.lvwVoix2.Name = "lvwVoix2";
            this.lvwVoix2.Size = new Size(372, 385);
            this.lvwVoix2.TabIndex = 1;
            this.lvwVoix2.UseCompatibleStateImageBehavior = false;
            this.lvwVoix2.View = View.Details;
            this.lvwVoix2.VirtualMode = true;
            this.lvwVoix2.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.lvwVoix2_RetrieveVirtualItem);
            this.lvwVoix2.DoubleClick += new System.EventHandler(this.lvwVoix2_DoubleClick);
            // 
            // colLangue2
            // 
            this.colLangue2.Text = "Langue";
            this.colLangue2.Width = 55;
            // 
            // colVoix2
            // 
            this.colVoix2.Text = "Voix";
            this.colVoix2.Width = 200;
            // 
            // colGenre2
            // 
            this.colGenre2.Text = "Genre";
            this.colGenre2.Width = 95;
            // 
            // lvwVoix1
            // 
            this.lvwVoix1.Columns.AddRange(new ColumnHeader[] {
            this.colLangue1,
            this.colVoix1,
            this.colGenre1});
            this.lvwVoix1.Dock = DockStyle.Fill;
            this.lvwVoix1.FullRowSelect = true;
            this.lvwVoix1.GridLines = true;
            this.lvwVoix1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvwVoix1.HideSelection = false;
            this.lvwVoix1.Location = new System.Drawing.Point(3, 3);
            this.lvwVoix1.Margin = new Padding(3, 3, 5, 3);
            this.lvwVoix1.Name = "lvwVoix1";
            this.lvwVoix1.Size = new Size(372, 385);
            this.lvwVoix1.TabIndex = 0;
            this.lvwVoix1.UseCompatibleStateImageBehavior = false;
            this.lvwVoix1.View = View.Details;
            this.lvwVoix1.VirtualMode = true;
            this.lvwVoix1.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.lvwVoix1_RetrieveVirtualItem);
            this.lvwVoix1.DoubleClick += new System.EventHandler(this.lvwVoix1_DoubleClick);
            // 
            // colLangue1
            // 
            this.colLangue1.Text = "Langue";
            this.colLangue1.Width = 55;
            // 
            // colVoix1
            // 
            this.colVoix1.Text = "Voix";
            this.colVoix1.Width = 200;
            // 
            // colGenre1
            // 
            this.colGenre1.Text = "Genre";
            this.colGenre1.Width = 95;
            // 
            // mnu
            // 
            this.mnu.Items.AddRange(new ToolStripItem[] {
            this.mnuFichier,
            this.mnuOptions,
            this.mnuAide});
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new Size(784, 24);
            this.mnu.TabIndex = 1;
            this.mnu.Text = "menuStrip1";
            // 
            // mnuFichier
            // 
            this.mnuFichier.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuFichierQuitter});
            this.mnuFichier.Name = "mnuFichier";
            this.mnuFichier.Size = new Size(54, 20);
            this.mnuFichier.Text = "Fichier";
            // 
            // mnuFichierQuitter
            // 
            this.mnuFichierQuitter.Name = "mnuFichierQuitter";
            this.mnuFichierQuitter.ShortcutKeys = ((Keys)((Keys.F4 | Keys.Alt)));
            this.mnuFichierQuitter.Size = new Size(180, 22);
            this.mnuFichierQuitter.Text = "Quitter";
            this.mnuFichierQuitter.Click += new System.EventHandler(this.mnuFichierQuitter_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuOptionsGestionVoix,
            this.mnuOptionsSep1,
            this.mnuOptionsLangue});
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new Size(61, 20);
            this.mnuOptions.Text = "Options";
            // 
            // mnuOptionsLangue
            // 
            this.mnuOptionsLangue.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuOptionsLangueFrançais,
            this.mnuOptionsLangueEnglish});
            this.mnuOptionsLangue.Image = ((System.Drawing.Image)(resources.GetObject("mnuOptionsLangue.Image")));
            this.mnuOptionsLangue.Name = "mnuOptionsLangue";
            this.mnuOptionsLangue.Size = new Size(340, 22);
            this.mnuOptionsLangue.Text = "Langue";
            this.mnuOptionsLangue.DropDownOpening += new System.EventHandler(this.mnuOptionsLangue_DropDownOpening);
            // 
            // mnuOptionsLangueFrançais
            // 
            this.mnuOptionsLangueFrançais.Name = "mnuOptionsLangueFrançais";
            this.mnuOptionsLangueFrançais.Size = new Size(180, 22);
            this.mnuOptionsLangueFrançais.Text = "Français";
            this.mnuOptionsLangueFrançais.Click += new System.EventHandler(this.mnuOptionsLangueFrançais_Click);
            // 
            // mnuOptionsLangueEnglish
            // 
            this.mnuOptionsLangueEnglish.Name = "mnuOptionsLangueEnglish";
            this.mnuOptionsLangueEnglish.Size = new Size(180, 22);
            this.mnuOptionsLangueEnglish.Text = "English";
            this.mnuOptionsLangueEnglish.Click += new System.EventHandler(this.mnuOptionsLangueEnglish_Click);
            // 
            // mnuAide
            // 
            this.mnuAide.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuAideAProposDe});
            this.mnuAide.Name = "mnuAide";
            this.mnuAide.Size = new Size(24, 20);
            this.mnuAide.Text = "?";
            // 
            // mnuAideAProposDe
            // 
            this.mnuAideAProposDe.Name = "mnuAideAProposDe";
            this.mnuAideAProposDe.Size = new Size(147, 22);
            this.mnuAideAProposDe.Text = "A propos de...";
            this.mnuAideAProposDe.Click += new System.EventHandler(this.mnuAideAProposDe_Click);
            // 
            // picPar
            // 
            this.picPar.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.picPar.Image = ((System.Drawing.Image)(resources.GetObject("picPar.Image")));
            this.picPar.Location = new System.Drawing.Point(567, 0);
            this.picPar.Name = "picPar";
            this.picPar.Size = new Size(217, 32);
            this.picPar.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picPar.TabIndex = 12;
            this.picPar.TabStop = false;
            // 
            // mnuOptionsGestionVoix
            // 
            this.mnuOptionsGestionVoix.Name = "mnuOptionsGestionVoix";
            this.mnuOptionsGestionVoix.Size = new Size(340, 22);
            this.mnuOptionsGestionVoix.Text = "Ouvrir la fenêtre de gestion des voix de Windows...";
            this.mnuOptionsGestionVoix.Click += new System.EventHandler(this.mnuOptionsGestionVoix_Click);
            // 
            // mnuOptionsSep1
            // 
            this.mnuOptionsSep1.Name = "mnuOptionsSep1";
            this.mnuOptionsSep1.Size = new Size(337, 6);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MediumAquamarine;
            this.ClientSize = new Size(784, 441);
            this.Controls.Add(this.picPar);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.mnu);
            this.MainMenuStrip = this.mnu;
            this.MinimumSize = new Size(400, 300);
            this.Name = "frmPrincipal";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TTSVoicePatcher";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            ((ISupportInitialize)(this.picPar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
