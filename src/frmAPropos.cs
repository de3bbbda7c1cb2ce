/*
 * Fills the about box after the designer layout is built, with texts from Program.Traduction in
 * the current language.
 */
using System.Windows.Forms;

namespace TTSVoicePatcher
{
    public partial class frmAPropos : Form
    {
        #region Composant graphique
        public frmAPropos()
        {
            // This must run first: it creates the labels that the next lines fill, and they are
            // null before it.
            this.InitializeComponent();
            this.Text = Program.Traduction(Program.MENU_AIDE_APROPOS);
            this.lblProduit.Text = $"{Application.ProductName} v{Application.ProductVersion}";
            // Les textes d'aide suivent la langue courante de l'interface
            this.lblAideVueGauche.Text = Program.Traduction(Program.AIDE_VUE_GAUCHE);
            this.lblAideVueDroite.Text = Program.Traduction(Program.AIDE_VUE_DROITE);
        }
        #endregion Composant graphique
    }
}
