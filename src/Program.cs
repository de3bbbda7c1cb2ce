/*
 * Starts the application in French or English and holds every user-visible text as a
 * French|English pair. Main sets Langue from the current UI culture before the main form is
 * created, so the form's first call to Traduction already reads the right language. Traduction
 * splits a pair on the pipe and uses the numeric value of Langue as the index. That ties the order
 * of the enumeration to the order of the two halves in every constant.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace TTSVoicePatcher
{
    internal static class Program
    {
        #region Traduction
        /// <summary>
        /// Each text is written French first, then a single pipe, then English; a second pipe in
        /// either half would shift the part that Traduction returns.
        /// </summary>
        internal const string COL_LANGUE = "Langue|Language";
        internal const string COL_VOIX = "Voix|Voice";
        internal const string COL_GENRE = "Genre|Gender";

        internal const string MENU_FICHIER = "Fichier|File";
        internal const string MENU_FICHIER_QUITTER = "Quitter|Quit";
        internal const string MENU_OPTIONS = "Options|Options";
        internal const string MENU_OPTIONS_GESTION_VOIX = "Ouvrir la fenêtre de gestion des voix de Windows...|Open the Windows voice management window...";
        internal const string MENU_OPTIONS_LANGUE = "Langue|Language";
        internal const string MENU_AIDE_APROPOS = "A propos de...|About...";

        internal const string MSG_CLÉS_NON_TROUVÉES = "Les clés de registre décrivant les voix utilisées pour la synthèse vocale de Windows n'ont pas été trouvées. Soit vous utilisez un système antérieur à Windows 8, soit cette fonctionnalité a été désactivée.\r\n\r\nL'outil va se fermer car il ne peut rien pour vous !|Registry keys describing the voices used for Windows text-to-speech were not found. Either you are using a system older than Windows 8, or this feature has been disabled.\r\n\r\nThe tool will close because it can't do anything for you!";
        internal const string MSG_OPÉRATION_NON_PERMISE = "Opération non permise.\r\n\r\nSeuls les éléments en rose peuvent être copiés dans la liste de droite.|Operation not allowed.\r\n\r\nOnly items in pink can be copied to the list on the right.";
        internal const string MSG_ATTENTION_SUPPRESSION = "Attention, cette voix est absente de la liste de gauche, il s'agit probablement d'une voix pré-installée qui ne pourra pas être réactivée si vous la supprimez.\r\n\r\nConfirmez-vous cette suppression ?|Warning, this voice is missing from the left list, it is probably a pre-installed voice that cannot be reactivated if you delete it.\r\n\r\nDo you confirm this deletion?";

        internal const string AIDE_VUE_GAUCHE = "La vue de gauche liste les langues installées sur ce système.\r\n\r\nLes éléments en rose sont ceux qui sont absents de la vue de droite.\r\n\r\nDouble-cliquer sur un élément en rose pour l'ajouter dans la vue de droite.|The left view lists the languages installed on this system.\r\n\r\nItems in pink are those that are missing from the right view.\r\n\r\nDouble-click on an item in pink to add it to the right view.";
        internal const string AIDE_VUE_DROITE = "La vue de droite liste les langues utilisables avec le TextToSpeech de .NET (system.speech.synthesis), elle contient généralement moins d'éléments que la vue de gauche.\r\n\r\nDouble-cliquer sur un élément pour le supprimer.|The right view lists the languages that can be used with .NET's TextToSpeech (system.speech.synthesis), it generally contains fewer elements than the left view.\r\n\r\nDouble-click an item to delete it.";
        #endregion Traduction

        #region Langue
        /// <summary>
        /// Français is 0 and English is 1, matching the left and right halves of each pair; adding
        /// a language means adding a third half to every constant, in the same position.
        /// </summary>
        public enum enuLangue { Français, English }
        /// <summary>
        /// Set once at startup, then changed by the language menu; read by Traduction and by the
        /// form when it words genders.
        /// </summary>
        internal static enuLangue Langue { get; set; }
        #endregion Langue

        #region Point d'entrée
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Only the two-letter code is compared, so any French culture such as fr-FR or fr-CA
            // selects French, and every other culture falls back to English.
            Langue = (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals("fr", StringComparison.InvariantCultureIgnoreCase)) ? enuLangue.Français : enuLangue.English;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmPrincipal());
        }
        #endregion Point d'entrée

        #region Utilitaires
        public static string Traduction(string texte)
        {
            // For example, with Langue set to English, "Voix|Voice" splits into two parts and
            // index 1 gives "Voice"; a text without a pipe has only index 0, so it works in French
            // but throws in English.
            return texte.Split('|')[(int)Langue];
        }
        #endregion Utilitaires
    }
}
