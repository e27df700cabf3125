using System;
using System.Xml.Serialization;
using System.Xml.XPath;
#region Using CityRain
using CityRain;
#endregion

namespace GameCore {
    /// <summary>
    /// Armazena informações das missões e esculturas que o jogados já cumpriu, e se o mesmo completou o jogo.
    /// </summary>
    internal static class Memoria {
        private static InfoProfile _profileAtual;

        /// <summary>
        /// The private _ Jogo
        /// </summary>
        private static InfoJogo _Jogo;

        /// <summary>
        /// Armazena o path e nome do arquivo de memória do jogo.
        /// </summary>
        internal static string ArqSalvo;

        /// <summary>
        /// Indicate if an error occurred while saving the info
        /// </summary>
        internal static bool Erro;

        /// <summary>
        /// Setting the record also copies its rankings into Mundo. Setting null leaves the rankings
        /// in Mundo as they were.
        /// </summary>
        internal static InfoJogo Jogo {
            get {
                return _Jogo;
            }

            set {
                _Jogo = value;
                if (value != null) {
                    Mundo.RankingBlockMania = value.RankingBlockMania;
                    Mundo.RankingQuick = value.RankingQuickPlay;
                }
            }
        }

        /// <summary>
        /// The unlocked special buildings follow the profile, and a null profile clears them.
        /// </summary>
        internal static InfoProfile ProfileAtual {
            get {
                return _profileAtual;
            }

            set {
                _profileAtual = value;
                if (value != null) {
                    Mundo.EspeciaisDestravadas = value.ConstrLiberadas;
                } else {
                    Mundo.EspeciaisDestravadas = null;
                }
            }
        }

        /// <summary>
        /// The values in Mundo are copied back into the profile and record first, then everything
        /// is written to ArqSalvo.
        /// </summary>
        internal static void SaveInfo() {
            try {
                ProfileAtual.ConstrLiberadas = Mundo.EspeciaisDestravadas;
                Jogo.RankingQuickPlay = Mundo.RankingQuick;
                Jogo.RankingBlockMania = Mundo.RankingBlockMania;

                Jogo.Salvar(ArqSalvo);
            } catch (Exception ) {
                Erro = true;
            }
        }
    }
}
