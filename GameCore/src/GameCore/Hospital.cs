/*
 * City-hall-family building of up to three levels whose scores all scale with Nivel, with its
 * pollution derived from its garbage.
 */
using System.Text;

namespace GameCore {
    class Hospital : Prefeitura {
        internal Hospital() {
            tamX = 1; 
            tamY = 1;
            nivel = 1; 
            MaxNivel = 3;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescHospital);
        }

        #region ToString, Custom Functions, Clonality
        public override string ToString() {
            return Mundo.Textos.GetString(eStrings.NameHospital);
        }

        internal override Construcao novaInstancia() {
            return new Hospital();
        }
        #endregion

        internal override int AguaSuja {
            get { return Construcao.calcAguaSuja(Lixo); }
        }

        internal override int CO2 {
            get { return Construcao.calcCO2(Lixo); }
        }

        internal override int Emprego {
            // Truncated: levels 1, 2 and 3 give 1, 3 and 4.
            get { return (int)(1.5 * Nivel); }
        }

        internal override int Energia {
            get { return -2 * Nivel; }
        }

        internal override int Extress {
            get {return -1 * Nivel; }
        }

        internal override int Faturamento {
            get { return -2 * Nivel; }
        }

        internal override int Lixo {
            // Levels 1 to 3 give 3, 6 and 9, which calcAguaSuja and calcCO2 turn into pollution.
            get { return Nivel * 3; }
        }
    }
}
