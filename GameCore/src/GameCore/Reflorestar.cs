/*
 * Implements a 1×1 special building that reports itself as ReservaAmbiental. Placing it resets its
 * counters and registers it as Mundo.reflorestamento. Each replantar call widens a square area
 * around it and turns grass cells without buildings into reforestation terrain. qtPlantado reports
 * progress as 0 or 100.
 */
using System;

namespace GameCore
{
    internal class Reflorestar : Especiais
    {
        private int raio;
        private int rodada;

        internal Reflorestar()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 0;
            TextoIlust = "A reforesting center's purpose is to plant trees.";
            EnumEsp = eConstrEspeciais.ReservaAmbiental;
        }

        internal override int AguaSuja
        {
            get { return Construcao.calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return Construcao.calcCO2(Lixo); }
        }

        public override String ToString()
        {
            // The displayed name comes from ReservaAmbiental, the value set in EnumEsp.
            return Especiais.NomePecaEspecial(eConstrEspeciais.ReservaAmbiental);
        }

        internal override Construcao novaInstancia()
        {
            return new Reflorestar();
        }

        /// <summary>
        /// Calcula um possível upgrade para o terreno.
        /// </summary>
        /// <param name="terreno">Terreno a ser verificado.</param>
        /// <returns>Retorna o upgrade resultante ou o próprio parâmetro caso nada for modificado.</returns>
        private static Terreno AumentaReflorestamento(Terreno terreno)
        {
            // Only grass changes. Any other terrain, including cells already reforested, is
            // returned unchanged, so repeated passes over the same area are harmless.
            if ((terreno.Tipo == eTipoTerreno.Grama))
                return Terreno.CriaReflorestamento();
            return terreno;
        }

        private static void AtualizaTerreno(int i, int j)
        {
            Mundo.terra[i, j] = AumentaReflorestamento(Mundo.GetTerra(i, j));
        }

        /// <summary>
        /// Método utilizado por Mundo a cada fim de turno para verificar
        /// se o reflorestamento atingiu o número correto de rodadas.
        /// </summary>
        internal void replantar()
        {
            // Trace: call 1 sets rodada=1, raio=1 and covers a 3×3 area; call 2 sets raio=2 (5×5);
            // calls 3–6 keep 5×5. From the seventh call on, rodada is 6 and the method returns at
            // once.
            if (rodada >= 6)
                return;
            rodada++;
            if (raio < 2) raio++;
            for (int i = -raio; i <= raio; i++)
            {
                for (int j = -raio; j <= raio; j++)
                {
                    // posValida is checked before GetConstr, so off-map cells near the edges are
                    // skipped.
                    if (Mundo.posValida(PosX + i, PosY + j) && (Mundo.GetConstr(PosX + i, PosY + j) == null))
                        AtualizaTerreno(PosX + i, PosY + j);
                }
            }
        }

        internal override void aoCair()
        {
            // Resetting here makes every newly placed center start again from radius 0.
            raio = 0;
            rodada = 0;
            Mundo.reflorestamento = this;
            base.aoCair();
        }

        internal override void aoDestruir()
        {
            base.aoDestruir();
        }

        internal override int Emprego
        {
            get { return 0; }
        }

        internal override int Energia
        {
            get { return -3; }
        }

        internal override int Extress
        {
            get{return 0;}
        }

        internal override int Faturamento
        {
            get { return 5; }
        }

        internal override int Lixo
        {
            get { return 0; }
        }

        internal int qtPlantado
        {
            get
            {
                // Reaches 100 once replantar has run four times (rodada 4); before that it is 0.
                if (rodada < 4)
                    return 0;
                else
                    return 100;                
            }
        }
    }
}
