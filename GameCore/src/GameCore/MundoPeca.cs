/*
 * Defines the piece hierarchy placed on the Mundo grid. Peca holds a grid position, two offsets,
 * an illustration text and cost-message hooks. Construcao adds level, waste, revenue and a tamX by
 * tamY footprint whose top-left cell is PosX, PosY. It merges with or claims cells in
 * verificarCombo, and destruir clears its footprint and updates shared counters. Prefeitura adds a
 * level-based radius and two static methods that step the current piece and the upcoming type list
 * forward or backward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace GameCore
{
    abstract class Peca
    {
        #region Variaveis
        private int posX, posY, modX, modY;
        #endregion

        #region Propriedades
        private string textoIlust;
        virtual internal string TextoIlust
        {
            get { return textoIlust; }
            set { textoIlust = value; }
        }
        /// <summary>
        /// Default cost hooks return no text and colour channels of 0; Construcao overrides them.
        /// </summary>
        virtual internal string msgCusto()
        {
            return "";
        }
        virtual internal byte msgCustoCorR()
        {
            return 0;
        }
        virtual internal byte msgCustoCorG()
        {
            return 0;
        }
        virtual internal byte msgCustoCorB()
        {
            return 0;
        }
        internal int PosX
        {
            get { return posX; }
            set { posX = value; }
        }
        internal int PosY
        {
            get { return posY; }
            set { posY = value; }
        }
        internal int ModX
        {
            get { return modX; }
            set { modX = value; }
        }
        internal int ModY
        {
            get { return modY; }
            set { modY = value; }
        }
        #endregion
        internal Peca()
        {
            ModX = 0;
            ModY = 0;
            TextoIlust = "Tudo começou com uma ponte"
                + ", lá ninguem respeitava o meio "
                + "ambiente";
        }

        virtual internal void aoCair() { }
    }
    abstract class Construcao : Peca
    {
        #region Variaveis
        private int maxNivel;
        protected int nivel, lixo, faturamento, tamX, tamY;
        /// <summary>
        /// Shared by every construction: nroCombos counts level rises made through Nivel, and
        /// nroDestr counts calls to aoDestruir.
        /// </summary>
        internal static int nroCombos = 0, nroDestr = 0;
        #endregion

        #region Propriedades
        /// <summary>
        /// A stored maximum of 1 is returned as it is. Any other value is lowered by one unless
        /// CentroEngenharia is in Mundo.listaEspeciais, so 4 gives 3 without it and 4 with it.
        /// </summary>
        internal int MaxNivel
        {
            get 
            {
                if (maxNivel == 1)
                {
                    return maxNivel;
                }
                else
                {
                    return maxNivel - ((Mundo.listaEspeciais.Contains(typeof(CentroEngenharia))) ? 0 : 1);
                }
            }
            set { maxNivel = value; }
        }
        internal abstract Int32 CO2 { get; }
        internal abstract Int32 AguaSuja { get; }

        internal Int32 Nivel
        {
            get { return nivel; }
            set 
            {
                // Only a rise counts as a combo; setting an equal or lower level does not.
                if (nivel < value)
                {
                    Construcao.nroCombos++;
                }
                nivel = value;
                
            }
        }

        virtual internal Int32 Energia
        {
            get { return 0; }
        }

        virtual internal Int32 Lixo
        {
            get { return lixo; }
        }
        virtual internal Int32 Extress
        {
            get { return 0; }
        }
        virtual internal Int32 Faturamento
        {
            get { return faturamento; }
        }
        virtual internal Int32 Emprego
        {
            get { return 0; }
        }

        internal Int32 TamX
        {
            get { return tamX; }
        }

        internal Int32 TamY
        {
            get { return tamY; }
        }

        #endregion

        #region Constructor e Converters
        
        /// <summary>
        /// Dirty water equals the waste and CO2 is four times it, so waste 5 gives 5 and 20.
        /// </summary>
        protected static Int32 calcAguaSuja(Int32 lixo)
        {
            return (lixo);
        }
        protected static Int32 calcCO2(Int32 lixo)
        {
            return (lixo * 4);
        }
        #endregion
        #region Funções
        /// <summary>
        /// Rubble accepts any piece. Otherwise both pieces must be of the same exact type, and each
        /// level must be below the other's MaxNivel.
        /// </summary>
        internal virtual bool compativelConstr(Construcao constr)
        {
            if (constr is Escrombos)
            {
                return true;
            }
            return (constr.GetType() == this.GetType() && constr.Nivel < this.MaxNivel && this.nivel < constr.MaxNivel);
        }

        internal override string msgCusto()
        {
            // Invariant culture formats the number the same everywhere, e.g. "$ -150".
            return "$ " + (Faturamento).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Works with msgCustoCorR: non-negative revenue shows (0,100,0), negative revenue shows
        /// (255,0,0), and blue stays 0 from Peca.
        /// </summary>
        internal override byte msgCustoCorG()
        {
            return (Faturamento >= 0) ? (byte)100 : (byte)0;
        }
        internal override byte msgCustoCorR()
        {
            return (Faturamento >= 0) ? (byte)0 : (byte)255;
        }

        /// <summary>
        /// Walks the footprint column by column. A same-type piece below this MaxNivel is raised
        /// one level, and the method returns true without claiming further cells. A Lixo, Aterro or
        /// Bane cell returns false. Any other occupant, including a same-type piece already at the
        /// maximum, is destroyed, and then the cell is set to this piece. A final true means every
        /// cell was claimed.
        /// </summary>
        internal virtual bool verificarCombo()
        {
            
            
            for (int i = this.PosX; i < this.PosX + this.tamX; i++)
            {
                for (int j = this.PosY; j < this.PosY + this.tamY; j++)
                {
                    if (Mundo.GetConstr(i, j) != null)
                    {
                        if (Mundo.GetConstr(i, j).GetType() == this.GetType())
                        {
                            if (Mundo.GetConstr(i, j).Nivel < this.MaxNivel)
                            {
                                Mundo.GetConstr(i, j).Nivel++;
                                return true;
                            }
                            
                        }
                        else if (Mundo.GetConstr(i, j) is Lixo)
                        {
                            return false;
                        }
                        else if (Mundo.GetConstr(i, j) is Aterro)
                        {
                            return false;
                        }
                        else if (Mundo.GetConstr(i, j) is Bane)
                        {
                            return false;
                        }
                        // destruir clears the occupant's whole footprint, which can reach cells
                        // outside this one.
                        Mundo.GetConstr(i, j).destruir();
                    }
                    Mundo.setConstr(i, j, null);
                    Mundo.setConstr(i, j, this);
                }
            }
            return true;
        }

        /// <summary>
        /// Popularity drops by 3 only while Mundo.destroiuConstr is false; the flag is then set, so
        /// later destructions skip the penalty.
        /// </summary>
        internal virtual void aoDestruir()
        {
            Construcao.nroDestr++;
            Noticia.AddNoticia(eCodNoticia.DestroiConstr, 0);
            if (!Mundo.destroiuConstr)
            {
                Mundo.NivelPopularidade -= 3;
                Mundo.destroiuConstr = true;
            }
            Mundo.EstatisticaQuickPlay.ConstrucoesDestruidas += 1;
        }

        internal virtual Construcao novaInstancia()
        {
            return null;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value fields are copied and reference fields are
        /// shared with the original.
        /// </summary>
        internal Construcao duplicaObjeto()
        {
            return (Construcao)this.MemberwiseClone();
        }

        /// <summary>
        /// The hook runs before the footprint is cleared.
        /// </summary>
        internal void destruir()
        {
            this.aoDestruir();
            for (int i = this.PosX; i < this.PosX + this.tamX; i++)
            {
                for (int j = this.PosY; j < this.PosY + this.tamY; j++)
                {
                    Mundo.setConstr(i, j, null);
                }
            }
        }

        virtual protected void aoCombinar() { }
        internal virtual eCompTerra compativelTerra(Terreno terra)
        {
            // Forest gives DestroiTerreno, grass gives Compativel, and any other terrain gives
            // DestroiConstrucao.
            if (terra.Tipo == eTipoTerreno.Floresta)
            {
                return eCompTerra.DestroiTerreno;
            }
            else
                return ((terra.Tipo == eTipoTerreno.Grama) ? eCompTerra.Compativel : eCompTerra.DestroiConstrucao);
        }

        #endregion
    }

    abstract class Prefeitura : Construcao
    {
        /// <summary>
        /// Steps forward through Escola, Hospital, Policia, Praca and Aterro, then back to Escola;
        /// any other piece becomes Escola, and each step creates a new instance. An empty type list
        /// is filled in that order.
        /// </summary>
        internal static void mudarPecaAtual(ref Peca p, ref List<Type> l)
        {
            if (p is Escola)
                p = new Hospital();
            else if (p is Hospital)
                p = new Policia();
            else if (p is Policia)
                p = new Praca();
            else if (p is Praca)
                p = new Aterro();
            else
                p = new Escola();

            if (l.Count == 0)
            {
                l.Add(typeof(Escola));
                l.Add(typeof(Hospital));
                l.Add(typeof(Policia));
                l.Add(typeof(Praca));
                l.Add(typeof(Aterro));
            }
            else
            {
                // Rotates left, so [A,B,C,D,E] becomes
                // [B,C,D,E,A]. An empty list is only filled, not turned.
                l.Add(l[0]);
                l.RemoveAt(0);
            }
        }
        /// <summary>
        /// The reverse of mudarPecaAtual: Escola, Aterro, Praca, Policia, Hospital, then Escola
        /// again. The list rotates right, so [A,B,C,D,E] becomes [E,A,B,C,D].
        /// </summary>
        internal static void mudarPecaAtualCont(ref Peca p, ref List<Type> l)
        {
            if (p is Escola)
                p = new Aterro();
            else if (p is Aterro)
                p = new Praca();
            else if (p is Praca)
                p = new Policia();
            else if (p is Policia)
                p = new Hospital();
            else
                p = new Escola();

            if (l.Count == 0)
            {
                l.Add(typeof(Escola));
                l.Add(typeof(Hospital));
                l.Add(typeof(Policia));
                l.Add(typeof(Praca));
                l.Add(typeof(Aterro));
            }
            else
            {
                l.Insert(0, l[l.Count - 1]);
                l.RemoveAt(l.Count - 1);
            }
        }
        /// <summary>
        /// One more than the level: level 0 gives 1 and level 2 gives 3.
        /// </summary>
        internal virtual Int32 Raio
        {
            get { return nivel + 1; }
        }

    }
}
