/*
 * Tutorial mission that requires every marked tile to hold a construction. Any empty marked tile
 * causes a call to voltarCenario and re-adds the CriaBlock guidance and error news at -1000. Tempo
 * is 200.
 */
using System.Text;

namespace GameCore
{
    class Lv1_Q4_5 : Missao
    {
        internal Lv1_Q4_5()
        {
            Nome = "Primeiro Desafio";
            PreRequisitos.Clear();
            Descricao = Mundo.Textos.GetString(eStrings.DescLv1Q4_5);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q4_5N1)));
            Tempo = 200;
            EnumMissao = eTodasMissoes.Lv1_Q4_5;
            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Nenhum);
            Noticia.AddNoticia(eCodNoticia.CriaBlock, 0);




        }
        private bool verificaCondicao()
        {
            zeraObjetivos();

            // The first empty marked tile causes failure. With no markers the loop finds none, and
            // the check succeeds.
            foreach (mod m in Mundo.PosicoesMarcadores)
                if (Mundo.GetConstr(m.ModX, m.ModY) == null)
                {
                    Mundo.CenarioAtual.voltarCenario();

                    Noticia.RemoveNoticia(eCodNoticia.CriaBlock);
                    Noticia.RemoveNoticia(eCodNoticia.CriaBlockErro);
                    Noticia.AddNoticia(eCodNoticia.CriaBlock, -1000);
                    Noticia.AddNoticia(eCodNoticia.CriaBlockErro, -1000);


                    return false;
                }

           
            // Only the guidance news is removed on success. The error news is left as it is.
            Noticia.RemoveNoticia(eCodNoticia.CriaBlock);
            return true;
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
