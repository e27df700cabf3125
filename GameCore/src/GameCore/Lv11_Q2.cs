/*
 * A quest with a 10-round limit, no reward and loss of the game as punishment.
 */
namespace GameCore
{
	class Lv11_Q2 : Missao
	{
		internal Lv11_Q2():base()
		{
            Nome = "Silo Nuclear.";
            EnumMissao = eTodasMissoes.Lv11_Q2;
            Tempo = 10; //em rounds
            Recompensa.Add(ePremiosMissao.Nenhum);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }
        bool verificaCondicao()
        {
			zeraObjetivos();
			listObjetivos[0].completou = true;
			return compObjetivos();
		}
        /// <summary>
        /// Starts from the base result and replaces it with Completou whenever verificaCondicao
        /// holds; objective 0 is forced complete there.
        /// </summary>
        internal override eResMissao verificaMissao()
        {
            eResMissao res = base.verificaMissao();;
            if (verificaCondicao())
            {
                res = eResMissao.Completou;
            }
            return EstadoMissao = res;
        }
	}
}
