/*
 * Defines level missions that share one pattern. Each constructor sets the name, description,
 * time, reward and penalty, and adds objectives in the order that verificaCondicao indexes by
 * position. verificaCondicao calls zeraObjetivos, marks each objective from the current Mundo
 * state and returns compObjetivos. verificaMissao takes the base result, replaces it with
 * Completou when the conditions hold, and stores it in EstadoMissao. Missions with a coin goal
 * subtract that amount in finalizar before the base call. The mod struct only pairs two integer
 * offsets.
 */
using System;
using System.Text;

namespace GameCore
{
    struct mod { 
        internal int ModX;
        internal int ModY;

        internal mod(int x, int y)
        {
            ModY = y;
            ModX = x;
        }
    }

    /// <summary>
    /// Construir a estacao de tratamento de esgoto, juntar 3000 moedas e atingir 100% de purificacao
    /// </summary>
    class Lv11_Q1 : Missao
    {

        internal Lv11_Q1()
        {
            Nome = "Estação de Esgoto";
            EnumMissao = eTodasMissoes.Lv11_Q1;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv11Q1);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl11Q1N1))); //coloque a fabrica de esgoto
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl11Q1N2))); //coloque a caixa em 3000
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl11Q1N3)));//puri de 100%
            Tempo = 25;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }

        internal override void finalizar()
        {
            // The 3000 coins required by the second objective are taken from Mundo.Caixa when the
            // mission ends.
            Mundo.Caixa -= 3000;
            base.finalizar();
        }

        private bool verificaCondicao()
        {
            // Objectives are recomputed on every check. listaEspeciais is tested by Type, so an
            // entry counts only when its type matches exactly.
            zeraObjetivos();

            //coloque a fabrica de esgoto
            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(TratamentoEsgoto));

            //coloque a caixa em 3000
            listObjetivos[1].completou = Mundo.Caixa >= 3000;

            //puri de 100%
            if (Mundo.esgoto != null)
            {
                // When Mundo.esgoto is null, the third objective keeps the value zeraObjetivos
                // gave it.
                listObjetivos[2].completou = Mundo.esgoto.purificacao()>=100;
            }


            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            // The base result is kept unless all conditions hold. In that case it becomes
            // Completou, whatever the base reported.
            eResMissao retorno = base.verificaMissao();
            if (verificaCondicao())
            {
                retorno = eResMissao.Completou;
               
                
            }
            return EstadoMissao =  retorno;
        }
    }

    /// <summary>
    /// Construir o shopping center verde proximo uma universidade
    /// </summary>
    class Lv9_Q2 : Missao
    {

        internal Lv9_Q2()
        {
            Nome = "Eden";
            PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv9_Q2;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv9Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl9Q2N1))); //construir o shopping
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl9Q2N2))); //construir do lado de alguma escola
            Tempo = 10;
            Recompensa.Add(ePremiosMissao.Ganha_Jogo);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }

        private bool verificaCondicao()
        {
            zeraObjetivos();

            listObjetivos[0].completou = Mundo.listaEspeciais.Contains(typeof(JardimBotanico));

            // Scans every cell. Any Escola with a JardimBotanico or JardimBotanico_Aux in its 3x3
            // neighbourhood, diagonals included, sets the second objective. posValida keeps the
            // checks inside the map, so a school at (0,0) only looks at four cells.
            for (int X = 0; X < Mundo.LimiteX; X++)
            {
                for (int Y = 0; Y < Mundo.LimiteY; Y++)
                {
                    if (Mundo.GetConstr(X, Y) is Escola)
                    {

                        for (int X1 = -1; X1 <= 1; X1++)
                            for (int Y1 = -1; Y1 <= 1; Y1++)
                                if (Mundo.posValida(X+X1 ,Y+Y1))
                                    if(Mundo.GetConstr(X+X1 ,Y+Y1) is JardimBotanico || Mundo.GetConstr(X+X1 ,Y+Y1) is JardimBotanico_Aux )
                                        listObjetivos[1].completou = true;
                    }
                }
            }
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

    /// <summary>
    /// Toda praca deve ter uma policia ao lado, construir a guarda florestal e reflorestar
    /// </summary>
    class Lv9_Q1 : Missao
    {

        internal Lv9_Q1()
        {
            Nome = "Eden";
            PreRequisitos.Clear();
            EnumMissao = eTodasMissoes.Lv9_Q1;
            Descricao = Mundo.Textos.GetString(eStrings.DescLv9Q1);
            // Added first, so index 0 is the square-and-police check even though its string is N3.
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl9Q1N3))); //praca proxima a policia
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl9Q1N1))); //guarda florestal
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl9Q1N2))); //reflorestar
            Tempo = 60;
            Recompensa.Add(ePremiosMissao.Libera_JardimBotanico);
            Castigo.Add(ePremiosMissao.Perde_Jogo);

        }

        private bool verificaCondicao()
        {
            zeraObjetivos();

            listObjetivos[1].completou = Mundo.listaEspeciais.Contains(typeof(GuardaFlorestal));
            listObjetivos[2].completou = Mundo.listaEspeciais.Contains(typeof(Reflorestar));

            //toda praca precisa de uma policia ao lado
            listObjetivos[0].completou = true;
            // The objective starts true, so a map with no Praca passes. The first Praca without a
            // Policia in its 3x3 neighbourhood sets it false, and the loop conditions then stop
            // the scan.
            for (int X = 0; X < Mundo.LimiteX && listObjetivos[0].completou; X++)
            {
                for (int Y = 0; Y < Mundo.LimiteY && listObjetivos[0].completou; Y++)
                {
                    if (Mundo.GetConstr(X, Y) is Praca)
                    {
                        // Assumed false for this Praca until a neighbouring Policia is found.
                        listObjetivos[0].completou = false;
                        for (int X1 = -1; X1 <= 1; X1++)
                            for (int Y1 = -1; Y1 <= 1; Y1++)
                                if (Mundo.posValida(X + X1, Y + Y1) && Mundo.GetConstr(X + X1, Y + Y1) is Policia)
                                    listObjetivos[0].completou = true;
                    }
                }
            }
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

    class Lv2_Q2 : Missao
    {
        internal Lv2_Q2()
        {
            Nome = " A montanha de lixo";
            PreRequisitos.Clear();//esta missao independe da primeira
            Descricao = Mundo.Textos.GetString(eStrings.DescLvl2Q2);
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl2Q2N1)));//"Obter pelo menos 2000 moedas."
            listObjetivos.Add(new ObjetivoMissao(Mundo.Textos.GetString(eStrings.ObjLvl2Q2N2)));//"Construir um Corpo de Bombeiros."
            Tempo = 30;
            EnumMissao = eTodasMissoes.Lv2_Q2;
            Recompensa.Add(ePremiosMissao.Libera_Recicladora);
            Castigo.Add(ePremiosMissao.Perde_Jogo);
        }

        internal override void finalizar()
        {
            // The 2000 coins of the first objective are deducted when the mission ends.
            Mundo.Caixa -= 2000;
            base.finalizar();
        }

        /// <summary>
        /// Verifica se a missao foi completada que consiste em construir um Corpo de Bombeiros
        /// e obter o total de 2000 moedas.
        /// </summary>
        /// <returns>true se o requisito da missao for atendido</returns>
        private bool verificaCondicao()
        {
            zeraObjetivos();
            listObjetivos[0].completou = Mundo.Caixa >= 2000;
            // IndexOf(...) != -1 is the same membership test by Type that the other missions do
            // with Contains.
            listObjetivos[1].completou = Mundo.listaEspeciais.IndexOf(typeof(Bombeiros)) != -1;
            return compObjetivos();
        }

        internal override eResMissao verificaMissao()
        {
            eResMissao retorno = base.verificaMissao();
            if (verificaCondicao())
                retorno = eResMissao.Completou;
           
            return EstadoMissao =retorno;
        }
    }
}
