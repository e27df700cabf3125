/*
 * Level 4's first mission has three objectives. The first needs a GuardaFlorestal among the
 * special buildings. The second needs a level-2 school with a forest tile in its 3x3
 * neighbourhood. The third needs at least 4000 in cash. Each check rescans the whole map and
 * recomputes all three objectives. Finishing the mission takes 4000 from the cash and unlocks the
 * environmental reserve. Failing it loses the game.
 */
using System;
using System.Text;

namespace GameCore
{
    class Lv4_Q1 : Missao
    {
        internal Lv4_Q1()
        {
            
            Nome = "Semeie vida";
            // Clears any prerequisites the base constructor may have added, so this mission needs
            // none.
            PreRequisitos.Clear();
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl4Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl4Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl4Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl4Q1N3)));
            Tempo = 30;
            EnumMissao = eTodasMissoes.Lv4_Q1;

            Recompensa.Add(ePremiosMissao.Libera_ReservaAmbiental);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        internal override void finalizar()
        {
            // Charged before the base finalisation. Since objective 3 requires Caixa >= 4000, cash
            // of 4500 at completion leaves 500.
            Mundo.Caixa -= 4000;
            base.finalizar();
        }

        bool verificaCondicao()
        {
            zeraObjetivos();
            // Both flags start false on every check. existFlo becomes true at the first forest
            // found and is never set back within the scan.
            bool existEscolaSemFlo = false, existFlo = false;
            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    // Only schools at exactly level 2 count; level 1 or 3 schools are ignored.
                    if (Mundo.GetConstr(i, j) is Escola && Mundo.GetConstr(i, j).Nivel == 2)
                    {
                        // Covers the 3x3 block centred on the school, including the school's own
                        // tile. posValida skips cells that fall off the map.
                        for (int k = -1; k <= 1; k++)
                        {
                            for (int l =  -1; l <= 1; l++)
                            {
                                if (Mundo.posValida(i + k, j + l) && Mundo.GetTerra(i + k,j + l).Tipo == eTipoTerreno.Floresta)
                                    existFlo = true;
                            }
                        }
                    }
                }
            }

            // Despite its name, this flag tests only whether a GuardaFlorestal is in the
            // special-building list.
            existEscolaSemFlo = 
                Mundo.listaEspeciais.IndexOf(typeof(GuardaFlorestal)) != -1;
            
            listObjetivos[0].completou = existEscolaSemFlo;
            listObjetivos[1].completou = existFlo;
            // Inclusive: exactly 4000 satisfies this objective.
            listObjetivos[2].completou = Mundo.Caixa >= 4000;
            return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            if (verificaCondicao())
            {
                ret = eResMissao.Completou;
            }
            return EstadoMissao = ret;
        }

        
    }
}
