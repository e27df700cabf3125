/*
 * Mission with one objective, met once the ONG type is in Mundo.listaEspeciais. Success adds
 * Ganha_Jogo and failure adds Perde_Jogo. verificaMissao sets Completou whenever the ONG is
 * present, replacing the base result, and stores the outcome in EstadoMissao.
 */
using System;
using System.Text;

namespace GameCore
{
    class Lv7_Q2 : Missao
    {
        internal Lv7_Q2()
        {
            Nome = "Cidade nas alturas.";
            EnumMissao = eTodasMissoes.Lv7_Q2;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv7Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl7Q2N1)));
            Tempo = 5;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        private bool verificaCondicao()
        {
            zeraObjetivos();
            // IndexOf returns -1 when the type is absent, so the objective is true exactly when an
            // ONG exists.
            listObjetivos[0].completou = !(Mundo.listaEspeciais.IndexOf(typeof(ONG)) == -1);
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
