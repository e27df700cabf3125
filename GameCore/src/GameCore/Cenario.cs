/*
 * Defines a game scenario as an 11 by 11 grid of terrain and buildings. A subclass fills the grid
 * in Configurar, Iniciar loads it into the shared Mundo state, and hooks supply piece, mission and
 * news generation. GeraPeca holds the default random choice of the next piece, weighted by Mundo's
 * trash and energy levels. copiarCenario and voltarCenario form an undo pair: the first snapshots
 * board, score, cash, round, popularity and piece state into the private fields, the second writes
 * that snapshot back into Mundo. So copiarCenario must have run before voltarCenario is useful.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameCore
{
    class Cenario
    {
        /// <summary>
        /// Mission number; subclasses set it in Iniciar before calling the base, as Level12 sets
        /// 12.
        /// </summary>
        internal int nroMissao;
        /// <summary>
        /// Scenario's own terrain layout, written by Configurar and copied into Mundo.terra by
        /// Iniciar.
        /// </summary>
        protected Terreno[,] Terra;//[11, 11];
        /// <summary>
        /// Scenario's own building layout, written by Configurar and copied into Mundo.constr by
        /// Iniciar.
        /// </summary>
        protected Construcao[,] Constr;//[11, 11];

        /// <summary>
        /// Round limit for the scenario; Iniciar copies it into Mundo.MaxRodadas.
        /// </summary>
        internal int NumRounds { get; set; }
        /// <summary>
        /// Set by subclasses in Configurar and pushed into the static Terreno.AbsCO2Floresta and
        /// Terreno.QuantAguaPotRio, so the values live in Terreno's statics rather than per
        /// instance.
        /// </summary>
        protected double AbsCO2;
        protected int QuantAguaPotavel;

        #region estado antes de ser alterado
        /// <summary>
        /// Undo snapshot taken by copiarCenario: duplicated buildings and terrain, with building
        /// levels kept apart in fotoNiveis and reapplied by voltarCenario.
        /// </summary>
        protected Construcao[,] fotoConstr = new Construcao[11, 11];
        protected Terreno[,] fotoTerra = new Terreno[11, 11];
        private int[,] fotoNiveis = new int[11, 11];

        private int scoreAnt;
        private Peca[] ultConstrAnt;
        /// <summary>
        /// Static, so the saved cash is one value shared by all Cenario instances rather than one
        /// per scenario.
        /// </summary>
        internal static double caixaAnt;
        private int rodadaAnt;
        private int popularidadeAnt;

        /// <summary>
        /// Last building of each of these four types found by copiarCenario's scan; null when none
        /// is on the board.
        /// </summary>
        private TratamentoEsgoto esgotoAnt;
        private Reflorestar reflorestamentoAnt;
        private GreenRoaf greenRoafAnt;
        private FabricaFiltro fabricaFiltrosAnt;

        /// <summary>
        /// Current piece, its mods and its type list. Only the list is copied element by element;
        /// the two arrays are kept as the same references Mundo held.
        /// </summary>
        private Peca[] paAnt;
        private List<Type> pa_alterarAnt;
        private mod[] modAnt;
        /// <summary>
        /// Disaster count at snapshot time; voltarCenario removes a disaster when the list has
        /// grown past it.
        /// </summary>
        private int qtDesastre;
        #endregion

        internal Cenario()
        {
            // The grids are created before Configurar because an override such as Level12's writes
            // into them. Configurar is virtual, so a subclass override runs here before any
            // subclass constructor body.
            Terra = new Terreno[11, 11];
            Constr = new Construcao[11, 11];
            Configurar();
        }

        /// <summary>
        /// When true, GeraPeca ignores Mundo.energia: no extra energy weighting and no forced
        /// energy piece.
        /// </summary>
        internal Boolean IgnorarEnergia { get; set; }
        /// <summary>
        /// The base part only pushes the current AbsCO2 and QuantAguaPotavel into Terreno's
        /// statics. Level12's override calls it before assigning its own values, so Iniciar repeats
        /// the push afterwards.
        /// </summary>
        protected virtual void Configurar()
        {
            Terreno.AbsCO2Floresta = AbsCO2;
            Terreno.QuantAguaPotRio = QuantAguaPotavel;
        }

        /// <summary>
        /// Sets a building's level and position before storing it, so each preset building knows
        /// its own cell; the level defaults to 1.
        /// </summary>
        protected void setConstr(int x, int y, Construcao val, int nivel = 1)
        {
            val.Nivel = nivel;
            val.PosX = x;
            val.PosY = y;
            Constr[x, y] = val;
        }

        /// <summary>
        /// Default next-piece choice. The piece is wrapped in a one-element array because
        /// Mundo.gerarPecaGrande works on a Peca array. The result goes back through p and l at the
        /// end, and the method always returns true.
        /// </summary>
        internal virtual Boolean GeraPeca(ref Peca p, ref List<Type> l)
        {
            Peca[] a = new Peca[1];
            a[0] = p;

            List<Type> b = l;

            Random r = new Random();
            // r.Next(500) + 1 ranges over 1 to 500, so the trash piece comes with chance
            // Mundo.lixo out of 500; for example, lixo 50 gives 10 percent. lixo is reset to 0
            // whenever it fires.
            if ((r.Next(500) + 1) <= Mundo.lixo)
            {
                Mundo.lixo = 0;
                Lixo.mudarPecaAtual(ref a[0], ref b);
            }
            else
            {
                // Extra faces added to the roll when energy is low: 3 below 15, 2 below 25, none
                // otherwise or when IgnorarEnergia is set.
                int aumentaRand = 0;
                if (!IgnorarEnergia)
                {
                    if (Mundo.energia < 15)
                    {
                        aumentaRand = 3;
                    }
                    else if (Mundo.energia < 25)
                    {
                        aumentaRand = 2;
                    }
                }

                int i;
                // Rolls 1 to 5 + aumentaRand and rerolls on 3, so 3 is reached only through the
                // block chance below. With energy 20 the roll is one of 1, 2, 4, 5, 6 and 7; both
                // 6 and 7 lead to an Energia piece, a third of the cases.
                do
                {
                    i = 0;
                    i = r.Next(5 + aumentaRand) + 1;
                }
                while (i == 3);

                // Below 5 energy an Energia piece is forced and the block chance is skipped.
                // Otherwise only rolls 1 to 5 can become a big piece, with FrequenciaBlocos
                // percent chance, so at 0 it never happens.
                if (Mundo.energia < 5 && !IgnorarEnergia)
                {
                    i = 7;
                }
                else if (i < 6)
                {
                    Random aux = new Random();
                    if (aux.Next(100) < Mundo.Customizar.FrequenciaBlocos)
                    {
                        i = 3;
                    }
                }

                // 1 and 2 give Civil, 4 and 5 Prefeitura, 6 to 8 Energia. 3 tries a big piece,
                // which on success also becomes Mundo.proxPeca, and falls back to Civil when
                // gerarPecaGrande returns false.
                switch (i)
                {
                    case 1:
                        Civil.mudarPecaAtual(ref a[0], ref b);
                        break;
                    case 2:
                        Civil.mudarPecaAtual(ref a[0], ref b);
                        break;
                    case 3:
                        if (Mundo.gerarPecaGrande(ref a, ref b))
                        {
                            Mundo.proxPeca = a;
                        }
                        else
                        {
                            Civil.mudarPecaAtual(ref a[0], ref b);
                        }
                        break;
                    case 4:
                        Prefeitura.mudarPecaAtual(ref a[0], ref b);
                        break;
                    case 5:
                        Prefeitura.mudarPecaAtual(ref a[0], ref b);
                        break;
                    case 6:
                        Energia.mudarPecaAtual(ref a[0], ref b);
                        break;
                    case 7:
                        Energia.mudarPecaAtual(ref a[0], ref b);
                        break;
                    case 8:
                        Energia.mudarPecaAtual(ref a[0], ref b);
                        break;
                }
            }

            // Hands the possibly replaced piece and type list back to the caller.
            p = a[0];
            l = b;
            return true;
        }

        /// <summary>
        /// Scenario hooks; the base versions report that nothing was generated.
        /// </summary>
        internal virtual Boolean GeraNoticia()
        {
            return false;
        }

        internal virtual Boolean GeraMissao()
        {
            return false;
        }
        /// <summary>
        /// Copies every cell within Mundo.LimiteX by Mundo.LimiteY from the scenario grid into
        /// Mundo.terra; CarregarConstrucoes does the same for buildings.
        /// </summary>
        private void CarregarTerrenos()
        {
            for (int x = 0; x < Mundo.LimiteX; x++)
            {
                for (int y = 0; y < Mundo.LimiteY; y++)
                {
                    Mundo.terra[x, y] = Terra[x, y];
                }
            }
        }

        private void CarregarConstrucoes()
        {
            for (int x = 0; x < Mundo.LimiteX; x++)
            {
                for (int y = 0; y < Mundo.LimiteY; y++)
                {
                    Mundo.constr[x, y] = Constr[x, y];
                }
            }
        }

        /// <summary>
        /// Reruns Configurar to rebuild the layout, publishes the terrain constants and round
        /// limit, loads both grids into Mundo, then adjusts some buildings before the full
        /// recalculation.
        /// </summary>
        internal virtual void Iniciar()
        {
            Tutorial.terraDestaque.Clear();
            this.Configurar();//configura o cenario atual.       

            // Repeated after Configurar so the statics take the values the override just assigned.
            Terreno.AbsCO2Floresta = AbsCO2;
            Terreno.QuantAguaPotRio = QuantAguaPotavel;
            Mundo.MaxRodadas = NumRounds;
            CarregarTerrenos();
            CarregarConstrucoes();
        
            Construcao c;
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    c = Mundo.GetConstr(x, y);
                    // Each Hidro gets its aoCair call. Each Industria is swapped for a Bane of the
                    // same level: the cell is cleared first, then the Bane is set.
                    if (c is Hidro)
                    {
                        c.aoCair();
                    }
                    else if (c is Industria)
                    {                                   
                        Bane b = new Bane();
                        b.Nivel = c.Nivel;
                     
                        Mundo.setConstr(x, y, null);
                        Mundo.setConstr(x, y, b);
                    }
                }
            }

            // Recalculates once all buildings are in place; the undo values are then reset to
            // start-of-game values, round 1.
            Mundo.calcTodos();

            scoreAnt = 0;
            rodadaAnt = 1;
            popularidadeAnt = 0;
        }

        /// <summary>
        /// Empty hooks that subclasses may override for end-of-round logic and forced piece
        /// changes.
        /// </summary>
        internal virtual void OnFimRodada()
        {

        }  

        internal virtual void ForcarTrocaPeca(ref Peca[] p, ref List<Type> l)
        {
            
        }        

        /// <summary>
        /// Takes the undo snapshot; voltarCenario restores exactly what this records.
        /// </summary>
        internal virtual void copiarCenario()
        {
            qtDesastre = Mundo.Desastres.Count;

            // Cleared first so a type no longer on the board is restored as null.
            esgotoAnt = null;
            reflorestamentoAnt = null;
            greenRoafAnt = null;
            fabricaFiltrosAnt = null;

            paAnt = Mundo.PecaAtual;
            // Copied item by item so later changes to Mundo.Pa_Alterar do not alter the snapshot.
            pa_alterarAnt = new List<Type>();
            for (int i = 0; i < Mundo.Pa_Alterar.Count; i++)
                pa_alterarAnt.Add(Mundo.Pa_Alterar[i]);
            modAnt = Mundo.modsPeca;

            Construcao t = null;
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    if ((t = Mundo.GetConstr(x, y)) != null)
                    {
                      
                        // When several buildings of one type exist, the one scanned last, by x
                        // then y, is kept.
                        if (t is TratamentoEsgoto)
                        {
                            esgotoAnt = (TratamentoEsgoto)t;
                        }
                        else if (t is Reflorestar)
                        {
                            reflorestamentoAnt = (Reflorestar)t;
                        }
                        else if (t is GreenRoaf)
                        {
                            greenRoafAnt = (GreenRoaf)t;
                        }
                        else if (t is FabricaFiltro)
                        {
                            fabricaFiltrosAnt = (FabricaFiltro)t;
                        }

                        // Each building is duplicated and its level recorded apart; empty cells
                        // store null and level 0.
                        fotoConstr[x, y] = Mundo.GetConstr(x, y).duplicaObjeto();
                        fotoNiveis[x, y] = Mundo.GetConstr(x, y).Nivel;
                    }
                    else
                    {
                        fotoConstr[x, y] = null;
                        fotoNiveis[x, y] = 0;
                    }
                    if (Mundo.GetTerra(x, y) != null)
                    {
                        fotoTerra[x, y] = Mundo.GetTerra(x, y).duplicaObjeto();
                    }
                    else
                    {
                        fotoTerra[x, y] = null;
                    }
                }
            }
            scoreAnt = Mundo.score;
            caixaAnt = Mundo.Caixa;
            rodadaAnt = Mundo.rodada;
            ultConstrAnt = Mundo.ultContr;
            popularidadeAnt = Mundo.NivelPopularidade;
        }

        internal virtual void voltarCenario()
        {
            // Only one disaster is dropped, the last one added, even if the count grew by more.
            if (qtDesastre < Mundo.Desastres.Count)
            {
                Mundo.Desastres.RemoveAt(Mundo.Desastres.Count - 1);
            }
            // A special next piece is put back at the head of filaEspeciais by rebuilding the
            // queue with it first, then the remaining entries in order.
            if (Mundo.proxPeca[0] is Especiais)
            {
                Queue<eConstrEspeciais> queue2 = new Queue<eConstrEspeciais>();
                queue2.Enqueue(((Especiais)Mundo.proxPeca[0]).EnumEsp);
                while (Mundo.filaEspeciais.Count > 0)
                {
                    queue2.Enqueue(Mundo.filaEspeciais.Dequeue());
                }
                Mundo.filaEspeciais = queue2;
            }
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    // The snapshot objects themselves go back into Mundo's grids, with the saved
                    // level reapplied to each building.
                    Mundo.constr[x, y] = fotoConstr[x, y];
                    if (Mundo.constr[x, y] != null)
                    {
                        Mundo.constr[x, y].Nivel = fotoNiveis[x, y];
                    }
                    Mundo.terra[x, y] = fotoTerra[x, y];
                }
            }
            // Set before calcTodos so the recalculation starts from the saved values. They are set
            // again after it so the saved score, cash, round and popularity are the ones kept.
            Mundo.score = scoreAnt;
            Mundo.Caixa = caixaAnt;
            Mundo.rodada = rodadaAnt;
            Mundo.NivelPopularidade = popularidadeAnt;
            Mundo.calcTodos();
            Mundo.score = scoreAnt;
            Mundo.Caixa = caixaAnt;
            Mundo.rodada = rodadaAnt;
            Mundo.NivelPopularidade = popularidadeAnt;
            Mundo.ultContr = ultConstrAnt;
            Mundo.esgoto = esgotoAnt;
            Mundo.reflorestamento = reflorestamentoAnt;
            Mundo.greenRoaf = greenRoafAnt;
            Mundo.FabricaFiltros = fabricaFiltrosAnt;
            // The piece in hand goes back to being the next piece, and the saved current piece,
            // mods and list return.
            Mundo.proxPeca = Mundo.PecaAtual;
            Mundo.prox_modsPeca = Mundo.modsPeca;
            Mundo.prox_alterar = Mundo.Pa_Alterar;
            Mundo.PecaAtual = paAnt;
            Mundo.modsPeca = modAnt;
            Mundo.Pa_Alterar = pa_alterarAnt;
            Mundo.Pa_Altura = -50;
        }
    }
}
