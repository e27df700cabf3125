/*
 * Runs a three-step tutorial mission: the player builds a Hidro, then builds an Aterro on a marked
 * cell, then gets garbage into an Aterro. verificaMissao combines the base time-limit result with
 * verificaCondicao. That method scans the Mundo grid on each check, sets the three objective flags
 * by list index and uses the fase counter to decide which step the player is on. When the current
 * step's objective is still unmet, it re-posts the matching error news and calls
 * Mundo.CenarioAtual.voltarCenario. Only VerificaUtimaFase can make the check report completion.
 */
using System.Text;

namespace GameCore
{
    class Lv1_Q5 :Missao
    {
        /// <summary>
        /// Current step, from 1 to 3. It advances only at the end of verificaCondicao, after that
        /// call's failure checks, so each step is judged against the fase left by the previous
        /// check.
        /// </summary>
        private int fase = 1;
        /// <summary>
        /// Construtor
        /// </summary>
        internal Lv1_Q5()
        {
            Nome = "Primeiro Desafio";
            PreRequisitos.Clear();
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl1Q5);
            
            // Order matters: verificaCondicao and VerificaUtimaFase address these objectives as
            // listObjetivos[0], [1] and [2].
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q5N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q5N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl1Q5N3)));

            // Twenty rounds from iniciar, after which the base verificaMissao reports Fracassou
            // unless this class's condition is met in the same call.
            Tempo = 20;
            EnumMissao = eTodasMissoes.Lv1_Q5;
            // If the mission does not fail, Missao.finalizar applies Ganha_Jogo. On failure it
            // applies only Nenhum, which changes nothing.
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Nenhum);

            // Posted at 0 when the mission is built. verificaCondicao re-posts it at -1000
            // whenever a step fails, and VerificaUtimaFase removes it on completion.
            Noticia.AddNoticia(eCodNoticia.ComoInformacoes, 0);
        }
        /// <summary>
        /// Returns true at the first Aterro on the grid holding more than zero Lixos, marking the
        /// third objective and removing the ComoInformacoes news as a side effect. Returns false
        /// when no Aterro holds garbage.
        /// </summary>
        private bool VerificaUtimaFase()
        {
            for (int x = 0; x < Mundo.LimiteX; x++)
            {
                for (int y = 0; y < Mundo.LimiteY; y++)
                {
                    if (Mundo.GetConstr(x, y) is Aterro)
                    {
                        Aterro aux = (Aterro)Mundo.GetConstr(x, y);
                        if (aux.Lixos > 0)
                        {
                            listObjetivos[2].completou = true;
                            Noticia.RemoveNoticia(eCodNoticia.ComoInformacoes);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        private bool verificaCondicao()
        {
            // For each marker the whole grid is scanned. Any Hidro anywhere completes the first
            // objective, and only then is the marker's own cell examined, so without a Hidro
            // nothing further is checked. With no markers, the flags keep whatever earlier calls
            // set.
            foreach (mod marcador in Mundo.PosicoesMarcadores)
            {
                for (int x = 0; x < Mundo.LimiteX; x++)
                {
                    for (int y = 0; y < Mundo.LimiteY; y++)
                    {
                        if (Mundo.GetConstr(x, y) is Hidro)
                        {
                            this.listObjetivos[0].completou = true;
                            // An Aterro on the marker completes the second objective and hides the
                            // marker. Any other construction there triggers voltarCenario, and an
                            // empty cell changes nothing.
                            if (Mundo.GetConstr(marcador.ModX, marcador.ModY) is Aterro)
                            {
                                Mundo.MostraX = false;
                                this.listObjetivos[1].completou = true;
                                if (VerificaUtimaFase())
                                {
                                    return true;
                                }
                            }
                            else if (Mundo.GetConstr(marcador.ModX, marcador.ModY) != null)
                            {
                                Mundo.CenarioAtual.voltarCenario();
                            }
                        }
                    }
                }
            }
            // Example: on fase 1 with no Hidro built, the ComoInformacoes and ConstruirHidroErro
            // news are posted again at -1000 and the scene goes back through voltarCenario. The
            // two branches below do the same for the Aterro and garbage steps.
            if (fase == 1 && this.listObjetivos[0].completou == false)
            {
                Noticia.RemoveNoticia(eCodNoticia.ComoInformacoes);
                Noticia.RemoveNoticia(eCodNoticia.ConstruirHidroErro);
                Noticia.AddNoticia(eCodNoticia.ComoInformacoes, -1000);
                Noticia.AddNoticia(eCodNoticia.ConstruirHidroErro, -1000);
                Mundo.CenarioAtual.voltarCenario();
            }
            if (fase == 2 && this.listObjetivos[1].completou == false)
            {
                Noticia.RemoveNoticia(eCodNoticia.ComoInformacoes);
                Noticia.RemoveNoticia(eCodNoticia.ConstruirAterroErro);
                Noticia.AddNoticia(eCodNoticia.ComoInformacoes, -1000);
                Noticia.AddNoticia(eCodNoticia.ConstruirAterroErro, -1000);
                Mundo.CenarioAtual.voltarCenario();
            }
            if (fase == 3 && this.listObjetivos[2].completou == false)
            {
                Noticia.RemoveNoticia(eCodNoticia.ComoInformacoes);
                Noticia.RemoveNoticia(eCodNoticia.JogarLixoErro);
                Noticia.AddNoticia(eCodNoticia.ComoInformacoes, -1000);
                Noticia.AddNoticia(eCodNoticia.JogarLixoErro, -1000);
                Mundo.CenarioAtual.voltarCenario();
            }
            // Both advances can happen in one call. With the first two objectives already
            // complete, fase goes from 1 to 2 and then to 3 here.
            if (fase == 1 && this.listObjetivos[0].completou == true)
            {
                fase++;
            }
            if (fase == 2 && this.listObjetivos[1].completou == true)
            {
                fase++;
            }
            // Completion is reported only through the early return inside the grid scan.
            return false;
        }
        internal override eResMissao verificaMissao()
        {
            // Starts from the base time check. A true condition then overrides even Fracassou, so
            // meeting the goal on time-out still counts as completed; the result is stored in
            // EstadoMissao.
            eResMissao aux = base.verificaMissao();

            if (verificaCondicao())
            {
                aux = eResMissao.Completou;
            }

            return this.EstadoMissao = aux;
        }
    }
}
