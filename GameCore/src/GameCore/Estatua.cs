using System.Text;

namespace GameCore
{
    /// <summary>
    /// Single-level special piece costing 1. Each time one lands, the fall speed goes up.
    /// </summary>
    class Estatua : Especiais
    {
        internal Estatua()
        {
            tamX = tamY = nivel = 1;
            MaxNivel = 1 ;
            custo = 1;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescStatue);
            EnumEsp = eConstrEspeciais.Estatua;
        }

        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }
        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }
        
        internal override Construcao novaInstancia()
        {
            return new Estatua();
        }
        internal override void aoCair()
        {
            base.aoCair();
            // Compounds on every drop: after two statues the speed is 1.5 x 1.5 = 2.25 times what
            // it was.
            Mundo.VelCaida *= 1.5;
        }
        internal override eCompTerra compativelTerra(Terreno terra)
        {
            // Forest is accepted here; every other terrain goes to the base class rule.
            if (terra.Tipo == eTipoTerreno.Floresta) return eCompTerra.Compativel;
            return base.compativelTerra(terra);
        }
        #region Métricas para o jogo
        /// <summary>
        /// Número de empregos gerado pela construção.
        /// </summary>
        internal override int Emprego
        {
            get { return 2; }
        }
        /// <summary>
        /// Energia que a construção precisa e fornece para o jogo.
        /// </summary>
        internal override int Energia
        {
            // Consumes 20 energy and lowers stress by 5 while bringing in 10.
            get { return -20; }
        }
        /// <summary>
        /// Estress gerado pela construção à população.
        /// </summary>
        internal override int Extress
        {            
            get { return -5; }
        }
        /// <summary>
        /// Faturamento do dinheiro da construção.
        /// </summary>
        internal override int Faturamento
        {
            get { return 10; }
        }
        /// <summary>
        /// Geração de lixo na construção.
        /// </summary>
        internal override int Lixo
        {
            get { return 0; }
        }
        #endregion
    }
}
