/*
 * Keeps a whole city-building, falling-block game in static fields: an 11x11 grid of buildings and
 * terrain, the falling piece with its part offsets, height and next piece, and the city
 * statistics, disasters, news, missions and rankings. Input methods move or rotate the current
 * piece within LimiteX/LimiteY. passaTick raises its height each tick, and once it reaches
 * ALTURA_FINAL, onFimRodada lands it: it resolves each part against the grid, recomputes every
 * statistic through calcTodos, adds to the score, records a statistics row, checks for a win or
 * loss in AnalizarJogo and promotes the next piece. carregaFase must run first, since limpar
 * resets all of this shared state before the scenario starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using System.Security.Cryptography;

namespace GameCore
{
    /// <summary>
    /// Static holder for the game state: every method reads and writes the same fields, so the
    /// order of calls decides results.
    /// </summary>
    static class Mundo
    {
        #region Constantes
        /// <summary>
        /// AdicionaListMotivosGameOver keeps a reason only when its weight is above this value, so
        /// reasons weighted -3 or lower are dropped.
        /// </summary>
        internal const double LIMITE_GAME_OVER = -3;
        /// <summary>
        /// Size of the grid arrays; the statistic loops scan the full TAM_X x TAM_Y, while movement
        /// and posValida use LimiteX/LimiteY.
        /// </summary>
        internal const int TAM_X = 11;
        internal const int TAM_Y = 11;
        /// <summary>
        /// A piece starts at ALTURA_INICIAL (-50) and lands at 102 or more, a 152-unit fall: 1520
        /// ticks at VelCaida 0.1, or 26 ticks when accelerated by 6 (152/6 = 25.3, rounded up).
        /// </summary>
        internal const int ALTURA_FINAL = 102;
        internal const int ALTURA_INICIAL = -50;
        internal const int QTD_LEVELS = 20;

        #endregion

        #region Variáveis

        internal static TimeSpan tempoCenario;
        internal static TimeSpan tempoLimite;
        internal static bool limiteDeTempo;

        internal static bool MostraX = false;
        /// <summary>
        /// Replaced with a fresh empty list by limpar on every new stage.
        /// </summary>
        internal static List<mod> PosicoesMarcadores = new List<mod>();


        /// <summary>
        /// Set by passaTick just before onFimRodada replaces pa, so the landed piece can still be
        /// read afterwards.
        /// </summary>
        internal static Peca[] ultContr; //Ultima peça colocada 
        /// <summary>
        /// AddRotDesGameOver divides Rotacoes by RotacoesPossiveis; onFimRodada adds one possible
        /// rotation for each landed piece that is neither Lixo nor Especiais.
        /// </summary>
        internal static int Rotacoes; //Número de rotacoes bem-sucedidas
        internal static int RotacoesPossiveis; //Número de rotações possíveis

        /// <summary>
        /// Pairs a game-over text with a weight; ListMotivosGameOver is sorted by Valor in
        /// ascending order.
        /// </summary>
        internal struct RegistroMotivo
        {
            internal string Motivo;
            internal double Valor;
        }
        internal static List<RegistroMotivo> ListMotivosGameOver=new List<RegistroMotivo>();
        /// <summary>
        /// Set to true by MudarPeca and MudarPecaCont and cleared by limpar, so it tells whether
        /// the player rotated since the stage started.
        /// </summary>
        internal static bool ChamouMudar;
        internal static Customizacao Customizar = new Customizacao();

        #region Dimensões
        /// <summary>
        /// Playable bounds used by movement, rotation correction and posValida; they can be smaller
        /// than the arrays, and ResetaLimites restores them to TAM_X/TAM_Y.
        /// </summary>
        internal static int LimiteX = 11;
        internal static int LimiteY = 11;
        #endregion

        /// <summary>
        /// With CentroBurocracia built, onFimRodada raises this by one per round up to 7; a value
        /// of -1 first doubles VelCaida and is brought back to 0.
        /// </summary>
        internal static int PoderDiminuirVelocidade;//Poder da subprefeitura
        /// <summary>
        /// Grows by one per round, capped at 15, while CentroUrbanismo is in listaEspeciais.
        /// </summary>
        internal static int energiaBack;
        /// <summary>
        /// AnalizarJogo declares VenceuQuick once rodada exceeds this value, except in Level1.
        /// </summary>
        internal static int MaxRodadas = 150;
        /// <summary>
        /// Indexed [x, y]; setConstr stores the same instance in every cell a multi-cell building
        /// covers, so per-cell sums count it once per cell.
        /// </summary>
        internal static Construcao[,] constr = new Construcao[TAM_X, TAM_Y]; //cadeia das construções
        internal static Terreno[,] terra = new Terreno[TAM_X, TAM_Y]; //cadeia dos terrenos
        internal static int rodada; //número da rodada atual
        internal static int score; //número de pontos
        static float _multiplicador;

        /// <summary>
        /// Final factor in the per-round score in onFimRodada.
        /// </summary>
        internal static float Multiplicador
        {
            get { return _multiplicador; }
            set { _multiplicador = value; }
        }

        #region Peça atual
        /// <summary>
        /// Next piece; it can be null when the scenario's GeraPeca reports failure, and
        /// EspecialComprada reads proxPeca[0] without a null check.
        /// </summary>
        internal static Peca[] proxPeca;
        /// <summary>
        /// Type list filled together with proxPeca by mudarPecaAtual or GeraPeca, and handed to
        /// pa_alterar when the next piece becomes current.
        /// </summary>
        internal static List<Type> prox_alterar;
        /// <summary>
        /// Current falling piece; each part stores ModX/ModY offsets from the anchor (pa_X, pa_Y),
        /// so a part sits at pa_X + ModX, pa_Y + ModY.
        /// </summary>
        internal static Peca[] pa;
        private static double pa_Altura;
        /// <summary>
        /// Anchor cell of the current piece; the bounds checks apply to anchor plus offset, never
        /// to the anchor alone.
        /// </summary>
        private static int pa_X;
        private static int pa_Y;
        /// <summary>
        /// Set by movDesce and cleared when a new piece spawns; while it is set, all four move
        /// methods refuse to move.
        /// </summary>
        private static bool pa_acelerado;
        internal static List<Type> pa_alterar = new List<Type>();
        /// <summary>
        /// Remembers the last non-null single part so that MudarPeca and MudarPecaCont can still
        /// dispatch on its class when pa[0] is null.
        /// </summary>
        private static Peca aux;
        /// <summary>
        /// Offsets as generated, before any rotation; PosXOrig/PosYOrig use these, while
        /// PosXReal/PosYReal use the rotated offsets held by each Peca.
        /// </summary>
        internal static mod[] prox_modsPeca;
        internal static mod[] modsPeca;
        /// <summary>
        /// When true, gerarPecaGrande always picks shape 4.
        /// </summary>
        internal static bool forcaForma;
        internal static int ultFatur;
        /// <summary>
        /// Height added per tick; it also scales the score by VelCaida * 10, so 0.1 gives a factor
        /// of 1 and 0.2 doubles it.
        /// </summary>
        internal static double VelCaida = 0.1;
        private static double VelCaidaAcelerado = 6;
        #endregion

        #region Especiais construídas
        /// <summary>
        /// Built special buildings; while non-null, onFimRodada and the calc methods apply their
        /// effects every round.
        /// </summary>
        internal static TratamentoEsgoto esgoto;
        internal static Reflorestar reflorestamento;
        internal static GreenRoaf greenRoaf;
        internal static FabricaFiltro FabricaFiltros;
        internal static CentroBurocratico CentroBurocracia;
        #endregion

        #region Estatisticas
        /// <summary>
        /// gerado no início de uma rodada. Correponde ao último avaliado
        /// </summary>
        internal static int CO2,
                            AguaSuja;
        /// <summary>
        /// limpar starts it at 100; calcCaixa adds each round's revenue, and AnalizarJogo ends the
        /// game below -50.
        /// </summary>
        internal static double Caixa;
        /// <summary>
        /// Apart from lixo, which accumulates round after round, these are recomputed from the grid
        /// by calcTodos each round.
        /// </summary>
        internal static int lixo, //quantidade total de lixo na cidade
                       Crimes, //quantidade de prédios mal iluminados
                       Popu, //população atual da cidade
                       Emprego, //relação C/B na cidade (33%)
                       Stress, //nivel de stress
                       energia, //nivel de energia da cidade
                       aprovPovo, //aprovação do povo
                       FaltaSaude, //relação constr. saude sauda./constr. saude pot.
                       DemEscolas, //relação constr. resid. alfab./constr. escola pot.
                       demAgua;
        /// <summary>
        /// Receives one TipoRegistroEstatisticas row per landed piece; AnalizarJogo reads the last
        /// row's Environment for the final score.
        /// </summary>
        internal static Estatisticas EstatisticaQuickPlay = new Estatisticas();

        /// <summary>
        /// Returns aprovPovo unchanged.
        /// </summary>
        internal static int aprovGeral
        {
            get { return aprovPovo; }
        }

        /// <summary>
        /// calcAprovPovo scales approval by 10% per negative level and by 3% per positive level.
        /// </summary>
        internal static int NivelPopularidade;
        /// <summary>
        /// Each level cuts building CO2, dirty water and garbage by 10% (factor 1 - level * 0.1)
        /// and adds 5 to the round score.
        /// </summary>
        internal static int nivelConsAmbiental;//Nível de consciência ambiental
        /// <summary>
        /// Each level of either adds 5 to the round score in onFimRodada.
        /// </summary>
        internal static int eficComer, eficIndus;//Nível de eficiencia na reciclagem
        internal static int nivelCO2;//Nível de emissão de congestionamento

        #endregion

        /// <summary>
        /// onFimRodada moves novosDesastres into desastres at the start of each landing and clears
        /// the new list, so OcorreuDesastre only sees disasters raised since then.
        /// </summary>
        internal static List<Desastre> desastres = new List<Desastre>();
        internal static List<Desastre> novosDesastres = new List<Desastre>();

        internal static bool emiteNoticia = true;

        /// <summary>
        /// LerNoticia hands these out one at a time and removes expired entries while scanning.
        /// </summary>
        internal static List<Noticia> Noticias = new List<Noticia>();

        /// <summary>
        /// AnalizarJogo moves a finished mission into missoesFinalizadas and asks the scenario for
        /// a new one when none is active.
        /// </summary>
        private static Missao missaoAtual;
        internal static List<eTodasMissoes> missoesFinalizadas = new List<eTodasMissoes>();

        internal static bool EmiteNoticia
        {
            set { emiteNoticia = value; }
        }

        /// <summary>
        /// AnalizarJogo and AddRotDesGameOver read the game-over texts from this provider, so it
        /// must be set before a piece can land.
        /// </summary>
        private static StringProvider _textos;

        internal static StringProvider Textos
        {
            get { return _textos; }
            set { _textos = value; }
        }

        #endregion

        #region Métodos auxiliares

        ///<summary>
	/// se posição for válida, retorna 4. Caso contrário, informa qual o problema
	/// </summary>
        internal static int testaPos(int x, int y)
        {

            // Checks every part and returns the first failure in part order; for each part, X
            // below zero is tested first. Example: a part with ModX -1 at x = 0 gives -1 and
            // returns X_MENOR_ZERO (0).
            for (int i = 0; i < pa.Length; i++)
            {
                if (pa[i].ModX + x < 0)
                    return (int)Mundo.eErrosPosTab.X_MENOR_ZERO;
                else if (pa[i].ModX + x > Mundo.LimiteX - 1)
                    return (int)Mundo.eErrosPosTab.X_MAIOR_LIMITE;
                else if (pa[i].ModY + y < 0)
                    return (int)Mundo.eErrosPosTab.Y_MENOR_ZERO;
                else if (pa[i].ModY + y > Mundo.LimiteY - 1)
                    return (int)Mundo.eErrosPosTab.Y_MAIOR_LIMITE;
            }
            // SEM_ERRO is the fifth enum member, so a valid position returns 4.
            return (int)Mundo.eErrosPosTab.SEM_ERRO;
        }

        /// <summary>
        /// testaPos returns these as ints, so the member order fixes the numbers 0 to 4 that
        /// callers compare against.
        /// </summary>
        internal enum eErrosPosTab
        {
            X_MENOR_ZERO, X_MAIOR_LIMITE,
            Y_MENOR_ZERO, Y_MAIOR_LIMITE,
            SEM_ERRO
        }

        ///<summary>
        /// move o modelo 2d da peça atual para determinada posição dentro da tela
        ///</summary>
        internal static void MovePosicao(int i, int j)
        {
            // An invalid target is ignored without any signal, and the anchor stays where it was.
            if (Mundo.testaPos(i, j) == (int)Mundo.eErrosPosTab.SEM_ERRO)
            {
                Mundo.pa_X = i; Mundo.pa_Y = j;
            }
        }

        ///<summary>
        /// move no eixo X e Y, a peça atual, desde que ela esteja dentro dos limites
        /// move para: 
        /// * cima
        ///</summary>
        internal static bool movCima()
        {
            // Moves the anchor one row toward lower Y only when every part stays in bounds;
            // returns false when the piece is accelerated or blocked.
            if (Mundo.Pa_Acelerado) return false;
            if (Mundo.testaPos(Mundo.pa_X, Mundo.pa_Y - 1) != (int)Mundo.eErrosPosTab.SEM_ERRO)
                return false;
            Mundo.pa_Y--;
            return true;
        }

        ///<summary>
        /// move para: 
        /// * baixo
        ///</summary>
        internal static bool movBaixo()
        {
            if (Mundo.Pa_Acelerado) return false;
            if (Mundo.testaPos(Mundo.pa_X, Mundo.pa_Y + 1) != (int)Mundo.eErrosPosTab.SEM_ERRO)
                return false;
            Mundo.pa_Y++;
            return true;
        }

        ///<summary>
        /// move para: 
        /// * direita
        ///</summary>
        internal static bool movDir()
        {
            if (Mundo.Pa_Acelerado) return false;
            // Tests and applies x - 1, moving the anchor toward lower X; movEsq does the opposite.
            if (Mundo.testaPos(Mundo.pa_X - 1, Mundo.pa_Y) != (int)Mundo.eErrosPosTab.SEM_ERRO)
                return false;
            Mundo.pa_X--;
            return true;
        }

        ///<summary>
        /// move para: 
        /// * esquerda
        ///</summary>
        internal static bool movEsq()
        {
            if (Mundo.Pa_Acelerado) return false;
            if (Mundo.testaPos(Mundo.pa_X + 1, Mundo.pa_Y) != (int)Mundo.eErrosPosTab.SEM_ERRO)
                return false;
            Mundo.pa_X++;
            return true;
        }

        /// <summary>
        /// A special counts as bought when it is the current piece, the next piece, waiting in
        /// filaEspeciais, or already built (its type is in listaEspeciais).
        /// </summary>
        internal static bool EspecialComprada(eConstrEspeciais c)
        {
            if (Mundo.PecaAtual[0].GetType() == Especiais.TipoPecaEspecial(c))
                return true;
            if (Mundo.proxPeca[0].GetType() == Especiais.TipoPecaEspecial(c))
                return true;
            if (filaEspeciais.Contains(c))
                return true;
            if (Mundo.listaEspeciais.Contains(Especiais.TipoPecaEspecial(c)))
                return true;
            return false;
        }

        internal static bool comprarConstr(eConstrEspeciais c)
        {
            // Checked in this order: enough cash, unlocked, not already bought; any failure
            // returns false before money is taken.
            if (Mundo.Caixa < Especiais.precoPecaEspecial(c))
                return false;
            if (!Mundo.EspeciaisDestravadas.Contains(c))
                return false;
            if (EspecialComprada(c))
                return false;


            Mundo.EstatisticaQuickPlay.EspeciaisCompradas++;

            Mundo.Caixa -= Especiais.precoPecaEspecial(c);
            // Only one special can be the next piece, so when one is already there the new one
            // waits in the queue; onFimRodada takes one from the queue per round.
            if (Mundo.proxPeca[0] is Especiais)
            {
                Mundo.filaEspeciais.Enqueue(c);
            }
            else
            {
                // Otherwise the special replaces the generated next piece at once, which also
                // turns a multi-part next piece into a single part.
                Mundo.proxPeca = new Peca[1];
                Mundo.proxPeca[0] = Especiais.gerarPecaEspecial(c);
                Mundo.prox_alterar.Clear();
                Especiais.mudarPecaAtual(ref Mundo.proxPeca[0], ref Mundo.prox_alterar);
            }
            return true;
        }

        /// <summary>
        /// Only sets the flag; passaTick then adds VelCaidaAcelerado instead of VelCaida until the
        /// piece lands.
        /// </summary>
        internal static void movDesce()
        {
            Mundo.pa_acelerado = true;
        }

        ///<summary>
        /// move no eixo C, desde que não quebre nenhuma regra das construções 
        ///</summary>
        internal static bool passaTick()
        {
            // Returns false exactly on the tick the piece lands; that same call runs the whole
            // end-of-round step through onFimRodada.
            if (Mundo.pa_acelerado)
                Mundo.pa_Altura += Mundo.VelCaidaAcelerado;
            else
                Mundo.pa_Altura += Mundo.VelCaida;

            if (Mundo.pa_Altura >= Mundo.ALTURA_FINAL)
            {
                // Must happen before onFimRodada, which replaces pa with the next piece.
                Mundo.ultContr = Mundo.pa; //SALVA NA MEMORIA PRA PODER ANIMAR
                Mundo.onFimRodada();
                return false;
            }

            return true;
        }

        ///<summary>
        /// muda a posição das peças. Realiza um "sorteio" caso só haja uma peça
        /// caso alguma peça esteja fora dos limites do mundo, ela retorna por todo o comprimento de Z
        ///</summary>
        internal static void MudarPeca()
        {
            // A single part rotates by changing its building type through its class's
            // mudarPecaAtual; a multi-part piece instead turns its offsets by 90 degrees.
            if (Mundo.pa.Length == 1)
            {
                if (pa[0] != null)
                {
                    aux = pa[0];
                    if (Mundo.pa[0] is Energia)
                        Energia.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (Mundo.pa[0] is Civil)
                        Civil.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (Mundo.pa[0] is Prefeitura)
                        Prefeitura.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (Mundo.pa[0] is Especiais)
                        Especiais.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                }
                else
                {
                    // pa[0] is null here, so the class of the part remembered in aux picks the
                    // dispatcher.
                    if (aux is Energia)
                        Energia.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (aux is Civil)
                        Civil.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (aux is Prefeitura)
                        Prefeitura.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (aux is Especiais)
                        Especiais.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
                }
            }
            else
            {
                int aux;
                for (int i = 0; i < Mundo.pa.Length; i++)
                {
                    // Turns (x, y) into (y, -x); for example, the offset (1, 0) becomes (0, -1).
                    // After each part turns, the anchor moves one cell back for any bound that
                    // part now crosses.
                    aux = Mundo.pa[i].ModX;
                    Mundo.pa[i].ModX = Mundo.pa[i].ModY;
                    Mundo.pa[i].ModY = aux * -1;
                    if (Mundo.PosXReal(i) < 0)
                        Mundo.pa_X++;
                    if (Mundo.PosXReal(i) > Mundo.LimiteX - 1)
                        Mundo.pa_X--;
                    if (Mundo.PosYReal(i) < 0)
                        Mundo.pa_Y++;
                    if (Mundo.PosYReal(i) > Mundo.LimiteY - 1)
                        Mundo.pa_Y--;
                }
            }
            Mundo.ChamouMudar = true;
        }

        /// <summary>
        /// Same as MudarPeca but in the other direction: single parts use mudarPecaAtualCont and
        /// offsets turn the opposite way.
        /// </summary>
        internal static void MudarPecaCont()
        {

            if (Mundo.pa.Length == 1)
            {
                if (pa[0] != null)
                {
                    aux = pa[0];
                    if (Mundo.pa[0] is Energia)
                        Energia.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (Mundo.pa[0] is Civil)
                        Civil.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (Mundo.pa[0] is Prefeitura)
                        Prefeitura.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (Mundo.pa[0] is Especiais)
                        Especiais.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                }
                else
                {
                    if (aux is Energia)
                        Energia.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (aux is Civil)
                        Civil.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (aux is Prefeitura)
                        Prefeitura.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                    else if (aux is Especiais)
                        Especiais.mudarPecaAtualCont(ref Mundo.pa[0], ref Mundo.pa_alterar);
                }
            }
            else
            {
                int aux;
                for (int i = 0; i < Mundo.pa.Length; i++)
                {
                    // Turns (x, y) into (-y, x), so (1, 0) becomes (0, 1), the inverse of
                    // MudarPeca's turn.
                    aux = Mundo.pa[i].ModX;
                    Mundo.pa[i].ModX = Mundo.pa[i].ModY * -1;
                    Mundo.pa[i].ModY = aux;
                    if (Mundo.PosXReal(i) < 0)
                        Mundo.pa_X++;
                    if (Mundo.PosXReal(i) > Mundo.LimiteX - 1)
                        Mundo.pa_X--;
                    if (Mundo.PosYReal(i) < 0)
                        Mundo.pa_Y++;
                    if (Mundo.PosYReal(i) > Mundo.LimiteY - 1)
                        Mundo.pa_Y--;
                }
            }
            Mundo.ChamouMudar = true;
        }

        ///<summary>
        /// evento disparado pelo motor somente no fim de uma rodada
        /// valida construções para ver se a peça atual deve destruir alguma
        /// monta nova peça no final, trocando a atual com a prox
        ///</summary>
        private static void onFimRodada()
        {
            // Counted before the landing is resolved; garbage and special pieces are not counted
            // as rotatable.
            if (!(PecaAtual[0] is Lixo) && !(PecaAtual[0] is Especiais))
                RotacoesPossiveis++;

            // The combo counter restarts for each landing, before verificarCombo runs on the
            // parts.
            Construcao.nroCombos = 0;
            CenarioAtual.copiarCenario();
            // Disasters raised while this piece fell become active now.
            desastres.AddRange(novosDesastres);
            novosDesastres.Clear();
            TipoRegistroEstatisticas r;
            // destr marks the parts that end up not built; the second loop below reads it.
            bool[] destr = new bool[PecaAtual.Length];
            // Reset here; once anything called inside the loop sets it, every remaining part is
            // marked destroyed without being checked.
            destroirTodaPeca = false;
            for (int i = 0; i < PecaAtual.Length; i++)
            {
                if (destroirTodaPeca)
                {
                    destr[i] = true;
                    continue;
                }

                destr[i] = false;

                if (PecaAtual[i] != null)
                {
                    // Parts receive their absolute cells before any compatibility check reads
                    // PosX/PosY.
                    PecaAtual[i].PosX = PosXReal(i);
                    PecaAtual[i].PosY = PosYReal(i);
                    if (GetConstrAtual(i) != null)
                    {
                        bool descarta = false;
                        int posX = Mundo.PecaAtual[i].PosX, posY = Mundo.PecaAtual[i].PosY;
                        if (Mundo.constr[posX, posY] != null)
                        {
                            // Landing Aterro on an incompatible Aterro discards the falling part
                            // and leaves the existing one standing.
                            if (GetConstrAtual(i) is Aterro && Mundo.constr[posX, posY] is Aterro && !GetConstrAtual(i).compativelConstr(Mundo.constr[posX, posY]))
                            {
                                descarta = true;
                            }
                            else if (!GetConstrAtual(i).compativelConstr(Mundo.constr[posX, posY])&& !( Mundo.constr[posX, posY] is Lixo) && !(Mundo.constr[posX, posY] is Bane) && !(Mundo.constr[posX, posY] is Aterro))//se a peça caida for diferente da posição atual posiçao em questão, constroi
                            {
                                // An incompatible existing building is demolished and the part is
                                // built over it, unless that building is Lixo, Bane or Aterro. For
                                // multi-part pieces this also ends PerfectBlock.
                                Mundo.constr[posX, posY].destruir();
                                if(PecaAtual.Length>1)
                                    EstatisticaQuickPlay.PerfectBlock = false;
                            }
                        }
                        if (Mundo.terra[posX, posY] != null)
                        {
                            // DestroiTerreno replaces the terrain with grass and keeps the part;
                            // DestroiConstrucao rejects the part, and on a river it also lowers
                            // environmental awareness and popularity by one, with a news item when
                            // the part is garbage.
                            if (GetConstrAtual(i).compativelTerra(GetTerra(posX, posY)) == eCompTerra.DestroiTerreno)
                            {
                                Mundo.setTerra(posX, posY, Terreno.CriaGrama());
                            }
                            else if (GetConstrAtual(i).compativelTerra(GetTerra(posX, posY)) == eCompTerra.DestroiConstrucao)
                            {
                                if (GetTerra(posX, posY).Tipo == eTipoTerreno.Rio)
                                {
                                    Mundo.nivelConsAmbiental--;
                                    Mundo.NivelPopularidade--;
                                    if (GetConstrAtual(i) is Lixo)
                                        Noticia.AddNoticia(eCodNoticia.JogouLixo, 0);
                                }
                                destr[i] = true;
                            }
                        }
                        if (!destr[i])
                        {
                            if (descarta)
                            {
                                destr[i] = true;
                            }
                            else
                            {
                                // A part that got past the grid and terrain checks survives only
                                // if verificarCombo returns true; otherwise aoDestruir runs on it.
                                destr[i] = !GetConstrAtual(i).verificarCombo();
                            }

                            if (destr[i])//DestroiPeca
                            {
                                GetConstrAtual(i).aoDestruir();
                            }
                        }
                        else
                        {
                            // Parts already rejected by terrain, or by destroirTodaPeca, are
                            // demolished through destruir.
                            GetConstrAtual(i).destruir();
                        }
                    }
                }
            }
            // Runs after every part is resolved, so aoCair sees the final grid; any failed part of
            // a multi-part piece also ends PerfectBlock.
            for (int i = 0; i < PecaAtual.Length; i++)
            {
                if (PecaAtual.Length > 1 && destr[i])
                    EstatisticaQuickPlay.PerfectBlock = false;
                if (PecaAtual[i] != null && !destr[i])
                    PecaAtual[i].aoCair();
            }
            // Statistics are recomputed after the landing so that the score and the record below
            // reflect the new board.
            calcTodos();

            int j = 0;
            // Each inverted term is 10 minus a count. Example: with all statistics at 0, 5 + 10
            // (water) + 10 + 10 + round(1000/100) = 10 + 10 + 10 = 65.
            j = 5 + (100 - demAgua) / 10 + Inverte(DemEscolas) + Inverte(FaltaSaude) + (int)Math.Round((1000 - CO2) / 100.0) + Inverte(Crimes) + Inverte(Stress) + eficComer * 5 + eficIndus * 5 + nivelConsAmbiental * 5;


            // Scaled by VelCaida * 10, by 2 when Estatua is built, and by Multiplicador, then
            // truncated. Example: j = 65 at VelCaida 0.1 with Multiplicador 1 adds 65.
            score += (int)(j * (VelCaida * 10) * (listaEspeciais.Contains(typeof(Estatua)) ? 2 : 1) * Multiplicador);


            r.Popularity = aprovGeral / 10.0f;
            r.Jobs = Emprego + 5;
            r.Health = Inverte(FaltaSaude);
            r.Leisure = Inverte(Stress);
            r.Security = Inverte(Crimes);
            r.Education = Inverte(DemEscolas);
            // CO2 / 100 is integer division: CO2 250 gives 2, and Environment is 8.
            r.Environment = Inverte(CO2 / 100);
            r.Score = score;
            r.Money = Caixa;
            r.Population = Popu;
            EstatisticaQuickPlay.AddRegistro(r);
            // NRodadas records the round that just ended, before rodada is increased.
            EstatisticaQuickPlay.NRodadas = rodada;
            rodada++;


            CenarioAtual.OnFimRodada();

            // BlockMania never ends through AnalizarJogo. When the game ends, all news is marked
            // unread and the method returns before the next piece is promoted.
            if (!(CenarioAtual is BlockMania))
            {
                AnalizarJogo();
                if (Mundo.EstadoJogo != eEventoJogo.Continua)
                {
                    foreach (Noticia n in Noticias)
                        n.Lida = false;
                    return;
                }
            }
            Mundo.destroiuConstr = false;
            // The next piece and its type list and offsets become current; prox_* are rebuilt
            // below.
            Mundo.pa = proxPeca;
            Mundo.pa_alterar = prox_alterar;
            Mundo.modsPeca = prox_modsPeca;


            // A multi-part, non-special piece is regenerated against the current board; if no
            // anchor fits, a single Civil part replaces it.
            if (pa.Length > 1 && !(pa[0] is Especiais))
            {
                if (!gerarPecaGrande(ref Mundo.pa, ref Mundo.pa_alterar))
                {
                    Mundo.pa = new Peca[1];
                    Mundo.pa_alterar.Clear();
                    Civil.mudarPecaAtual(ref Mundo.pa[0], ref pa_alterar);
                    Mundo.modsPeca = new mod[1];
                }
                else
                {
                    // gerarPecaGrande has just refilled prox_modsPeca with the new shape's
                    // offsets.
                    Mundo.modsPeca = prox_modsPeca;
                    PosicaoValidaTetrica();
                }


            }



            // Clears the next-piece state so that a queued special or the scenario fills it below.
            Mundo.proxPeca = null;
            Mundo.prox_alterar = new List<Type>();
            Mundo.prox_modsPeca = new mod[5];

            // A queued special takes priority over the scenario's own generation.
            if (Mundo.filaEspeciais.Count > 0)
            {
                Mundo.proxPeca = new Peca[1];
                Mundo.proxPeca[0] = Especiais.gerarPecaEspecial(Mundo.filaEspeciais.Dequeue());
            }

            if (Mundo.pa[0] is Especiais)
            {
                // JardimBotanico expands into a five-part piece: itself plus the four parts in
                // listJardimAux, whose offsets are copied into modsPeca and then pushed back into
                // bounds.
                if (Mundo.pa[0] is JardimBotanico)
                {
                    JardimBotanico jard = (JardimBotanico)Mundo.pa[0];
                    Mundo.pa = new Peca[5];
                    Mundo.pa[0] = jard;
                    Mundo.pa[1] = jard.listJardimAux[0];
                    Mundo.pa[2] = jard.listJardimAux[1];
                    Mundo.pa[3] = jard.listJardimAux[2];
                    Mundo.pa[4] = jard.listJardimAux[3];
                    Mundo.modsPeca = new mod[5];

                    for (int i = 0; i < 5; i++)
                        Mundo.modsPeca[i] = new mod(Mundo.pa[i].ModX, Mundo.pa[i].ModY);

                    Mundo.PecaAtual = pa;
                    for (int i = 0; i < pa.Length; i++)
                    {
                        if (Mundo.PosXReal(i) < 0)
                            Mundo.Pa_X++;
                        if (Mundo.PosXReal(i) > Mundo.LimiteX - 1)
                            Mundo.Pa_X--;
                        if (Mundo.PosYReal(i) < 0)
                            Mundo.Pa_Y++;
                        if (Mundo.PosYReal(i) > Mundo.LimiteY - 1)
                            Mundo.Pa_Y--;
                    }
                    Mundo.pa_alterar = new List<Type>();
                    Mundo.pa_alterar.Add(typeof(JardimBotanico));
                    Mundo.pa_alterar.Add(typeof(JardimBotanico_1));
                    Mundo.pa_alterar.Add(typeof(JardimBotanico_2));
                    Mundo.pa_alterar.Add(typeof(JardimBotanico_3));
                    Mundo.pa_alterar.Add(typeof(JardimBotanico_4));
                }
                else
                    Especiais.mudarPecaAtual(ref Mundo.pa[0], ref Mundo.pa_alterar);
            }

            // Left null when GeraPeca reports failure; the null case is kept rather than retried.
            if (Mundo.proxPeca == null)
            {
                Mundo.proxPeca = new Peca[1];
                if (!Mundo.CenarioAtual.GeraPeca(ref proxPeca[0], ref prox_alterar))
                    Mundo.proxPeca = null;
            }

            // The new piece is pushed back into bounds and placed at the top, with acceleration
            // cleared.
            ValidaPosicaoBloco();
            Mundo.pa_Altura = ALTURA_INICIAL;
            Mundo.pa_acelerado = false;
            // Per-round effects of built special buildings run after the new piece is set up.
            if (Mundo.reflorestamento != null)
            {
                Mundo.reflorestamento.replantar();
            }
            if (FabricaFiltros != null)
            {
                FabricaFiltros.filtros();
            }
            if (greenRoaf != null)
            {
                greenRoaf.InstalarGreenroof();
            }
            if (Mundo.CentroBurocracia != null)
            {
                // A value of -1 doubles the fall speed once and goes back to 0, and the increment
                // below then brings it to 1.
                if (Mundo.PoderDiminuirVelocidade == -1)
                {
                    Mundo.PoderDiminuirVelocidade++;
                    Mundo.VelCaida *= 2;
                }

                Mundo.PoderDiminuirVelocidade++;
                if (Mundo.PoderDiminuirVelocidade > 7)
                    Mundo.PoderDiminuirVelocidade = 7;
            }
            if (Mundo.listaEspeciais.Contains(typeof(CentroUrbanismo)))
            {
                Mundo.energiaBack++;
                if (Mundo.energiaBack > 15)
                    Mundo.energiaBack = 15;
            }
        }

        /// <summary>
        /// Moves the anchor at most one cell per bound per part, so it handles offsets that stick
        /// out by one cell.
        /// </summary>
        internal static void ValidaPosicaoBloco()
        {
            for (int i = 0; i < pa.Length; i++)
            {
                if (Mundo.PosXReal(i) < 0)
                    Mundo.Pa_X++;
                if (Mundo.PosXReal(i) > Mundo.LimiteX - 1)
                    Mundo.Pa_X--;
                if (Mundo.PosYReal(i) < 0)
                    Mundo.Pa_Y++;
                if (Mundo.PosYReal(i) > Mundo.LimiteY - 1)
                    Mundo.Pa_Y--;
            }
        }
        /// <summary>
        /// Scans inner cells (1 to Limite-2, so ±1 offsets stay on the grid) row by row and returns
        /// the first anchor where every part fits, or (-1, -1). The !ok loop conditions stop both
        /// loops as soon as one anchor passes. Every part is cast to Construcao.
        /// </summary>
        private static Microsoft.Xna.Framework.Vector2 PosicaoValidaTetrica()
        {
            bool ok = false;
            Microsoft.Xna.Framework.Vector2 p = new Microsoft.Xna.Framework.Vector2(-1, -1);
            for (int i = 1; i < LimiteX - 1 && !ok; i++)
            {
                for (int j = 1; j < LimiteY - 1 && !ok; j++)
                {
                    ok = true;
                    foreach (Peca peca in Mundo.pa)
                    {
                        Construcao c =(Construcao)peca;
                        Construcao co = Mundo.GetConstr(i + c.ModX, j + c.ModY);
                        Terreno te = Mundo.GetTerra(i + c.ModX, j + c.ModY);

                        // && binds tighter than ||, so a cell fails on an incompatible building or
                        // on any terrain that is not Compativel.
                        if (co != null && !c.compativelConstr(co) || c.compativelTerra(te) != eCompTerra.Compativel)
                        {
                            ok = false;
                            break;
                        }
                    }
                    if (ok)
                    {
                        p.X = i;
                        p.Y = j;
                    }
                }
            }
            return p;
        }
        /// <summary>
        /// gera as proximas peças. Mantem o mesmo padrão de rotação, portando, uma peça grande não girará completamente (360)
        /// apenas 180° e 90°
        /// 
        /// </summary>
        /// <param name="pa">Peça atual</param>
        /// <param name="pa_alterar">Tipos de peça atual</param>
        /// <returns></returns>
        internal static bool gerarPecaGrande(ref Peca[] pa, ref List<Type> pa_alterar)
        {
            // Big pieces rotate through these six building types.
            pa_alterar.Clear();
            pa_alterar.Add(typeof(Residencia));
            pa_alterar.Add(typeof(Comercio));
            pa_alterar.Add(typeof(Hospital));
            pa_alterar.Add(typeof(Policia));
            pa_alterar.Add(typeof(Praca));
            pa_alterar.Add(typeof(Escola));

            pa = new Peca[4];
            prox_modsPeca = new mod[4];
            Random random = new Random();
            // Picks one of five shapes, all with offsets in [-1, 1]: 0 is an L
            // (1,1)(0,1)(0,0)(0,-1), 1 is a 2x2 square, 2 and 3 are (1,1)(0,-1)(0,0)(1,0), and 4
            // is a T (1,0)(-1,0)(0,0)(0,1).
            int rnd = random.Next(5);
            if (forcaForma)
                rnd = 4;
            switch (rnd)
            {
                case 0:
                    Mundo.prox_modsPeca[0].ModX = 1;
                    Mundo.prox_modsPeca[0].ModY = 1;

                    Mundo.prox_modsPeca[1].ModX = 0;
                    Mundo.prox_modsPeca[1].ModY = 1;

                    Mundo.prox_modsPeca[2].ModX = 0;
                    Mundo.prox_modsPeca[2].ModY = 0;

                    Mundo.prox_modsPeca[3].ModX = 0;
                    Mundo.prox_modsPeca[3].ModY = -1;
                    break;
                case 1:
                    Mundo.prox_modsPeca[0].ModX = 1;
                    Mundo.prox_modsPeca[0].ModY = 1;

                    Mundo.prox_modsPeca[1].ModX = 0;
                    Mundo.prox_modsPeca[1].ModY = 1;

                    Mundo.prox_modsPeca[2].ModX = 0;
                    Mundo.prox_modsPeca[2].ModY = 0;

                    Mundo.prox_modsPeca[3].ModX = 1;
                    Mundo.prox_modsPeca[3].ModY = 0;
                    break;
                case 2:
                    Mundo.prox_modsPeca[0].ModX = 1;
                    Mundo.prox_modsPeca[0].ModY = 1;

                    Mundo.prox_modsPeca[1].ModX = 0;
                    Mundo.prox_modsPeca[1].ModY = -1;

                    Mundo.prox_modsPeca[2].ModX = 0;
                    Mundo.prox_modsPeca[2].ModY = 0;

                    Mundo.prox_modsPeca[3].ModX = 1;
                    Mundo.prox_modsPeca[3].ModY = 0;
                    break;
                case 3:
                    Mundo.prox_modsPeca[0].ModX = 1;
                    Mundo.prox_modsPeca[0].ModY = 1;

                    Mundo.prox_modsPeca[1].ModX = 0;
                    Mundo.prox_modsPeca[1].ModY = -1;

                    Mundo.prox_modsPeca[2].ModX = 0;
                    Mundo.prox_modsPeca[2].ModY = 0;

                    Mundo.prox_modsPeca[3].ModX = 1;
                    Mundo.prox_modsPeca[3].ModY = 0;
                    break;
                case 4:
                    Mundo.prox_modsPeca[0].ModX = 1;
                    Mundo.prox_modsPeca[0].ModY = 0;
                    Mundo.prox_modsPeca[1].ModX = -1; ;
                    Mundo.prox_modsPeca[1].ModY = 0;

                    Mundo.prox_modsPeca[2].ModX = 0;
                    Mundo.prox_modsPeca[2].ModY = 0;

                    Mundo.prox_modsPeca[3].ModX = 0;
                    Mundo.prox_modsPeca[3].ModY = 1;
                    break;
            }
            // maximos collects every anchor where all four cells can receive a building; disp
            // holds the service types to hand out once each.
            List<mod> maximos = new List<mod>();
            List<Construcao> disp = new List<Construcao>();

            #region Construcoes Obrigatorias

            disp.Add(new Policia());
            disp.Add(new Escola());
            disp.Add(new Hospital());
            disp.Add(new Praca());
            disp.Add(new Comercio());
            // BlockMania adds industry and solar to the pool.
            if (CenarioAtual is BlockMania)
            {
                disp.Add(new Industria());
                disp.Add(new Solar());
            }
            #endregion
            // The anchor stays one cell inside the border, so the ±1 offsets never leave the grid.
            for (int i = 1; i < LimiteX - 1; i++)
            {
                for (int j = 1; j < LimiteY - 1; j++)
                {
                    bool possivel = true;
                    for (int w = 0; w < 4; w++)
                    {
                        pa[w] = null;
                        Construcao c = GetConstr(i + prox_modsPeca[w].ModX, j + prox_modsPeca[w].ModY);
                        // An existing building below its max level yields an upgraded copy through
                        // novaInstancia, and an empty or rubble cell on grass gets a random type.
                        // Anything else leaves the part null and rejects this anchor.
                        if (c != null && !(c is Favela) && !(c is Escrombos) && !(c is Aterro) && !(c is Lixo))
                        {
                            if (c.Nivel < c.MaxNivel)
                                pa[w] = c.novaInstancia();
                        }
                        else if (c == null || c is Escrombos)
                        {

                            // Cases 1 and 3 give Industria and Solar in BlockMania, and a second
                            // residence or commerce elsewhere; these draws only test whether the
                            // anchor fits and are cleared again before the final choice.
                            if (Mundo.GetTerra(i + prox_modsPeca[w].ModX, j + prox_modsPeca[w].ModY).Tipo == eTipoTerreno.Grama)
                            {
                                switch (random.Next(8))
                                {
                                    case 0: pa[w] = new Residencia(); break;
                                    case 1:
                                        if (CenarioAtual is BlockMania)
                                            pa[w] = new Industria();
                                        else
                                            pa[w] = new Residencia();
                                        break;
                                    case 2: pa[w] = new Comercio(); break;
                                    case 3:
                                        if (CenarioAtual is BlockMania)
                                            pa[w] = new Solar();
                                        else
                                            pa[w] = new Comercio();
                                        break;
                                    case 4: pa[w] = new Policia(); break;
                                    case 5: pa[w] = new Praca(); break;
                                    case 6: pa[w] = new Hospital(); break;
                                    case 7: pa[w] = new Escola(); break;

                                }
                            }
                        }
                        possivel = pa[w] == null ? false : possivel;//caso uma das construcaoes seja nula, a peça nao sera criada nesta posicao i,j
                    }

                    if (possivel)
                        maximos.Add(new mod(i, j));
                }
            }
            // No anchor fits: the caller falls back to a single part.
            if (maximos.Count == 0)
                return false;
            // One fitting anchor is chosen at random, and the real parts are built from it below.
            mod pontos = maximos[random.Next(maximos.Count)];
            int repRes = 0, repOut = 0;

            // First pass: cells with an upgradable building get an upgraded copy, its type is
            // removed once from disp, and residences and other types are counted.
            for (int i = 0; i < 4; i++)
            {
                pa[i] = null;
                Construcao c = GetConstr(pontos.ModX + prox_modsPeca[i].ModX, pontos.ModY + prox_modsPeca[i].ModY);
                if (c != null && !(c is Favela) && !(c is Escrombos) && c.Nivel < c.MaxNivel)
                {
                    pa[i] = c.novaInstancia();
                    for (int j = 0; j < disp.Count; j++)
                    {
                        if (pa[i].GetType() == disp[j].GetType())
                        {
                            disp.RemoveAt(j);
                            break;
                        }
                    }
                    if (pa[i] is Residencia)
                        repRes++;
                    else
                        repOut++;
                }
            }
            // Second pass: empty or rubble cells get a residence whenever others >= residences,
            // otherwise a random unused type from disp. Example on four empty cells: residence,
            // service, residence, service.
            for (int i = 0; i < 4; i++)
            {
                Construcao c = GetConstr(pontos.ModX + prox_modsPeca[i].ModX, pontos.ModY + prox_modsPeca[i].ModY);
                if (c == null || c is Escrombos)
                {
                    int x;

                    if (repOut >= repRes)
                    {
                        pa[i] = new Residencia();
                        repRes++;
                    }
                    else
                    {
                        x = random.Next(disp.Count);
                        pa[i] = disp[x];
                        disp.RemoveAt(x);
                        repOut++;
                    }

                }
                // Copies the shape's offsets onto the parts so that PosXReal/PosYReal place them
                // correctly.
                pa[i].ModX = Mundo.prox_modsPeca[i].ModX;
                pa[i].ModY = Mundo.prox_modsPeca[i].ModY;
            }


            return true;
        }


        /// <summary>
        /// Only weights above LIMITE_GAME_OVER (-3) become visible reasons.
        /// </summary>
        private static void AdicionaListMotivosGameOver(double valor, string motivo)
        {
            if (valor > Mundo.LIMITE_GAME_OVER)
            {
                RegistroMotivo Rm;
                Rm.Motivo = motivo;
                Rm.Valor = valor;
                ListMotivosGameOver.Add(Rm);
            }
        }
        /// <summary>
        /// Ascending comparer: lower Valor sorts first.
        /// </summary>
        private static int OrdenaListMotivosGamOver(RegistroMotivo r1, RegistroMotivo r2)
        {
            if (r1.Valor > r2.Valor)
                return 1;
            else if (r1.Valor == r2.Valor)
                return 0;
            else
                return -1;
        }
        private static void AddRotDesGameOver()
        {
            // With RotacoesPossiveis at 0 the double division gives NaN or infinity, and the
            // comparison is false; the reason also needs more than 10 possible rotations.
            double porcentagem = (double)Mundo.Rotacoes / Mundo.RotacoesPossiveis;
            if (porcentagem < 0.1 && Mundo.RotacoesPossiveis > 10)
                AdicionaListMotivosGameOver(200, Mundo.Textos.GetString(eStrings.GameOver01));
            // Each destroyed building counts 5 against each special bought; any positive balance
            // adds this reason with weight 100.
            int s = Mundo.EstatisticaQuickPlay.ConstrucoesDestruidas * 5 - Mundo.EstatisticaQuickPlay.EspeciaisCompradas;
            if (s > 0)
                AdicionaListMotivosGameOver(100, Mundo.Textos.GetString(eStrings.GameOver02));
        }
        /// <summary>
        /// Checks in order: round limit (win), low approval (loss with ranked reasons), cash below
        /// -50 (loss); otherwise it runs news and missions. None of these end a Level1 game.
        /// </summary>
        private static void AnalizarJogo()
        {
            if (rodada > MaxRodadas && !(CenarioAtual is Level1))
            {
                Mundo.EstadoJogo = eEventoJogo.VenceuQuick;

                Mundo.Motivo = Mundo.Textos.GetString(eStrings.GameOver1);
            }
            else if (Mundo.aprovPovo < 10 && !(CenarioAtual is Level1))
            {
                Mundo.EstadoJogo = eEventoJogo.Perdeu;
                AddRotDesGameOver();
                // A reason survives only near its worst value. Example: DemEscolas 9 gives (1)/10
                // * -15 = -1.5, which is kept; DemEscolas 5 gives -7.5, which is dropped.
                AdicionaListMotivosGameOver((10 - DemEscolas) / 10.0 * -15, Textos.GetString(eStrings.GameOver03));
                AdicionaListMotivosGameOver((10 - FaltaSaude) / 10.0 * -15, Textos.GetString(eStrings.GameOver04));
                AdicionaListMotivosGameOver((10 - Crimes) / 10.0 * -10, Textos.GetString(eStrings.GameOver05));
                // Only negative employment counts; positive employment gives -15 and is dropped.
                AdicionaListMotivosGameOver((10 + (Emprego > 0 ? 0 : Emprego)) / 10.0 * -15, Textos.GetString(eStrings.GameOver06));
                AdicionaListMotivosGameOver((1000 - CO2) / 1000.0 * -15, Textos.GetString(eStrings.GameOver07));
                AdicionaListMotivosGameOver((100 - demAgua) / 100.0 * -10, Textos.GetString(eStrings.GameOver08));
                AdicionaListMotivosGameOver((10 - (Stress < 0 ? 0 : Stress)) / 10.0 * -10, Textos.GetString(eStrings.GameOver09));
                ListMotivosGameOver.Sort(OrdenaListMotivosGamOver);
            }
            else if (Mundo.aprovGeral < 10 && !(CenarioAtual is Level1))
            {
                Mundo.EstadoJogo = eEventoJogo.Perdeu;
                AddRotDesGameOver();
                AdicionaListMotivosGameOver((10 - Crimes) / 10.0 * -30, Textos.GetString(eStrings.GameOver05));
                AdicionaListMotivosGameOver((10 - DemEscolas) / 10.0 * -30, Textos.GetString(eStrings.GameOver03));
                ListMotivosGameOver.Sort(OrdenaListMotivosGamOver);
            }
            else if (Mundo.Caixa < -50 && !(CenarioAtual is Level1))
            {
                Mundo.EstadoJogo = eEventoJogo.Perdeu;
                AdicionaListMotivosGameOver(10, Textos.GetString(eStrings.GameOver4));
            }
            else
            {

                // The game continues: news and missions advance, and ForcarTrocaPeca may replace
                // the next piece for the mission.
                Noticia.VerificaNoticias();
                CenarioAtual.GeraNoticia();
                if (missaoAtual != null)
                {
                    // A finished mission is recorded and cleared, so the block below asks the
                    // scenario for a new one in the same call.
                    if (missaoAtual.EstadoMissao != eResMissao.Continua)
                    {
                        missoesFinalizadas.Add(missaoAtual.EnumMissao);
                        missaoAtual = null;
                    }
                    if (missaoAtual != null)
                    {
                        if(!(CenarioAtual is TestAllMissions))
                            missaoAtual.verificaMissao();
                    }
                    CenarioAtual.ForcarTrocaPeca(ref proxPeca, ref prox_alterar);
                }
                if (missaoAtual == null)
                {
                    CenarioAtual.GeraMissao();
                    CenarioAtual.ForcarTrocaPeca(ref proxPeca, ref prox_alterar);
                }

            }

            // On game end, the score is multiplied by 1 + Environment/11 from the last record.
            // Example: Environment 10 turns 1000 into 1909.
            if (Mundo.EstadoJogo != eEventoJogo.Continua)
            {
                AnalizaEstastisticas();
                List<TipoRegistroEstatisticas> estat = EstatisticaQuickPlay.RegistroEstatisticas;
                score = (int)(score * (1 + (estat[estat.Count - 1].Environment / 11f)));

                // Only the default scenario posts to the quick ranking, under the current
                // profile's name.
                if (CenarioAtual is cenPadrao)
                {
                    CityRain.Rank r = default(CityRain.Rank);
                    r.nome = Memoria.ProfileAtual.Nome;
                    r.score = score;
                    AdicionaRanking(RankingQuick, r);
                }
            }
        }

        internal static void AnalizaEstastisticas()
        {
            Mundo.EstatisticaQuickPlay.ContaConstrucoes(Mundo.LimiteX, Mundo.LimiteY, ref Mundo.constr);
            Mundo.EstatisticaQuickPlay.DeterminaPerfil();

        }

        /// <summary>
        /// Expects an ascending list with at least 10 entries: inserts before the first score &gt;=
        /// r.score and drops index 0, so the count stays the same. Example: scores 10 to 100 in
        /// steps of 10 plus 55 gives 20, 30, 40, 50, 55, 60, and so on.
        /// </summary>
        internal static void AdicionaRanking(List<CityRain.Rank> ranking, CityRain.Rank r)
        {
            int i;
            for (i = 0; i < 10; i++)
            {
                if (ranking[i].score >= r.score)
                    break;
            }
            ranking.Insert(i, r);
            ranking.RemoveAt(0);
        }


        internal static void ResetaLimites()
        {
            Mundo.LimiteX = TAM_X;
            Mundo.LimiteY = TAM_Y;
        }

        /// <summary>
        /// True while the current landing has raised disasters not yet moved into Desastres.
        /// </summary>
        internal static bool OcorreuDesastre
        {
            get { return Mundo.NovosDesastres.Count > 0; }
        }

        ///<summary>
        /// calcula o inverso dbase 10
        ///</summary>
        internal static int Inverte(int x)
        {
            return 10 - x;
        }

        /// <summary>
        /// Order matters: AguaSuja feeds calcDemAgua, garbage accumulates, and approval reads
        /// employment, energy, CO2, health, schools, crime, water and stress, so it runs after all
        /// of them.
        /// </summary>
        internal static void calcTodos()
        {
            calcAguaSuja();
            calcDemAgua();
            calcDemEscolas();
            calcDemHospitais();
            calcCO2();
            lixo += CalcLixo();
            calcExtress();
            calcPopu();
            calcEmprego();
            calcEnergia();
            calcCriminalidade();
            calcAprovPovo();
            calcCaixa();
        }

        /// <summary>
        /// Sums building CO2 times (1 - 0.1 * consciousness) minus terrain absorption, subtracts
        /// the built specials, then clamps to 0..1000. Example: at consciousness 2 a building
        /// emitting 10 adds 8.
        /// </summary>
        private static void calcCO2()
        {
            double aux = 0;
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                {
                    if (constr[i, j] != null)
                        aux += constr[i, j].CO2 * (1 - nivelConsAmbiental * 0.10);
                    if (terra[i, j] != null)
                        aux -= terra[i, j].AbsCO2;
                }
            CO2 = (int)Math.Round(aux);

            if (Mundo.listaEspeciais.Contains(typeof(Metro)))
                Mundo.CO2 -= 150;
            if (Mundo.listaEspeciais.Contains(typeof(BioDiesel)))
                Mundo.CO2 -= 75;
            if (Mundo.listaEspeciais.Contains(typeof(JardimBotanico)))
                Mundo.CO2 -= 125;

            // nivelCO2 / 10 is integer division, so levels 0 to 9 add nothing and levels 10 to 19
            // double CO2.
            Mundo.CO2 += Mundo.CO2 * (Mundo.nivelCO2 / 10);
            if (Mundo.CO2 < 0)
                Mundo.CO2 = 0;
            if (Mundo.CO2 > 1000)
                Mundo.CO2 = 1000;
        }

        private static void calcAguaSuja()
        {

            // Dirty water from buildings, reduced by 10% per consciousness level; calcDemAgua
            // turns it into a percentage.
            double aux = 0;
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (constr[i, j] != null)
                        aux += constr[i, j].AguaSuja * (1 - nivelConsAmbiental * 0.10);

            AguaSuja = (int)Math.Round(aux);
        }

        private static void calcCaixa()
        {
            // Revenue is recomputed from zero each round and then added to the cash, so Caixa
            // accumulates while ultFatur holds only the last round.
            Mundo.ultFatur = 0;
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (Mundo.constr[i, j] != null)
                        Mundo.ultFatur += Mundo.constr[i, j].Faturamento;
            Mundo.Caixa += Mundo.ultFatur;
        }
        ///<summary>
        /// a cada rodada, multiplica o lixo da rodada(depende da quantidade de Industrias e comercios) 
        /// </summary>
        internal static int CalcLixo()
        {
            // Example: building garbage totals 100; * 0.6 gives 60, consciousness 1 gives 54, and
            // Cooperativa gives (int)0.54 = 0. Level1 then takes 40% of what is left.
            int aux = 0;
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (constr[i, j] != null)
                        aux += Mundo.constr[i, j].Lixo;
            aux = (int)(aux * 0.6);
            aux = (int)(aux * (1 - nivelConsAmbiental * 0.10));
            if (listaEspeciais.Contains(typeof(Cooperativa)))
                aux = (int)(aux * 0.01);

            if (CenarioAtual is Level1)
                aux = (int)(aux * 0.4);
            return aux;
        }

        ///<summary>
        /// sempre contabilizando a partir de 1000 min
        /// conta + 1000 para casa de 1 andar
        /// calcula quantidade * 2 para casas de 2 andares
        /// calcula quantidade * 3 para casas de 3 andares
        ///</summary>
        private static void calcPopu()
        {
            // A residence at level n adds 1000 * (1 + ... + n): level 3 gives 6000.
            int aux = 0;

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (constr[i, j] is Residencia)
                        for (int w = 1; w <= constr[i, j].Nivel; w++)
                            aux += 1000 * w;
            Popu = aux;
        }


        ///<summary>
        /// calcula emprego para cidade.
        /// o valor mínimo sempre é calculado em função dos parâmetros da cidade
        /// inversamente a partir de -5
        ///</summary>
        private static void calcEmprego()
        {
            // Plain sum of each building's Emprego; approval only penalizes negative totals.
            int aux = 0;
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (constr[i, j] != null)
                        aux += constr[i, j].Emprego;
            Emprego = aux;
        }
        private static void calcExtress()
        {
            int aux = 0;
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (constr[i, j] != null)
                        aux += constr[i, j].Extress;
            // JardimBotanico takes 10 off the summed stress.
            if (Mundo.listaEspeciais.Contains(typeof(JardimBotanico)))
                aux -= 10;
            Stress = aux;
        }
        ///<summary>
        /// calcula a aprovação do povo com base em outros parametros (ignora população)
        ///</summary>
        private static void calcAprovPovo()
        {
            // Eight terms, each at most 10 except CO2 at 30, for a maximum of 100; energy is
            // capped at 10 and floored at -20. Example: with every statistic 0, 10 + 0 + 30 + 10 *
            // 5 = 90.
            aprovPovo = (int)Math.Round((double)
                ((10 + (Emprego > 0 ? 0 : Emprego)) / 10.0 * 10+
                        (energia >= 10 ? 10 : Math.Max(energia, -20 )) +                              //energia sobressalente
                        ((1000 - CO2) / 1000.0 * 30) +
                        ((10 - (FaltaSaude)) / 10.0 * 10) +
                        ((10 - (DemEscolas)) / 10.0 * 10) + ((10 - (Crimes)) / 10.0 * 10) +
                        ((100 - demAgua) / 100.0 * 10) +
                        ((10 - (Stress < 0 ? 0 : Stress)) / 10.0 * 10)));

            if (aprovPovo < 0)
                aprovPovo = 0;

            // Popularity then scales the value: level -2 gives 80%, level 5 gives 115%, with the
            // result clamped to 0..100.
            if (NivelPopularidade < 0)
                aprovPovo = (int)(aprovPovo * (1 + (NivelPopularidade) * 0.1));
            else
                aprovPovo = (int)(aprovPovo * (1 + (NivelPopularidade) * 0.03));

            if (aprovPovo > 100)
                aprovPovo = 100;
            if (aprovPovo < 0)
                aprovPovo = 0;
        }
        internal static bool RioPoucoSujo()
        {
            return demAgua > 15;
        }
        internal static bool RioMuitoSujo()
        {
            return demAgua >= 85;
        }

        internal static byte RioPoucoSujoTransp()
        {
            // demAgua 50 gives alpha 127.
            return (byte)(255 * (demAgua / 100.0));
        }
        private static void calcEnergia()
        {
            // Scenarios that ignore energy get 1000, which approval caps at 10.
            if (CenarioAtual.IgnorarEnergia)
            {
                Mundo.energia = 1000;
                return;
            }
            int aux = 0;
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (constr[i, j] != null)
                        aux += constr[i, j].Energia;
            Mundo.energia = aux;
        }

        ///<summary>
        /// quantos prédios são mal iluminados
        ///dependendo do nível da delegacia, consegue abranger 3x3 até 5x5
        ///</summary>
        private static void calcCriminalidade()
        {
            // Police covers a square of radius Nivel + 1 (level 1 gives 5x5), and GuardaFlorestal
            // a fixed radius 3. Crimes counts built cells outside all coverage, and Bombeiros
            // subtracts one, which can bring it down to -1.
            Crimes = 0;
            // Stays 0, so it adds nothing to the radius.
            int package = 0;
            bool[,] iluminada = new bool[TAM_X, TAM_Y];

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    iluminada[i, j] = false;

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                {
                    if (constr[i, j] is Policia)
                    {
                        for (int w = i - constr[i, j].Nivel - 1 - package; w <= i + constr[i, j].Nivel + 1 + package; w++)
                            for (int k = j - constr[i, j].Nivel - 1 - package; k <= j + constr[i, j].Nivel + 1 + package; k++)
                                if (posValida(w, k))
                                    iluminada[w, k] = true;
                    }
                    else if (constr[i, j] is GuardaFlorestal)
                    {
                        for (int w = i - 2 - 1 - package; w <= i + 2 + 1 + package; w++)
                            for (int k = j - 2 - 1 - package; k <= j + 2 + 1 + package; k++)
                                if (posValida(w, k))
                                    iluminada[w, k] = true;
                    }
                }
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (!iluminada[i, j] && constr[i, j] != null)
                        Crimes++;
            if (listaEspeciais.Contains(typeof(Bombeiros)))
                Crimes--;
        }

        ///<summary>
        /// quantas residencias estão mal alfabetizadas    
        /// delegacia
        ///</summary>
        private static void calcDemEscolas()
        {
            // A school covers a square of radius Nivel (level 1 gives 3x3); DemEscolas counts
            // residences outside every school's coverage.
            DemEscolas = 0;
            int package = 0;
            bool[,] iluminada = new bool[TAM_X, TAM_Y];

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    iluminada[i, j] = false;

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                {
                    if (constr[i, j] is Escola)
                    {
                        for (int w = i - constr[i, j].Nivel - package; w <= i + constr[i, j].Nivel + package; w++)
                            for (int k = j - constr[i, j].Nivel - package; k <= j + constr[i, j].Nivel + package; k++)
                                if (posValida(w, k))
                                    iluminada[w, k] = true;
                    }

                }
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (!iluminada[i, j] && constr[i, j] is Residencia)
                        DemEscolas++;
        }

        ///<summary>
        /// quantas residencias estão doentes        
        ///</summary>
        private static void calcDemHospitais()
        {
            // A hospital covers radius Nivel + 1; FaltaSaude counts residences outside every
            // hospital's coverage.
            FaltaSaude = 0;
            bool[,] contIlum = new bool[TAM_X, TAM_Y];

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    contIlum[i, j] = false;

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                {
                    if (constr[i, j] is Hospital)
                    {
                        for (int w = i - constr[i, j].Nivel - 1; w <= i + constr[i, j].Nivel + 1; w++)
                            for (int k = j - constr[i, j].Nivel - 1; k <= j + constr[i, j].Nivel + 1; k++)
                                if (posValida(w, k))
                                    contIlum[w, k] = true;
                    }

                }
            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (!contIlum[i, j] && constr[i, j] is Residencia)
                        FaltaSaude++;
        }

        ///<summary>
        /// faz o cálculo somente da demanda de água fiscalizada, ou seja, ele só verifica a quantidade de água na cidade
        /// ele não calcula as pessoas que possuem acesso, ou seja, poluir+100 -> agua-15 (poluir+=100)
        /// </summary>
        private static void calcDemAgua()
        {
            // Dirty water as a percentage of the terrain's total potable water. Example: AguaSuja
            // 15 over two rivers of 30 gives 15 / 0.6 = 25. It is capped at 100 before the sewage
            // plant's purification is subtracted, then floored at 0.
            demAgua = 0;

            for (int i = 0; i < TAM_X; i++)
                for (int j = 0; j < TAM_Y; j++)
                    if (terra[i, j] != null)
                        demAgua += terra[i, j].QuantAguaPot;

            demAgua = (int)Math.Round(AguaSuja / (demAgua / 100.0));
            if (demAgua > 100)
                demAgua = 100;
            if (esgoto != null)
                demAgua -= esgoto.purificacao();
            if (demAgua < 0)
                demAgua = 0;
        }

        #endregion

        #region Propriedades
        /// <summary>
        /// No bounds check; callers keep x and y inside the grid.
        /// </summary>
        internal static Construcao GetConstr(int x, int y)
        {
            return constr[x, y];
        }

        /// <summary>
        /// A building occupies TamX x TamY cells from (x, y); if any is taken, nothing is written
        /// and false is returned. Otherwise every cell holds the same instance. Null clears only
        /// the single cell (x, y).
        /// </summary>
        internal static bool setConstr(int x, int y, Construcao val)
        {
            if (val != null)
            {
                for (int i = x; i < x + val.TamX; i++)
                    for (int j = y; j < y + val.TamY; j++)
                        if (constr[i, j] != null)
                            return false;
                for (int i = x; i < x + val.TamX; i++)
                    for (int j = y; j < y + val.TamY; j++)
                        constr[i, j] = val;
                val.PosX = x;
                val.PosY = y;
                return true;
            }
            else
            {
                constr[x, y] = null;
                return true;
            }
        }

        /// <summary>
        /// informa se determinado par (x,y) é válido dentro do tabuleiro ou não
        /// </summary>
        /// <param name="x">posicao x no tabuleiro</param>
        /// <param name="y">posicao y no tabuleiro</param>
        /// <returns></returns>
        internal static bool posValida(int x, int y)
        {
            // Uses the playable limits, not the array size.
            return x >= 0 && x < Mundo.LimiteX && y >= 0 && y < Mundo.LimiteY;
        }

        internal static Terreno GetTerra(int x, int y)
        {
            return terra[x, y];
        }

        /// <summary>
        /// Replacing forest with another terrain adds 70 to CO2 at once; when a terrain exists, val
        /// is dereferenced, so it must be non-null.
        /// </summary>
        internal static void setTerra(int x, int y, Terreno val)
        {
            if (Mundo.GetTerra(x, y) != null)
                if (val.Tipo != eTipoTerreno.Floresta && Mundo.GetTerra(x, y).Tipo == eTipoTerreno.Floresta)
                    Mundo.CO2 += 70;

            terra[x, y] = val;
        }

        internal static Peca[] PecaAtual
        {
            get { return pa; }
            set { pa = value; }
        }

        /// <summary>
        /// Returns null for parts that are not buildings; onFimRodada skips those.
        /// </summary>
        internal static Construcao GetConstrAtual(int index)
        {
            if (pa[index] is Construcao)
                return (Construcao)pa[index];
            return null;
        }

        /// <summary>
        /// Returns the index of the part over (x, y) using the rotated offsets, or -1; temPecaOrig
        /// does the same with the offsets as generated.
        /// </summary>
        internal static int TemPecaCaindo(int x, int y)//informa se tem alguma peça caindo na posicao X,Y
        {
            for (int i = 0; i < PecaAtual.Length; i++)
                if (x == PosXReal(i) && y == PosYReal(i))
                    return i;
            return -1;
        }
        internal static int temPecaOrig(int x, int y)//informa se tem alguma peça caindo na posicao X,Y
        {
            for (int i = 0; i < PecaAtual.Length; i++)
                if (x == PosXOrig(i) && y == PosYOrig(i))
                    return i;
            return -1;
        }

        internal static double Pa_Altura
        {
            get { return pa_Altura; }
            set { pa_Altura = value; }
        }

        internal static int Pa_X
        {
            get { return pa_X; }
            set { pa_X = value; }
        }

        internal static int Pa_Y
        {
            get { return pa_Y; }
            set { pa_Y = value; }
        }

        internal static bool Pa_Acelerado
        {
            get { return pa_acelerado; }
        }

        internal static int PosYReal(int idx)
        {
            return Mundo.Pa_Y + Mundo.PecaAtual[idx].ModY;
        }
        internal static int PosXReal(int idx)
        {
            return pa_X + PecaAtual[idx].ModX;
        }
        internal static int PosXOrig(int idx)
        {
            return pa_X + modsPeca[idx].ModX;
        }
        internal static int PosYOrig(int idx)
        {
            return pa_Y + modsPeca[idx].ModY;
        }

        #endregion
        internal static Queue<Pessoa> filaPessoas = new Queue<Pessoa>();
        /// <summary>
        /// Specials bought while another special is already the next piece; onFimRodada takes one
        /// per round.
        /// </summary>
        internal static Queue<eConstrEspeciais> filaEspeciais = new Queue<eConstrEspeciais>();

        private static eEventoJogo estadoJogo;
        internal static eEventoJogo EstadoJogo
        {
            get { return Mundo.estadoJogo; }
            set { Mundo.estadoJogo = value; }
        }

        private static string motivo;
        internal static string Motivo
        {
            set { Mundo.motivo = value; }
        }

        internal static List<Desastre> Desastres
        {
            get { return Mundo.desastres; }
        }
        internal static List<Desastre> NovosDesastres
        {
            get { return Mundo.novosDesastres; }
        }
        internal static List<Noticia> NovasNoticias
        {
            get { return Mundo.Noticias; }
        }



        /// <summary>
        /// Returns the first unread news item that is still valid, marks it read and stamps it with
        /// the round; expired items are removed on the way, with i-- keeping the scan from skipping
        /// the next one. BlockMania shows none.
        /// </summary>
        internal static Noticia LerNoticia()
        {
            if(CenarioAtual is BlockMania)
                return null;
            for (int i = 0; i < Noticias.Count; i++)
            {
                if (Noticias[i].Lida == false)
                {
                    if (Noticias[i].AindaValida())
                    {
                        Noticias[i].Lida = true;
                        Noticias[i].Rodada = Mundo.rodada;
                        Noticias[i].IsTutorial = Noticias[i].SetarTutorial;
                        return Noticias[i];
                    }
                    else
                    {
                        Noticias.RemoveAt(i);
                        i--;
                    }
                }
            }
            return null;
        }
        #region Variaveis de controle
        internal static Missao MissaoAtual
        {
            get { return missaoAtual; }
            set { missaoAtual = value; }
        }

        /// <summary>
        /// Types of special buildings already built; the score, CO2, garbage, stress and crime
        /// calculations check it with Contains.
        /// </summary>
        private static List<Type> _listaEspeciais = new List<Type>();

        internal static List<Type> listaEspeciais
        {
            get { return _listaEspeciais; }
            set { _listaEspeciais = value; }
        }

        internal static List<Type> Pa_Alterar
        {
            get { return Mundo.pa_alterar; }
            set { pa_alterar = value; }
        }
        private static List<eConstrEspeciais> _especiaisDestravadas;

        internal static List<eConstrEspeciais> EspeciaisDestravadas
        {
            get { return _especiaisDestravadas; }
            set { _especiaisDestravadas = value; }
        }


        internal static bool destroiuConstr;
        internal static bool destroirTodaPeca;

        #endregion

        #region Cenario
        static Cenario _cenarioAtual;
        /// <summary>
        /// Defaults to a new Level1 the first time it is read without a scenario set.
        /// </summary>
        internal static Cenario CenarioAtual
        {
            get
            {
                if (_cenarioAtual == null)
                    _cenarioAtual = new Level1();
                return _cenarioAtual;
            }
            set { _cenarioAtual = value; }
        }
        #endregion

        #region Variáveis de ranking
        static List<CityRain.Rank> listaRank;

        internal static List<CityRain.Rank> RankingQuick
        {
            get { return listaRank; }
            set { listaRank = value; }
        }

        static List<CityRain.Rank> listaRankBlockMania;

        internal static List<CityRain.Rank> RankingBlockMania
        {
            get { return listaRankBlockMania; }
            set { listaRankBlockMania = value; }
        }
        #endregion
        /// <summary>
        /// limpar must run before Iniciar so that the scenario builds on an empty grid and reset
        /// statistics; the terrain constants are set in between.
        /// </summary>
        internal static void carregaFase()
        {
            limpar();

            Terreno.AbsCO2Floresta = 0.4;
            Terreno.QuantAguaPotRio = 30;
            Mundo.CenarioAtual.Iniciar();
        }

        /// <summary>
        /// Resets grid, queues, statistics and pieces for a new stage: cash 100, approval 100,
        /// round 1, a Prefeitura piece falling from ALTURA_INICIAL at (1, 1) and a Civil piece
        /// next.
        /// </summary>
        private static void limpar()
        {
            Mundo.EstatisticaQuickPlay.Zera();
            for (int i = 0; i < TAM_X; i++)
            {
                for (int j = 0; j < TAM_Y; j++)
                {
                    terra[i, j] = null;
                    constr[i, j] = null;
                }
            }
            ListMotivosGameOver.Clear();
            Rotacoes = 0;
            RotacoesPossiveis = 0;
            #region Cenario
            Mundo.PosicoesMarcadores = new List<mod>();
            #endregion

            #region Parametros
            Mundo.forcaForma = false;
            Mundo.EstadoJogo = eEventoJogo.Continua;
            Mundo.desastres.Clear();
            Mundo.Noticias.Clear();
            Mundo.novosDesastres.Clear();
            Mundo.filaEspeciais.Clear();
            Mundo.filaPessoas.Clear();
            Mundo.pa_alterar.Clear();
            Mundo.listaEspeciais.Clear();
            Mundo.missoesFinalizadas.Clear();
            Noticia.renovaNoticias();
            #endregion

            #region Estatisticas
            Mundo.score = 0;

            Mundo.CO2 = 0;
            Mundo.AguaSuja = 0;
            Mundo.Caixa = 100;
            Mundo.lixo = 0;
            Mundo.Crimes = 0;
            Mundo.Popu = 0;
            Mundo.Emprego = 0;
            Mundo.Stress = 0;
            Mundo.energia = 0;
            Mundo.aprovPovo = 100;
            Mundo.FaltaSaude = 0;
            Mundo.DemEscolas = 0;
            Mundo.demAgua = 0;
            Mundo.NivelPopularidade = 0;
            Mundo.nivelConsAmbiental = 0;
            Mundo.nivelCO2 = 0;
            Mundo.eficComer = 0;
            Mundo.eficIndus = 0;
            Mundo.rodada = 1;
            #endregion

            #region GERAL
            Mundo.pa_Altura = Mundo.ALTURA_INICIAL;
            Mundo.pa_X = 1;
            Mundo.pa_Y = 1;
            Mundo.pa_acelerado = false;

            Mundo.energiaBack = 0;
            Mundo.PoderDiminuirVelocidade = 0;
            Mundo.ultContr = null;
            Mundo.pa = new Peca[1];
            Prefeitura.mudarPecaAtual(ref pa[0], ref Mundo.pa_alterar);
            proxPeca = new Peca[1];
            Mundo.prox_alterar = new List<Type>();
            Civil.mudarPecaAtual(ref proxPeca[0], ref prox_alterar);
            Mundo.esgoto = null;
            Mundo.reflorestamento = null;
            Mundo.greenRoaf = null;
            FabricaFiltros = null;
            Mundo.ChamouMudar = false;
            Mundo.CentroBurocracia = null;
            #endregion

            #region Tempo
            Mundo.tempoCenario = new TimeSpan();
            Mundo.tempoLimite = new TimeSpan();
            Mundo.limiteDeTempo = false;
            #endregion

            Mundo.MostraX = false;

            Mundo.MissaoAtual = null;
            Mundo.EstadoJogo = eEventoJogo.Continua;
        }

        /// <summary>
        /// Reads the current profile's unlock flag for stage i.
        /// </summary>
        internal static bool LevelLiberado(int i)
        {
            return Memoria.ProfileAtual.FasesLiberadas[i];
        }
    }
}
