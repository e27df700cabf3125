using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using GameCore;

namespace CityRain
{
    /// <summary>
    /// Rotating 3D carousel of building textures: each item is a textured quad placed on a circle
    /// around the Y axis, and the selected item sits at the front.
    /// </summary>
    class Carrousel 
    {
        GraphicsDeviceManager graphics;


        // Incremento angular entre os itens
        float offsetGiro;
        Texture2D[] texturasUtilizadas;

        //Matrizes para escala e translação
        static Matrix etapaTransladoTras = Matrix.CreateTranslation(0, 0, 3);
        static Matrix projection, view;
        Matrix etapaTransladoXY;

        //Uma para cada construcao
        Matrix[] worlds;

        VertexPositionNormalTexture[] vertices;
        VertexDeclaration verticesDeclaration;
        short[] indices;

        BasicEffect effect;

        /// <summary>
        /// selected stays -1 until alteraTipos runs; drawing or rotating before that would index
        /// worlds with -1.
        /// </summary>
        int numTextures = 0, selected = -1;
		/// <summary>
		/// True when the item count is even; desenhaCarrossel then draws one extra item first, the
		/// one directly opposite the selected.
		/// </summary>
		bool par = false;

        //Para animacao entre uma primitiva e outra, teremos que rotacionar o mesmo conjunto do offset menos um
        float rotationAngle;

        /// <summary>
        /// Shared by all carousels and filled once by loadTextures; alteraTipos throws
        /// KeyNotFoundException for any type not added there.
        /// </summary>
        static Dictionary<Type, Texture2D> texturas;

        static Carrousel()
        {
            inicializaCamera();
        }

        internal Carrousel(ref GraphicsDeviceManager graphics)
        {
            this.graphics = graphics;
            
            effect = new BasicEffect(graphics.GraphicsDevice);
            etapaTransladoXY = new Matrix();
        }

        #region Metodos auxiliares
        /// <summary>
        /// Fixed camera for every carousel: 45 degree field of view at a 4:3 aspect, looking from z
        /// = 40 toward the origin.
        /// </summary>
        private static void inicializaCamera()
        {
            Matrix.CreatePerspectiveFieldOfView(
                MathHelper.ToRadians(45),
                4f / 3.0f,
                0.1f,
                100f,
                out projection);
            Vector3 cameraPosition = new Vector3(0, 0, 40);
            Vector3 cameraCenter = new Vector3(Vector3.Zero.X, Vector3.Zero.Y, Vector3.Zero.Z);
            Vector3 cameraUp = Vector3.Up;
            Matrix.CreateLookAt(ref cameraPosition, ref cameraCenter, ref cameraUp, out view);
            
        }

        private void inicializaVertices()
        {
            /*
             * Primeiro cada construcao eh desenhada no eixo XY de z = 0 a partir do primeiro quadrinho( x = -1 -> 1 & y = 1 -> 1)
             * Depois, cada construcao eh rotacionada de 2*PI/numTextures, e transladadas em z (2.5f)
             * 
             * Dessa maneira, cada construcao eh formada por 2 triangulos, sendo que cada uma tem um dos vertices em comum
             *  (1 comum de 1 construcao para a seguinte), formando assim uma ciclo perfeito
             *  
             *  Ex: 
             *  Num =  2: 1   2
             *              
             *  Num = 3                   
             *              }1   }2
             *                 />
             *                 \3
             *   
             *  Num = 4
             *              1   2
             *              4   3
             *                          
             */

            Vector3[] vtxsPrimitiva = new Vector3[4];
            // Quads are packed four vertices each, so quad i starts at vertex 4*i and index 6*i;
            // the short type caps the count near 8000 items.
            short idxAtualVertices, //Idx pego logo da primeira construcao !!!no indice global!!!
                idxAtualIndexes;
            float dimensaoX, dimensaoY;


            for (short i = 0; i < numTextures; ++i)
            {
                //Indices globais 
                idxAtualVertices = (short)(i * 4);
                //Indices locais
                idxAtualIndexes = (short)(i * 6);

                //Pega as dimensoes (a textura eh composta por pixels, num contorno de 50. ex: 64 * 108 -> 64/50, 108/50
                dimensaoX = texturasUtilizadas[i].Width / 50f;
                // Fifty texels make one world unit, so a 100x200 texture gives dimensaoX 2 and
                // dimensaoY 4, that is a 4 by 8 quad.
                dimensaoY = texturasUtilizadas[i].Height / 50f;

                /* 064 -> 1 & 108 -> 2
                 * 1----> -1f, 2f, 0f * 2---> -1f, -2f,  0f * 3---> 1f, -2f, 0f * 4---> 1f, 2f,  0f 
                 */


                //Posicao: quadrado original
                vtxsPrimitiva[0] = new Vector3(-dimensaoX, dimensaoY, 0f);
                // The index values are local (0..3) and not offset by 4*i; desenhaRetangulo passes
                // 4*i as the base vertex so they resolve to quad i.
                indices[idxAtualIndexes] = 0;

                vtxsPrimitiva[1] = new Vector3(-dimensaoX, -dimensaoY, 0f);
                // Triangles are (0,1,3) and (1,2,3), sharing the 1-3 diagonal of the quad.
                indices[idxAtualIndexes + 1] = indices[idxAtualIndexes + 3] = 1;

                vtxsPrimitiva[2] = new Vector3(dimensaoX, -dimensaoY, 0f);
                indices[idxAtualIndexes + 4] = 2;

                vtxsPrimitiva[3] = new Vector3(dimensaoX, dimensaoY, 0f);
                indices[idxAtualIndexes + 2] = indices[idxAtualIndexes + 5] = 3;

                // Texture coordinates follow the corners: top left (0,0), bottom left (0,1),
                // bottom right (1,1), top right (1,0).
                vertices[idxAtualVertices] = new VertexPositionNormalTexture(vtxsPrimitiva[0], Vector3.Forward, new Vector2(0, 0));
                vertices[idxAtualVertices + 1] = new VertexPositionNormalTexture(vtxsPrimitiva[1], Vector3.Forward, new Vector2(0, 1));
                vertices[idxAtualVertices + 2] = new VertexPositionNormalTexture(vtxsPrimitiva[2], Vector3.Forward, new Vector2(1, 1));
                vertices[idxAtualVertices + 3] = new VertexPositionNormalTexture(vtxsPrimitiva[3], Vector3.Forward, new Vector2(1, 0));
            }
            //Metodo auxiliar para guardar os vertices
            verticesDeclaration = VertexPositionNormalTexture.VertexDeclaration;
        }
        #endregion

        internal void Initialize()
        {
            inicializaVertices();

            //Deixa no center
            rotacionaCarrossel(0f);
        }

        /// <summary>
        /// Carrega as texturas que vao ser usadas
        /// Chamar uma vez por jogo (na hora de inicializar - LoadContents?)
        /// </summary>
        internal static void loadTextures()
        {
            texturas = new Dictionary<Type, Texture2D>();            

            texturas.Add(typeof(GameCore.Residencia), ImageManager.getTextureCaindo(typeof(Residencia)));
                texturas.Add(typeof(GameCore.Comercio), ImageManager.getTextureCaindo(typeof(Comercio)));
                texturas.Add(typeof(GameCore.Industria), ImageManager.getTextureCaindo(typeof(Industria)));
				// Elementos de energia
				texturas.Add(typeof(GameCore.Eolica), ImageManager.getTextureCaindo(typeof(Eolica)));
				texturas.Add(typeof(GameCore.Hidro), ImageManager.getTextureCaindo(typeof(Hidro)));
				texturas.Add(typeof(GameCore.Solar), ImageManager.getTextureCaindo(typeof(Solar)));
				texturas.Add(typeof(GameCore.Termica), ImageManager.getTextureCaindo(typeof(Termica)));
				texturas.Add(typeof(GameCore.Aterro), ImageManager.getTextureCaindo(typeof(Aterro)));
                //Publicas
                texturas.Add(typeof(GameCore.Escola), ImageManager.getTextureCaindo(typeof(Escola)));
                texturas.Add(typeof(GameCore.Hospital), ImageManager.getTextureCaindo(typeof(Hospital)));
                texturas.Add(typeof(GameCore.Policia), ImageManager.getTextureCaindo(typeof(Policia)));
                texturas.Add(typeof(GameCore.Praca), ImageManager.getTextureCaindo(typeof(Praca)));
                texturas.Add(typeof(GameCore.Lixo), ImageManager.getTextureCaindo(typeof(Lixo)));
                texturas.Add(typeof(GameCore.BancoFederal), ImageManager.getTextureCaindo(typeof(BancoFederal)));
                texturas.Add(typeof(GameCore.Bombeiros), ImageManager.getTextureCaindo(typeof(Bombeiros)));
                texturas.Add(typeof(GameCore.Cooperativa), ImageManager.getTextureCaindo(typeof(Cooperativa)));
                texturas.Add(typeof(GameCore.Metro), ImageManager.getTextureCaindo(typeof(Metro)));
                texturas.Add(typeof(GameCore.TratamentoEsgoto), ImageManager.getTextureCaindo(typeof(TratamentoEsgoto)));
                texturas.Add(typeof(GameCore.Escrombos), ImageManager.getTextureCaindo(typeof(Escrombos)));
                //Pesquisas
                texturas.Add(typeof(GameCore.BioDiesel), ImageManager.getTextureCaindo(typeof(BioDiesel)));
                texturas.Add(typeof(GameCore.FabricaFiltro), ImageManager.getTextureCaindo(typeof(FabricaFiltro)));
                texturas.Add(typeof(GameCore.GreenRoaf), ImageManager.getTextureCaindo(typeof(GreenRoaf)));
                texturas.Add(typeof(GameCore.ONG), ImageManager.getTextureCaindo(typeof(ONG)));
                texturas.Add(typeof(GameCore.Reflorestar), ImageManager.getTextureCaindo(typeof(Reflorestar)));
                texturas.Add(typeof(GameCore.ArvoreVida), ImageManager.getTextureCaindo(typeof(ArvoreVida)));
                texturas.Add(typeof(GameCore.GuardaFlorestal), ImageManager.getTextureCaindo(typeof(GuardaFlorestal)));
                texturas.Add(typeof(GameCore.JardimBotanico), ImageManager.getTextureCaindo(typeof(JardimBotanico)));
                /***********Novos*************/
                texturas.Add(typeof(GameCore.JardimBotanico_1), ImageManager.getTextureCaindo(typeof(JardimBotanico_1)));
                texturas.Add(typeof(GameCore.JardimBotanico_2), ImageManager.getTextureCaindo(typeof(JardimBotanico_2)));
                texturas.Add(typeof(GameCore.JardimBotanico_3), ImageManager.getTextureCaindo(typeof(JardimBotanico_3)));
                texturas.Add(typeof(GameCore.JardimBotanico_4), ImageManager.getTextureCaindo(typeof(JardimBotanico_4)));
                texturas.Add(typeof(GameCore.Safari), ImageManager.getTextureCaindo(typeof(Safari)));
                texturas.Add(typeof(GameCore.CentroEstatistica), ImageManager.getTextureCaindo(typeof(CentroEstatistica)));
                texturas.Add(typeof(GameCore.CentroEngenharia), ImageManager.getTextureCaindo(typeof(CentroEngenharia)));
                texturas.Add(typeof(GameCore.Estatua), ImageManager.getTextureCaindo(typeof(Estatua)));
                texturas.Add(typeof(GameCore.CentroBurocratico), ImageManager.getTextureCaindo(typeof(CentroBurocratico)));
                texturas.Add(typeof(GameCore.CentroUrbanismo), ImageManager.getTextureCaindo(typeof(CentroUrbanismo)));
        }

        /// <summary>
        /// Define quais texturas vao ser desenhadas
        /// </summary>
        /// <param name="elementos"></param>
        internal void alteraTipos(List<Type> elementos)
        {
            // numTextures is set here in the same expression; with an empty list offsetGiro
            // becomes infinity and selected 0 points past the end of worlds.
            texturasUtilizadas = new Texture2D[numTextures = elementos.Count];

            for (int i = 0; i < numTextures; ++i)
                texturasUtilizadas[i] = texturas[elementos[i]];

            //Angulo de translacao progressivo
            offsetGiro = MathHelper.Pi * (2f / numTextures);

            //Seta-os novamente

            //Matrix mundial
            worlds = new Matrix[numTextures];

            //PrimitivaVertex
            vertices = new VertexPositionNormalTexture[4 * numTextures];

            //PrimitivaIndices
            indices = new short[6 * numTextures];

            //Flag para decidir a qtd rotacoes (ver construtor)
            par = numTextures % 2 == 0;

            //Setando como primeiro por agora
            selected = 0;

            // Rebuilds the geometry for the new set and places the items with no rotation.
            Initialize();
        }


        internal void alteraTipos(List<Type> elementos, Type inicial)
        {
            texturasUtilizadas = new Texture2D[numTextures = elementos.Count];

            //Basicamente copia a elementos -> texturasUtilizadas, mas acha o idx do inicial
            for (int i = 0; i < numTextures; ++i)
            {
				// If inicial is not in the list, selected keeps its previous value, which can be
				// out of range for the new count.
				if (elementos[i] == inicial)
					selected = i;

                texturasUtilizadas[i] = texturas[elementos[i]];
            }

            //Angulo de translacao progressivo
            offsetGiro = MathHelper.Pi * (2f / numTextures);

            //Seta-os novamente

            //Matrix mundial
            worlds = new Matrix[numTextures];

            //PrimitivaVertex
            vertices = new VertexPositionNormalTexture[4 * numTextures];

            //PrimitivaIndices
            indices = new short[6 * numTextures];

            //Flag para decidir a qtd rotacoes (ver construtor)
            par = numTextures % 2 == 0;

            // Initialize rebuilds every buffer, so both overloads must size worlds, vertices and
            // indices before calling it.
            Initialize();
        }
        

        #region Rotacao PRINCIPAL
        #region Comandos diretos
        /// <summary>
        /// Muda o elemento que vai ser desenhado central de acordo
        /// </summary>
        internal void giraEsquerda()
        {
            if (selected != 0)
                --selected;
            else
                selected = numTextures - 1;
        }

        internal void giraDireita()
        {
            if (selected != (numTextures - 1))
                ++selected;
            else
                selected = 0;

        }
        #endregion

        /// <summary>
        /// Percent varia de 0 a 1, mas a rotacao eh revertida para melhorar aniimacao
        /// 1 => -1 (Nada)
        /// 0 => 0 (Voltou para o selected)
        /// -1 => 1 (Rodou 180graus)
        /// </summary>
        /// <param name="percent"></param>
        private void rotacionaCarrossel(float percent)
        {
            /*
             * Basicamente, para todos os elementos ate (selected - 1) eh aplicado o movimento na ordem normal
             * Para o outro lado (selected + 1) ate o fim tambem eh normal,
             * Mas o elemento de index selected rotaciona para o outro lado da orbita 
             * o angulo (percent + a - selected)
             */
            rotationAngle = percent;
            // The three blocks below cover items before selected, selected itself and items after
            // it; each gets the angle offsetGiro*(percent + a - selected).
            int a = 0;




            float angulo;
            for (; a < selected; ++a)
            {
                // Rotate, push out 3 units along z, then rotate back by the same angle: the quad
                // moves around the circle but stays facing the camera.
                Matrix.CreateRotationY(angulo = (offsetGiro * (percent + a - selected)), out worlds[a]);
                worlds[a] *= etapaTransladoTras * Matrix.CreateRotationY(-angulo);
            }

            //Inverso
            Matrix.CreateRotationY(angulo = (offsetGiro * percent), out worlds[selected]);
            // Same formula as the other items with a - selected = 0; kept apart only so the two
            // loops can skip this index.
            worlds[selected] *= etapaTransladoTras * Matrix.CreateRotationY(-angulo);

            // a equals selected here, so the pre-increment skips the item already placed.
            for (++a; a < numTextures; ++a)
            {
                Matrix.CreateRotationY(angulo = (offsetGiro * (percent + a - selected)), out worlds[a]);
                worlds[a] *= etapaTransladoTras * Matrix.CreateRotationY(-angulo);
            }
        }

        internal float RotationAngle

        {
            get
            {
                return rotationAngle;
            }
        }
        #endregion

        #region Desenho (Min & Main)
        /// <summary>
        /// Draws only quad i out of the shared buffers; the caller sets Texture and World before
        /// each call.
        /// </summary>
        void desenhaRetangulo(int i)
        {
            //Seta o efeito (so para dar maior destaque ao principal)
            effect.Alpha = (i == selected) ? 1f - (float)Math.Abs(rotationAngle) : 0.5f;

            effect.Begin();
            EffectPass pass = effect.CurrentTechnique.Passes[0];
            pass.Begin();

            // Base vertex 4*i, 4 vertices, starting at index 6*i, 2 triangles.
            graphics.GraphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 4 * i, 4,
                indices, 6 * i, 2);

            pass.End();
            effect.End();
        }

        internal void desenhaCarrossel(int x, int y)
        {
            //Matriz para as coordenadas (1024/2 - 50) = 
            //as imagens tem 50 pixels de altura e largura
            Matrix.CreateTranslation((x / 25f) - 20.48f, 15.36f - (y / 25f), 0f, out etapaTransladoXY);
            // Quads on the far side of the circle show their back face, so culling must be off or
            // they would vanish.
            graphics.GraphicsDevice.RenderState.CullMode = CullMode.None;

            graphics.GraphicsDevice.VertexDeclaration = verticesDeclaration;

            effect.Projection = projection;
            effect.View = view;
      

            //E esse carrossel tem que repetir
            //O index do do main - 1 ate e no maximo = o do selected
            int idxAtual = (selected + numTextures / 2) % numTextures,
                idxPlus = (idxAtual + 1) % numTextures;


            effect.TextureEnabled = true;



			if(par)
			{
				effect.Texture = texturasUtilizadas[idxAtual];
				effect.World = worlds[idxAtual] * etapaTransladoXY;
				desenhaRetangulo(idxAtual);

				// The opposite item has no partner on an even count, so drawing it alone makes the
				// pairing below meet exactly at selected.
				idxAtual = (idxAtual + numTextures - 1) % numTextures;
			}


            // Each step draws the symmetric pair idxAtual and idxPlus, moving backward and forward
            // around the ring until selected is reached.
            while(idxAtual != selected)
            {
                effect.Texture = texturasUtilizadas[idxAtual];
                effect.World = worlds[idxAtual] * etapaTransladoXY;
                desenhaRetangulo(idxAtual);


                effect.Texture = texturasUtilizadas[idxPlus];
                effect.World = worlds[idxPlus] * etapaTransladoXY;
                desenhaRetangulo(idxPlus);


                //decrement and incremente
                idxAtual = (idxAtual + numTextures - 1) % numTextures;
                idxPlus = (idxPlus + 1) % numTextures;
            }

            //Tem 1 a mais no parzao ou o centro - selected
            effect.Texture = texturasUtilizadas[idxAtual];
            effect.World = worlds[idxAtual] * etapaTransladoXY;
            desenhaRetangulo(idxAtual);
        }
        #endregion

        #region Update
        /// <summary>
        /// Rotaciona o carrossel de acordo com o percentual do slide atual (do MainMenuTela)
        /// </summary>
        /// <param name="percent"></param>
        internal void rotaciona(float percent)
        {
            /*
             * A porcentagem tem que assumir esses valores
             * selecteds = (Index - 1) = 0.5 -> Indice; = 0; Index = (Index + 1) = -0.5
             * 
             * percent em 1f = aparece Index + 1, em 0 = Index e -1 = Index - 1
             * 
             * percent eh invertido, mas resolveu muitos problemas
             */
            if (percent < -0.5)
            {
                // Past half a step the selected index moves on and the angle is shifted by one
                // step, keeping the value sent to rotacionaCarrossel within [-0.5, 0.5].
                selected = (selected + 1) % numTextures;
                rotacionaCarrossel(1f + percent);
            }
            else if (percent <= 0.5)
            {
                rotacionaCarrossel(percent);
            }
            else
            {
                selected = (selected + numTextures - 1) % numTextures;
                rotacionaCarrossel(percent - 1f);
            }                       
        }

        /// <summary>
        /// Igual ao anterior, mas com incremento
        /// "percent" eh o mouse.X
        /// </summary>
        /// <param name="percent"></param>
        internal void rotacionaIncremental(float percent)
        {
            // rotationAngle also receives the shifted value from rotacionaCarrossel, so the
            // running sum stays within about one step after each call.
            rotationAngle += percent;


            rotaciona(rotationAngle);
        }

        /// <summary>
        /// Necessario para rotacao incremental
        /// </summary>
        internal void centralizaCarrossel()
        {
            rotacionaCarrossel(0f);
        }
        #endregion
    }
}
