/*
 * Defines the wind power building, a 1x1 piece that can rise to level 4. Its energy output and its
 * running cost both grow with Nivel: at level 3 it gives 150 energy and -90 revenue. It has no
 * jobs, stress or waste, and its dirty water and CO2 come from its Lixo of 0.
 */
using System.Text;

namespace GameCore
{
    class Eolica : Energia
    {
        internal Eolica()
         : base()
        {
            tamX = tamY = 1;
            nivel = 1;
            MaxNivel = 4;
            this.TextoIlust = Mundo.Textos.GetString(eStrings.DescWind);
        }

        internal override int AguaSuja { get { return calcAguaSuja(Lixo); } }
        internal override int CO2 {get {return calcCO2(Lixo);}}

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameWind);
        }

        internal override Construcao novaInstancia()
        {
            return new Eolica();
        }

        internal override int Emprego { get { return 0; } }
        internal override int Energia { get { return Nivel * 50; } }
        internal override int Extress { get { return 0; } }
        internal override int Faturamento { get { return -30* Nivel; } }
        internal override int Lixo { get { return 0; } }
    }
}
