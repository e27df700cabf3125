/*
 * One-cell energy building with up to 3 levels. It gives 50 energy per level, costs 50 revenue per
 * level, and has no jobs, stress or garbage. Its pollution comes from the shared helpers fed with
 * zero garbage. At level 3 that is 150 energy for -150 revenue.
 */
using System.Text;
using GameCore;


namespace GameCore
{
    class Solar : Energia
    {
        internal Solar()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            this.MaxNivel = 3;
            this.TextoIlust = Mundo.Textos.GetString(eStrings.DescSolar);
        }

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameSolar);
        }

        internal override Construcao novaInstancia()
        {
            return new Solar();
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
            get { return 0; }
        }
        internal override int Energia
        {
            get { return Nivel * 50; }
        }
        internal override int Extress
        {
            get { return 0; }
        }
        internal override int Faturamento
        {
            get { return Nivel * -50; }
        }
        internal override int Lixo
        {
            get { return 0; }
        }
    }
}
