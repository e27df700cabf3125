/*
 * Level-10 mission with a time limit of 30. It completes once the special buildings include an
 * ONG, a GuardaFlorestal and a JardimBotanico, and at least one Comercio is at level 3 or higher.
 * Winning grants Libera_Safari; losing applies Perde_Jogo.
 */
namespace GameCore
{
    class Lv10_Q1 : Missao
    {
        internal Lv10_Q1()
        {
            Nome = "Born for the wild life";
            PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv10_Q1;
            
            Descricao = Mundo.Textos.GetString(eStrings.DescLv10Q1);

            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl10Q1N1)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl10Q1N2)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl10Q1N3)));
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl10Q1N4)));

            Tempo = 30;
            Recompensa.Add(ePremiosMissao.Libera_Safari);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }
        private bool verificaCondicao()
        {
            // Every objective is assigned below on each check, so one met earlier turns incomplete
            // again if its condition lapses.
            zeraObjetivos();

            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(ONG));
            listObjetivos[1].completou = Mundo.listaEspeciais.Contains(typeof(GuardaFlorestal));
            listObjetivos[2].completou = false;
            listObjetivos[3].completou = Mundo.listaEspeciais.Contains(typeof(JardimBotanico));

            // Scans the whole grid. The is test is false for empty tiles, and one Comercio at
            // Nivel 3 or more is enough; a level-2 shop leaves objective 2 false.
            for (int i = 0; i < Mundo.LimiteX; i++)
            {
                for (int j = 0; j < Mundo.LimiteY; j++)
                {
                    if (Mundo.GetConstr(i, j) is Comercio && 
                        Mundo.GetConstr(i, j).Nivel >= 3 )
                    {
                        listObjetivos[2].completou = true;
                    }
                }
            }
            return compObjetivos();
        }
        internal override eResMissao verificaMissao()
        {
            eResMissao ret = base.verificaMissao();
            // Conditions are checked only while base reports Continua, so a result base has
            // already decided is kept.
            if (ret == eResMissao.Continua)
            {
                if (verificaCondicao())
                    ret = eResMissao.Completou;
            }
            return EstadoMissao = ret;
        }
    }
}
