/*
 * A 10-round quest with no prerequisites whose single objective is building a cooperative; success
 * wins the game.
 */
namespace GameCore
{
    class Lv2_Q3 : Missao
    {
        internal Lv2_Q3()
            : base()
        {
            Nome = " Montanha de lixo";
            EnumMissao = eTodasMissoes.Lv2_Q3;
            PreRequisitos.Clear();
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl2Q3);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl2Q3N1)));
            Tempo = 10;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        bool verificaCondicao()
        {
            zeraObjetivos();
            // Returns the objective's value directly instead of going through compObjetivos, so
            // this one objective alone decides completion.
            return listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(Cooperativa));
        }

        /// <summary>
        /// Evaluated again on each call, and the result is also stored in EstadoMissao.
        /// </summary>
        internal override eResMissao verificaMissao()
        {
            eResMissao res;
            res = base.verificaMissao();
            if (verificaCondicao()) {
                res = eResMissao.Completou;
            }
            return EstadoMissao = res;
        }
    }
}
