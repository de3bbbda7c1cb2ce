using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace TTSVoicePatcher.Tests
{
    /// <summary>
    /// Chaque test part d'une copie neuve de stubs/registry, donnée à l'émulation du registre de Mono.
    /// </summary>
    public class frmPrincipalTests : IDisposable
    {
        #region Préparation
        private const string CLE_VOICES = @"SOFTWARE\Microsoft\Speech\Voices\Tokens";
        private static readonly string mDossierRegistre = Path.Combine(Path.GetTempPath(), "TTSVoicePatcher-" + Guid.NewGuid());
        private frmPrincipal mFiche;

        public frmPrincipalTests()
        {
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") != mDossierRegistre)
            {
                // Avant le premier accès au registre du processus
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", mDossierRegistre);
                Environment.SetEnvironmentVariable("windir", @"C:\Windows");
            }
            else
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft", false);
            }
            FileSystem.CopyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"../../../../stubs/registry"), mDossierRegistre, true);
            Program.Langue = Program.enuLangue.English;
        }

        public void Dispose() { this.mFiche?.Dispose(); }

        private frmPrincipal Ouvrir()
        {
            this.mFiche = new frmPrincipal();
            this.mFiche.Show();
            return this.mFiche;
        }
        #endregion Préparation

        #region Utilitaires
        private T Trouver<T>(string nom) where T : Control { return (T)this.mFiche.Controls.Find(nom, true)[0]; }
        private ToolStripMenuItem Menu(params string[] chemin)
        {
            ToolStripItemCollection éléments = this.mFiche.MainMenuStrip.Items;
            ToolStripMenuItem élément = null;
            foreach (string nom in chemin)
            {
                élément = (ToolStripMenuItem)éléments[nom];
                éléments = élément.DropDownItems;
            }
            return élément;
        }

        /// <summary>
        /// Lance l'action en répondant à chaque fiche modale qu'elle ouvre; renvoie le texte de chacune
        /// </summary>
        private static List<string> Répondre(DialogResult réponse, Action action)
        {
            List<string> textes = new List<string>();
            using (Timer minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += (s, e) =>
                {
                    foreach (Form fiche in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Le texte d'une boîte de message de Mono n'est pas dans un contrôle
                        FieldInfo champ = fiche.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        textes.Add((string)champ?.GetValue(fiche) ?? string.Join("\n", fiche.Controls.Cast<Control>().Select(c => c.Text)));
                        fiche.DialogResult = réponse;
                    }
                };
                minuterie.Start();
                action();
            }
            return textes;
        }

        /// <summary>
        /// Sélectionner la ligne de la voix puis double-cliquer sur la liste
        /// </summary>
        private List<string> DoubleCliquer(ListView lvw, string nomVoix, DialogResult réponse = DialogResult.OK)
        {
            int index = Enumerable.Range(0, lvw.VirtualListSize).First(i => lvw.Items[i].SubItems[1].Text == nomVoix);
            lvw.SelectedIndices.Clear();
            lvw.SelectedIndices.Add(index);
            MethodInfo onDoubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            return Répondre(réponse, () => onDoubleClick.Invoke(lvw, new object[] { EventArgs.Empty }));
        }

        private static Color Couleur(ListView lvw, string nomVoix)
        {
            return Enumerable.Range(0, lvw.VirtualListSize).Select(i => lvw.Items[i]).First(l => l.SubItems[1].Text == nomVoix).ForeColor;
        }
        #endregion Utilitaires

        #region Tests
        [Fact]
        public void Démarrage_ListeLesVoixEtMarqueEnRoseCellesSansCorrespondance()
        {
            this.Ouvrir();
            ListView lvwVoix1 = this.Trouver<ListView>("lvwVoix1");
            Assert.Equal(3, lvwVoix1.VirtualListSize);
            Assert.Equal(2, this.Trouver<ListView>("lvwVoix2").VirtualListSize);
            Assert.NotEqual(Color.Magenta, Couleur(lvwVoix1, "Microsoft Hortense"));
            Assert.Equal(Color.Magenta, Couleur(lvwVoix1, "Microsoft Paul"));
            Assert.Equal(Color.Magenta, Couleur(lvwVoix1, "Microsoft Zira"));
            Assert.Matches(@"^TTSVoicePatcher v\d+\.\d+(\.\d{1,2})?$", this.mFiche.Text);
        }

        [Fact]
        public void APropos_AfficheLesAidesDansLaLangueCourante()
        {
            this.Ouvrir();
            List<string> textes = Répondre(DialogResult.OK, () => this.Menu("mnuAide", "mnuAideAProposDe").PerformClick());
            Assert.Single(textes);
            Assert.Contains("TTSVoicePatcher v", textes[0]);
            Assert.Contains("The left view lists", textes[0]);
            Assert.Contains("The right view lists", textes[0]);
        }
        #endregion Tests
    }
}
