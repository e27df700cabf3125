/*
 * Mission with two objectives: a GreenRoaf special exists, and every Residencia on the grid has
 * TemGreenRoaf. Unlike the Continua-gated check, verificaMissao sets Completou whenever both
 * objectives hold, replacing whatever the base check returned.
 */
using System;
using System.Text;

namespace GameCore
{
    class Lv13_Q2 : Missao
    {
        internal Lv13_Q2()
        {
            Nome = "The gray bubble";
            EnumMissao = eTodasMissoes.Lv13_Q2;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv13Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl13Q2N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl13Q2N2)));
            Tempo = 15;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(GreenRoaf));
            #region Verifica se todas itens foram ativados.
            // Starts true and is cleared by any residence without a green roof. A map with no
            // residences leaves it true.
            listObjetivos[1].completou = true;
            // Scans every cell, with x from 0 to LimiteX - 1 and y from 0 to LimiteY - 1.
            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    if (Mundo.GetConstr(i, j) is Residencia)
                    {
                        //Se alguma residência estiver descoberta, então o obj não foi completo.
                        if (!((Residencia)Mundo.GetConstr(i, j)).TemGreenRoaf)
                        {
                            listObjetivos[1].completou = false;
                        }
                    }
                }
            }
            #endregion

            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao retorno = base.verificaMissao();
            // Not gated on the base result, so met conditions override a base failure.
            if (verificaCondicao())
            {
                retorno = eResMissao.Completou;
            }
            return EstadoMissao = retorno;
        }
    }
}
