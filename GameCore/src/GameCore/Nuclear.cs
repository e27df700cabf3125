/*
 * Nuclear power plant on one tile, upgradable to level 3. Its jobs, energy and revenue scale
 * linearly with its level. It produces no waste and no stress, and its dirty water and CO2 are
 * computed from a waste value of 0.
 */
using System.Text;

namespace GameCore
{
    class Nuclear : Energia
    {
        internal Nuclear()
        {
            tamX = tamY = nivel = 1;
            MaxNivel = 3;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescNuclear);
        }

        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }
        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameNuclear);
        }

        internal override Construcao novaInstancia()
        {
            return new Nuclear();
        }

        #region Métricas para o jogo
        internal override int Emprego
        {
            // One job per level, so 1 to 3.
            get { return Nivel; }
        }
        internal override int Energia
        {
            // At level 3 this gives 300 energy, against 100 at level 1.
            get { return Nivel * 100; }
        }
        internal override int Extress
        {            
            get { return 0; }
        }
        
        internal override int Faturamento
        {
            // Costs 20 per level, so revenue is -60 at level 3.
            get { return -20 * Nivel; }
        }
        internal override int Lixo
        {
            get { return 0; }
        }
        #endregion
    }
}
