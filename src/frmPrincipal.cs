/*
 * Reads the voice tokens under two HKLM trees, OneCore for the left view and Speech for the right,
 * into two lists of Voix that back two virtual-mode ListViews, which build each row on demand.
 * Double-clicking a left row whose VoicePath has no match on the right copies its whole registry
 * key into the Speech tokens key and appends the copy to the right list. Double-clicking a right
 * row deletes its key tree and removes it from the list. Every change to either list must be
 * followed by MettreAJourListes so the views re-query their rows. Registry failures are reported
 * in message boxes and leave the lists as they were.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TTSVoicePatcher
{
    public partial class frmPrincipal : Form
    {
        #region Composant graphique
        public frmPrincipal()
        {
            this.InitializeComponent();
            Version version = new Version(Application.ProductVersion);
            this.Text = $"{ Application.ProductName} v{version.Major }.{version.Minor}{((version.Build.ToString().Length <= 2) ? $".{version.Build}" : "") }";
            // Both key trees must exist; otherwise neither list is filled and the form closes once
            // loaded. The keys are opened only for that test, and closed at once.
            RegistryKey cléVoicesOneCore = Registry.LocalMachine.OpenSubKey(CLE_VOICES_ONECORE);
            RegistryKey cléVoices = Registry.LocalMachine.OpenSubKey(CLE_VOICES);
            bool clésTrouvées = (cléVoicesOneCore != null) && (cléVoices != null);
            cléVoicesOneCore?.Close();
            cléVoices?.Close();
            if (clésTrouvées)
            {
                // Both lists must be filled before Traduire runs, since Traduire ends by sizing
                // the virtual views from them.
                this.mlstSpeechOneCore = this.ExtraireListeVoix(CLE_VOICES_ONECORE);
                this.mlstSpeech = this.ExtraireListeVoix(CLE_VOICES);
                this.Traduire();
            }
            else
            {
                MessageBox.Show(Program.Traduction(Program.MSG_CLÉS_NON_TROUVÉES), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Run still receives the form, and closing it from Load ends that run,
                // and with it the application, before anything useful is shown.
                this.Load += (s, e) => this.Close(); // Ne pas appeler Me.Close au sein du constructeur!
            }
        }

        /// <summary>
        /// Fermer la fiche
        /// </summary>
        private void mnuFichierQuitter_Click(object sender, EventArgs e) { this.Close(); }

        /// <summary>
        /// Ouvrir la fenêtre de gestion des voix de Windows
        /// </summary>
        private void mnuOptionsGestionVoix_Click(object sender, EventArgs e)
        {
            try
            {
                // The ms-settings scheme is resolved by the shell; if nothing handles it, the
                // exception is shown instead of being propagated.
                System.Diagnostics.Process.Start("ms-settings:speech");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The check marks are recomputed each time the submenu opens, so they always reflect the
        /// current value of Program.Langue.
        /// </summary>
        private void mnuOptionsLangue_DropDownOpening(object sender, EventArgs e)
        {
            this.mnuOptionsLangueFrançais.Checked = Program.Langue == Program.enuLangue.Français;
            this.mnuOptionsLangueEnglish.Checked = Program.Langue == Program.enuLangue.English;
        }
        private void mnuOptionsLangueFrançais_Click(object sender, EventArgs e)
        {
            Program.Langue = Program.enuLangue.Français;
            // Traduire relabels the menus and column headers and refreshes both views, which also
            // rewords the gender column.
            this.Traduire();
        }
        private void mnuOptionsLangueEnglish_Click(object sender, EventArgs e)
        {
            Program.Langue = Program.enuLangue.English;
            this.Traduire();
        }

        /// <summary>
        /// Afficher la fiche A propos de...
        /// </summary>
        private void mnuAideAProposDe_Click(object sender, EventArgs e)
        {
            using (frmAPropos fiche = new frmAPropos())
            {
                // The dialog takes the main form's background colour; the using block disposes it
                // once the modal call returns.
                fiche.BackColor = this.BackColor;
                fiche.ShowDialog(this);
            }
        }
        #endregion Composant graphique

        #region Gestion du registre
        /// <summary>
        /// Both paths are relative to HKLM; each subkey under Tokens describes one voice.
        /// </summary>
        private const string CLE_VOICES_ONECORE = @"SOFTWARE\Microsoft\Speech_OneCore\Voices\Tokens";
        private const string CLE_VOICES = @"SOFTWARE\Microsoft\Speech\Voices\Tokens";
        /// <summary>
        /// Left rows whose voice already has a match on the right use the normal text colour; the
        /// others are shown in magenta, the pink the messages refer to.
        /// </summary>
        private readonly Color COULEUR_CORRESPONDANCE = SystemColors.ControlText;
        private readonly Color COULEUR_NON_CORRESPONDANCE = Color.Magenta;
        /// <summary>
        /// Row i of lvwVoix1 is always item i of this list, and likewise for mlstSpeech and
        /// lvwVoix2; the double-click handlers rely on this to map a selected index back to a
        /// voice.
        /// </summary>
        private readonly List<Voix> mlstSpeechOneCore = new List<Voix>();
        private readonly List<Voix> mlstSpeech = new List<Voix>();

        /// <summary>
        /// Read-only snapshot of one token key; Emplacement, the VoicePath value, is what pairs a
        /// voice in one tree with its counterpart in the other.
        /// </summary>
        private class Voix
        {
            public string Nom { get; private set; }
            public string Prénom { get; private set; }
            public string Genre { get; private set; }
            public string Langue { get; private set; }
            public string Emplacement { get; private set; }
            public string CheminClé { get; private set; }
            public string Version { get; private set; }
            public Voix(string nom, string genre, string langue, string emplacement, string version, string cheminClé)
            {
                this.Nom = nom;
                // Every occurrence of "Microsoft" is removed and only the outer spaces are
                // trimmed, so "Microsoft A Mobile" gives "A Mobile", inner space included; the
                // result is used in the name of a copied key.
                this.Prénom = nom.Replace("Microsoft", "").Trim();
                this.Genre = genre;
                this.Langue = langue;
                this.Emplacement = emplacement;
                this.CheminClé = cheminClé;
                this.Version = version;
            }
        }

        private void lvwVoix1_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // ItemIndex can index the list directly because VirtualListSize is kept equal to the
            // list's count.
            Voix voixOneCore = this.mlstSpeechOneCore[e.ItemIndex];
            // Savoir si la voix en cours comporte une voix correspondante
            bool voixDejàParmiLesInstallées = this.mlstSpeech.Any((Voix w) => w.Emplacement.Equals(voixOneCore.Emplacement));
            // Créer une ligne propre à la voix

            ListViewItem lvwItem = new ListViewItem(new string[]
            {
                voixOneCore.Langue,
                voixOneCore.Nom,
                this.ExprimerGenreVoix(voixOneCore.Genre)
            });
            // The match is an exact, case-sensitive comparison of VoicePath strings, so a copied
            // voice matches its source because the copy keeps the same Emplacement.
            lvwItem.ForeColor = (voixDejàParmiLesInstallées ? this.COULEUR_CORRESPONDANCE : this.COULEUR_NON_CORRESPONDANCE);
            e.Item = lvwItem;
        }
        private void lvwVoix2_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Right-hand rows are never recoloured; only the left view shows which voices are
            // missing.
            Voix voixSpeech = this.mlstSpeech[e.ItemIndex];
            // Créer une ligne propre à la voix
            ListViewItem lvwItem = new ListViewItem(new string[]
            {
                voixSpeech.Langue,
                voixSpeech.Nom,
                this.ExprimerGenreVoix(voixSpeech.Genre)
            });
            e.Item = lvwItem;
        }

        /// <summary>
        /// Lancer une copie de la voix source vers la cible
        /// </summary>
        private void lvwVoix1_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens unless exactly one row is selected, since the view does not restrict
            // selection to a single row.
            if (this.lvwVoix1.SelectedIndices.Count == 1)
            {
                int index = this.lvwVoix1.SelectedIndices[0];
                Voix voixOneCore = this.mlstSpeechOneCore[index];
                // Savoir si la voix en cours comporte une voix correspondante
                bool voixDejàParmiLesInstallées = this.mlstSpeech.Any((Voix w) => w.Emplacement.Equals(voixOneCore.Emplacement));
                // The match is checked again here rather than read from the row colour, because
                // virtual rows hold no state of their own.
                if (!voixDejàParmiLesInstallées)
                {
                    try
                    {
                        using (RegistryKey cléVoixOneCore = Registry.LocalMachine.OpenSubKey(voixOneCore.CheminClé))
                        {
                            // The Speech tokens key is opened for writing, which needs write
                            // access to HKLM; a denied access lands in the catch below and only
                            // shows the message.
                            using (RegistryKey cléVoixSpeech = Registry.LocalMachine.OpenSubKey(CLE_VOICES, true))
                            {
                                // For example, Langue "fr-FR", Prénom "A" and Version "11.0" give
                                // TTS_MS_fr-FR_A_11.0; CreateSubKey opens that key if it already
                                // exists, so the copy writes over its values.
                                string nomCléCible = $@"TTS_MS_{ voixOneCore.Langue}_{ voixOneCore.Prénom}_{ voixOneCore.Version}";
                                using (RegistryKey cléVoixSpeechCible = cléVoixSpeech.CreateSubKey(nomCléCible))
                                {
                                    // Lancer la copie
                                    if (this.CopierClé(cléVoixOneCore, cléVoixSpeechCible))
                                    {
                                        // Ajouter la nouvelle voix dans la liste des voix installées
                                        Voix voixSpeechInstallée = new Voix(voixOneCore.Nom, voixOneCore.Genre, voixOneCore.Langue, voixOneCore.Emplacement, voixOneCore.Version, $@"{CLE_VOICES}\{nomCléCible}");
                                        // The new entry keeps the source's Emplacement, so on
                                        // refresh the left row loses its pink colour, and its
                                        // CheminClé points at the new key, so a later delete
                                        // removes the copy and not the source.
                                        this.mlstSpeech.Add(voixSpeechInstallée);
                                        this.MettreAJourListes();
                                    }
                                    cléVoixOneCore.Close();
                                    cléVoixSpeechCible.Close();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Rows in the normal colour already have a counterpart on the right, so
                    // copying them again is refused.
                    MessageBox.Show(Program.Traduction(Program.MSG_OPÉRATION_NON_PERMISE), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Supprimer la voix installée correspondante
        /// </summary>
        private void lvwVoix2_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvwVoix2.SelectedIndices.Count == 1)
            {
                int index = this.lvwVoix2.SelectedIndices[0];
                Voix voixSpeech = this.mlstSpeech[index];
                // Savoir si la voix correspond à un élément de la vue de gauche
                bool voixParmiLesOneCore = this.mlstSpeechOneCore.Any((Voix w) => w.Emplacement == voixSpeech.Emplacement);
                // A voice with no OneCore counterpart cannot be copied back from the left list
                // once deleted, so the user has to confirm.
                if (!voixParmiLesOneCore)
                {
                    // Prévenir que la voix fait partie d'un fichier qui ne peut pas être réinstallable par la suite, donc poser la question
                    if (MessageBox.Show(Program.Traduction(Program.MSG_ATTENTION_SUPPRESSION), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                try
                {
                    // CheminClé is relative to HKLM, and the whole subtree is removed; if this
                    // throws, the list entry is kept, so the list and the registry stay in step.
                    Registry.LocalMachine.DeleteSubKeyTree(voixSpeech.CheminClé);
                    // Supprimer la voix de la liste des voix installées
                    this.mlstSpeech.RemoveAt(index);
                    // Refreshing also recolours the left view, where the deleted voice's
                    // counterpart turns pink again.
                    this.MettreAJourListes();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Extraire la liste des voix du registre
        /// </summary>
        private List<Voix> ExtraireListeVoix(string cheminCléTokens)
        {
            // Any exception, such as a missing value or a missing Attributes key, stops the whole
            // read after a message and returns the voices read up to that point.
            List<Voix> lstResultat = new List<Voix>();
            try
            {
                using (RegistryKey cléTokens = Registry.LocalMachine.OpenSubKey(cheminCléTokens))
                {
                    foreach (string nomCléVoix in cléTokens.GetSubKeyNames())
                    {
                        using (RegistryKey cléVoix = cléTokens.OpenSubKey(nomCléVoix))
                        {
                            string emplacement = cléVoix.GetValue("VoicePath").ToString();
                            // The language is the sixth backslash-separated segment of VoicePath
                            // (index 5); for a path "a\b\c\d\e\f\g" it is "f", and a path with
                            // fewer segments throws into the catch.
                            string langue = (emplacement.Split('\\'))[5];
                            string nom;
                            string genre;
                            string version;
                            using (RegistryKey cléAttributes = cléVoix.OpenSubKey("Attributes"))
                            {
                                nom = cléAttributes.GetValue("Name").ToString();
                                genre = cléAttributes.GetValue("Gender").ToString();
                                version = cléAttributes.GetValue("Version").ToString();
                                cléAttributes.Close();
                            }
                            // The stored path is relative to HKLM, the form Registry.LocalMachine
                            // expects when the voice is later copied or deleted.
                            lstResultat.Add(new Voix(nom, genre, langue, emplacement, version, cheminCléTokens + "\\" + nomCléVoix));
                            cléVoix.Close();
                        }
                    }
                    cléTokens.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return lstResultat;
        }

        /// <summary>
        /// In English the raw registry value is returned unchanged; in French the three known
        /// values are translated and any other value becomes "Non défini".
        /// </summary>
        private string ExprimerGenreVoix(string genre)
        {
            string s = genre;
            if (Program.Langue == Program.enuLangue.Français)
            {
                switch (genre)
                {
                    case "Female": s = "Femme"; break;
                    case "Male": s = "Homme"; break;
                    case "Neutral": s = "Neutre"; break;
                    default: s = "Non défini"; break;
                }
            }
            return s;
        }

        /// <summary>
        /// Copier une clé parente et toutes ses sous-clés de manière récursive
        /// </summary>
        private bool CopierClé(RegistryKey cléSource, RegistryKey cléCible)
        {
            // Depth-first: the values of the current key are copied, then each subkey is created
            // in the target and copied by a recursive call, and the loop stops at the first level
            // that returns false.
            bool result = true;
            try
            {
                // Avant de copier les sous-clés, on commence par les valeurs de la clé parent
                foreach (string nomCléValeur in cléSource.GetValueNames())
                {
                    // The value kind is passed along so that strings, expandable strings and
                    // numbers keep their registry type in the copy; expandable strings are read
                    // unexpanded so that they keep their %variables%.
                    cléCible.SetValue(nomCléValeur, cléSource.GetValue(nomCléValeur, null, RegistryValueOptions.DoNotExpandEnvironmentNames), cléSource.GetValueKind(nomCléValeur));
                }
                foreach (string nomSousCléVoix in cléSource.GetSubKeyNames())
                {
                    // The source subkey is opened read-only, and both handles are disposed before
                    // the next sibling is processed.
                    using (RegistryKey cléSousVoixSource = cléSource.OpenSubKey(nomSousCléVoix, false))
                    using (RegistryKey cléSousVoixCible = cléCible.CreateSubKey(nomSousCléVoix))
                    {
                        // Appel récursif
                        result = this.CopierClé(cléSousVoixSource, cléSousVoixCible);
                    }
                    if (!result)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown only at the level where the exception happens; the callers
                // above just receive false and break, so one failure gives one message, although
                // the values and keys already written are left in place.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }
        #endregion Gestion du registre

        #region Utilitaires
        /// <summary>
        /// Attribuer les propriétés textuelles des composants
        /// </summary>
        private void Traduire()
        {
            this.mnuFichier.Text = Program.Traduction(Program.MENU_FICHIER);
            this.mnuFichierQuitter.Text = Program.Traduction(Program.MENU_FICHIER_QUITTER);
            this.mnuOptions.Text = Program.Traduction(Program.MENU_OPTIONS);
            this.mnuOptionsGestionVoix.Text = Program.Traduction(Program.MENU_OPTIONS_GESTION_VOIX);
            this.mnuOptionsLangue.Text = Program.Traduction(Program.MENU_OPTIONS_LANGUE);
            this.mnuAideAProposDe.Text = Program.Traduction(Program.MENU_AIDE_APROPOS);
            // Each chained assignment gives the same header text to the matching column of both
            // views.
            this.lvwVoix1.Columns[this.colLangue1.Index].Text = this.lvwVoix2.Columns[this.colLangue2.Index].Text = Program.Traduction(Program.COL_LANGUE);
            this.lvwVoix1.Columns[this.colVoix1.Index].Text = this.lvwVoix2.Columns[this.colVoix2.Index].Text = Program.Traduction(Program.COL_VOIX);
            this.lvwVoix1.Columns[this.colGenre1.Index].Text = this.lvwVoix2.Columns[this.colGenre2.Index].Text = Program.Traduction(Program.COL_GENRE);
            this.MettreAJourListes();
        }

        /// <summary>
        /// Setting both sizes to zero first makes the views drop rows they have already built, so
        /// that every row is requested again, with current colours and wording, even when a count
        /// has not changed.
        /// </summary>
        private void MettreAJourListes()
        {
            // Éliminer les anciennes lignes de la liste virtuelle
            this.lvwVoix1.VirtualListSize = 0;
            this.lvwVoix2.VirtualListSize = 0;
            this.lvwVoix1.VirtualListSize = this.mlstSpeechOneCore.Count;
            this.lvwVoix2.VirtualListSize = this.mlstSpeech.Count;
        }
        #endregion Utilitaires
    }
}
