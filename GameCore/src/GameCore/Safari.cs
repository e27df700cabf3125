/*
 * A 1x1 special building that can stand only on forest terrain and raises Mundo.nivelConsAmbiental
 * while it is placed; its fixed Lixo value feeds its dirty-water and CO2 figures.
 */
namespace GameCore
{
    internal class Safari : Especiais
    {
        internal override int AguaSuja
        {
            get
            {
                // Both pollution figures are derived from Lixo, which is 6, so changing Lixo
                // changes both of them.
                return calcAguaSuja(Lixo);
            }
        }


        internal override int CO2
        {
            get
            {
                return calcCO2(Lixo);
            }
        }

        internal override eCompTerra compativelTerra(Terreno terra)
        {
            // Forest is the only compatible terrain, and every other terrain type yields
            // DestroiConstrucao.
            if (terra.Tipo == eTipoTerreno.Floresta)
                return eCompTerra.Compativel;
            else
                return eCompTerra.DestroiConstrucao;
        }

        internal override Construcao novaInstancia()
        {
            return new Safari();
        }

        internal Safari()
        {
            tamX = 1;
            tamY = 1;
            this.nivel = 1;
            this.MaxNivel = 1;
            this.custo = 1200;
            this.TextoIlust = "Prefeito, estamos morando em uma cidade exotica, belo local para passeio.";
            this.EnumEsp = eConstrEspeciais.Safari;
        }

        internal override void aoCair()
        {
            // Adds 3 before the base handler records the type, popularity and score.
            Mundo.nivelConsAmbiental += 3;
            base.aoCair();
        }

        internal override void aoDestruir()
        {
            base.aoDestruir();
            // Subtracts 4 after the base cleanup, so landing and then destroying a Safari leaves
            // nivelConsAmbiental 1 lower than before.
            Mundo.nivelConsAmbiental -= 4;
        }

        internal override int Emprego
        {
            get { return 3; }
        }

        internal override int Energia
        {
            get { return -4; }
        }

        internal override int Extress
        {
            get { return -4; }
        }

        internal override int Faturamento
        {
            get { return -4; }
        }

        internal override int Lixo
        {
            get { return 6; }
        }
    }
}
