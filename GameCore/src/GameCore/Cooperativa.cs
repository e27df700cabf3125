/*
 * Defines the recycling special building: a 1x1, single-level piece with zero cost. It gives four
 * jobs, draws 10 energy, and has no waste, stress or revenue. Its dirty water and CO2 come from
 * calcAguaSuja and calcCO2 applied to its Lixo, which is 0.
 */
using System.Text;
namespace GameCore
{
    class Cooperativa : Especiais
    {
        internal Cooperativa()
            : base()
        {
            tamX = tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 0;
            this.TextoIlust = Mundo.Textos.GetString(eStrings.DescRecycling);
            this.EnumEsp = eConstrEspeciais.Recicladora;
        }

        public override string ToString()
        {
            return Especiais.NomePecaEspecial(eConstrEspeciais.Recicladora);
        }

        internal override Construcao novaInstancia()
        {
            return new Cooperativa();
        }

        internal override int AguaSuja { get { return calcAguaSuja(Lixo); } }
        internal override int CO2 { get { return calcCO2(Lixo); } }
        internal override int Emprego { get { return 4; } }
        internal override int Energia { get { return -10; } }
        internal override int Extress { get { return 0; } }
        internal override int Faturamento { get { return 0; } }
        internal override int Lixo { get { return 0; } }
    }
}
