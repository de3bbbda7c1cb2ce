/*
 * These tests drive frmPrincipal through its menus and virtual list views, against a registry that
 * Mono emulates with files copied from the stub folder. Each test starts in the constructor, which
 * points Mono at a temporary folder and refills that folder before anything opens a registry key.
 * Most tests then open the form, find controls and menu items by name, and trigger clicks or
 * double-clicks. Répondre wraps any action that may open modal dialogs: it answers each dialog and
 * returns its text, so tests can assert on messages and on the registry keys left behind.
 */
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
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
        /// <summary>
        /// Static, so the folder name is drawn once and shared by every test instance in the
        /// process, which is what lets the constructor tell the first test from the later ones.
        /// </summary>
        private static readonly string mDossierRegistre = Path.Combine(Path.GetTempPath(), "TTSVoicePatcher-" + Guid.NewGuid());
        private frmPrincipal mFiche;

        public frmPrincipalTests()
        {
            // The first instance finds the variable unset and sets it. Later instances find it
            // already set and remove the keys an earlier test left behind, because copying with
            // overwrite replaces files but keeps any that are absent from the stubs.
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
            // Four levels up from the test binary folder, then into stubs/registry.
            FileSystem.CopyDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"../../../../stubs/registry"), mDossierRegistre, true);
            // The language is static, and one test switches it to French, so each test starts
            // again from English to match the English texts it expects.
            Program.Langue = Program.enuLangue.English;
        }

        /// <summary>
        /// The form is null when a test never opened one.
        /// </summary>
        public void Dispose() { this.mFiche?.Dispose(); }

        private void Ouvrir()
        {
            this.mFiche = new frmPrincipal();
            this.mFiche.Show();
        }
        #endregion Préparation

        #region Utilitaires
        /// <summary>
        /// Searches nested controls too and takes the first match; a missing name throws instead of
        /// returning null.
        /// </summary>
        private T Trouver<T>(string nom) where T : Control { return (T)this.mFiche.Controls.Find(nom, true)[0]; }
        /// <summary>
        /// Walks the path one level at a time through each item's submenu, so ("mnuOptions",
        /// "mnuOptionsLangue", "mnuOptionsLangueEnglish") returns that submenu item. An empty path
        /// returns null, and an unknown name makes the next step throw.
        /// </summary>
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
            // This is the Windows Forms timer, so Tick runs on the UI thread whenever messages are
            // pumped, including inside the loop of a modal dialog. If the action opens no dialog,
            // it may never fire and the list stays empty.
            using (Timer minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += (s, e) =>
                {
                    // The list is copied first because setting DialogResult closes the form, which
                    // changes OpenForms during the loop.
                    foreach (Form fiche in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Le texte d'une boîte de message de Mono n'est pas dans un contrôle
                        FieldInfo champ = fiche.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Other modal forms yield the Text of their direct controls joined by
                        // newlines; for the about box, that is the product line, both help texts
                        // and "OK".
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
            // Only the voice's row is left selected, so the form acts on that voice alone.
            int index = Ligne(lvw, nomVoix).Index;
            lvw.SelectedIndices.Clear();
            lvw.SelectedIndices.Add(index);
            // OnDoubleClick is protected, so it is reached through reflection to raise the same
            // event a real double-click would.
            MethodInfo onDoubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            return Répondre(réponse, () => onDoubleClick.Invoke(lvw, new object[] { EventArgs.Empty }));
        }

        private static ListViewItem Ligne(ListView lvw, string nomVoix)
        {
            // In virtual mode, Items cannot be enumerated, so each index from 0 to VirtualListSize
            // - 1 is fetched. Column 1 holds the voice name, and First throws when no row matches.
            return Enumerable.Range(0, lvw.VirtualListSize).Select(i => lvw.Items[i]).First(l => l.SubItems[1].Text == nomVoix);
        }
        #endregion Utilitaires

        #region Tests
        [Fact]
        public void Démarrage_ListeLesVoixEtMarqueEnRoseCellesSansCorrespondance()
        {
            this.Ouvrir();
            ListView lvwVoix1 = this.Trouver<ListView>("lvwVoix1");
            // The stubs give three voices on the left and two on the right; magenta marks the left
            // voices with no match.
            Assert.Equal(3, lvwVoix1.VirtualListSize);
            Assert.Equal(2, this.Trouver<ListView>("lvwVoix2").VirtualListSize);
            Assert.NotEqual(Color.Magenta, Ligne(lvwVoix1, "Microsoft Hortense").ForeColor);
            Assert.Equal(Color.Magenta, Ligne(lvwVoix1, "Microsoft Paul").ForeColor);
            Assert.Equal(Color.Magenta, Ligne(lvwVoix1, "Microsoft Zira").ForeColor);
            // Accepts a version of two or three parts, the third having one or two digits, such as
            // v1.2 or v1.2.10.
            Assert.Matches(@"^TTSVoicePatcher v\d+\.\d+(\.\d{1,2})?$", this.mFiche.Text);
        }

        [Fact]
        public void Démarrage_LaLangueSuitLaCultureDeLInterface()
        {
            CultureInfo culture = CultureInfo.CurrentUICulture;
            string menuFichier = null;
            try
            {
                // A regional French culture, to check that any French culture selects French.
                CultureInfo.CurrentUICulture = new CultureInfo("fr-CA");
                using (Timer minuterie = new Timer { Interval = 100 })
                {
                    // Fermer la fenêtre principale que Program.Main a lancée
                    minuterie.Tick += (s, e) =>
                    {
                        Form fiche = Application.OpenForms.Cast<Form>().First();
                        menuFichier = fiche.MainMenuStrip.Items["mnuFichier"].Text;
                        fiche.Close();
                    };
                    minuterie.Start();
                    // Main is not public, so it is run through reflection; it returns once the
                    // timer has closed its window.
                    typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                }
            }
            finally
            {
                // The previous culture is restored even when Main throws, so later tests keep it.
                CultureInfo.CurrentUICulture = culture;
            }
            Assert.Equal("Fichier", menuFichier);
        }

        [Fact]
        public void APropos_AfficheLesAidesDansLaLangueCourante()
        {
            this.Ouvrir();
            // A single dialog is expected; its text comes from the controls fallback in Répondre.
            List<string> textes = Répondre(DialogResult.OK, () => this.Menu("mnuAide", "mnuAideAProposDe").PerformClick());
            Assert.Single(textes);
            Assert.Contains("TTSVoicePatcher v", textes[0]);
            Assert.Contains("The left view lists", textes[0]);
            Assert.Contains("The right view lists", textes[0]);
        }

        [Fact]
        public void Copie_CopieUneVoixEnRoseEtRefuseLesAutres()
        {
            this.Ouvrir();
            ListView lvwVoix1 = this.Trouver<ListView>("lvwVoix1");
            ListView lvwVoix2 = this.Trouver<ListView>("lvwVoix2");
            // Copying a magenta voice opens no dialog.
            Assert.Empty(this.DoubleCliquer(lvwVoix1, "Microsoft Paul"));
            using (RegistryKey source = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Speech_OneCore\Voices\Tokens\MSTTS_V110_frFR_PaulM"))
            using (RegistryKey cible = Registry.LocalMachine.OpenSubKey(CLE_VOICES + @"\TTS_MS_fr-FR_Paul_11.0"))
            {
                foreach (string nom in source.GetValueNames())
                {
                    Assert.Equal(source.GetValueKind(nom), cible.GetValueKind(nom));
                    // Values are compared unexpanded, so expandable strings must match exactly as
                    // stored.
                    Assert.Equal(source.GetValue(nom, null, RegistryValueOptions.DoNotExpandEnvironmentNames), cible.GetValue(nom, null, RegistryValueOptions.DoNotExpandEnvironmentNames));
                }
                Assert.Equal("Microsoft Paul", cible.OpenSubKey("Attributes").GetValue("Name"));
            }
            // The right list grows from two to three after the copy.
            Assert.Equal(3, lvwVoix2.VirtualListSize);
            Assert.NotEqual(Color.Magenta, Ligne(lvwVoix1, "Microsoft Paul").ForeColor);
            // Une voix qui n'est pas en rose n'est pas copiée
            List<string> messages = this.DoubleCliquer(lvwVoix1, "Microsoft Hortense");
            Assert.StartsWith("Operation not allowed", Assert.Single(messages));
            // Three keys: the two stub voices plus Paul; the refused copy added none.
            Assert.Equal(3, Registry.LocalMachine.OpenSubKey(CLE_VOICES).SubKeyCount);
            Assert.Equal(3, lvwVoix2.VirtualListSize);
        }

        [Fact]
        public void Suppression_DemandeConfirmationPourUneVoixAbsenteDeGauche()
        {
            this.Ouvrir();
            ListView lvwVoix2 = this.Trouver<ListView>("lvwVoix2");
            // Hortense Desktop still has a match on the left, so it is deleted without any dialog.
            Assert.Empty(this.DoubleCliquer(lvwVoix2, "Microsoft Hortense Desktop"));
            Assert.Null(Registry.LocalMachine.OpenSubKey(CLE_VOICES + @"\TTS_MS_FR-FR_HORTENSE_11.0"));
            Assert.Equal(1, lvwVoix2.VirtualListSize);
            // David Desktop has no match on the left, so a confirmation is asked; answering No
            // keeps its key.
            Assert.Single(this.DoubleCliquer(lvwVoix2, "Microsoft David Desktop", DialogResult.No));
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(CLE_VOICES + @"\TTS_MS_EN-US_DAVID_11.0"));
            Assert.Equal(1, lvwVoix2.VirtualListSize);
            // Answering Yes to the same warning deletes the key and empties the right list.
            Assert.StartsWith("Warning, this voice", Assert.Single(this.DoubleCliquer(lvwVoix2, "Microsoft David Desktop", DialogResult.Yes)));
            Assert.Null(Registry.LocalMachine.OpenSubKey(CLE_VOICES + @"\TTS_MS_EN-US_DAVID_11.0"));
            Assert.Equal(0, lvwVoix2.VirtualListSize);
        }

        [Fact]
        public void Langue_RetraduitMenusColonnesEtGenres()
        {
            this.Ouvrir();
            ListView lvwVoix1 = this.Trouver<ListView>("lvwVoix1");
            ToolStripMenuItem mnuOptionsLangue = this.Menu("mnuOptions", "mnuOptionsLangue");
            // The menu texts, column headers and gender cells must all change without reopening
            // the form.
            this.Menu("mnuOptions", "mnuOptionsLangue", "mnuOptionsLangueFrançais").PerformClick();
            Assert.Equal("Fichier", this.Menu("mnuFichier").Text);
            Assert.Equal("Quitter", this.Menu("mnuFichier", "mnuFichierQuitter").Text);
            Assert.Equal("Voix", this.Trouver<ListView>("lvwVoix2").Columns[1].Text);
            Assert.Equal("Femme", Ligne(lvwVoix1, "Microsoft Hortense").SubItems[2].Text);
            mnuOptionsLangue.ShowDropDown();
            Assert.True(this.Menu("mnuOptions", "mnuOptionsLangue", "mnuOptionsLangueFrançais").Checked);
            mnuOptionsLangue.HideDropDown();
            this.Menu("mnuOptions", "mnuOptionsLangue", "mnuOptionsLangueEnglish").PerformClick();
            Assert.Equal("File", this.Menu("mnuFichier").Text);
            Assert.Equal("Language", mnuOptionsLangue.Text);
            Assert.Equal("Voice", lvwVoix1.Columns[1].Text);
            Assert.Equal("Female", Ligne(lvwVoix1, "Microsoft Hortense").SubItems[2].Text);
            mnuOptionsLangue.ShowDropDown();
            Assert.True(this.Menu("mnuOptions", "mnuOptionsLangue", "mnuOptionsLangueEnglish").Checked);
            Assert.False(this.Menu("mnuOptions", "mnuOptionsLangue", "mnuOptionsLangueFrançais").Checked);
        }

        [Fact]
        public void ClésAbsentes_AfficheLErreurPuisFerme()
        {
            Registry.LocalMachine.DeleteSubKeyTree(CLE_VOICES);
            // The constructor reports the missing keys itself, so it runs inside Répondre.
            // Assigning inside the lambda also lets Dispose clean up the form.
            List<string> messages = Répondre(DialogResult.OK, () => this.mFiche = new frmPrincipal());
            Assert.StartsWith("Registry keys describing the voices", Assert.Single(messages));
            this.mFiche.Show();
            // One pass of the message loop is enough for the form to close itself once shown.
            Application.DoEvents();
            Assert.True(this.mFiche.IsDisposed);
        }

        [Fact]
        public void GestionVoix_LanceLaPageDesParamètresOuAfficheLErreur()
        {
            this.Ouvrir();
            string dossier = Path.Combine(mDossierRegistre, "bin");
            string marqueur = Path.Combine(dossier, "ouverte");
            Directory.CreateDirectory(dossier);
            // A shell script named after the settings URI, so launching ms-settings:speech with
            // this folder first in PATH runs the script, which creates the marker file.
            File.WriteAllText(Path.Combine(dossier, "ms-settings:speech"), $"#!/bin/sh\ntouch '{marqueur}'\n");
            System.Diagnostics.Process.Start("chmod", $"+x '{dossier}/ms-settings:speech'").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            try
            {
                Environment.SetEnvironmentVariable("PATH", dossier + ":" + path);
                Assert.Empty(Répondre(DialogResult.OK, () => this.Menu("mnuOptions", "mnuOptionsGestionVoix").PerformClick()));
                // The script runs in another process, so the marker is awaited for up to five
                // seconds.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => File.Exists(marqueur), 5000));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // With PATH restored, the launch finds nothing, and a single error dialog is expected.
            Assert.Single(Répondre(DialogResult.OK, () => this.Menu("mnuOptions", "mnuOptionsGestionVoix").PerformClick()));
        }

        [Fact]
        public void Quitter_FermeLaFenêtre()
        {
            this.Ouvrir();
            this.Menu("mnuFichier", "mnuFichierQuitter").PerformClick();
            // A modeless form that was shown is disposed when it closes.
            Assert.True(this.mFiche.IsDisposed);
        }
        #endregion Tests
    }
}
