/*
 * Level-7 mission with a time limit of 20. It needs at least three residences touching forest and
 * a GuardaFlorestal. It rewards Libera_ONG or applies Perde_Jogo.
 */
namespace GameCore
{
    class Lv7_Q1 : Missao
    {
        internal Lv7_Q1()
        {
            Nome = "Não sabe aonde jogar fora?";
            EnumMissao = eTodasMissoes.Lv7_Q1;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv7Q1);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl7Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl7Q1N2)));
            Tempo = 20;
            Recompensa.Add(ePremiosMissao.Libera_ONG);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }


        private bool verificaCondicao()
        {
            zeraObjetivos();
            int cont = 0;
            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    // A residence counts when any tile in the 3x3 block around it, its own
                    // included, is forest. posValida skips tiles off the map edge, so a residence
                    // at (0,0) checks only four tiles.
                    if (Mundo.GetConstr(i, j) is Residencia)
                    {
                        for (int x = -1; x <= 1; x++)
                        {
                            for (int y = -1; y <= 1; y++)
                            {
                                if (Mundo.posValida(i + x, j + y) && 
                                    Mundo.GetTerra(i + x, j + y).Tipo == GameCore.eTipoTerreno.Floresta)
                                {
                                    cont++;
                                    // Pushing both offsets past 1 ends both neighbour loops, so a
                                    // residence next to several forest tiles still counts once.
                                    x = 2;
                                    y = 2;
                                }
                            }
                        }
                    }
                }
            }
            listObjetivos[0].completou = cont >= 3;

            // IndexOf != -1 is the same presence test the other missions make with Contains.
            listObjetivos[1].completou = Mundo.listaEspeciais.IndexOf(typeof(GuardaFlorestal)) != -1;

            return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            // A met condition replaces whatever base returned.
            if (verificaCondicao())
                ret = eResMissao.Completou;
            return EstadoMissao = ret;
        }
    }
}
