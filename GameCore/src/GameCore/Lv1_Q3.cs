/*
 * Tutorial mission that checks whether a marked tile holds a Residencia at Nivel 2 or above. On
 * success it removes the guidance news. On failure it calls voltarCenario and re-adds the guidance
 * and error news at -1000.
 */
using System.Text;

namespace GameCore
{
    class Lv1_Q3 : Missao
    {

        internal Lv1_Q3()
        {

            Nome = "Primeiro Desafio";
            PreRequisitos.Clear();
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl1Q3);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q3N1)));
            Tempo = 20;
            EnumMissao = eTodasMissoes.Lv1_Q3;
            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Nenhum);
            Noticia.AddNoticia(eCodNoticia.AumentarNivel, 0);



        }
        private bool verificaCondicao()
        {
            zeraObjetivos();

            // The first marked tile with a qualifying Residencia ends the check. With no markers
            // the loop skips straight to the failure path.
            foreach (mod m in Mundo.PosicoesMarcadores)
                if (Mundo.GetConstr(m.ModX, m.ModY) is Residencia && Mundo.GetConstr(m.ModX, m.ModY).Nivel >= 2)
                {
                    listObjetivos[0].completou = true;
                    Noticia.RemoveNoticia(eCodNoticia.AumentarNivel);
                    return true;
                }

            // Reached on every check where no marked tile qualifies. Both news items are removed
            // before being added again so neither appears twice.
            Mundo.CenarioAtual.voltarCenario();
            Noticia.RemoveNoticia(eCodNoticia.AumentarNivel);
            Noticia.RemoveNoticia(eCodNoticia.AumentarNivelErro);
            Noticia.AddNoticia(eCodNoticia.AumentarNivel, -1000);
            Noticia.AddNoticia(eCodNoticia.AumentarNivelErro, -1000);



            return false;
        }


        internal override eResMissao verificaMissao()
        {
            eResMissao auxEResMissao = base.verificaMissao();

            if (verificaCondicao())
                auxEResMissao = eResMissao.Completou;

            return EstadoMissao = auxEResMissao;


        }



    }
}
