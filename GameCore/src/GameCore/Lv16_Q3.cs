/*
 * Mission that counts its checks and completes when the count reaches 5. It is a last mission with
 * a time of 100, winning the game as reward and losing it as penalty. Each verificaMissao call
 * runs the condition once and returns Completou when it holds, otherwise the base result.
 */
using System.Text;

namespace GameCore
{
    class Lv16_Q3 : Missao
    {
        /// <summary>
        /// Counts verificaCondicao calls made while Mundo.pa holds more than one element; it is
        /// never reset.
        /// </summary>
        int pecasBloco;
        internal Lv16_Q3()
        {
            Nome = "O céu é o limite";
            EnumMissao = eTodasMissoes.Lv16_Q3;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv16Q3);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl16Q3N1)));
            Tempo = 100;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }
        bool verificaCondicao()
        {            
            zeraObjetivos();
            
            if (Mundo.pa.Length > 1)
            {
                // Increments at most once per check, so five such checks are needed.
                pecasBloco++;
            }
            // True only while the counter equals exactly 5.
            listObjetivos[0].completou = pecasBloco == 5;
            
           return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            if (verificaCondicao())
            {
                ret = eResMissao.Completou;
            }
            return EstadoMissao = ret;
        }
    }
}
