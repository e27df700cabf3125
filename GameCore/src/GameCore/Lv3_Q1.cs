/*
 * Mission with time 20, no reward, and losing the game as its penalty. It completes when police
 * stations are found at two different cells, each within one step (diagonals included) of some
 * forest cell. verificaCondicao scans every forest cell's 3×3 neighborhood, and verificaMissao
 * overrides the base result with Completou when that holds.
 */
using GameCore;


namespace GameCore
{
    class Lv3_Q1 : Missao
    {
        internal Lv3_Q1 ()
        {
            this.Nome = "O Ataque da  serra elétrica";
            this.PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv3_Q1;
            this.Descricao = Mundo.Textos.GetString(eStrings.DescLvl3Q1);
            this.listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl3Q1N1)));
            this.Tempo = 20;
            this.Recompensa.Add(GameCore.ePremiosMissao.Nenhum);
            this.Castigo.Add(GameCore.ePremiosMissao.Perde_Jogo);
        }
    
        private bool verificaCondicao()
        {
            // The first station found is recorded. Later finds count only if they are at another
            // cell, so one station next to several forests is never enough.
            int xBase = 0, yBase = 0, achou = 0;
            for (int x = 0; x < Mundo.LimiteX; x++)
            {
                for (int y = 0; y < Mundo.LimiteY; y++)
                {
                    if (Mundo.GetTerra(x, y).Tipo == eTipoTerreno.Floresta)
                    {
                        for (int a = -1; a <= 1; a++)
                        {
                            for (int b = -1; b <= 1; b++)
                            {
                                // posValida drops neighbors that fall off the board at edge cells.
                                if (Mundo.posValida (x+a, y+b))
                                {
                                    if (achou == 0 && Mundo.GetConstr(x + a, y + b) is GameCore.Policia)
                                    {
                                        xBase = x + a;
                                        yBase = y + b;
                                        achou++;
                                    } else if (achou > 0
                                        && Mundo.GetConstr(x + a, y + b) is GameCore.Policia
                                        && (xBase != x + a || yBase != y + b))
                                    {
                                        achou++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (achou >= 2)
            {
                // Marks the single objective complete as a side effect of the check.
                this.listObjetivos[0].completou = true;
                return true;
            }
            return false;
        }


        internal override eResMissao verificaMissao()
        {
            // The base result stands unless the condition holds, and the outcome is stored in
            // EstadoMissao as well as returned.
            eResMissao ret = base.verificaMissao();
            if (verificaCondicao())
            {
                ret = eResMissao.Completou;
            }
            return this.EstadoMissao = ret;
        }
    }
}
