/*
 * A happy news item showing Not04. It is valid only after round 10 and while no occupied cell
 * holds a building whose level differs from 1.
 */
using System.Text;

namespace GameCore
{
    internal class NaoEmpilha : Noticia
    {
        private const int N_RODADAS = 10;
        internal NaoEmpilha()
        {
            Humor = eHumor.Feliz;
        }

        internal override string Mensagem
        {
            get
            {
                return Mundo.Textos.GetString(eStrings.Not04);
            }
        }

        internal override bool AindaValida()
        {
            // For example, round 10 gives false; round 11 with every building at level 1 (or an
            // empty map) gives true, and a single level-2 building makes it false.
            if (Mundo.rodada > N_RODADAS)
            {
                for (int i = 0; i < Mundo.LimiteX; i++)
                    for (int j = 0; j < Mundo.LimiteY; j++)
                        if (Mundo.constr[i, j] != null && Mundo.GetConstr(i, j).Nivel != 1)
                            return false;
                return true;        
            }
            else
                return false;
        }
    }
}
