/*
 * Defines a 1x1 shop that can be upgraded to level 5. Its jobs, waste, energy and revenue scale
 * with the level. Revenue also depends on how many Residencia buildings sit in the 3x3 block
 * around the shop, and it is raised by Mundo.eficComer.
 */
using System;
using System.Text;

namespace GameCore
{
    internal class Comercio : Civil
    {
        internal Comercio()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 5;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescShop);
        }

        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameShop);
        }

        internal override int AguaSuja
        {
            // This is twice what calcAguaSuja gives for this building's own waste, so it grows
            // with the level through Lixo.
            get { return calcAguaSuja(Lixo) * 2; }
        }

        internal override int CO2
        {
            get
            {
                return calcCO2(Lixo);
            }
        }

        internal override Construcao novaInstancia()
        {
            return new Comercio();
        }

        internal override void aoCair()
        {
            base.aoCair();
            
            int res = 0;

            for (int j = -1; j <= 1; j++)
            {
                for (int k = -1; k <= 1; k++)
                {
                    if (Mundo.posValida(j + PosX, k + PosY) && Mundo.GetConstr(j + PosX, k + PosY) is Residencia)
                    {
                        res++;
                    }
                }

            }
        }


        internal override int Emprego
        {
            get{
                    return Nivel * 3;
                }
        }


        /// <summary>
        /// For example, a level 5 shop gives -25.
        /// </summary>
        internal override int Energia
        {
            get { return -5 * Nivel; }
        }

        internal override int Extress
        {
            get {
                return 1;
                }
        }

        internal override string msgCusto()
        {
            return "$10 *";
        }

        internal override int Faturamento
        {
            get
            {
                int res = 0;

                // Checks the 3x3 block centred on the shop, skipping cells outside the map, and
                // counts only cells holding a Residencia.
                for (int j = -1; j < 2; j++)
                {
                    for (int k = -1; k < 2; k++)
                    {
                        if (Mundo.posValida(j + PosX, k + PosY) && Mundo.GetConstr(j + PosX, k + PosY) is Residencia)
                        {
                            res++;
                        }
                    }
                }

                // The base value is also stored in the faturamento field each time the property is
                // read.
                faturamento = 10 * Nivel * res;
                // Worked example: at level 2 with three neighbouring homes, the base is 10 * 2 * 3
                // = 60. With eficComer at 2 this becomes 60 * 1.2 = 72. With no neighbouring homes
                // the revenue is 0 at any level.
                return (int)Math.Round(faturamento * (1 + (Mundo.eficComer * 0.1)));
            }
        }

        internal override int Lixo
        {
            get
            {
                return Nivel * 3;
            }
        }
    }
}
