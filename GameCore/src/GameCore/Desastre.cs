/*
 * Disasters hold their round number and apply their effects through consequencias, which does
 * nothing in the base class. Terremoto overrides it to wreck buildings on the 11 by 11 grid and
 * leave rubble. It also offers consequenciasEX, which clears tiles outright. Both methods share
 * the Executou flag, so an instance acts only once, whichever method is called first.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace GameCore
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read a Terremoto through a Desastre reference.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Terremoto))]
    internal abstract class Desastre
    {
        int rodada;

        internal int Rodada
        {
            get { return rodada; }
            set { rodada = value; }
        }

        #region IDesastre Members

        internal virtual void consequencias()
        {
        }

        #endregion
    }


    internal class Terremoto : Desastre
    {
        bool Executou;
        internal void consequenciasEX()
        {
            if (Executou)
            {
                return;
            }
            else
            {
                Executou = true;
            }

            Construcao constr;

            Random rand = new Random();

            // Each occupied tile is emptied with chance 0.75, with no rubble and no destruir call.
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    constr = Mundo.GetConstr(i, j);
                    if (constr != null)
                    {
                        double d = rand.NextDouble();
                        if (d < 0.75)
                        {
                            Mundo.setConstr(i, j, null);
                        }
                    }
                }
            }
        }

        internal override void consequencias()
        {
            if (Executou)
            {
                return;
            }
            else
            {
                Executou = true;
            }

            Construcao constr;

            Random rand = new Random();

            // Saved here and written back after the loop.
            int popularidade = Mundo.NivelPopularidade;

            if (Mundo.FaltaSaude < 2)
            {
                Mundo.NivelPopularidade++;
            }
            else if (Mundo.FaltaSaude > 7)
            {
                Mundo.NivelPopularidade -= 3;
            }
         
            // rand.Next(prob) returns 0 with chance 1/prob, so each eligible building falls with
            // chance 1/2, or 1/4 when a Bombeiros special exists.
            int prob=2;
            if (Mundo.listaEspeciais.Contains(typeof(Bombeiros)))
            {
                prob = 4;
            }

            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    constr = Mundo.GetConstr(i, j);
                    // Lixo, Hidro, Policia and Bombeiros buildings are never hit.
                    if (constr != null&&!(constr is Lixo)
                        &&!(constr is Hidro)
                        && !(constr is Policia)
                        && !(constr is Bombeiros)
                        )
                    {
                        int d = rand.Next(prob);
                        if (d == 0)
                        {
                            constr.destruir();

                            // The rubble takes the fallen building's tile and gets its aoCair call
                            // before it is set in place; the tile is cleared first.
                            Escrombos car = new Escrombos();

                            car.PosX = i;
                            car.PosY = j;
                            car.aoCair();

                            Mundo.setConstr(i, j, null);
                            Mundo.setConstr(i, j, car);
                        }
                    }
                }
            }


            Mundo.NivelPopularidade = popularidade;

           
            // Drops pending news and marks the earthquake notice as unread.
            Mundo.NovasNoticias.Clear();

            Noticia.ListNot[(int)eCodNoticia.Terremoto].Lida=false;
          
        }
    }
}
