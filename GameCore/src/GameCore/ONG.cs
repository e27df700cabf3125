/*
 * Defines the NGO special building, a 1x1, single-level piece with zero cost. It gives one job,
 * lowers stress by 10, and costs 1 energy and 1 revenue. Landing it (aoCair) raises
 * Mundo.nivelConsAmbiental by 2, and destroying it lowers the level by 3. A piece that lands and
 * is later destroyed therefore leaves the level 1 lower than before.
 */
using CityRain;

namespace GameCore
{
    class ONG : Especiais
    {
        internal ONG()
            : base()
        {
            tamX = tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 0;
            EnumEsp = eConstrEspeciais.ONG;
            TextoIlust = "Environmental Sustainability is not restricted to buildings. Population's cooperation is critical, and this is what the NGO focus on.";
        }
        public override string ToString()
        {
            return "NGO";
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
            return new ONG();
        }

        internal override void aoCair()
        {            
            // The level is raised before base.aoCair runs. aoDestruir instead lowers it after its
            // base call.
            Mundo.nivelConsAmbiental +=2;
            base.aoCair();
        }

        internal override void aoDestruir()
        {
            base.aoDestruir();
            Mundo.nivelConsAmbiental -=3;
        }

        internal override int Emprego { get { return 1; } }
        internal override int Energia { get { return -1; } }
        internal override int Extress { get { return -10; } }
        internal override int Faturamento { get { return -1; } }
        internal override int Lixo { get { return 0; } }

    }
}
