/*
 * One-cell special building with a single level and no cost. It gives 4 jobs, uses 2 energy, and
 * has no stress, revenue or garbage. Its dirty water and CO2 come from the shared helpers fed with
 * its zero garbage.
 */
using System.Text;
using GameCore;


namespace GameCore
{
    class CentroEstatistica : Especiais
    {
        internal CentroEstatistica ()
        {
            tamX = 1;
            tamY = 1;
            this.nivel = 1;
            this.MaxNivel = 1;
            this.custo = 0;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescStatCenter);
            EnumEsp = eConstrEspeciais.CentroEstatistica;
        }
        public override string ToString()
        {
            return NomePecaEspecial(eConstrEspeciais.CentroEstatistica);
        }

        internal override Construcao novaInstancia()
        {
            return new CentroEstatistica();
        }

        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }
        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }

        internal override eCompTerra compativelTerra (Terreno terra)
        {
            // Forest is accepted outright; every other terrain follows the base rule.
            if (terra.Tipo == eTipoTerreno.Floresta)
                return eCompTerra.Compativel;
            return base.compativelTerra(terra);
        }

        internal override int Emprego
        {
            get { return 4; }
        }
        internal override int Energia
        {
            get { return -2; }
        }
        internal override int Extress
        {
            get { return 0; }
        }
        internal override int Faturamento
        {
            get { return 0; }
        }
        internal override int Lixo
        {
            get { return 0; }
        }
    }
}
