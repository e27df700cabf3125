/*
 * Sets up the first campaign level: its fixed 11 by 11 map, its starting values, a fixed sequence
 * of missions and the pieces the player gets during them. Iniciar seeds the first upcoming piece
 * and the intro news. GeraMissao starts the first unfinished mission and places the position
 * markers. GeraPeca and ForcarTrocaPeca replace the usual pieces while certain missions are
 * active. Mission Q4_5 ties these together: GeraMissao looks for a free spot for the four-cell
 * shape in POS_TETRICA, marks that spot, and forces a GeraPeca call that builds exactly that
 * block.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace GameCore
{

    internal class Level1 : Cenario
    {

        /// <summary>
        /// Cell offsets of the four-cell block relative to its anchor: the anchor, one cell left,
        /// one cell right, and the cell below the right one. For example, anchor (3,7) covers
        /// (3,7), (2,7), (4,7) and (4,8). Both the free-spot search and the block's piece positions
        /// read these offsets, so the marked cells and the pieces line up.
        /// </summary>
        internal static readonly GameCore.mod[] POS_TETRICA = new mod[] { new mod(0, 0), new mod(-1, 0), new mod(1, 0), new mod(1, 1) };

        internal override void Iniciar()
        {
            // Fills the first upcoming piece through Civil.mudarPecaAtual, with a new empty list
            // as its companion list.
            Mundo.prox_alterar = new List<Type>();
            Civil.mudarPecaAtual(ref Mundo.proxPeca[0], ref Mundo.prox_alterar);

            nroMissao = 1;

            Noticia.AddNoticia(eCodNoticia.Introducao, 0);

            
            // Starting cash of 200, and energy ignored for this level; both are set before
            // base.Iniciar is called.
            Mundo.Caixa = 200;
            IgnorarEnergia = true;
            base.Iniciar();
        }

        /// <summary>
        /// Missions are tried in order Q1, Q2, Q3, Q4, Q4_5, Q5. The first unfinished one starts
        /// and the method returns true; it returns false when none is left or one is already
        /// running, or when Q4_5 finds no free position for its block.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv1_Q1))
                {
                    mod m;

                    // Both fields need a value before m can be used as a whole; the real marker
                    // position is assigned a few lines below.
                    m.ModX = 0;
                    m.ModY = 0;

                    Mundo.MostraX = true;

                    // decide a posição do marcador visual
                    // que deve ser livre inicialmente
                    m.ModX = 4;
                    m.ModY = 1;

                    // The default marker cell is (4,1); if it holds a building, the marker moves
                    // one step to (5,1), and that cell is not checked.
                    if (Mundo.GetConstr(m.ModX, m.ModY) != null)
                    {
                        m.ModX++;
                    }

                    // Missão 1
                    Mundo.MissaoAtual = new Lv1_Q1();
                    Mundo.MissaoAtual.iniciar();

                    // adiciona marcador visual de posição
                    Mundo.PosicoesMarcadores.Clear();
                    // Clearing the list first leaves this mission's single marker as the only one.
                    Mundo.PosicoesMarcadores.Add(m);

                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv1_Q2))
                {
                    // Q2, Q3 and Q4 start without changing the markers or MostraX.
                    Mundo.MissaoAtual = new Lv1_Q2();
                    Mundo.MissaoAtual.iniciar();

                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv1_Q3))
                {
                    Mundo.MissaoAtual = new Lv1_Q3();
                    Mundo.MissaoAtual.iniciar();

                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv1_Q4))
                {
                    Mundo.MissaoAtual = new Lv1_Q4();
                    Mundo.MissaoAtual.iniciar();

                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv1_Q4_5))
                {
                    Mundo.MostraX = true;

                    // decide a posição do marcador visual
                    // que deve ser livre
                    mod[] m = new mod[4];

                    m[0].ModX = 0;
                    m[0].ModY = 7;

                    bool ok;
                    // Starting at x=1 on row 7, step right until all four block cells are free
                    // grass. For example, an anchor of (1,7) checks (1,7), (0,7), (2,7) and (2,8).
                    // If no position fits before the map edge, the mission is not started.
                    do
                    {
                        // X starts at 0 only because the loop increments before each test. The
                        // loop stops at the first anchor that fits or after it tests anchor
                        // Length-2. With 11 columns the last anchor is 9, whose cells reach column
                        // 10 at most.
                        m[0].ModX++;

                        ok = true;
                        for (int i = 0; i < m.Length; i++)
                        {
                            mod xy = new mod(m[0].ModX + POS_TETRICA[i].ModX, m[0].ModY + POS_TETRICA[i].ModY);
                            // A cell passes only if it has no building and its terrain is grass,
                            // and ok is ANDed over all four cells. On this level's map, anchor
                            // (4,7) fails because (5,8) is forest.
                            ok &= (Mundo.GetConstr(xy.ModX, xy.ModY) == null && Mundo.GetTerra(xy.ModX, xy.ModY).Tipo == eTipoTerreno.Grama);
                        }

                    } while (ok == false && m[0].ModX + 2 < Terra.GetLength(0));

                    // When nothing fits, MostraX is turned back off and no mission starts, so
                    // MissaoAtual stays null and the caller gets false.
                    if (!ok)
                    {
                        Mundo.MostraX = false;
                        return false;
                    }

                    // Markers 1 to 3 are the same cells the loop tested for the accepted anchor.
                    m[1].ModX = m[0].ModX + POS_TETRICA[1].ModX;
                    m[1].ModY = m[0].ModY + POS_TETRICA[1].ModY;

                    m[2].ModX = m[0].ModX + POS_TETRICA[2].ModX;
                    m[2].ModY = m[0].ModY + POS_TETRICA[2].ModY;

                    m[3].ModX = m[0].ModX + POS_TETRICA[3].ModX;
                    m[3].ModY = m[0].ModY + POS_TETRICA[3].ModY;

                    // MissaoAtual has to be set before the forced GeraPeca call below, because
                    // GeraPeca builds the block only when the current mission is Lv1_Q4_5 and its
                    // state is Continua.
                    Mundo.MissaoAtual = new Lv1_Q4_5();
                    Mundo.MissaoAtual.iniciar();

                    // adiciona marcador visual de posição
                    Mundo.PosicoesMarcadores.Clear();

                    Mundo.PosicoesMarcadores.Add(m[0]);
                    Mundo.PosicoesMarcadores.Add(m[1]);
                    Mundo.PosicoesMarcadores.Add(m[2]);
                    Mundo.PosicoesMarcadores.Add(m[3]);


                    // força a geração da peça da tétrica
                    GeraPeca(ref Mundo.pa[0], ref Mundo.pa_alterar);

                    return true;
                }

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv1_Q5))
                {
                    Mundo.MostraX = true;

                    // decide a posição do marcador visual
                    // que deve ser livre
                    mod m;
                    m.ModX = 0;
                    m.ModY = 0;

                    // The Q5 marker goes on the first cell of row 0, scanning right from x = 0,
                    // that has no building.
                    while (Mundo.GetConstr(m.ModX, m.ModY) != null)
                    {
                        m.ModX++;
                    }

                    Mundo.MissaoAtual = new Lv1_Q5();
                    Mundo.MissaoAtual.iniciar();
                    
                    // adiciona marcador visual de posição
                    Mundo.PosicoesMarcadores.Clear();
                    Mundo.PosicoesMarcadores.Add(m);

                    return true;
                }

               
            }

            return false;
        }

        protected override void Configurar()
        {
            base.Configurar();

            // Level limits of 200 rounds, 2000 potable water and CO2 absorption 8; these are
            // assigned after base.Configurar, so they take effect over any values set there.
            NumRounds = 200;
            QuantAguaPotavel = 2000;
            AbsCO2 = 8;

            // Layout of Terra[x, y]: for every x, y = 4 and y = 6 are forest and y = 5 is river,
            // forming a band across the map. The rest is grass except forest at (0,1), (9,1),
            // (9,2), (10,2), (4,9), (5,8) and (5,9). Because row y = 7 is all grass, the Q4_5
            // block search can succeed on an empty map.
            Terra[0, 0] = Terreno.CriaGrama();
            Terra[0, 1] = Terreno.CriaFloresta();
            Terra[0, 2] = Terreno.CriaGrama();
            Terra[0, 3] = Terreno.CriaGrama();
            Terra[0, 4] = Terreno.CriaFloresta();
            Terra[0, 5] = Terreno.CriaRio();
            Terra[0, 6] = Terreno.CriaFloresta();
            Terra[0, 7] = Terreno.CriaGrama();
            Terra[0, 8] = Terreno.CriaGrama();
            Terra[0, 9] = Terreno.CriaGrama();
            Terra[0, 10] = Terreno.CriaGrama();

            Terra[1, 0] = Terreno.CriaGrama();
            Terra[1, 1] = Terreno.CriaGrama();
            Terra[1, 2] = Terreno.CriaGrama();
            Terra[1, 3] = Terreno.CriaGrama();
            Terra[1, 4] = Terreno.CriaFloresta();
            Terra[1, 5] = Terreno.CriaRio();
            Terra[1, 6] = Terreno.CriaFloresta();
            Terra[1, 7] = Terreno.CriaGrama();
            Terra[1, 8] = Terreno.CriaGrama();
            Terra[1, 9] = Terreno.CriaGrama();
            Terra[1, 10] = Terreno.CriaGrama();

            Terra[2, 0] = Terreno.CriaGrama();
            Terra[2, 1] = Terreno.CriaGrama();
            Terra[2, 2] = Terreno.CriaGrama();
            Terra[2, 3] = Terreno.CriaGrama();
            Terra[2, 4] = Terreno.CriaFloresta();
            Terra[2, 5] = Terreno.CriaRio();
            Terra[2, 6] = Terreno.CriaFloresta();
            Terra[2, 7] = Terreno.CriaGrama();
            Terra[2, 8] = Terreno.CriaGrama();
            Terra[2, 9] = Terreno.CriaGrama();
            Terra[2, 10] = Terreno.CriaGrama();

            Terra[3, 0] = Terreno.CriaGrama();
            Terra[3, 1] = Terreno.CriaGrama();
            Terra[3, 2] = Terreno.CriaGrama();
            Terra[3, 3] = Terreno.CriaGrama();
            Terra[3, 4] = Terreno.CriaFloresta();
            Terra[3, 5] = Terreno.CriaRio();
            Terra[3, 6] = Terreno.CriaFloresta();
            Terra[3, 7] = Terreno.CriaGrama();
            Terra[3, 8] = Terreno.CriaGrama();
            Terra[3, 9] = Terreno.CriaGrama();
            Terra[3, 10] = Terreno.CriaGrama();

            Terra[4, 0] = Terreno.CriaGrama();
            Terra[4, 1] = Terreno.CriaGrama();
            Terra[4, 2] = Terreno.CriaGrama();
            Terra[4, 3] = Terreno.CriaGrama();
            Terra[4, 4] = Terreno.CriaFloresta();
            Terra[4, 5] = Terreno.CriaRio();
            Terra[4, 6] = Terreno.CriaFloresta();
            Terra[4, 7] = Terreno.CriaGrama();
            Terra[4, 8] = Terreno.CriaGrama();
            Terra[4, 9] = Terreno.CriaFloresta();
            Terra[4, 10] = Terreno.CriaGrama();

            Terra[5, 0] = Terreno.CriaGrama();
            Terra[5, 1] = Terreno.CriaGrama();
            Terra[5, 2] = Terreno.CriaGrama();
            Terra[5, 3] = Terreno.CriaGrama();
            Terra[5, 4] = Terreno.CriaFloresta();
            Terra[5, 5] = Terreno.CriaRio();
            Terra[5, 6] = Terreno.CriaFloresta();
            Terra[5, 7] = Terreno.CriaGrama();
            Terra[5, 8] = Terreno.CriaFloresta();
            Terra[5, 9] = Terreno.CriaFloresta();
            Terra[5, 10] = Terreno.CriaGrama();

            Terra[6, 0] = Terreno.CriaGrama();
            Terra[6, 1] = Terreno.CriaGrama();
            Terra[6, 2] = Terreno.CriaGrama();
            Terra[6, 3] = Terreno.CriaGrama();
            Terra[6, 4] = Terreno.CriaFloresta();
            Terra[6, 5] = Terreno.CriaRio();
            Terra[6, 6] = Terreno.CriaFloresta();
            Terra[6, 7] = Terreno.CriaGrama();
            Terra[6, 8] = Terreno.CriaGrama();
            Terra[6, 9] = Terreno.CriaGrama();
            Terra[6, 10] = Terreno.CriaGrama();

            Terra[7, 0] = Terreno.CriaGrama();
            Terra[7, 1] = Terreno.CriaGrama();
            Terra[7, 2] = Terreno.CriaGrama();
            Terra[7, 3] = Terreno.CriaGrama();
            Terra[7, 4] = Terreno.CriaFloresta();
            Terra[7, 5] = Terreno.CriaRio();
            Terra[7, 6] = Terreno.CriaFloresta();
            Terra[7, 7] = Terreno.CriaGrama();
            Terra[7, 8] = Terreno.CriaGrama();
            Terra[7, 9] = Terreno.CriaGrama();
            Terra[7, 10] = Terreno.CriaGrama();

            Terra[8, 0] = Terreno.CriaGrama();
            Terra[8, 1] = Terreno.CriaGrama();
            Terra[8, 2] = Terreno.CriaGrama();
            Terra[8, 3] = Terreno.CriaGrama();
            Terra[8, 4] = Terreno.CriaFloresta();
            Terra[8, 5] = Terreno.CriaRio();
            Terra[8, 6] = Terreno.CriaFloresta();
            Terra[8, 7] = Terreno.CriaGrama();
            Terra[8, 8] = Terreno.CriaGrama();
            Terra[8, 9] = Terreno.CriaGrama();
            Terra[8, 10] = Terreno.CriaGrama();

            Terra[9, 0] = Terreno.CriaGrama();
            Terra[9, 1] = Terreno.CriaFloresta();
            Terra[9, 2] = Terreno.CriaFloresta();
            Terra[9, 3] = Terreno.CriaGrama();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[9, 5] = Terreno.CriaRio();
            Terra[9, 6] = Terreno.CriaFloresta();
            Terra[9, 7] = Terreno.CriaGrama();
            Terra[9, 8] = Terreno.CriaGrama();
            Terra[9, 9] = Terreno.CriaGrama();
            Terra[9, 10] = Terreno.CriaGrama();

            Terra[10, 0] = Terreno.CriaGrama();
            Terra[10, 1] = Terreno.CriaGrama();
            Terra[10, 2] = Terreno.CriaFloresta();
            Terra[10, 3] = Terreno.CriaGrama();
            Terra[10, 4] = Terreno.CriaFloresta();
            Terra[10, 5] = Terreno.CriaRio();
            Terra[10, 6] = Terreno.CriaFloresta();
            Terra[10, 7] = Terreno.CriaGrama();
            Terra[10, 8] = Terreno.CriaGrama();
            Terra[10, 9] = Terreno.CriaGrama();
            Terra[10, 10] = Terreno.CriaGrama();

            // Runs after every Terra assignment, so fotoTerra receives the finished terrain; it
            // also empties every construction cell.
            for (int i = 10; i >= 0; --i)
            {
                for (int j = 10; j >= 0; --j)
                {
                    fotoTerra[i, j] = Terra[i, j];
                    Constr[i, j] = null;
                }
            }
        }

        /// <summary>
        /// While Q4_5 is current and its state is Continua, the block is built directly into
        /// Mundo.PecaAtual from the POS_TETRICA offsets, l is replaced with a new empty list, and p
        /// is left untouched. Any other mission, or Q4_5 in another state, falls back to the base
        /// generation.
        /// </summary>
        internal override bool GeraPeca(ref Peca p, ref List<Type> l)
        {
            // sobrescreve e gera posição especial do segundo objetivo da 4.5
            if (Mundo.MissaoAtual is Lv1_Q4_5)
            {
                if (Mundo.MissaoAtual.EstadoMissao == eResMissao.Continua)
                {
                    l = new List<Type>();

                    // Pieces in order: Residencia at the anchor, Comercio one cell left, Escola
                    // one cell right, and a second Residencia below the right cell.
                    Mundo.PecaAtual = new Peca[4];
                    Mundo.PecaAtual[0] = new Residencia();
                    Mundo.PecaAtual[0].ModX = POS_TETRICA[0].ModX;
                    Mundo.PecaAtual[0].ModY = POS_TETRICA[0].ModY;
                    Mundo.PecaAtual[1] = new Comercio();
                    Mundo.PecaAtual[1].ModX = POS_TETRICA[1].ModX;
                    Mundo.PecaAtual[1].ModY = POS_TETRICA[1].ModY;
                    Mundo.PecaAtual[2] = new Escola();
                    Mundo.PecaAtual[2].ModX = POS_TETRICA[2].ModX;
                    Mundo.PecaAtual[2].ModY = POS_TETRICA[2].ModY;
                    Mundo.PecaAtual[3] = new Residencia();
                    Mundo.PecaAtual[3].ModX = POS_TETRICA[3].ModX;
                    Mundo.PecaAtual[3].ModY = POS_TETRICA[3].ModY;

                    // The pieces and their offsets are both in place before ValidaPosicaoBloco is
                    // called.
                    Mundo.modsPeca = POS_TETRICA;
                    Mundo.ValidaPosicaoBloco();

                    return true;
                }
            }


            // gera aleatoria
            return base.GeraPeca(ref p, ref l);
        }

        /// <summary>
        /// Each matching branch replaces l with an empty list and p with a single new piece, then
        /// returns. Together the first three branches give a Civil piece throughout Q1 and Q2, and
        /// in Q3 once its state is no longer Continua. Q3 while Continua, Q4, Q4_5 outside
        /// Continua, or no mission at all leave p and l unchanged.
        /// </summary>
        internal override void ForcarTrocaPeca(ref Peca[] p, ref List<Type> l)
        {
            if (Mundo.MissaoAtual is Lv1_Q1 && Mundo.MissaoAtual.EstadoMissao != eResMissao.Continua)
            {
                l = new List<Type>();

                p = new Peca[1];

                Civil.mudarPecaAtual(ref p[0], ref l);

                return;
            }

            if ((Mundo.MissaoAtual is Lv1_Q1 && Mundo.MissaoAtual.EstadoMissao == eResMissao.Continua) ||
                (Mundo.MissaoAtual is Lv1_Q2 && Mundo.MissaoAtual.EstadoMissao != eResMissao.Continua))
            {
                l = new List<Type>();

                p = new Peca[1];

                Civil.mudarPecaAtual(ref p[0], ref l);

                return;
            }

            if ((Mundo.MissaoAtual is Lv1_Q2 && Mundo.MissaoAtual.EstadoMissao == eResMissao.Continua) ||
                (Mundo.MissaoAtual is Lv1_Q3 && Mundo.MissaoAtual.EstadoMissao != eResMissao.Continua))
            {
                l = new List<Type>();

                p = new Peca[1];

                Civil.mudarPecaAtual(ref p[0], ref l);

                return;
            }

            if (Mundo.MissaoAtual is Lv1_Q4_5 && Mundo.MissaoAtual.EstadoMissao == eResMissao.Continua)
            {
                l = new List<Type>();

                p = new Peca[1];

                Energia.mudarPecaAtual(ref p[0], ref l);
                return;
            }

            if (Mundo.MissaoAtual is Lv1_Q5)
            {
                l = new List<Type>();

                p = new Peca[1];

                // Q5 follows its objectives in order: an Energia piece until objective 0 is
                // complete, then a Prefeitura piece until objective 1 is complete, then Lixo
                // pieces.
                if (!Mundo.MissaoAtual.listObjetivos[0].completou)
                {
                    Energia.mudarPecaAtual(ref p[0], ref l);
                }
                else if (!Mundo.MissaoAtual.listObjetivos[1].completou)
                {
                    Prefeitura.mudarPecaAtual(ref p[0], ref l);
                }
                else
                {
                    Lixo.mudarPecaAtual(ref p[0], ref l);
                }

                return;
            }

        }
    }
}
