/*
 * Thermal plant with up to 3 levels that also emits smoke through IFumaceador. Energy, jobs,
 * stress and cost grow linearly with level. Garbage grows as (level + 2)^2.5 and feeds the
 * dirty-water and CO2 helpers. Smoke grows on a throttled counter up to 14. Chimney pixel offsets
 * per level come from static tables filled by the static constructor.
 */
using System;
using System.Text;


namespace GameCore
{
    class Termica: Energia, IFumaceador
    {
        /// <summary>
        /// Indexed [nivel - 1][chimney], with two entries per level to match NumeroChamines.
        /// </summary>
        static int[][] posChamineY;
        static int[][] posChamineX;
        private int fumacaProduzida;
        private int tempoEmissao;
        private short contaUpdates = 2;
        internal Termica()
        {
            tamX = 1;
            tamY = 1;
            this.nivel = 1;
            this.MaxNivel = 3;
            this.TextoIlust = Mundo.Textos.GetString(eStrings.DescTermic);
        }
        public int FumacaProduzida
        {
            get { return fumacaProduzida; }
        }
        public int TempoEmissao
        {
            get { return tempoEmissao; }
        }
        public int NumeroChamines
        {
            get { return 2; }
        }
        /// <summary>
        /// Two of every three calls only count down the throttle; the third resets it and ticks
        /// tempoEmissao. After five ticks, the sixth resets tempoEmissao and adds one smoke unit,
        /// so one unit takes 18 calls and reaching the cap of 14 from zero takes 252.
        /// </summary>
        public void IncrementaFumaca()
        {
            if (contaUpdates > 0)
            {
                contaUpdates--;
                return;
            }
            contaUpdates = 2;
            if (tempoEmissao < 5)
            {
                tempoEmissao++;
                return;
            }
            tempoEmissao = 0;
            if (fumacaProduzida < 14)
                fumacaProduzida++;
        }

        public int[] PosicaoYChamine
        {
            get { return posChamineY[nivel - 1]; }
        }
        public int[] PosicaoXChamine
        {
            get { return posChamineX[nivel - 1]; }
        }

        /// <summary>
        /// This plant never reports itself as filtered.
        /// </summary>
        public bool Filtrado
        {
            get { return false; }
        }

        public bool Habilitado
        {
            get { return true; }
        }

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameTermic);
        }
        internal override Construcao novaInstancia()
        {
            return new Termica();
        }

        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }
        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }

        internal override int Emprego
        {
            get { return Nivel; }
        }
        internal override int Energia
        {
            get { return 100 * Nivel; }
        }
        internal override int Extress
        {
            get { return Nivel * 1; }
        }
        internal override int Faturamento
        {
            get { return -10 * Nivel; }
        }
        internal override int Lixo
        {
            // Cast truncates: level 1 gives 3^2.5 ≈ 15.6 → 15, level 2 gives 32, and level 3 gives
            // 5^2.5 ≈ 55.9 → 55.
            get { return (int)(Math.Pow(Nivel + 2, 2.5d)); }
        }
        static Termica ()
        {
            posChamineY = new int[3][];
            posChamineY[0] = new int[2] {47,49};
            posChamineY[1] = new int[2] { 56, 58 };
            posChamineY[2] = new int[2] { 66, 68 };

            posChamineX = new int[3][];
            posChamineX[0] = new int[2] { 55, 51 };
            posChamineX[1] = new int[2] { 55, 51 };
            posChamineX[2] = new int[2] { 54, 50 };
        }
    }
}
