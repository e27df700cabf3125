/*
 * Mission that requires the Bombeiros special and at most 2 crimes within a Tempo of 20. Its
 * penalty is Perde_Jogo.
 */
using System;
using System.Linq;
using System.Text;

namespace GameCore
{
    class Lv12_Q1 : Missao
    {

        internal Lv12_Q1()
        {
            Nome = "Furia da Natureza";
            EnumMissao = eTodasMissoes.Lv12_Q1;

            Descricao = Mundo.Textos.GetString(eStrings.DescLv12Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl12Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl12Q1N2)));

            Tempo = 20;
            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }
        private bool verificaCondicao()
        {

            zeraObjetivos();

            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(Bombeiros));
            // A crime count of 2 still satisfies the objective; 3 does not.
            listObjetivos[1].completou = Mundo.Crimes <= 2;
            return compObjetivos();

        }

        internal override eResMissao verificaMissao()
        {

            eResMissao auxEResMissao = base.verificaMissao();

            if (verificaCondicao())
                auxEResMissao = eResMissao.Completou;

            // The base result is replaced with Completou when the condition holds. It is stored in
            // EstadoMissao and returned.
            return EstadoMissao = auxEResMissao;

        }

    }
}
