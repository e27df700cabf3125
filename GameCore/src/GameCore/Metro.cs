/*
 * Defines the subway special building: 1x1, one level only, costing 3000, buildable on forest as
 * well as wherever the base class allows. It produces no trash, so its dirty water and CO2 are
 * computed from zero trash. It gives 2 jobs, lowers stress by 5, and consumes 20 energy and 10
 * revenue.
 */
namespace GameCore
{
    class Metro :Especiais
    {
        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }

        internal Metro()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 1;
            custo = 3000;
            TextoIlust = "Provides a fast way of transport, reducing the traffic on the streets.";
            EnumEsp = eConstrEspeciais.Metro;


        }
        public override string ToString()
        {
            return "Subway";
        }
        internal override Construcao novaInstancia()
        {
            return new Metro();
        }
        internal override eCompTerra compativelTerra(Terreno terra)
        {
            // Forest is accepted outright; every other terrain is judged by the base class.
            if (terra.Tipo == eTipoTerreno.Floresta)
                return eCompTerra.Compativel;  
            return base.compativelTerra(terra);

        } 
        internal override int Emprego
        {
            get { return 2; }
        }

        internal override int Energia
        {
            get { return -20; }
        }

        internal override int Extress
        {
            get { return -5; }
        }

        internal override int Faturamento
        {
            get { return -10; }
        }
        internal override int Lixo
        {
            get { return 0; }
        }

       
    }
}
