/*
 * Defines the level 3 mission in which police must cover a level 2 hospital and a level 3
 * residence. Each check rescans the whole map and sets the two objectives from what it finds. The
 * mission is reported as complete as soon as that scan reports both objectives done, whatever the
 * base check returned.
 */
using System.Text;

namespace GameCore
{
    class Lv3_Q2 : Missao
    {

        internal Lv3_Q2()
        {
            Nome = " O Ataque da  serra elétrica";
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl3Q2);

            PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv3_Q2;


            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl3Q2N1))); //Policial ao lado de um hospital nível 
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl3Q2N2))); // Policial ao lado de uma casa nivel

            // Sets the mission's time limit. The reward is unlocking the forest guard, and the
            // penalty is losing the game.
            Tempo = 20;
            Recompensa.Add(ePremiosMissao.Libera_GuardaFlorestal);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        /// <summary>
        /// Each check resets the objectives and rebuilds them from the current map, so an objective
        /// can turn false again if a building is removed. The scan costs LimiteX * LimiteY cells,
        /// plus nine neighbour lookups around each matching building.
        /// </summary>
        private bool verificaCondicao()
        {

            zeraObjetivos();
            bool resCasa = false;
            bool resHospital = false;
     
            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    // Only a hospital at exactly level 2 qualifies. Any police station in the
                    // surrounding 3x3 block, checked through posValida so edge cells are skipped,
                    // sets the hospital objective.
                    if (Mundo.GetConstr(i, j) is Hospital)
                        if (Mundo.GetConstr(i, j).Nivel == 2)
                        {
                            for (int k = -1; k <= 1; k++)
                            {
                                for (int l = -1; l <= 1; l++)
                                {
                                    if (Mundo.posValida(i + k, j + l)) 
                                        if(Mundo.GetConstr(i+k,j+l) is Policia)
                                            resHospital = true;
                                }
                            }
                        }
                }
            }
             
            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    // Same neighbourhood test, for residences at exactly level 3; a level 2 or
                    // level 4 residence does not count.
                    if (Mundo.GetConstr(i, j) is Residencia)
                        if (Mundo.GetConstr(i, j).Nivel == 3)
                        {
                            for (int k = -1; k <= 1; k++)
                            {
                                for (int l = -1; l <= 1; l++)
                                {
                                    if (Mundo.posValida(i + k, j + l))
                                        if (Mundo.GetConstr(i + k, j + l) is Policia)
                                            resCasa = true;
                                }
                            }
                        }
                }
            }

            listObjetivos[0].completou = resHospital;
            listObjetivos[1].completou = resCasa;

            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao Resultado = base.verificaMissao();

            if (verificaCondicao())
            {
                // Completion replaces the base result, even one reached through the base mission
                // logic such as a time-out.
                Resultado = eResMissao.Completou;
            }

            return EstadoMissao = Resultado;
 
        }
     }
}
