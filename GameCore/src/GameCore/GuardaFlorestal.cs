/*
 * Free 1x1 special piece that may stand only on forest terrain and adjusts the world's
 * environmental awareness. Placing it adds 1 and destroying it removes 2, so a piece that lands
 * and is later destroyed leaves a net -1.
 */
namespace GameCore {
    class GuardaFlorestal : Especiais {
        #region Construtores
        internal GuardaFlorestal() {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 0;
            TextoIlust = "";
            EnumEsp = eConstrEspeciais.GuardaFlorestal;
        } 
        #endregion

        public override string ToString() {
            return NomePecaEspecial(eConstrEspeciais.GuardaFlorestal);
        }

        internal override Construcao novaInstancia() {
            return new GuardaFlorestal();
        }

        internal override int AguaSuja {
            get { return Construcao.calcAguaSuja(Lixo); }
        }

        internal override int CO2 {
            get { return Construcao.calcCO2(Lixo); }
        }

        internal override void aoCair() {
            // Somar 1 na meta Consciencia Ambiental
            Mundo.nivelConsAmbiental += 1;
            base.aoCair();
        }

        internal override void aoDestruir() {
            // Subtrair 2 na meta Consciencia Ambiental
            Mundo.nivelConsAmbiental -= 2;
            base.aoDestruir();
        }

        /// <summary>
        /// Any terrain other than forest yields DestroiConstrucao, so the piece cannot survive
        /// elsewhere.
        /// </summary>
        internal override eCompTerra compativelTerra(Terreno terra) {
            if (terra.Tipo == eTipoTerreno.Floresta) {
                return eCompTerra.Compativel;
            } else {
                return eCompTerra.DestroiConstrucao;
            }
        }

        #region Pontuação

        /// <summary>
        /// Fixed scores independent of level, which stays at 1 since MaxNivel is 1; Lixo 0 feeds
        /// the pollution values.
        /// </summary>
        internal override int Emprego {
            get { return +1; }
        }

        internal override int Energia {
            get { return -1; }
        }

        internal override int Extress {
            get { return 1; }
        }

        internal override int Faturamento {
            get { return -1; }
        }

        internal override int Lixo {
            get { return 0; }
        }

        #endregion
    }
}
