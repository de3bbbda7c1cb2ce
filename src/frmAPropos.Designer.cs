using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TTSVoicePatcher
{
    partial class frmAPropos
    {
        private IContainer components = null;
        private Label lblProduit;
        private Label lblAideVueGauche;
        private Label lblAideVueDroite;
        private Button btnOK;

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
            this.lblProduit = new Label();
            this.lblAideVueGauche = new Label();
            this.lblAideVueDroite = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // lblProduit
            // 
            this.lblProduit.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblProduit.Location = new System.Drawing.Point(12, 12);
            this.lblProduit.Name = "lblProduit";
            this.lblProduit.Size = new Size(460, 20);
            this.lblProduit.TabIndex = 0;
            // 
            // lblAideVueGauche
            // 
            this.lblAideVueGauche.Location = new System.Drawing.Point(12, 44);
            this.lblAideVueGauche.Name = "lblAideVueGauche";
            this.lblAideVueGauche.Size = new Size(460, 110);
            this.lblAideVueGauche.TabIndex = 1;
            // 
            // lblAideVueDroite
            // 
            this.lblAideVueDroite.Location = new System.Drawing.Point(12, 160);
            this.lblAideVueDroite.Name = "lblAideVueDroite";
            this.lblAideVueDroite.Size = new Size(460, 110);
            this.lblAideVueDroite.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(397, 280);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmAPropos
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(484, 315);
            this.Controls.Add(this.lblProduit);
            this.Controls.Add(this.lblAideVueGauche);
            this.Controls.Add(this.lblAideVueDroite);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAPropos";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "A propos de...";
            this.ResumeLayout(false);
        }
    }
}
