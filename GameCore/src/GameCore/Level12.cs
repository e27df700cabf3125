/*
 * Sets up and runs level 12. Configurar lays out grass, a short water course, forests and a preset
 * town with industry, Termica plants and landfill. Iniciar tags the scenario as mission 12 before
 * the base loads it into Mundo. GeraMissao starts the level's three missions in order, the second
 * and third only once a disaster is on record, and otherwise queues an earthquake. GeraPeca
 * scripts the piece handed out on certain remaining-round counts of the first two missions and
 * falls back to the base random choice everywhere else.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameCore
{
    class Level12 : Cenario
    {
        /// <summary>
        /// Acts only with no active mission, and then always returns true. Q1 comes first, then Q2
        /// and Q3 once Mundo.Desastres holds an entry, each skipped when already finished. With
        /// nothing to start, a new Terremoto goes into Mundo.novosDesastres, as right after Q1 ends
        /// with no disaster recorded, so every such call queues one more.
        /// </summary>
        internal override Boolean GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {

                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv12_Q1))
                {
                    Mundo.MissaoAtual = new Lv12_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if (Mundo.Desastres.Count > 0 && !Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv12_Q2))
                {
                    Mundo.MissaoAtual = new Lv12_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if (Mundo.Desastres.Count > 0 && !Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv12_Q3))
                {
                    Mundo.MissaoAtual = new Lv12_Q3();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                Terremoto t = new Terremoto();
                Mundo.novosDesastres.Add(t);
                return true;
            }
            return false;
        }
        /// <summary>
        /// nroMissao is set before base.Iniciar, which reruns Configurar and loads the grids into
        /// Mundo.
        /// </summary>
        internal override void Iniciar()
        {
            this.nroMissao = 12;
            base.Iniciar();
        }

        /// <summary>
        /// Runs from both the constructor and Iniciar, so the whole layout is rebuilt each time
        /// with new building objects.
        /// </summary>
        protected override void Configurar()
        {
            // Called first, so Terreno's statics receive the previous AbsCO2 and water values;
            // Cenario.Iniciar pushes these new ones afterwards.
            base.Configurar();

            NumRounds = 200;

            QuantAguaPotavel = 10;
            AbsCO2 = 0.2;

            //Configurar os dados do terreno
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    Terra[x, y] = Terreno.CriaGrama();
                }
            }

            #region inicializa montanha / rios

            // The water course lies along y = 4: PontaNascente at x = 3, Nascente at x = 4, then
            // Rio at x = 5 to 7. Forest cells continue the row at x = 0 to 2 and 8 to 10.
            Terra[3, 4] = Terreno.CriaPontaNascente();
            Terra[4, 4] = Terreno.CriaNascente();
            Terra[5, 4] = Terreno.CriaRio();
            Terra[6, 4] = Terreno.CriaRio();
            Terra[7, 4] = Terreno.CriaRio();

            Terra[0, 3] = Terreno.CriaFloresta();
            Terra[0, 4] = Terreno.CriaFloresta();
            Terra[0, 8] = Terreno.CriaFloresta();
            Terra[0, 9] = Terreno.CriaFloresta();
            Terra[0, 10] = Terreno.CriaFloresta();
            Terra[1, 4] = Terreno.CriaFloresta();
            Terra[1, 9] = Terreno.CriaFloresta();
            Terra[1, 10] = Terreno.CriaFloresta();
            Terra[2, 4] = Terreno.CriaFloresta();
            Terra[2, 10] = Terreno.CriaFloresta();
            Terra[6, 0] = Terreno.CriaFloresta();
            Terra[7, 0] = Terreno.CriaFloresta();
            Terra[8, 0] = Terreno.CriaFloresta();
            Terra[8, 3] = Terreno.CriaFloresta();
            Terra[8, 4] = Terreno.CriaFloresta();
            Terra[9, 0] = Terreno.CriaFloresta();
            Terra[9, 3] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[9, 5] = Terreno.CriaFloresta();
            Terra[10, 2] = Terreno.CriaFloresta();
            Terra[10, 3] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaFloresta();
            Terra[10, 5] = Terreno.CriaFloresta();
            Terra[10, 8] = Terreno.CriaFloresta();
            Terra[10, 10] = Terreno.CriaFloresta();
            #endregion

            //Configurar as Construções que já existem
            for (int x = 10; x >= 0; x--)
            {
                // Clears every cell, so cells not listed below stay empty even when Configurar
                // runs a second time.
                for (int y = 10; y >= 0; y--)
                {
                    Constr[x, y] = null;
                }
            }

            #region contruções pré-determinadas
            // The last argument is the level. Each Industria placed here is swapped by
            // Cenario.Iniciar for a Bane of the same level, so these eight reach play as Bane.
            setConstr(0, 1, new Praca(), 2);
            setConstr(0, 2, new Praca(), 2);
            setConstr(1, 1, new Praca(), 3);
            setConstr(1, 2, new Praca(), 3);

            setConstr(1, 6, new Industria(), 2);
            setConstr(2, 6, new Industria(), 4);
            setConstr(2, 8, new Industria(), 1);
            setConstr(3, 1, new Industria(), 3);
            setConstr(3, 2, new Policia(), 3);
            setConstr(4, 1, new Industria(), 1);

            setConstr(4, 2, new Hospital(), 1);
            setConstr(4, 5, new Residencia(), 2);
            setConstr(4, 6, new Residencia(), 5);
            setConstr(5, 3, new Residencia(), 3);

            setConstr(5, 5, new Residencia(), 5);
            setConstr(5, 6, new Comercio(), 3);
            setConstr(5, 8, new Termica(), 2);
            setConstr(5, 9, new Termica(), 1);
            setConstr(6, 2, new Residencia(), 4);

            setConstr(6, 3, new Comercio(), 4);
            setConstr(6, 5, new Residencia(), 4);
            setConstr(6, 6, new Hospital(), 2);
            setConstr(6, 7, new Policia(), 1);
            setConstr(6, 9, new Termica(), 1);

            setConstr(7, 3, new Residencia(), 3);
            setConstr(7, 5, new Escola(), 2);
            setConstr(7, 8, new Aterro(), 3);
            setConstr(7, 9, new Aterro(), 2);
            setConstr(7, 10, new Lixo(), 3);

            setConstr(8, 9, new Industria(), 1);
            setConstr(9, 8, new Industria(), 2);
            setConstr(9, 9, new Industria(), 3);
            #endregion
       }

        /// <summary>
        /// Scripted pieces. During Lv12_Q1, 10, 5 and 2 remaining rounds give a Prefeitura piece
        /// and 8 gives Civil. During Lv12_Q2, 25, 20, 10 and 2 give Energia. Any other count,
        /// including 9, and any other mission fall through to the base choice, which also holds the
        /// trash chance.
        /// </summary>
        internal override Boolean GeraPeca(ref Peca p, ref List<Type> l)
        {
            if (Mundo.MissaoAtual != null)
            {
                if (Mundo.MissaoAtual.EnumMissao == eTodasMissoes.Lv12_Q1)
                {
                    switch (Mundo.MissaoAtual.RodadasFaltando)
                    {
                        case 9:
                        default:
                            break;
                        case 10:
                            Prefeitura.mudarPecaAtual(ref p, ref l);
                            return true;
                        case 8:
                            Civil.mudarPecaAtual(ref p, ref l);
                            return true;
                        case 5:
                            Prefeitura.mudarPecaAtual(ref p, ref l);
                            return true;
                        case 2:
                            Prefeitura.mudarPecaAtual(ref p, ref l);
                            return true;

                    }

                }
                else if (Mundo.MissaoAtual.EnumMissao == eTodasMissoes.Lv12_Q2)
                {
                    switch (Mundo.MissaoAtual.RodadasFaltando)
                    {
                        case 25:
                            Energia.mudarPecaAtual(ref p, ref l);
                            return true;
                        case 20:
                            Energia.mudarPecaAtual(ref p, ref l);
                            return true;
                        case 10:
                            Energia.mudarPecaAtual(ref p, ref l);
                            return true;
                        case 2:
                            Energia.mudarPecaAtual(ref p, ref l);
                            return true;
                       
                    }
                }
            }

            // Reached only when no scripted piece applied.
            return base.GeraPeca( ref  p, ref l);
        }
    }
}
