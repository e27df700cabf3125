using System.Text;

namespace GameCore
{
    /// <summary>
    /// Classe que representa as delegacias de polícia na cidade.
    /// </summary>
    class Policia : Prefeitura
    {
        internal Policia()
        {
            // Police station with levels 1 to 3; each level adds a job, removes a stress point,
            // costs 1 and produces 1 waste.
            tamX = tamY = nivel = 1;
            MaxNivel = 3;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescPolice);
        }

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NamePolice);
        }

        internal override Construcao novaInstancia()
        {
            return new Policia();
        }

        internal override int AguaSuja
        {
            // Waste rises with the level, so dirty water and CO2 rise with it as well.
            get { return calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }
        #region Métricas para o jogo
        /// <summary>
        /// Número de empregos gerado pela construção.
        /// </summary>
        internal override int Emprego
        {
            get { return Nivel; }
        }

        /// <summary>
        /// Energia que a construção precisa e fornece para o jogo.
        /// </summary>
        internal override int Energia
        {
            get { return 0; }
        }


        /// <summary>
        /// Estress gerado pela construção à população.
        /// </summary>
        internal override int Extress
        {
            get { return -1 * Nivel; }
        }

        /// <summary>
        /// Faturamento do dinheiro da construção.
        /// </summary>
        internal override int Faturamento
        {
            get { return -1 * Nivel; }
        }

        /// <summary>
        /// Geração de lixo na construção.
        /// </summary>
        internal override int Lixo
        {
            get { return Nivel; }
        }
        #endregion
    }
}
