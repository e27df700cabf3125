using System;
using System.Text;

namespace GameCore
{
    class Lv19_Q1 : Missao
    {
        internal Lv19_Q1()
        {
            Nome = "Touros nervosos";
            EnumMissao = eTodasMissoes.Lv19_Q1;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv19Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl19Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl19Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl19Q1N3)));
            Tempo = 100;
            Recompensa.Add(ePremiosMissao.Libera_ArvoreVida);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        /// <summary>
        /// Sets a limit of 2 minutes 30 seconds; finalizar turns it off.
        /// </summary>
        internal override void iniciar()
        {
            Mundo.limiteDeTempo = true;
            Mundo.tempoLimite = new TimeSpan(0, 2, 30);
        }

        internal override void finalizar()
        {
            base.finalizar();
            Mundo.limiteDeTempo = false;
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            listObjetivos[0].completou =
            (20 - Mundo.CO2 / 50) >= 18 && //Pelo menos 90% dos prédios ecológicos.
            Mundo.Emprego >= 9 && //Pelo menos 90% dos prédios com emprego.
            Mundo.Inverte(Mundo.FaltaSaude) >= 9 && //Pelo menos 90% dos prédios com saúde total.
            Mundo.Inverte(Mundo.Stress) >= 9 && //Pelo menos 90% dos prédios com stress minímo.
            Mundo.Inverte(Mundo.Crimes) >= 9 && //Pelo menos 90% dos prédios com crime mínimo.
            Mundo.Inverte(Mundo.DemEscolas) >= 9 &&  //Pelo menos 90% dos prédios com Mínimo de escolas nas vizinhanças.
            Mundo.aprovGeral >= 95; //Aprovação geral de pelo menos 95 %
            
            // When there is no sewer, objective 1 keeps the value left by zeraObjetivos.
            if (Mundo.esgoto != null)
            {
                listObjetivos[1].completou = Mundo.esgoto.purificacao() >= 80;
            }
            // The third objective is met only when the first two are met.
            listObjetivos[2].completou = listObjetivos[0].completou && listObjetivos[1].completou;
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao retorno = base.verificaMissao();
            if (verificaCondicao())
            {
                retorno = eResMissao.Completou;
            }
            return EstadoMissao = retorno;
        }
    }
}
