/*
 * Final level-20 mission with a five-minute time limit: winning needs cash, population and a set
 * of city indicators all at once. Success unlocks the statue and wins the game, while failure
 * loses it.
 */
using System;
using System.Text;

namespace GameCore
{
    class Lv20_Q1 : Missao
    {
        internal Lv20_Q1()
        {
            Nome = "Touros nervosos";
            EnumMissao = eTodasMissoes.Lv20_Q1;
            Descricao = GameCore.Mundo.Textos.GetString(eStrings.DescLv20Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl20Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl20Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl20Q1N3)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl20Q1N4)));
            Tempo = 150;
            Recompensa.Add(ePremiosMissao.Libera_Estatua);
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        internal override void iniciar()
        {
            // Enables the world's time limit for this mission; finalizar turns it off again after
            // the base handling.
            Mundo.limiteDeTempo = true;
            Mundo.tempoLimite = new TimeSpan(0, 5, 0);
        }

        internal override void finalizar()
        {
            base.finalizar();
            Mundo.limiteDeTempo = false;
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();

            listObjetivos[0].completou = (Mundo.Caixa >= 3000);
            listObjetivos[1].completou = (Mundo.Popu >= 50000);
            // All seven thresholds must hold in the same check; for example, approval 90 with
            // employment 7 fails, because employment must exceed 7.
            listObjetivos[2].completou = (Mundo.aprovGeral >= 90) && (Mundo.Emprego > 7) && (Mundo.FaltaSaude <= 2) && (Mundo.Stress <= 2) &&
                (Mundo.Crimes <= 2) && (Mundo.DemEscolas <= 2) && (Mundo.CO2 <= 50);
            // Summary objective, true only when the first three are true in this same check.
            listObjetivos[3].completou = (listObjetivos[0].completou) && (listObjetivos[1].completou) && (listObjetivos[2].completou);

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
