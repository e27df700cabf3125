/*
 * Level-8 mission that requires an ONG special, no level-1 commerce anywhere within the board
 * limits, and at least 5000 cash. Finishing it deducts 5000, and its reward is Libera_BioDiesel.
 */
using System;
using System.Text;

namespace GameCore
{
    class Lv8_Q1 : Missao
    {
        internal Lv8_Q1()
        {
            Nome = "Não sabe aonde jogar fora II";
            EnumMissao = eTodasMissoes.Lv8_Q1;
            Descricao = GameCore.Mundo.Textos.GetString(eStrings.DescLv8Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl8Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl8Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl8Q1N3)));
            Tempo = 50;
            Recompensa.Add(ePremiosMissao.Libera_BioDiesel);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        internal override void finalizar()
        {
            // Deducts the 5000 that the cash objective requires before the base handling runs.
            Mundo.Caixa -= 5000;
            base.finalizar();
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
             bool verifica = true;

            // verifica que não tenha comercio nivel 1
            for (int x = 0; x < Mundo.LimiteX && verifica != false ; x++)
            {
                for (int y = 0; y < Mundo.LimiteY ; y++)
                {
                    if ((Mundo.GetConstr(x,y) is Comercio) && (Mundo.GetConstr(x,y).Nivel == 1))
                    {
                        verifica = false;
                        break;
                    }
                }
            }

            // True when the ONG type is in the world's list of specials.
            listObjetivos[0].completou = (Mundo.listaEspeciais.IndexOf(typeof(ONG)) != -1);
            listObjetivos[1].completou = verifica;
            listObjetivos[2].completou = (Mundo.Caixa >= 5000);

            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao rMissao = base.verificaMissao();

            if (verificaCondicao())
                rMissao = eResMissao.Completou;

            return EstadoMissao = rMissao;
        }
    }
}
