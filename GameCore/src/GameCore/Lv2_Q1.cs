/*
 * Defines a campaign quest with two objectives and a Tempo of 25. Recompensa lists Nenhum and
 * Castigo lists Perde_Jogo. The first objective is met by any Escola at Nivel 2. The second is met
 * by a Praca at Nivel 2 in one of the cells around such a school. verificaMissao takes the base
 * result and overrides it with Completou when a matching pair exists.
 */
using System.Text;

namespace GameCore
{
    internal class Lv2_Q1 : Missao
    {
        internal Lv2_Q1()
        {            
            Nome = "Montanha de lixo";
            PreRequisitos.Clear();
            Descricao = Mundo.Textos.GetString( eStrings.DescLvl2Q1);
            listObjetivos.Add(                
                new ObjetivoMissao(
                    Mundo.Textos.GetString( eStrings.ObjLvl2Q1N1)));

            listObjetivos.Add(
                new ObjetivoMissao(
                    Mundo.Textos.GetString( eStrings.ObjLvl2Q1N2)));

            
            Tempo = 25;
            EnumMissao = eTodasMissoes.Lv2_Q1;

            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        /// <summary>
        /// Resets the objectives, then scans the map. It returns true at the first Nivel 2 Escola
        /// that has a Nivel 2 Praca in its 3 by 3 neighbourhood. Objective 0 can therefore end up
        /// true while the method still returns false, for example when a Nivel 2 school has only
        /// Nivel 1 squares beside it.
        /// </summary>
        private bool verificaCondicao()
        {
            zeraObjetivos();

            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    if (Mundo.GetConstr(i, j) is Escola && Mundo.GetConstr(i, j).Nivel == 2)
                    {
                        listObjetivos[0].completou = true;
                        for (int w = -1; w <= 1; w++)
                        {
                            for (int k = -1; k <= 1; k++)
                            {
                                // posValida guards the map edges, so a school on the border checks
                                // only the neighbours that exist. The centre cell is the school
                                // itself, so it never matches as a Praca.
                                if (Mundo.posValida(i + w, j + k) && Mundo.GetConstr(i + w, j + k) is Praca && Mundo.GetConstr(i + w, j + k).Nivel == 2)
                                {
                                    listObjetivos[1].completou = true;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao res = base.verificaMissao();

            if (verificaCondicao())
            {
                res = eResMissao.Completou;                
            }  

            // Stores the result in EstadoMissao and returns it in one step. A base result of
            // Continua or Fracassou becomes Completou whenever the condition holds.
            return EstadoMissao = res;
        }
    }
}
