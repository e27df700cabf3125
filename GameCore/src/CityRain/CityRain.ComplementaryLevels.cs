/*
 * Holds textures, HUD positions, colors and a few helpers used by other parts of the game class,
 * and builds some textures at run time. LoadFases loads one texture for each complementary level
 * named in Mundo.Complementar. LoadIntrinsic creates four solid-color textures directly on the
 * graphics device, so they come from no asset file. StrSpinner and RtMenuPrincipal produce menu
 * text and rectangles, and _setaFlagDesenhadoX writes a flag into the shared Mundo.matrixCruz
 * grid.
 */
#region Using Statements
using System;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework.GamerServices;
using GameCore;
using Microsoft.Xna.Framework.Storage;
using System.Collections.Generic;
#endregion

namespace CityRain
{
    partial class CityRain : Microsoft.Xna.Framework.Game
    {
        XmlDocument xmlHistoria;
        
        public Boolean TookScreen = false;

        public RenderTarget2D render;
        public Texture2D coraoAtivo;
        public Texture2D coraoInativo;

        Texture2D txMold;
        Texture2D TxMarckBlock;
        Texture2D txMapaCem;
        Texture2D txPerguntaMapa;

        Texture2D TxTestePerdeu;

        internal bool DrawPlayFundo = true;

        public Texture2D TxMoldBotoesX;
        public Texture2D[] txCoresBlockmania;

        public int MapaAtualFase = 1;
        public int MapaUltimaFase = 1;
        public Vector2 POS_PONTOS_VIDAS = new Vector2(32, 16);
        /// <summary>
        /// The X value works out to 606 (995 − 337 − 52).
        /// </summary>
        public Vector2 POS_PEDACO_CURVA = new Vector2(995 - 337 - 52, 0);
        public Vector2 POS_MOLDURA_VIDAS = new Vector2(691, 8);

        Texture2D texturaBloco;

        Texture2D TxCronometro500Restante;
        Texture2D TxCronometro1000Restante;
        Texture2D TxCronometro1500Restante;
        public Texture2D TxMessagem;

        public SpriteFont FtMarcTextoBlock;

        /// <summary>
        /// Maps each button mode to the screen rectangle it occupies. A mode can have only one
        /// rectangle, because assigning it again replaces the old one.
        /// </summary>
        public Dictionary<GameLib.ModalidadeBt, Rectangle> LocBotal = new Dictionary<GameLib.ModalidadeBt, Rectangle>();
        public Rectangle RetPlayer1;
        public Rectangle RetPlayer2;

        internal bool atualizar = false;
        const int qtdMaximaMemoria = 800;//1.7Mb de memoria na pilha

        public Vector2 pntMsgCabecalho = Vector2.Zero;
        /// <summary>
        /// These are the RGB values that LoadIntrinsic paints into txComplementarSet and
        /// txPreenchidaSet, but with alpha 200 instead of 255, so they draw partly transparent.
        /// </summary>
        public Color CorPersonalizada = new Color(241, 213, 141, 200);
        public Color CorApagada = new Color(211, 163, 101, 200);

        /// <summary>
        /// Starts from the system text under "Msgem_Spinner" and appends one of four fixed suffixes
        /// chosen by textoSpinner. Values 0 to 3 each pick one suffix, and any other value returns
        /// the base text unchanged.
        /// </summary>
        public string StrSpinner()
        {
            string aux = Memoria.TextosSistema["Msgem_Spinner"];
            switch (textoSpinner)
            {
                case 0:
                    aux += " DCLXIX";
                    break;
                case 1:
                    aux += " DCLXX";
                    break;
                case 2:
                    aux += " DCLXXI";
                    break;
                case 3:
                    aux += " DCLXXII";
                    break;
            }
            return aux;
        }

        /// <summary>
        /// The array has qtdFasesComplementar slots, so Mundo.Complementar needs at least that many
        /// names. An entry "x" becomes the asset path Contents/Textures/Fases/x.gol.
        /// </summary>
        private Texture2D[] LoadFases()
        {
            Texture2D[] retn;

            retn = new Texture2D[qtdFasesComplementar];

            for (int i = 0; i < qtdFasesComplementar; i++)
            {
                String arq = @"Contents/Textures/Fases/" + Mundo.Complementar[i] + ".gol";
                retn[i] = content.Load<Texture2D>(arq); 
            }

            return retn;
        }
        private void LoadIntrinsic()
        {
            // A single white texel can be stretched and tinted by a draw call into a solid
            // rectangle of any size and color.
            squareTexture = new Texture2D(GraphicsDevice, 1, 1);
            squareTexture.SetData(new[] { Color.White });


            txPreenchidaSet = new Texture2D(base.GraphicsDevice, 16, 16);
            Color[] azul = new Color[16 * 16];
            // The loop bound 256 equals 16 × 16, so every pixel of the texture gets the same
            // color. The same holds for the two loops below.
            for (int i = 0; i < 256; ++i)
            {
                azul[i] = new Color(211, 163, 101, 255);
            }
            txPreenchidaSet.SetData<Color>(azul);

            txAguaSet = new Texture2D(base.GraphicsDevice, 16, 16);
            Color[] cinzaCl = new Color[16 * 16];
            for (int i = 0; i < 256; ++i)
            {
                cinzaCl[i] = Color.Gray;
            }
            txAguaSet.SetData<Color>(cinzaCl);

            txComplementarSet = new Texture2D(base.GraphicsDevice, 16, 16);
            Color[] cor = new Color[16 * 16];
            for (int i = 0; i < 256; ++i)
            {
                cor[i] = new Color(241, 213, 141, 255);
            }
            txComplementarSet.SetData<Color>(cor);
        }

        /// <summary>
        /// Forwards the shared main-menu top position, font and textures, so that every menu entry
        /// is laid out from one place. Only pos varies between calls.
        /// </summary>
        public Rectangle RtMenuPrincipal(int pos)
        {
            return Strings.RtMenuPrincipal(yMenuPrincipal, pos, FataFonte, TexturasFata);
        }

        /// <summary>
        /// p1 selects the outer array and p2 the inner one. Indices outside the jagged array throw
        /// an IndexOutOfRangeException.
        /// </summary>
        internal void _setaFlagDesenhadoX(int p1, int p2)
        {
            Mundo.matrixCruz[p1][p2] = 2;
        }
    }
}
