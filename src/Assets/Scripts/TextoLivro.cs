/*
 * Holds the story text for each screen and the animal sound names in Portuguese and English.
 * PreparaIdioma copies one language's private constants and list into the public static fields,
 * which stay null until it runs. A '#' inside a text marks where the subtitle code in TrocaFrases
 * splits it into chunks shown one after another. A '\n' breaks lines within a chunk.
 */
using System.Collections.Generic;
namespace Assets.Scripts
{
    public class TextoLivro
    {
        /// <summary>
        /// Screens one to six and eight each have one field. Their '#' marks set how many subtitle
        /// chunks the screen shows, and narration is started with the chunk index, so adding or
        /// removing a mark shifts which chunk each narration index refers to.
        /// </summary>
        public static string TELA1;
        public static string TELA2;
        public static string TELA3;
        public static string TELA4;
        public static string TELA5;
        public static string TELA6;
        /// <summary>
        /// Screen seven has five question prompts, indexed 0 to 4, each asking which animal makes
        /// the sound being played.
        /// </summary>
        public static string TELA7_0;
        public static string TELA7_1;
        public static string TELA7_2;
        public static string TELA7_3;
        public static string TELA7_4;
        public static string TELA8;
        /// <summary>
        /// After PreparaIdioma this points at the same list object as SONS_PORT or SONS_ING rather
        /// than a copy. Adding or removing entries through SONS therefore changes the private list,
        /// and the change persists for later calls that pick that language.
        /// </summary>
        public static List<string> SONS;

        #region Portugues 
        /// <summary>
        /// Splits at '#' into two chunks of three and four lines. The space before the '#' stays at
        /// the end of the first chunk.
        /// </summary>
        private const string TELA1_PORT = "Toda manhã era possível\nouvir os patos festejando\nna lagoa ali perto, #os pássaros cantando uns \npara os outros e o cachorro\nlatindo para qualquer coisa\nque aparecesse.";
        private const string TELA2_PORT = "Naquela manhã, não.";
        /// <summary>
        /// Has no '#', so Portuguese screen three is a single chunk while TELA3_ING below splits
        /// into two.
        /// </summary>
        private const string TELA3_PORT = "Pedrinho achou estranho, tirou o\nseu pijama e foi ver o que estava\nacontecendo. Lá fora encontrou\nBabu, o macaco.";
        private const string TELA4_PORT = "Era engraçado, mas Pedrinho tinha\nencontrado uma forma de conversar\ncom Babu por meio de sinais.#Pareciam dois malucos enquanto\nfaziam isso.";
        private const string TELA5_PORT = "Babu explicou que um duende havia feito\numa travessura na noite anterior#e retirado as vozes dos animais.";
        private const string TELA6_PORT = "Agora as vozes estavam todas\nnuma caixa#e Pedrinho precisava ajudar\nos animais a resgatarem\nsuas vozes.";
        private const string TELA8_PORT = "Ufa! Enfim todos os animais tiveram suas vozes\ndevolvidas e agora cantavam alegremente,#cada um na sua língua, cada um do seu jeito.\nE Pedrinho ouvia satisfeito o bonito som da natureza.";

        private const string TELA7_PORT0 = "Pedrinho ouviu a primeira. Qual\nanimal faz esse som?";
        private const string TELA7_PORT1 = "E agora, esta outra voz. Qual animal\nfaz esse som?";
        private const string TELA7_PORT2 = "Ouviu a próxima voz. Qual animal faz\nesse som?";
        private const string TELA7_PORT3 = "E esta voz? Qual animal faz esse som?";
        private const string TELA7_PORT4 = "Qual animal faz esse som?";

        /// <summary>
        /// Holds eleven entries, as SONS_ING does, so an index that is valid in one list is valid
        /// in the other.
        /// </summary>
        private static List<string> SONS_PORT = new List<string>(new string[] { "GUINCHAR", "MIAR", "BALIR", "GORJEAR", "GRUNHIR", "COAXAR","MUGIR", "LATIR", "CACAREJAR", "GRASNAR", "RELINCHAR" });

        #endregion

        #region Ingles
        /// <summary>
        /// The English constants match the Portuguese ones field for field. TELA1_ING also splits
        /// into two chunks.
        /// </summary>
        private const string TELA1_ING = "Every morning, Peter\nhears the ducks partying in\nthe lake near his house,#the birds singing and\nthe dog barking at\nanything it sees.";
        private const string TELA2_ING = "But that morning, such\nthings just didn’t happen.";
        private const string TELA3_ING = "Peter thought it was a weird thing!\nHe took off his pajamas and went\nto check what was happening.#Outside, Peter ran into Baboo,\nthe monkey.";
        private const string TELA4_ING = "It was funny, but Peter and\nBaboo had invented a way\nof communicating by signs.#They look like two\ncrazy heads while doing it.";
        private const string TELA5_ING = "Baboo explained that a goblin had\nperformed a prank the night before#and removed the voices\nof the animals.";
        private const string TELA6_ING = "Now the voices were\nall in a box#and Peter needed to help\nthe animals rescue\ntheir voices.";
        private const string TELA7_ING0 = "Peter heard the first one. Which\nanimal makes this sound?";
        private const string TELA7_ING1 = "And now, this other sound: which \nanimal makes this sound?";
        private const string TELA7_ING2 = "Peter heard the next one. What animal\nmakes this sound?";
        private const string TELA7_ING3 = "And this sound, what animal makes\nthis sound?";
        private const string TELA7_ING4 = "Which animal makes this sound?";
        private const string TELA8_ING = "Finally all the animals had their voices\nback and now they sing joyfully,#each one in its own language, each one in its own way.\nAnd Peter could hear the happy sound of nature.";

        private static List<string> SONS_ING = new List<string>(new string[] { "GIBBER", "MEOW", "BAA", "CHIRP", "GRUNT", "CROAK","MOO", "BARK", "CACKLE", "QUACK", "NEIGH" });
        #endregion

        /// <summary>
        /// The comparison is exact and case-sensitive, so any value other than "POR", including
        /// null or "por", falls through to English.
        /// </summary>
        public static void PreparaIdioma(string qualIdioma)
        {
            if (qualIdioma == "POR")
            {
                // Every public field is overwritten on each call, so a second call with another
                // code switches all screens at once and keeps nothing from the previous language.
                TELA1 = TELA1_PORT;
                TELA2 = TELA2_PORT;
                TELA3 = TELA3_PORT;
                TELA4 = TELA4_PORT;
                TELA5 = TELA5_PORT;
                TELA6 = TELA6_PORT;
                TELA7_0 = TELA7_PORT0;
                TELA7_1 = TELA7_PORT1;
                TELA7_2 = TELA7_PORT2;
                TELA7_3 = TELA7_PORT3;
                TELA7_4 = TELA7_PORT4;
                TELA8 = TELA8_PORT;
                SONS = SONS_PORT;
            }
            else
            {
                TELA1 = TELA1_ING;
                TELA2 = TELA2_ING;
                TELA3 = TELA3_ING;
                TELA4 = TELA4_ING;
                TELA5 = TELA5_ING;
                TELA6 = TELA6_ING;
                TELA7_0 = TELA7_ING0;
                TELA7_1 = TELA7_ING1;
                TELA7_2 = TELA7_ING2;
                TELA7_3 = TELA7_ING3;
                TELA7_4 = TELA7_ING4;
                TELA8 = TELA8_ING;
                SONS = SONS_ING;
            }
        }
    }
}
