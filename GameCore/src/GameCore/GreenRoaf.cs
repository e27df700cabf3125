/*
 * Special 1x1 piece that, after landing, registers itself as the world's green roof and spreads
 * roofs outward in square rings. Each InstalarGreenroof call handles one ring at the current
 * radius on the 11x11 grid, flagging every Residencia on its edge, then widens the radius; the
 * landing handler resets it to zero.
 */
namespace GameCore {
    class GreenRoaf : Especiais {

        #region Construtores
        internal GreenRoaf() {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 800;
            TextoIlust = "Causes the residences in the city to have foliage at their roofs, decreasing the CO2 in the air.";
            EnumEsp = eConstrEspeciais.GreenRoaf;
        } 
        #endregion

        public override string ToString() {
            return "GreenRoaf";
        }

        /// <summary>
        /// Lixo is 0, so both pollution values come from calcAguaSuja(0) and calcCO2(0).
        /// </summary>
        internal override int AguaSuja {
            get { return Construcao.calcAguaSuja(Lixo); }
        }

        internal override int CO2 {
            get { return Construcao.calcCO2(Lixo); }
        }

        #region Construcao Do Green Roaf
        /// <summary>
        /// Ring radius: 0 right after landing, then 1 to 10 for the rings processed. Reaching 11
        /// ends the spread, since a radius of 10 already reaches every board edge from any cell.
        /// </summary>
        int raio;

        internal override Construcao novaInstancia() {
            return new GreenRoaf();
        }

        private static int Max(int a, int b) {
            return (a > b) ? a : b;
        }

        private static int Min(int a, int b) {
            return (a < b) ? a : b;
        }

        /// <summary>
        /// Executa a construção do conjunto Green Roaf a cada rodada..
        /// </summary>
        internal void InstalarGreenroof() {
            if (raio >= 11)
                return;

            // The first call after landing only advances the radius, so the piece's own cell is
            // never processed.
            if (raio == 0) {
                raio++;
                return;
            }

            //Coordenadas do "quadrado de espaco" que sera analisado.
            int xLessRad = PosX - raio;
            int xGreatRad= PosX + raio;
            int yLessRad = PosY - raio;
            int yGreatRad = PosY + raio;

            //se encontrar (x,y) compativel (3 do comentario do site do jogo), instalar greenroof em (x,y)
            int i, j;

            // Coluna GreenRaifLess
            j = Min(yGreatRad, 10);
            // Edges outside the board are skipped and the rest are clamped to 0..10. For example,
            // at (2,3) with radius 3 the left column x = -1 is skipped, the right column x = 5
            // covers rows 0 to 6, and rows y = 0 and y = 6 cover x 0 to 5. Corner cells are
            // visited twice, which only sets the flag again.
            if (!(xLessRad < 0)) {
                i = Max(yLessRad, 0);
                while (i <= j) {
                    if (Mundo.GetConstr(xLessRad, i) is Residencia) {
                        ((Residencia)Mundo.GetConstr(xLessRad, i)).TemGreenRoaf = true;
                    }
                    i++;
                }
            }

            //Coluna GreenRaifGreat
            if (!(xGreatRad > 10)) {
                i = Max(yLessRad, 0);
                while (i <= j) {
                    if (Mundo.GetConstr(xGreatRad, i) is Residencia) {
                        ((Residencia)Mundo.GetConstr(xGreatRad, i)).TemGreenRoaf = true;
                    }
                    i++;
                }
            }

            //Linha GreenRaifLess
            j = Min(xGreatRad, 10);
            if (!(yLessRad < 0)) {
                i = Max(xLessRad, 0);
                while (i <= j) {
                    if (Mundo.GetConstr(i, yLessRad) is Residencia) {
                        ((Residencia)Mundo.GetConstr(i, yLessRad)).TemGreenRoaf = true;
                    }
                    i++;
                }
            }

            //Linha GreenRaifGreat
            if (!(yGreatRad > 10)) {
                i = Max(xLessRad, 0);
                while (i <= j) {
                    if (Mundo.GetConstr(i, yGreatRad) is Residencia) {
                        ((Residencia)Mundo.GetConstr(i, yGreatRad)).TemGreenRoaf = true;
                    }
                    i++;
                }
            }
            raio++;
        }
        #endregion

        /// <summary>
        /// Restarts the spread from the landing position.
        /// </summary>
        internal override void aoCair() {
            raio = 0;
            Mundo.greenRoaf = this;
            base.aoCair();
        }

        #region Pontuação
        internal override int Emprego {
            get { return 1; }
        }

        internal override int Energia {
            get { return -1; }
        }

        internal override int Extress {
            get { return 0; }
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
