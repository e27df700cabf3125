using System;

namespace GameCore
{
    /// <summary>
    /// Civil factory with five levels. It gives more jobs and income than a shop, but also more
    /// garbage and pollution, and smokes from one chimney. A FabricaFiltro nearby sets TemFiltro,
    /// which halves its CO2 and makes its smoke light.
    /// </summary>
    internal class Industria : Civil, IFumaceador
    {
        /// <summary>
        /// Chimney pixel offsets, one row per level (nivel - 1). Bane always reads row 4.
        /// </summary>
        protected static int[][] posChamineY;
        protected static int[][] posChamineX;
        private int fumacaProduzida;
        private int tempoEmissao;
        private short contaUpdates = Fumaca.NUM_UPDATES;

        internal Industria()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 5;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescFactory);
        }

        /// <summary>
        /// Set by a FabricaFiltro placed next to the factory.
        /// </summary>
        internal bool TemFiltro { get; set; }

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameFactory);
        }

        internal override Construcao novaInstancia()
        {
            return new Industria();
        }

        #region Fumaça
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
            get { return 1; }
        }

        /// <summary>
        /// Same pace as Termica: smoke advances once every NUM_UPDATES + 1 calls, and every
        /// MAX_ATUALIZ + 1 advances fumacaProduzida grows, up to MAX_NUVENS.
        /// </summary>
        public void IncrementaFumaca()
        {
            if (contaUpdates > 0)
            {
                contaUpdates--;
                return;
            }
            contaUpdates = Fumaca.NUM_UPDATES;
            if (tempoEmissao < Fumaca.MAX_ATUALIZ)
            {
                tempoEmissao++;
                return;
            }
            tempoEmissao = 0;
            if (fumacaProduzida < Fumaca.MAX_NUVENS)
                fumacaProduzida++;
        }

        /// <summary>
        /// Indexed by nivel - 1, so nivel must stay within 1..5.
        /// </summary>
        public virtual int[] PosicaoYChamine
        {
            get { return posChamineY[nivel - 1]; }
        }

        public int[] PosicaoXChamine
        {
            get { return posChamineX[nivel - 1]; }
        }

        /// <summary>
        /// A filtered factory is drawn with light smoke.
        /// </summary>
        public bool Filtrado
        {
            get { return TemFiltro; }
        }

        public bool Habilitado
        {
            get { return true; }
        }
        #endregion

        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo) * 2; }
        }

        internal override int CO2
        {
            get
            {
                // The filter halves the pollution from the chimney.
                if (TemFiltro)
                    return calcCO2(Lixo) / 2;
                return calcCO2(Lixo);
            }
        }

        internal override int Emprego
        {
            get { return Nivel * 5; }
        }

        internal override int Energia
        {
            get { return -5 * Nivel; }
        }

        internal override int Extress
        {
            get { return Nivel; }
        }

        /// <summary>
        /// Income is 15 per level, scaled by 10% per eficIndus point. E.g. level 2 with eficIndus
        /// 6 gives 30 * 1.6 = 48.
        /// </summary>
        internal override int Faturamento
        {
            get { return (int)Math.Round(15 * Nivel * (1 + (Mundo.eficIndus * 0.1))); }
        }

        internal override int Lixo
        {
            get { return Nivel * 5; }
        }

        /// <summary>
        /// Placeholder offsets: the chimney rises with each level.
        /// </summary>
        static Industria()
        {
            posChamineY = new int[5][];
            posChamineY[0] = new int[1] { 40 };
            posChamineY[1] = new int[1] { 48 };
            posChamineY[2] = new int[1] { 56 };
            posChamineY[3] = new int[1] { 64 };
            posChamineY[4] = new int[1] { 72 };

            posChamineX = new int[5][];
            posChamineX[0] = new int[1] { 50 };
            posChamineX[1] = new int[1] { 50 };
            posChamineX[2] = new int[1] { 50 };
            posChamineX[3] = new int[1] { 50 };
            posChamineX[4] = new int[1] { 50 };
        }
    }
}
