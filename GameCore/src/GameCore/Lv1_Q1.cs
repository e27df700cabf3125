/*
 * First tutorial mission: it completes once a residence stands on any marked position. Otherwise
 * each check rolls the scenario back and re-queues the guidance news.
 */
using System.Text;

namespace GameCore
{
    class Lv1_Q1 : Missao
    {
        internal Lv1_Q1()
        {
            Nome = "Primeiro Desafio";
            PreRequisitos.Clear();

            Descricao = GameCore.Mundo.Textos.GetString(eStrings.DescLvl1Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q1N1)));
            Tempo = 20;
            EnumMissao = eTodasMissoes.Lv1_Q1;
            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Nenhum);

            Noticia.AddNoticia(eCodNoticia.ConstruirX, 0);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();

            // Any single marked position holding a Residencia completes the only objective and
            // ends the check.
            foreach (mod p in Mundo.PosicoesMarcadores)
            {
                if (Mundo.GetConstr(p.ModX, p.ModY) is Residencia)
                {
                    listObjetivos[0].completou = true;
                    Noticia.RemoveNoticia(eCodNoticia.ConstruirX);
                    return true;
                }
            }

            // No marked cell has a residence, so the scenario is rolled back. Both hint items are
            // removed and then re-added with -1000, which keeps them from piling up.
            Mundo.CenarioAtual.voltarCenario();
            Noticia.RemoveNoticia(eCodNoticia.ConstruirX);
            Noticia.RemoveNoticia(eCodNoticia.ConstruirXErro);
            Noticia.AddNoticia(eCodNoticia.ConstruirX, -1000);
            Noticia.AddNoticia(eCodNoticia.ConstruirXErro, -1000);
            return false;
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao rMissao = base.verificaMissao();

            if (verificaCondicao())
            {
                rMissao = eResMissao.Completou;
                // Hides the marker X once the mission is done.
                Mundo.MostraX = false;
            }
            return EstadoMissao = rMissao;
        }
    }
}
