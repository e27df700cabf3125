/*
 * The first challenge mission, with a Tempo of 20 and no reward or penalty. It asks for a
 * residence on a marked spot with a commercial building next to it.
 */
using System.Text;

namespace GameCore
{
    internal class Lv1_Q2 : Missao
    {
        internal Lv1_Q2()
        {
            Nome = "Primeiro Desafio";
            PreRequisitos.Clear();


            Descricao = Mundo.Textos.GetString(eStrings.DescLvl1Q2);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q2N1)));

            Tempo = 20;

            EnumMissao = eTodasMissoes.Lv1_Q2;

            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Nenhum);
            Noticia.AddNoticia(eCodNoticia.MudarPecaCaindo);
        }


        /// <summary>
        /// Clears the objectives, then checks each marker that holds a Residencia for a Comercio in
        /// the 3 by 3 block around it, skipping positions outside the map. On success it marks the
        /// objective done and drops the hint notice. Otherwise it calls voltarCenario, removes both
        /// hint notices and adds them again with -1000.
        /// </summary>
        private bool verificaCondicao()
        {
            zeraObjetivos();

            


            foreach (mod PosLoc in Mundo.PosicoesMarcadores)
            {
                if (Mundo.GetConstr(PosLoc.ModX, PosLoc.ModY) as Residencia != null)
                {
                    for (int i = -1; i <= 1; i++)
                    {
                        for (int j = -1; j <= 1; j++)
                        {
                            if (Mundo.posValida(PosLoc.ModX + i, PosLoc.ModY + j))
                            {
                                if (Mundo.GetConstr(PosLoc.ModX + i, PosLoc.ModY + j) as Comercio != null)
                                {
                                    listObjetivos[0].completou = true;
                                    Noticia.RemoveNoticia(eCodNoticia.MudarPecaCaindo);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            Mundo.CenarioAtual.voltarCenario();
            Noticia.RemoveNoticia(eCodNoticia.MudarPecaCaindo);
            Noticia.RemoveNoticia(eCodNoticia.ConstruirPertoErrado);


            Noticia.AddNoticia(eCodNoticia.MudarPecaCaindo, -1000);
            Noticia.AddNoticia(eCodNoticia.ConstruirPertoErrado, -1000);

            return false;
        }

        /// <summary>
        /// The base result stands unless the condition holds, in which case Completou replaces it;
        /// either way the result is stored in EstadoMissao and returned.
        /// </summary>
        internal override eResMissao verificaMissao()
        {
            eResMissao er = base.verificaMissao();

            if (verificaCondicao())
            {
                er = eResMissao.Completou;
            }
            return EstadoMissao = er;
        }
    }
}
