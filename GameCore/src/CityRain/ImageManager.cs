/*
 * Maps each construction and terrain type to the textures that draw it, and issues the SpriteBatch
 * draw calls for the board. The static constructor fixes each type's first slot in the shared
 * piece atlas. loadQuadro must then supply the piece, terrain, animated-terrain and falling-piece
 * textures before any draw or lookup runs. Built constructions are drawn from pecas at a base slot
 * plus a level offset, and falling pieces from texturaPecaCaindo. Terrain is drawn either from a
 * fixed texture or from the current frame of its animation, which UpdateAnim advances. Each draw
 * method first writes the target position into the shared destination vector.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using GameCore;

namespace CityRain
{
	static class ImageManager
	{
        /// <summary>
        /// These hold full-landfill images and green-roof residence images, both indexed by level
        /// minus one. Neither is assigned in this class, so both must be set before drawConstr
        /// meets a full landfill or a green-roofed residence.
        /// </summary>
        internal static Texture2D[] aterroFull;
        internal static Texture2D[] greenRoafs;

		static ImageManager()
		{
            // Each value is the first atlas slot of that type, and a type with levels uses the
            // following slots, one per level. Residencia at 0 fills slots 0 to 4 for its five
            // levels. Aterro at 30 takes three levels of six slots each, 30 to 47, which ends just
            // before Escola at 48. A new type needs a base that leaves room for all of its images.
            indicePeca = new Dictionary<Type, short>(12);
            indicePeca.Add(typeof(Residencia), 0);
            indicePeca.Add(typeof(Comercio), 5);
            indicePeca.Add(typeof(Industria), 10);
            indicePeca.Add(typeof(Eolica), 15);
            indicePeca.Add(typeof(Hidro), 90);
            indicePeca.Add(typeof(Nuclear), 21);
            indicePeca.Add(typeof(Solar), 24);
            indicePeca.Add(typeof(Termica), 27);
            indicePeca.Add(typeof(Aterro), 30);
            indicePeca.Add(typeof(Escola), 48);
            indicePeca.Add(typeof(Hospital), 51);
            indicePeca.Add(typeof(Policia), 54);
            indicePeca.Add(typeof(Praca), 57);
            indicePeca.Add(typeof(Lixo), 60);
            indicePeca.Add(typeof(Favela), 66);
            indicePeca.Add(typeof(BancoFederal), 69);
            indicePeca.Add(typeof(Bombeiros), 71);
            indicePeca.Add(typeof(Cooperativa), 72);
            indicePeca.Add(typeof(Metro), 74);
            indicePeca.Add(typeof(Escrombos), 78);
            indicePeca.Add(typeof(BioDiesel), 81);
            indicePeca.Add(typeof(FabricaFiltro), 82);
            indicePeca.Add(typeof(GreenRoaf), 83);
            indicePeca.Add(typeof(ONG), 84);
            indicePeca.Add(typeof(Reflorestar), 86);
            indicePeca.Add(typeof(ArvoreVida), 87);
            indicePeca.Add(typeof(TratamentoEsgoto), 88);
            indicePeca.Add(typeof(GuardaFlorestal), 93);
            indicePeca.Add(typeof(JardimBotanico), 94);
            indicePeca.Add(typeof(JardimBotanico_1), 95);
            indicePeca.Add(typeof(JardimBotanico_2), 96);
            indicePeca.Add(typeof(JardimBotanico_3), 97);
            indicePeca.Add(typeof(JardimBotanico_4), 98);
            indicePeca.Add(typeof(Safari), 99);
            indicePeca.Add(typeof(CentroEstatistica), 101);
            indicePeca.Add(typeof(CentroEngenharia), 102);
            indicePeca.Add(typeof(CentroUrbanismo), 104);
            indicePeca.Add(typeof(Estatua), 105);
            indicePeca.Add(typeof(CentroBurocratico), 107);
            indicePeca.Add(typeof(Bane), 108);
			destination = new Vector2();
		}

		/// <summary>
		/// Must run before any drawing, because until it does pecas, terrenos, AnimTerra and
		/// texturaPecaCaindo are null. Calling it again replaces all four.
		/// </summary>
		internal static void loadQuadro(Texture2D[] texturasPecas, Texture2D[] texturaTerrenos,
            Dictionary<eTipoTerreno, PeldaDor.Animacao.AnimacaoFixa> animTerra,
            Texture2D[] texturaBordas)
		{
            AnimTerra = animTerra;
            pecas = texturasPecas;
			terrenos = texturaTerrenos;
			// Falling-piece images are chosen by position in texturaBordas, whose highest index
			// used is 41, so that array must hold at least 42 entries. A type missing from this
			// dictionary makes drawConstrCaindo, getTexture(Peca) and getTextureCaindo throw
			// KeyNotFoundException.
			texturaPecaCaindo = new Dictionary<Type, Texture2D>();
			texturaPecaCaindo.Add(typeof(Residencia), texturaBordas[0]);
			texturaPecaCaindo.Add(typeof(Comercio), texturaBordas[1]);
			texturaPecaCaindo.Add(typeof(Industria), texturaBordas[2]);
			texturaPecaCaindo.Add(typeof(Eolica), texturaBordas[3]);
            texturaPecaCaindo.Add(typeof(Hidro), texturaBordas[4]);
			texturaPecaCaindo.Add(typeof(Nuclear), texturaBordas[5]);
			texturaPecaCaindo.Add(typeof(Solar), texturaBordas[6]);
			texturaPecaCaindo.Add(typeof(Termica), texturaBordas[7]);
			texturaPecaCaindo.Add(typeof(Aterro), texturaBordas[8]);
			texturaPecaCaindo.Add(typeof(Escola), texturaBordas[9]);
			texturaPecaCaindo.Add(typeof(Hospital), texturaBordas[10]);
			texturaPecaCaindo.Add(typeof(Policia), texturaBordas[11]);
            texturaPecaCaindo.Add(typeof(Praca), texturaBordas[12]);
            texturaPecaCaindo.Add(typeof(Lixo), texturaBordas[13]);
            texturaPecaCaindo.Add(typeof(BancoFederal), texturaBordas[14]);
            texturaPecaCaindo.Add(typeof(Bombeiros), texturaBordas[15]);
            texturaPecaCaindo.Add(typeof(Cooperativa), texturaBordas[16]);
            texturaPecaCaindo.Add(typeof(Metro), texturaBordas[17]);
            texturaPecaCaindo.Add(typeof(Escrombos), texturaBordas[18]);
            texturaPecaCaindo.Add(typeof(BioDiesel), texturaBordas[19]);
            texturaPecaCaindo.Add(typeof(FabricaFiltro), texturaBordas[20]);
            texturaPecaCaindo.Add(typeof(GreenRoaf), texturaBordas[21]);
            texturaPecaCaindo.Add(typeof(ONG), texturaBordas[22]);
            texturaPecaCaindo.Add(typeof(Reflorestar), texturaBordas[23]);
            texturaPecaCaindo.Add(typeof(ArvoreVida), texturaBordas[24]);
            texturaPecaCaindo.Add(typeof(TratamentoEsgoto), texturaBordas[25]);
            texturaPecaCaindo.Add(typeof(GuardaFlorestal), texturaBordas[26]);
            texturaPecaCaindo.Add(typeof(JardimBotanico), texturaBordas[27]);
            texturaPecaCaindo.Add(typeof(JardimBotanico_1), texturaBordas[28]);
            texturaPecaCaindo.Add(typeof(JardimBotanico_2), texturaBordas[29]);
            texturaPecaCaindo.Add(typeof(JardimBotanico_3), texturaBordas[30]);
            texturaPecaCaindo.Add(typeof(JardimBotanico_4), texturaBordas[31]);
            texturaPecaCaindo.Add(typeof(Safari), texturaBordas[32]);
            texturaPecaCaindo.Add(typeof(CentroEstatistica), texturaBordas[34]);
            texturaPecaCaindo.Add(typeof(CentroEngenharia), texturaBordas[35]);
            texturaPecaCaindo.Add(typeof(Estatua), texturaBordas[38]);
            texturaPecaCaindo.Add(typeof(CentroBurocratico), texturaBordas[40]);
            texturaPecaCaindo.Add(typeof(CentroUrbanismo), texturaBordas[37]);
            texturaPecaCaindo.Add(typeof(Bane), texturaBordas[41]);
		}

        /// <summary>
        /// Advances every animated terrain by the frame's elapsed time. DrawTerreno and
        /// getAlturaTerreno read the current frame, so without this call the animations stay on one
        /// frame.
        /// </summary>
        internal static void UpdateAnim(GameTime gameTime)
        {
            foreach (KeyValuePair<eTipoTerreno, PeldaDor.Animacao.AnimacaoFixa> par in AnimTerra)
                par.Value.UpdateAnimacao(gameTime.ElapsedGameTime);
        }

		/// <summary>
		/// Chooses the image by type and state. A landfill holding Nivel*5 trash is drawn from
		/// aterroFull. Otherwise a landfill's slot is 30 + 6*(Nivel-1) + Lixos/Nivel, so level 2
		/// with 7 trash gives 30 + 6 + 3 = 39. A green-roofed residence uses greenRoafs, and Bane
		/// always uses its single base slot. Every other type draws base + Nivel - 1, so Comercio
		/// at level 3 draws slot 7.
		/// </summary>
		internal static void drawConstr(ref SpriteBatch sb, ref Construcao constr, int x, int y, Color cor)
		{
			destination.X = x;
			destination.Y = y;
		    if (constr is Aterro)
			{
                Aterro a = (Aterro) constr;
                // While the landfill is not full, Lixos is below 5*Nivel, so Lixos/Nivel stays
                // between 0 and 4 and stays inside the level's block.
                if (a.Lixos == a.Nivel * 5) 
                    sb.Draw(aterroFull[a.Nivel-1], destination, cor);
                else
                    sb.Draw(pecas[indicePeca[constr.GetType()] +
			                            6*(constr.Nivel - 1) + ((Aterro) constr).Lixos/constr.Nivel],
						destination, cor);
			}
            else if (constr is Residencia && ((Residencia)constr).TemGreenRoaf)
                sb.Draw(greenRoafs[constr.Nivel - 1], destination, cor);
            else
                if(constr is Bane)
                    sb.Draw(pecas[indicePeca[constr.GetType()]], destination, cor);
                else
                    sb.Draw(pecas[indicePeca[constr.GetType()] + constr.Nivel - 1], destination, cor);
		}

		/// <summary>
		/// This scaled variant has no landfill, green-roof or Bane case. It always draws slot base
		/// + Nivel - 1 with no rotation, the origin at the top-left corner, and the given uniform
		/// scale.
		/// </summary>
		internal static void drawConstr(SpriteBatch sb, Construcao constr, float x, float y, float scale, Color cor)
		{
			destination.X = x;
			destination.Y = y;
			sb.Draw(pecas[indicePeca[constr.GetType()] + constr.Nivel - 1],
					destination, null, cor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
		}

		/// <summary>
		/// Draws the falling-piece image untinted. The type must be a key loaded by loadQuadro.
		/// </summary>
		internal static void drawConstrCaindo(ref SpriteBatch sb, Type tipo, int x, int y)
		{
			destination.X = x;
			destination.Y = y;
			sb.Draw(texturaPecaCaindo[tipo], destination, Color.White);
		}

        /// <summary>
        /// An animated terrain reports the height of its current frame, which can change between
        /// calls as UpdateAnim runs. A static terrain reports its whole texture height, with
        /// terrenos indexed by the enum's numeric value.
        /// </summary>
        internal static int getAlturaTerreno(eTipoTerreno tipoTerreno)
        {
            PeldaDor.Animacao.AnimacaoFixa a;
            if(AnimTerra.TryGetValue(tipoTerreno, out a))
                return a.RectAtual().Height;
            return terrenos[(int)tipoTerreno].Height;
        }

        /// <summary>
        /// Picks the source texture and rectangle the same way getAlturaTerreno does: the current
        /// animation frame when the terrain is animated, otherwise the full texture.
        /// </summary>
        internal static void DrawTerreno(ref SpriteBatch sb, eTipoTerreno tipoTerreno, int x, int y, Color cor)
		{
			destination.X = x;
			destination.Y = y;
            Texture2D text;
            Rectangle rect;
            PeldaDor.Animacao.AnimacaoFixa anim;
            if (AnimTerra.TryGetValue(tipoTerreno, out anim))
            {
                text = anim.Textura;
                rect = anim.RectAtual();
            }
            else
            {
                text = terrenos[(int)tipoTerreno];
                rect = new Rectangle(0, 0, text.Width, text.Height);
            }
            // For water, the enum value just after tipoTerreno is used as its dirty variant. A
            // very dirty river shows only that variant. A slightly dirty river draws the clean
            // water first and then the dirty image over it, with alpha taken from
            // RioPoucoSujoTransp. Otherwise only the clean water is drawn. The very-dirty test
            // comes first, so it wins when both tests hold.
            if (Terreno.IsAgua(tipoTerreno))
            {
                Texture2D text2;
                Rectangle rect2;
                if (AnimTerra.TryGetValue(tipoTerreno + 1, out anim))
                {
                    text2 = anim.Textura;
                    rect2 = anim.RectAtual();
                }
                else
                {
                    text2 = terrenos[(int)tipoTerreno + 1];
                    rect2 = new Rectangle(0, 0, text2.Width, text2.Height);
                }
                if (Mundo.RioMuitoSujo())
                    sb.Draw(text2, destination, rect2, cor);
                else if (Mundo.RioPoucoSujo())
                {
                    // Building the tint from R, G and B alone sets alpha to 255, so the clean base
                    // layer is opaque even when cor is translucent.
                    sb.Draw(text, destination, rect, new Color(cor.R, cor.G, cor.B));
                    sb.Draw(text2, destination, rect2, new Color(cor.R, cor.G, cor.B, Mundo.RioPoucoSujoTransp()));
                }
                else
                    sb.Draw(text, destination, rect, cor);
            }
            else
                sb.Draw(text, destination, rect, cor);
		}
		
        /// <summary>
        /// Uses the same slot arithmetic as drawConstr, but has no full-landfill or green-roof
        /// case. For a full landfill Lixos/Nivel is 5, which picks the sixth slot of its level
        /// block: level 1 with 5 trash returns slot 35.
        /// </summary>
        internal static Texture2D GetTexture(Construcao constr)
        {
            if (constr == null)
                return null;
            if (constr is Aterro)
            {
                return pecas[indicePeca[constr.GetType()] +
                    6 * (constr.Nivel - 1) + ((Aterro)constr).Lixos / constr.Nivel];
            }
            if (constr is Bane)
                return pecas[indicePeca[constr.GetType()]];
            return pecas[indicePeca[constr.GetType()] + constr.Nivel - 1];
        }

        /// <summary>
        /// Returns the base slot, which is the type's first-level image. A null type gives null,
        /// and a type with no registered slot throws KeyNotFoundException.
        /// </summary>
        internal static Texture2D GetTexture(Type constr)
        {
            if (constr == null)
                return null;
            return pecas[indicePeca[constr]];
        }

        /// <summary>
        /// Does the same lookup without the null check, so a null type throws ArgumentNullException
        /// from the dictionary.
        /// </summary>
        internal static Texture2D GetTextureConstEspecial(Type tipo)
        {
            return pecas[indicePeca[tipo]];
        }

		/// <summary>
		/// The lookup uses the piece's runtime type, so each subclass needs its own entry.
		/// </summary>
		internal static Texture2D getTexture(Peca peca)
		{   
			return texturaPecaCaindo[peca.GetType()];
		}

		internal static Texture2D getTextureCaindo(Type tipo) 
		{
			return texturaPecaCaindo[tipo];
		}
		
		private const int larguraTerreno = 86;
        private static Texture2D[] pecas; //todas as pecas
        private static Dictionary<eTipoTerreno, PeldaDor.Animacao.AnimacaoFixa> AnimTerra; //todas as texturas de terreno animadas
        private static Texture2D[] terrenos; //todas as texturas dos terrenos
		private static Vector2 destination; //posiçao a desenhar alguma peça (utilizado no metodo drawConstr)
		private static Dictionary<Type, short> indicePeca; //relaciona o tipo pecaAtual com o indice (0..(nPecas -1)) da textura da peça atual
		private static Dictionary<Type, Texture2D> texturaPecaCaindo; //Relaciona o tipo da peça com sua textura
		private const int borderThickness = 7;//tamanho da borda da peça que cai
		private const int baseGreenRoof = 85;//posiçao do grassGrees em relaçao a posiçao da casa no eixo Y. 128 - 43 = 85

		private const byte borderR = 255;
		private const byte borderG = 255;
		private const byte borderB = 200; 
	}
}
