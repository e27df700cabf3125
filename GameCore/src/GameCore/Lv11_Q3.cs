/*
 * Defines a mission won when a Nuclear building stands on the map, with Tempo set to 5;
 * verificaMissao takes the base result, upgrades it to Completou once the grid scan finds one, and
 * stores the outcome in EstadoMissao.
 */
namespace GameCore
{
    class Lv11_Q3 : Missao
    {
        internal Lv11_Q3()
        {
            Nome = "Usina Nuclear.";

            EnumMissao = eTodasMissoes.Lv11_Q3;

            Tempo = 5;

            Recompensa.Add(ePremiosMissao.Ganha_Jogo);

            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        /// <summary>
        /// Scans each cell's 3x3 neighbourhood, skipping coordinates posValida rejects; since
        /// offset (0,0) is included, a Nuclear anywhere on the grid marks objective 0, and nothing
        /// here clears that flag once set.
        /// </summary>
        private bool verificaCondicao()
        {
            for (int x = 0; x < Mundo.LimiteX; x++)
            {
                for (int y = 0; y < Mundo.LimiteY; y++)
                {
                    for (int k = -1; k <= 1; k++)
                    {
                        for (int w = -1; w <= 1; w++)
                        {
                            if (Mundo.posValida(x + k, y + w) && Mundo.GetConstr(x + k, y + w) is Nuclear)
                            {
                                listObjetivos[0].completou = true;
                            }
                        }
                    }
                }
            }
            return listObjetivos[0].completou;
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao aux = base.verificaMissao();

            if (verificaCondicao())
            {
                aux = eResMissao.Completou;
            }

            return EstadoMissao = aux;
        }
    }
}
