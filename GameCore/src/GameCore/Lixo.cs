/*
 * Implements the trash piece, a 1x1 construction whose level runs from 1 to 3. When dropped,
 * verificarCombo handles it in order: water adds 200 dirty water, a landfill with room absorbs it,
 * existing trash below the top level is raised one level, trash already at the top spreads into
 * the 3x3 around it, and anything else is replaced by the trash. The stress it causes equals its
 * level.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GameCore
{
    class Lixo : Construcao
    {
        internal override int AguaSuja
        {
            get { return calcAguaSuja(Lixo); }
        }

        internal override int CO2
        {
            get { return calcCO2(Lixo); }
        }

        internal Lixo()
        {
            tamX = 1;
            tamY = 1;
            nivel = 1;
            MaxNivel = 3;
            lixo = 1;
            TextoIlust = Mundo.Textos.GetString(eStrings.DescThrash);
        }
        internal override Construcao novaInstancia()
        {
            return new Lixo();
        }
        internal override void aoDestruir() { }
        /// <summary>
        /// Trash resting on river, shallow river, spring or spring tip removes itself, adds 200
        /// dirty water and plays the water effect. Anywhere else it stays.
        /// </summary>
        internal override void aoCair()
        {
            if (Mundo.GetTerra(PosX, PosY) != null &&
                (Mundo.GetTerra(PosX, PosY).Tipo == eTipoTerreno.Rio ||
                Mundo.GetTerra(PosX, PosY).Tipo == eTipoTerreno.RioRaso ||
                Mundo.GetTerra(PosX, PosY).Tipo == eTipoTerreno.Nascente ||
                Mundo.GetTerra(PosX, PosY).Tipo == eTipoTerreno.PontaNascente )) // se terreno for água
            {
                Mundo.AguaSuja += 200;
                destruir();
                CityRain.Sound.PlayEffect("pecaAgua",CityRain.Sound.volInterface);
            }

        }

        internal override bool compativelConstr(Construcao constr)
        {
            if (constr is Aterro)
            {
                Aterro a = (Aterro)constr;
                // A landfill accepts trash while its count is under five per level. For example, a
                // level 2 landfill takes trash until it holds 10.
                return a.Lixos < a.Nivel * 5;

            }
            return base.compativelConstr(constr);
        }

        internal override int Emprego
        {
            get { return 1; }
        }

        internal override int Energia
        {
            get { return 0; }
        }

        internal override int Extress
        {
            get { return Nivel; }
        }

        internal override int Faturamento
        {
            get { return 0; }
        }
        internal static void mudarPecaAtual(ref Peca p, ref List<Type> l)
        {
            p = new Lixo();
            l.Add(typeof(Lixo));
        }

        internal static void mudarPecaAtualCont(ref Peca p, ref List<Type> l)
        {
            p = new Lixo();
            l.Add(typeof(Lixo));
        }
        internal override bool verificarCombo()
        {
            // Trash dropped in water is consumed here and never placed. This test, unlike aoCair,
            // omits PontaNascente, so trash there goes on to placement, where aoCair then treats
            // it as water.
            if (Mundo.GetTerra(PosX, PosY) != null &&
                (Mundo.GetTerra(PosX, PosY).Tipo == eTipoTerreno.Rio ||
                Mundo.GetTerra(PosX, PosY).Tipo == eTipoTerreno.RioRaso ||
                Mundo.GetTerra(PosX, PosY).Tipo == eTipoTerreno.Nascente)) // se terreno for água
            {
                Mundo.AguaSuja += 200;
                return true;
            }
            if (Mundo.GetConstr(PosX, PosY) is Aterro)
            {
                Aterro a = (Aterro)Mundo.GetConstr(PosX, PosY);
                // False means the landfill absorbed the trash and nothing else happens. When it
                // refuses, the landfill is destroyed and its cell emptied, and the trash falls
                // through to normal placement.
                if (a.adicionarLixo())
                    return false;
                else
                {
                    a.destruir();
                    Mundo.setConstr(PosX, PosY, null);
                }
            }

            Noticia.AddNoticia(eCodNoticia.JogouLixo);
            Construcao construcaoAux;
            construcaoAux = Mundo.GetConstr(PosX, PosY);
            // Hitting trash below MaxNivel raises it one level. At MaxNivel (3), every valid cell
            // in the 3x3 block, the centre included, loses its building, turns from forest to
            // grass, and gets a new level 1 trash whose aoCair may wash it into water. A corner
            // cell such as (0,0) affects only 4 cells.
            if (construcaoAux is Lixo)
                if (construcaoAux.Nivel < construcaoAux.MaxNivel)
                    construcaoAux.Nivel += 1;
                else
                {
                    for (int i = -1; i <= 1; i++)
                    {
                        for (int j = -1; j <= 1; j++)
                        {
                            if (Mundo.posValida(i + PosX, j + PosY))
                            {
                                if (Mundo.GetConstr(i + PosX, j + PosY) != null)
                                    Mundo.GetConstr(i + PosX, j + PosY).destruir();
                                if (Mundo.GetTerra(i + PosX, j + PosY).Tipo == eTipoTerreno.Floresta)
                                    Mundo.setTerra(i + PosX, j + PosY, Terreno.CriaGrama());
                                Lixo lixo = new Lixo();
                                Mundo.setConstr(i + PosX, j + PosY, lixo);
                                lixo.aoCair();

                            }
                        }
                    }
                }
            else
            {
                // Whatever stood on the cell is destroyed before this piece takes its place.
                if (construcaoAux != null)
                    construcaoAux.destruir();
                Mundo.setConstr(PosX, PosY, this);
                aoCair();
            }

            return true;

        }
        public override string ToString()
        {
            return Mundo.Textos.GetString(eStrings.NameThrash);
        }
    }
}
