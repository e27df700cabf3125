/*
 * Level 10 scenario. Configurar builds an 11 by 11 map of grass, water and forest and places the
 * starting buildings. GeraMissao starts Lv10_Q1 and then Lv10_Q2 once the previous one is
 * finished. While Lv10_Q1 runs, GeraPeca replaces the piece on set rounds and otherwise uses the
 * base generator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameCore
{
    class Level10 : Cenario 
    {
        /// <summary>
        /// Returns true only when it starts a mission. It returns false if a mission is already
        /// active or both level missions are finished.
        /// </summary>
        internal override bool GeraMissao()
        {
            if (Mundo.MissaoAtual == null)
            {
                if (!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv10_Q1))
                {
                    Mundo.MissaoAtual = new Lv10_Q1();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }
                else if(!Mundo.missoesFinalizadas.Contains(eTodasMissoes.Lv10_Q2))
                {
                    Mundo.MissaoAtual = new Lv10_Q2();
                    Mundo.MissaoAtual.iniciar();
                    return true;
                }

            }

            return false;
        }

        internal override void Iniciar()
        {
            // Set before base.Iniciar so the value is already in place during that call.
            nroMissao = 10;

            base.Iniciar();
        }

        protected override void Configurar()
        {
            // These values are assigned after base.Configurar, so they are the ones that remain.
            base.Configurar();

            NumRounds = 200;
            QuantAguaPotavel = 30;
            AbsCO2 = 0.1;

            // The whole grid, indexes 0 to 10 on each axis, starts as grass. The assignments below
            // overwrite individual cells.
            for (int iX = 0; iX < 11; iX++)
                for (int iY = 0; iY < 11; iY++)
                    Terra[iX, iY] = Terreno.CriaGrama();

            // Lago
            Terra[0, 5] = Terreno.CriaRio();
            Terra[1, 5] = Terreno.CriaRio();
            Terra[2, 5] = Terreno.CriaRio();

            // Rio
            Terra[6, 6] = Terreno.CriaPontaNascente();
            Terra[7, 6] = Terreno.CriaNascente();
            Terra[8, 6] = Terreno.CriaRio();
            Terra[9, 6] = Terreno.CriaRio();
            Terra[10, 6] = Terreno.CriaRio();

            // Forest cells run along row 5 beside the river in row 6, from x = 6 to 10.
            Terra[6, 5] = Terreno.CriaFloresta();
            Terra[7, 5] = Terreno.CriaFloresta();
            Terra[8, 5] = Terreno.CriaFloresta();
            Terra[9, 5] = Terreno.CriaFloresta();
            Terra[10, 5] = Terreno.CriaFloresta();

            // Floresta norte
            Terra[0, 4] = Terreno.CriaFloresta();
            Terra[0, 6] = Terreno.CriaFloresta();

            Terra[1, 4] = Terreno.CriaFloresta();
            Terra[1, 6] = Terreno.CriaFloresta();

            Terra[2, 3] = Terreno.CriaFloresta();
            Terra[2, 4] = Terreno.CriaFloresta();
            Terra[2, 6] = Terreno.CriaFloresta();
            Terra[2, 7] = Terreno.CriaFloresta();

            Terra[3, 2] = Terreno.CriaFloresta();
            Terra[3, 3] = Terreno.CriaFloresta();
            Terra[3, 4] = Terreno.CriaFloresta();
            Terra[3, 5] = Terreno.CriaFloresta();
            Terra[3, 6] = Terreno.CriaFloresta();
            Terra[3, 7] = Terreno.CriaFloresta();
            Terra[3, 8] = Terreno.CriaFloresta();

            Terra[4, 2] = Terreno.CriaFloresta();
            Terra[4, 3] = Terreno.CriaFloresta();
            Terra[4, 4] = Terreno.CriaFloresta();
            Terra[4, 5] = Terreno.CriaFloresta();
            Terra[4, 6] = Terreno.CriaFloresta();
            Terra[4, 7] = Terreno.CriaFloresta();
            Terra[4, 8] = Terreno.CriaFloresta();

            Terra[5, 3] = Terreno.CriaFloresta();
            Terra[5, 4] = Terreno.CriaFloresta();
            Terra[5, 5] = Terreno.CriaFloresta();
            Terra[5, 6] = Terreno.CriaFloresta();
            Terra[5, 7] = Terreno.CriaFloresta();

            Terra[6, 3] = Terreno.CriaFloresta();
            Terra[6, 4] = Terreno.CriaFloresta();
            Terra[6, 7] = Terreno.CriaFloresta();

            Terra[7, 4] = Terreno.CriaFloresta();
            Terra[8, 4] = Terreno.CriaFloresta();
            Terra[9, 4] = Terreno.CriaFloresta();
            Terra[10, 4] = Terreno.CriaFloresta();




            // Every construction cell is cleared before the starting buildings are placed, so no
            // earlier building remains.
            for (int iX = 10; iX >= 0; iX--)
                for (int iY = 10; iY >= 0; iY--)
                    Constr[iX, iY] = null;

            // Both coordinates fall within 0 to 10. The two industries at (3,1) and (4,1) take 2
            // as the last argument; every other building takes 1.
            this.setConstr(3, 1, new Industria(), 2);
            this.setConstr(4, 1, new Industria(), 2);
            this.setConstr(4, 9, new Praca(), 1);
            this.setConstr(5, 0, new Termica(), 1);
            this.setConstr(5, 1, new Industria(), 1);
            this.setConstr(5, 8, new Residencia(), 1);
            this.setConstr(5, 9, new Residencia(), 1);
            this.setConstr(6, 0, new Aterro(), 1);
            this.setConstr(8, 7, new Residencia(), 1);
            this.setConstr(8, 8, new Policia(), 1);
            this.setConstr(9, 6, new Hidro(), 1);
            this.setConstr(9, 7, new Residencia(), 1);
            this.setConstr(9, 8, new Comercio(), 1);
            this.setConstr(10, 7, new Residencia(), 1);
            this.setConstr(10, 8, new Escola(), 1);
            


        }

        internal override bool GeraPeca(ref Peca p, ref List<Type> l)
        {
             // The override applies only during Lv10_Q1 and is keyed on the rounds left. With 10,
             // 5 or 2 rounds left Prefeitura changes the piece; with 8 left Civil does.
             if (Mundo.MissaoAtual != null &&
                Mundo.MissaoAtual.EnumMissao == eTodasMissoes.Lv10_Q1)
            {
                switch (Mundo.MissaoAtual.RodadasFaltando)
                {
                    // The 9 case behaves like default and falls through to the base generator.
                    case 9:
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
                    default:
                        break;
                }

            }

            return base.GeraPeca(ref p, ref l);
        }
    }
}
