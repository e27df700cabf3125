/*
 * Four win-or-lose missions that share one shape. Each constructor names the mission, adds its
 * objectives and turn limit, and sets winning the game as the reward and losing it as the penalty.
 * verificaMissao takes the base class result and replaces it with Completou when every objective
 * holds. Each check clears the objectives with zeraObjetivos, sets each one from the current world
 * state, and lets compObjetivos decide. The result is stored in EstadoMissao as well as returned.
 */
using System;
using System.Text;
using System.Media;

namespace GameCore
{
    internal class Lv18_Q2 : Missao
    {
        internal Lv18_Q2()
        {
            Nome = "Touros nervosos";
            EnumMissao = eTodasMissoes.Lv18_Q2;
            Descricao = Mundo.Textos.GetString(GameCore.eStrings.DescLv18Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(GameCore.eStrings.ObjLvl18Q2N1)));
            Tempo = 10;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            // The mission is complete as soon as a CentroUrbanismo is listed among the built
            // specials.
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(CentroUrbanismo));
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            // When the condition is met it replaces whatever base.verificaMissao returned.
            eResMissao res = base.verificaMissao();
            if (verificaCondicao())
                res = eResMissao.Completou;
            return EstadoMissao = res;
        }
    }

    internal class Lv15_Q3 : Missao
    {
        internal Lv15_Q3()
        {
            Nome = "O planeta dos carros II ";
            EnumMissao = eTodasMissoes.Lv15_Q3;
            Descricao = Mundo.Textos.GetString(GameCore.eStrings.DescLv15Q3);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(GameCore.eStrings.ObjLvl15Q3N1)));
            Tempo = 5;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            // Needs a Metro among the built specials.
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(Metro));
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao res = base.verificaMissao();
            if (verificaCondicao())
                res = eResMissao.Completou;
            return EstadoMissao = res;
        }
    }

    internal class Lv12_Q3 : Missao
    {
        internal Lv12_Q3()
        {
            Nome = "Furia da Natureza";
            EnumMissao = eTodasMissoes.Lv12_Q3;
            Descricao = Mundo.Textos.GetString(GameCore.eStrings.DescLv12Q3);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(GameCore.eStrings.ObjLvl12Q3N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(GameCore.eStrings.ObjLvl12Q3N2)));
            Tempo = 15;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            // Objective 0 needs a FabricaFiltro. Objective 1 starts true and is cleared by any
            // Industria on the board without a filter, so a board with no industry meets it.
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(FabricaFiltro));
            listObjetivos[1].completou = true;
            // Every cell from (0,0) up to LimiteX by LimiteY is checked.
            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    if (Mundo.GetConstr(i, j) is Industria && !((Industria)Mundo.GetConstr(i, j)).TemFiltro)
                        listObjetivos[1].completou = false;
                }
            }
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao res = base.verificaMissao();
            if (verificaCondicao())
                res = eResMissao.Completou;
            return EstadoMissao = res;
        }
    }

    internal class Lv5_Q2 : Missao
    {
        internal Lv5_Q2()
        {
            Nome = "Lugar de esgoto não é no rio";
            // The prerequisite list is emptied, so this mission starts with none.
            PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv5_Q2;
            Descricao = Mundo.Textos.GetString(GameCore.eStrings.DescLv5Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(GameCore.eStrings.ObjLvl5Q2N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(GameCore.eStrings.ObjLvl5Q2N2)));
            Tempo = 20;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            // Objective 0 holds once Mundo.esgoto exists. Objective 1 holds only when its
            // purification is exactly 100. Neither is set while esgoto is null.
            if (Mundo.esgoto != null)
            {
                listObjetivos[0].completou = true;
                if (Mundo.esgoto.purificacao() == 100)
                    listObjetivos[1].completou = true;
            }
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao res = base.verificaMissao();
            if (verificaCondicao())
                res = eResMissao.Completou;
            return EstadoMissao = res;
        }
    }
}
