/*
 * Loads the assets for the special-building purchase screen and draws it as a nine-slot carousel
 * laid out on an ellipse. The same partial class also runs the opening logo sequence and builds
 * the mouse areas for the play field. desenhaJanelaCompra places each carousel slot and hands it
 * to DrawSpecial, which draws the piece normally, greyed or as a silhouette. That choice depends
 * on whether the piece is unlocked and on the cash in CaixaTemp. Carousel index i always maps to
 * enum value 18 - i, matching the order of pecasJanelaCompra. _loadContentBuy must run before
 * drawing, and BuyMouse must fill itensMenu first, because the arrow highlight reads hit indices 0
 * and 1 from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio; 
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Threading;

using CityRain.Telas;

namespace CityRain
{
    partial class CityRain : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Resets the selection state and loads the fonts, overlay textures, the 19 piece images
        /// and the grey effect that the shop drawing code reads.
        /// </summary>
        private void _loadContentBuy()
        {
            // One selection flag per carousel index; DrawSpecial reads it with the same index it
            // uses for pecasJanelaCompra.
            ListaEspeciaisSelecionadas = new bool[FRAMES_RIO];

            LimpaListaSelecionadas();
            EspecialSelecionada = false;
            TrocaTextura = false;

            FonteTitulo = Content.Load<SpriteFont>("Contents\\Fonts\\ConstrEspNome");
            FonteDescricao = Content.Load<SpriteFont>("Contents\\Fonts\\MenuBuyDescricao");
            FonteCaracteristicas = Content.Load<SpriteFont>("Contents\\Fonts\\MenuBuyCaracteristicas");
            FonteDinheiro = Content.Load<SpriteFont>("Contents\\Fonts\\MenuBuyDinheiro");

            TxSelecionadas = content.Load<Texture2D>("Contents\\Textures\\Compra\\right_menubuy");
            TxJaComprou = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("MenuBuy\\money"));

            TxTopBuy = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("MenuBuy\\buy_top"));
            TxBottomBuy = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("MenuBuy\\buy_down_xbox"));
            TxCompra = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("MenuBuy\\compra"));

            TxSetaSelecionadaEsq = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("MenuBuy\\seta_amarela_esq"));
            TxSetaSelecionadaDir = content.Load<Texture2D>(GameCore.Mundo.Textos.GetSprite("MenuBuy\\seta_amarela_dir"));

            // The array position is the carousel index, and the enum value is 18 minus that
            // position, so the first texture belongs to enum value 18 and the last to value 0.
            pecasJanelaCompra = new Texture2D[] {
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_Estatua" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_treeoflife" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_CenUrban" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_CenBuroc" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_CenEngen" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_metro" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_CenEstat" ),
                content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_greenroof" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_filterfactory" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_Safari" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_Jardim" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_biofuel" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_ong" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_bank" ),
                content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_tratamentoesgoto" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_Reflorestamento" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_GuardaFlorestal" ),
				content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_recycle" ),
			    content.Load<Texture2D>( "Contents\\Textures\\Compra\\S_firedep" ),
			};

            Aldo_14 = content.Load<SpriteFont>("Contents\\Fonts\\Aldo_14");

            // Used by DrawSpecial to render pieces that are unlocked but cost more than CaixaTemp.
            fxGrey = content.Load<Effect>("Contents\\Effects\\Grey");
        }

        private static GameCore.eConstrEspeciais GetEnumSpecial(int index)
        {
            // Reverses the order: index 0 gives enum value 18 and index 18 gives 0. Any index
            // outside 0..18 gives a value outside that range.
            return ((GameCore.eConstrEspeciais)(18 - index));
        }

        private static string FormatBuildCost(int cost)
        {
            // Two decimals with a dot separator, padded on the left to seven characters: 150
            // becomes "150.00", then " 150.00". PadLeft never truncates, so longer values keep
            // their full length.
            return cost.ToString("F2", System.Globalization.CultureInfo.InvariantCulture).PadLeft(7);
        }

        private static byte GetAlpha(double alpha)
        {
            // Clamps only from above, then truncates: 0.5 gives 127.5, which becomes 127, and 1.7
            // is clamped to 1, giving 255.
            return (byte)(Math.Min(alpha, 1) * 255);
        }

        private float DecreaseScaleFactor(int t)
        {
            // A downward parabola in t: t = 0 gives 1, and t = SCALE_TIME gives 1 - 0.328125 =
            // 0.671875. The centre piece shrinks along this curve as it leaves the middle.
            return -0.328125f / (SCALE_TIME * SCALE_TIME) * t * t + 1;
        }

        private float IncreaseScaleFactor(int t)
        {
            // The same curve shifted by SCALE_TIME, so it runs the other way: t = 0 gives 0.671875
            // and t = SCALE_TIME gives 1. At t = SCALE_TIME / 2 both curves give 0.91796875, so
            // the outgoing and incoming pieces cross at equal size.
            return DecreaseScaleFactor(t - SCALE_TIME);
        }

        /// <summary>
        /// Expects spriteBatch to be open and leaves it open in AlphaBlend/Deferred mode, because
        /// the greyed branch ends and restarts the batch. Unlocked pieces get a badge overlay
        /// aligned to their bottom edge: the bought mark first, otherwise the selection mark.
        /// </summary>
        private void DrawSpecial(int idxConstr, byte alpha, Vector2 position)
        {
            GameCore.eConstrEspeciais constrEsp = (GameCore.eConstrEspeciais)(18 - idxConstr);
            // Locked pieces skip every overlay and are drawn with a black tint, which shows only
            // their silhouette.
            if (GameCore.Mundo.EspeciaisDestravadas.Contains(constrEsp))
            {
                // A piece counts as affordable when its price is at most CaixaTemp; otherwise it
                // is drawn through the grey effect.
                if (GameCore.Especiais.precoPecaEspecial(constrEsp) <= this.CaixaTemp)                
                    this.spriteBatch.Draw(this.pecasJanelaCompra[idxConstr], position, new Color( 255, 255, 255, (int)alpha ) );
                else
                {
                    // Ending the batch flushes the sprites already queued, which keeps them
                    // underneath this one. Immediate mode is needed so the effect pass is applied
                    // to this single draw.
                    this.spriteBatch.End();
                    this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.None);

                    // Opacity reaches the shader as a 0..1 value, because the sprite itself is
                    // drawn with a plain white tint. For example, 255 becomes 1.0.
                    this.fxGrey.Parameters[ "alpha" ].SetValue(alpha / (float)255);

                    this.fxGrey.Begin();
                    EffectPass fxPass = this.fxGrey.CurrentTechnique.Passes[0];
                    fxPass.Begin();
                    this.spriteBatch.Draw(this.pecasJanelaCompra[idxConstr], position, Color.White);
                    // The batch is ended while the pass is still active, so the queued sprite is
                    // rendered with the effect applied.
                    this.spriteBatch.End();
                    fxPass.End();
                    this.fxGrey.End();

                    // Reopens the batch in the mode the caller was using, so the caller's later
                    // draws continue normally.
                    this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
                }
                
                if( GameCore.Mundo.EspecialComprada( constrEsp ) )
                {
                    // Puts the badge on the piece's bottom edge. For a piece 60 pixels high and a
                    // badge 20 high, the badge starts 40 pixels lower.
                    position.Y += this.pecasJanelaCompra[idxConstr].Height-this.TxJaComprou.Height ;

                    this.spriteBatch.Draw( this.TxJaComprou, position, new Color( 255, 255, 255, (int)alpha  )  );
                    return;
                }
                else
                {
                    if( this.ListaEspeciaisSelecionadas[ idxConstr ] == true )
                    {
                        position.Y += this.pecasJanelaCompra[ idxConstr ].Height - this.TxSelecionadas.Height;

                        this.spriteBatch.Draw( this.TxSelecionadas, position, new Color( 255, 255, 255, (int)alpha ) );
                        return;
                    }
                }
            }
            else            
                this.spriteBatch.Draw( this.pecasJanelaCompra[ idxConstr ], position, new Color( 0, 0, 0, (int)alpha ) );
        }

        /// <summary>
        /// Same rules as the unscaled overload, but every draw uses a zero origin and the given
        /// scale. The sprite therefore grows from its top-left corner, which is why the badge
        /// offset is multiplied by the scale.
        /// </summary>
        private void DrawSpecial(int idxConstr, byte alpha, Vector2 position, float scale)
        {
            GameCore.eConstrEspeciais constrEsp = (GameCore.eConstrEspeciais)(18 - idxConstr);
            if (GameCore.Mundo.EspeciaisDestravadas.Contains(constrEsp))
            {
                if (GameCore.Especiais.precoPecaEspecial(constrEsp) <= this.CaixaTemp)                
                    this.spriteBatch.Draw(this.pecasJanelaCompra[idxConstr], position, null, new Color( 255, 255, 255, (int)alpha ), 0, Vector2.Zero, scale, SpriteEffects.None, 0 );
                else
                {
                    this.spriteBatch.End();
                    this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.None);

                    this.fxGrey.Parameters[ "alpha" ].SetValue(alpha / (float)255);
                    
                    this.fxGrey.Begin();
                    EffectPass fxPass = this.fxGrey.CurrentTechnique.Passes[ 0 ];                    
                    fxPass.Begin();                    
                    this.spriteBatch.Draw(this.pecasJanelaCompra[idxConstr], position, null, Color.White, 0, Vector2.Zero, scale, SpriteEffects.None, 0);
                    this.spriteBatch.End();
                    fxPass.End();                    
                    this.fxGrey.End();                    

                    this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
                }

                if (GameCore.Mundo.EspecialComprada(constrEsp))
                {
                    // Scaled bottom alignment: for a piece 60 high, a badge 20 high and scale 0.5,
                    // the offset is 40 * 0.5 = 20.
                    position.Y += ( this.pecasJanelaCompra[ idxConstr ].Height - this.TxJaComprou.Height ) * scale;

                    this.spriteBatch.Draw( this.TxJaComprou, position, null, new Color( 255, 255, 255, (int)alpha ), 0, Vector2.Zero, scale, SpriteEffects.None, 0 );
                    return;
                }
                else
                {
                    if( this.ListaEspeciaisSelecionadas[ idxConstr ] == true )
                    {
                        position.Y += ( this.pecasJanelaCompra[ idxConstr ].Height - this.TxSelecionadas.Height ) * scale;

                        this.spriteBatch.Draw( this.TxSelecionadas, position, null, new Color( 255, 255, 255, (int)alpha ), 0, Vector2.Zero, scale, SpriteEffects.None, 0 );
                        return;
                    }
                }
            }
            else            
                this.spriteBatch.Draw( this.pecasJanelaCompra[ idxConstr ], position, null, new Color( 0, 0, 0, (int)alpha ), 0, Vector2.Zero, scale, SpriteEffects.None, 0 );
        }

        /// <summary>
        /// Rebuilds the hit rectangles in a fixed order that other code indexes into: 0 left arrow,
        /// 1 right arrow, 2 money area, 3 to 10 the eight side slots from four-before to
        /// four-after, and 11 the centre piece.
        /// </summary>
        private void BuyMouse()
        {
            this.itensMenu.Clear();
            itensMenu.Add( new Rectangle( (int)POS_SETA_ESQ.X, (int)POS_SETA_ESQ.Y, TxSetaSelecionadaEsq.Width, TxSetaSelecionadaEsq.Height ) );
            itensMenu.Add( new Rectangle( (int)POS_SETA_DIR.X, (int)POS_SETA_DIR.Y, TxSetaSelecionadaDir.Width, TxSetaSelecionadaDir.Height ) );
            
            itensMenu.Add( new Rectangle( (int)POS_DINHEIRO.X, (int)POS_DINHEIRO.Y, (int)AREA_DINHEIRO.X, (int)AREA_DINHEIRO.Y ) );

            itensMenu.Add( new Rectangle( (int)POS_QUATRO_ANTES.X, (int)POS_QUATRO_ANTES.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );
            itensMenu.Add( new Rectangle( (int)POS_TRES_ANTES.X, (int)POS_TRES_ANTES.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );
            itensMenu.Add( new Rectangle( (int)POS_DOIS_ANTES.X, (int)POS_DOIS_ANTES.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );
            itensMenu.Add( new Rectangle( (int)POS_UM_ANTES.X, (int)POS_UM_ANTES.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );
            itensMenu.Add( new Rectangle( (int)POS_UM_DEPOIS.X, (int)POS_UM_DEPOIS.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );
            itensMenu.Add( new Rectangle( (int)POS_DOIS_DEPOIS.X, (int)POS_DOIS_DEPOIS.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );
            itensMenu.Add( new Rectangle( (int)POS_TRES_DEPOIS.X, (int)POS_TRES_DEPOIS.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );
            itensMenu.Add( new Rectangle( (int)POS_QUATRO_DEPOIS.X, (int)POS_QUATRO_DEPOIS.Y, AREA_MOUSE_LARGURA, AREA_MOUSE_ALTURA ) );

            itensMenu.Add( new Rectangle( (int)POS_CONSTR_CENTRAL.X, (int)POS_CONSTR_CENTRAL.Y, (int)AREA_CONSTR_CENTRAL.X, (int)AREA_CONSTR_CENTRAL.Y ) );
        }

        /// <summary>
        /// delta slides the top and bottom bars from fully shown (0) to fully off screen (1). alpha
        /// fades the side slots and the left-hand detail panel according to buyState.
        /// </summary>
        private void desenhaJanelaCompra( double delta, double alpha )
        {
            Vector2 coord = new Vector2();

            coord.X = 0;
            // The top bar rises by its own height times delta; at delta 1 its bottom edge sits at
            // y = 0.
            coord.Y = -TxTopBuy.Height * (float)delta;
            this.spriteBatch.Draw(this.TxTopBuy, coord, Color.White);
            // The bottom bar is fully visible at delta 0 and lies just below SCREEN_HEIGHT at
            // delta 1.
            coord.Y = SCREEN_HEIGHT - TxBottomBuy.Height * (float)(1-delta);
            this.spriteBatch.Draw(this.TxBottomBuy, coord, Color.White);

            if (this.EspecialSelecionada || this.TrocaTextura)
            {
                // coord.Y still holds the bottom bar's position here, so the purchase button moves
                // with the bar.
                this.spriteBatch.Draw(this.TxCompra, Vp.Trans(475, coord.Y + 95), Color.White);
            }

            byte alphaComponent;
            
            switch (buyState)
            {
            case BuyStates.BottomBuildAppear:
                alphaComponent = GetAlpha(alpha);
                // Nine slots, with slot 4 as the centre. The other slots show the pieces four
                // before through four after the current index.
                for (int i = 0; i < 9; ++i)
                {
                    if (i == 4)
                    {
                        // The static centre position: x 469 is 512 - 43, and 558 is the ellipse
                        // top at 839 - 48 - 233. Adding 21 minus the piece height aligns the
                        // bottom of pieces of different heights.
                        coord.X = 469;
                        coord.Y = 558 + (21 - pecasJanelaCompra[indiceCompra].Height);
                        DrawSpecial(indiceCompra, 255, coord);
                    }
                    else
                    {
                        // The offset is within -4..4, so one wrap brings it into range. With
                        // indiceCompra 1 and i 0, the raw value is -3, which becomes FRAMES_RIO -
                        // 3.
                        int myIndex = indiceCompra + i - 4;
                        if (myIndex < 0)
                            myIndex += FRAMES_RIO;
                        else
                            if (myIndex >= FRAMES_RIO)
                                myIndex -= FRAMES_RIO;

                        // Side slots lie on an ellipse centred at (512, 791) with radii 635 and
                        // 233. The sine is negated because screen y grows downward.
                        double ang = i * DELTA_ANGLE + INITIAL_ANGLE;
                        coord.X = (float)(635 * Math.Cos(ang) + 512);
                        coord.Y = (float)(-233 * Math.Sin(ang) + 839 - 48);
                        // The integer 86 / 2 = 43 moves the piece left by half of an 86-pixel
                        // width at the current scale, centring it on the ellipse point.
                        coord.X -= 86 / 2 * SCALE_FACTOR;
                        coord.Y += (21 - pecasJanelaCompra[myIndex].Height) * SCALE_FACTOR;

                        DrawSpecial(myIndex, alphaComponent, coord, SCALE_FACTOR);
                    }
                }
                break;

            // Final either animates a rotation toward proxIndiceCompra, when it is non-negative,
            // or draws the carousel at rest. It then writes the centre piece's texts.
            case BuyStates.Final:
                if (proxIndiceCompra >= 0)
                {
                    // The whole ring turns by up to one DELTA_ANGLE, in the direction given by
                    // sinal. The progress is TempoPassado / SCALE_TIME, capped at 1.
                    double deltaAng = DELTA_ANGLE * sinal * Math.Min((double)TempoPassado / SCALE_TIME, 1);
                    for (int i = 0; i < 9; ++i)
                    {
                        if (i == 4)
                        {
                            // At TempoPassado 0 the ellipse point at PiOver2 is (512, 558), and at
                            // scale 1 the shift gives x 469. That matches the static centre, so
                            // the animation starts without a jump.
                            double ang = MathHelper.PiOver2 + deltaAng;
                            coord.X = (float)(635 * Math.Cos(ang) + 512);
                            coord.Y = (float)(-233 * Math.Sin(ang) + 839 - 48);

                            float scaleFactor = DecreaseScaleFactor(this.TempoPassado);
                            coord.X -= 86 / 2 * scaleFactor;
                            coord.Y += (21 - pecasJanelaCompra[indiceCompra].Height) * scaleFactor;

                            this.DrawSpecial(indiceCompra, 255, coord, scaleFactor);
                        }
                        else
                        {
                            int myIndex = indiceCompra + i - 4;
                            if (myIndex < 0)
                                myIndex += FRAMES_RIO;
                            else
                                if (myIndex >= FRAMES_RIO)
                                    myIndex -= FRAMES_RIO;

                            float scaleFactor;
                            // Only the piece that will become the new centre grows; every other
                            // side slot keeps SCALE_FACTOR.
                            if (myIndex == proxIndiceCompra)
								scaleFactor = IncreaseScaleFactor( TempoPassado );
                            else
                                scaleFactor = SCALE_FACTOR;

                            double ang = DELTA_ANGLE * i + INITIAL_ANGLE + deltaAng;
                            coord.X = (float)(635 * Math.Cos(ang) + 512);
                            coord.Y = (float)(-233 * Math.Sin(ang) + 839 - 48);
                            coord.X -= 86 / 2 * scaleFactor;
                            coord.Y += (21 - pecasJanelaCompra[myIndex].Height) * scaleFactor;

                            DrawSpecial(myIndex, 255, coord, scaleFactor);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 9; ++i)
                    {
                        if (i == 4)
                        {
                            coord.X = 469;
                            coord.Y = 606 + (21 - pecasJanelaCompra[indiceCompra].Height) - 48;
                            DrawSpecial(indiceCompra, 255, coord);
                        }
                        else
                        {
                            int myIndex = indiceCompra + i - 4;
                            if (myIndex < 0)
                                myIndex += FRAMES_RIO;
                            else
                                if (myIndex >= FRAMES_RIO)
                                    myIndex -= FRAMES_RIO;

                            double ang = i * DELTA_ANGLE + INITIAL_ANGLE;
                            coord.X = (float)(635 * Math.Cos(ang) + 512);
                            coord.Y = (float)(-233 * Math.Sin(ang) + 839 - 48);
                            coord.X -= 86 / 2 * SCALE_FACTOR;
                            coord.Y += (21 - pecasJanelaCompra[myIndex].Height) * SCALE_FACTOR;

                            DrawSpecial(myIndex, 255, coord, SCALE_FACTOR);
                        }
                    }
                }

                // Unlocked pieces show their name, with the sold text appended when already
                // bought, plus a description and a characteristics line. Locked pieces show "???"
                // and the unlock hint.
                GameCore.eConstrEspeciais constrEsp = (GameCore.eConstrEspeciais)(18 - indiceCompra);
                if (GameCore.Mundo.EspeciaisDestravadas.Contains( constrEsp ))
                {
                    this.spriteBatch.DrawString( this.FonteTitulo, GameCore.Especiais.NomePecaEspecial( constrEsp )
                        + ( GameCore.Mundo.EspecialComprada( constrEsp ) ? " - " + GameCore.Mundo.Textos.GetString( GameCore.eStrings.Sold ) : "" ), new Vector2( 264, 133 ), Color.Black );
                    this.spriteBatch.DrawString( this.FonteDescricao, GameCore.Especiais.DescrPecaEspecial( constrEsp ), new Vector2( 264, 163 ), Color.Black );
                    this.spriteBatch.DrawString( this.FonteCaracteristicas, GameCore.Especiais.FuncPecaEspecial( constrEsp ), new Vector2( 264, 183 ), Color.Black );
                }
                else
                {
                    this.spriteBatch.DrawString( this.FonteTitulo, "???", new Vector2( 264, 143 ), Color.Black );
                    this.spriteBatch.DrawString( this.FonteCaracteristicas, GameCore.Mundo.Textos.GetString( GameCore.eStrings.UnlockConstr ), new Vector2( 264, 173 ), Color.Black );
                }
                break;

            case BuyStates.BottomBuildDisappear:
                // Clamping the parameter itself also affects the alpha > 0 check and the font
                // alpha below. Side slots then fade with the same 255 * alpha mapping that
                // GetAlpha uses.
                alpha = Math.Min(1, alpha);
                alphaComponent = (byte)(255 * alpha);
                for (int i = 0; i < 9; ++i)
                {
                    if (i == 4)
                    {
                        coord.X = 469;
                        coord.Y = 606 + (21 - pecasJanelaCompra[indiceCompra].Height) - 48;
                        DrawSpecial(indiceCompra, 255, coord);
                    }
                    else
                    {
                        int myIndex = indiceCompra + i - 4;
                        if (myIndex < 0)
                            myIndex += FRAMES_RIO;
                        else
                            if (myIndex >= FRAMES_RIO)
                                myIndex -= FRAMES_RIO;

                        double ang = i * DELTA_ANGLE + INITIAL_ANGLE;
                        coord.X = (float)(635 * Math.Cos(ang) + 512);
                        coord.Y = (float)(-233 * Math.Sin(ang) + 839 - 48);
                        coord.X -= 86 / 2 * SCALE_FACTOR;
                        coord.Y += (21 - pecasJanelaCompra[myIndex].Height) * SCALE_FACTOR;

                        DrawSpecial(myIndex, alphaComponent, coord, SCALE_FACTOR);
                    }
                }
                break;
            }

            // The left detail panel, the cash, the price and the arrow highlight are all skipped
            // while the fade value is zero or below.
            if (alpha > 0)
            {
                Color alphaFont;
                if (buyState == BuyStates.BottomBuildAppear)
                    alphaFont = new Color(255, 255, 255, (int)GetAlpha(alpha));
                else
                    alphaFont = new Color(255, 255, 255, (int)(byte)(255 * alpha));

                coord.X =  99;
                coord.Y = 192 + (21 - pecasJanelaCompra[indiceCompra].Height);
                // A second copy of the centre piece is drawn unscaled in the left panel, with the
                // same bottom alignment rule.
                this.DrawSpecial(indiceCompra, GetAlpha(alpha), coord);
                
                // Cash is shown with no decimals, and its right edge is pinned at x = 430 by
                // subtracting the measured width of the text.
                string dot = CaixaTemp.ToString("F0", System.Globalization.CultureInfo.InvariantCulture);
                coord.X = 430 - fontPeq.MeasureString(dot).X;
                coord.Y = 255;
                this.spriteBatch.DrawString(FonteDinheiro, dot, coord, Color.Black);

                GameCore.eConstrEspeciais myConstrEspecial = GetEnumSpecial(this.indiceCompra);
                if (GameCore.Mundo.EspeciaisDestravadas.Contains(myConstrEspecial))
                {
                    coord.X = 475;
                    coord.Y = 405;
                    // The price is green and shares the panel's fade alpha; locked pieces show "$
                    // ????" in its place.
                    spriteBatch.DrawString(FonteDinheiro, "$ " + FormatBuildCost(GameCore.Especiais.precoPecaEspecial(GetEnumSpecial(indiceCompra))), coord, new Color(7, 182, 7, (int)alphaFont.A));
                }
                else
                {
                    coord.X = 475;
                    coord.Y = 405;
                    this.spriteBatch.DrawString(this.FonteDinheiro, "$ ????", coord, new Color(7, 182, 7, (int)alphaFont.A));
                }

                // Hit indices 0 and 1 are the arrows, because of the order BuyMouse adds them;
                // hovering one draws its highlighted texture.
                int index = GetSelectedIndex(this.itensMenu);
                if (index == 0)
                    this.spriteBatch.Draw(this.TxSetaSelecionadaEsq, new Vector2(POS_SETA_ESQ.X, POS_SETA_ESQ.Y), alphaFont);
                else
                    if (index == 1)
                        this.spriteBatch.Draw(this.TxSetaSelecionadaDir, new Vector2(POS_SETA_DIR.X, POS_SETA_DIR.Y), alphaFont);
            }
        }
        
        #region Missao
        private void _updateInfoMissao()
        {
            InputPool.AcaoConfirma(false);
        }

        private void _drawInfoMissao()
        {
            this.spriteBatch.Begin( SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None ); //Gambi :[
            this.spriteBatch.End();							
        }
        #endregion

        #region Abertura
        /// <summary>
        /// Drives the opening sequence: a logo is shown for 3.5 seconds, then a 100 ms black pause
        /// follows, then the next logo. After the last logo the game switches to the Loading state.
        /// </summary>
        private void _updateAbertura( GameTime gameTime )
        {
            if( !ChamouThreadLoading )
            {
                // The flag is set before the work is queued, so the sprite positions are read and
                // the background load is started only once.
                ChamouThreadLoading = true;

                CarregaPosicoesSprite();
                // LoadCallback runs on a thread-pool thread while the logos keep playing; this
                // method does not wait for it before switching to Loading.
                ThreadPool.QueueUserWorkItem( LoadCallback );
            }

            // Milliseconds is only the millisecond part of the elapsed TimeSpan, so each frame is
            // expected to take under one second.
            this.TempoPassado += gameTime.ElapsedGameTime.Milliseconds;

            // Pause states last just over 100 ms. Returning right after the switch keeps the new
            // logo's timing from starting in the same frame.
            if( this.EstadoAbertura == eAbertura.Pausa1 || this.EstadoAbertura == eAbertura.Pausa2 )
            {
                if( this.TempoPassado > 100 )
                {
                    if( this.EstadoAbertura == eAbertura.Pausa1 )
                        this.EstadoAbertura = eAbertura.PeldaDor;
                    else
                        this.EstadoAbertura = eAbertura.PremiumBeat;

                    this.TempoPassado = 0;

                    return;
                }
            }
            else
            {

                #region Parte da musica
                // Each logo lasts 3500 ms. Within that time the only work is clearing somAbertura
                // once the fade-in time has passed.
                if( TempoPassado < 3500 )
                {

                    if( somAbertura == true && TempoPassado > OPENING_FADE_TIME )
                    {
                        //Para som da abertura
                        somAbertura = false;
                    }
                }
                    #endregion

                else
                {
                    // Order is FadeIn, Pausa1, PeldaDor, Pausa2, PremiumBeat, then the loading
                    // screen; each switch loads the next logo texture and resets the timer.
                    if( this.EstadoAbertura == eAbertura.FadeIn )
                    {
                        // The next logo's texture is loaded on entry to the pause, so it is ready
                        // when the logo state begins; the pause itself draws nothing.
                        this.EstadoAbertura = eAbertura.Pausa1;
                        this.menuAbertura = this.Content.Load< Texture2D >( GameCore.Mundo.Textos.GetSprite( "Abertura\\PeldaDor" ) );
                        this.TempoPassado = 0;
                    }
                    else if( this.EstadoAbertura == eAbertura.PeldaDor )
                    {
                        this.EstadoAbertura = eAbertura.Pausa2;
                        this.menuAbertura = this.Content.Load< Texture2D >( GameCore.Mundo.Textos.GetSprite( "Abertura\\PremiumBeat" ) );
                        this.TempoPassado = 0;
                    }
                    else
                    {
                        // Reached only from PremiumBeat, since the other display states are
                        // handled above; it hands control to the loading screen.
                        TempoPassado = 0;
                        this.state = GameStates.Loading;
                        TelaPool.Loading.Entrar(null);
                    }
                }
            }
        }

        /// <summary>
        /// Clears to black and centres the current logo; during the pauses only the black clear
        /// remains.
        /// </summary>
        private void _drawAbertura()
        {
            Vector2 coords = Vector2.Zero;

            this.graphics.GraphicsDevice.Clear( Color.Black );

            //Seta Posição das texturas de acordo com a transição entre telas.
            coords.X = ( SCREEN_WIDTH - this.menuAbertura.Width ) / 2;
            coords.Y = ( SCREEN_HEIGHT - this.menuAbertura.Height ) / 2;

            //Desenha a textura da abertura
            this.spriteBatch.Begin( SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None );

            if( this.EstadoAbertura != eAbertura.Pausa1 && this.EstadoAbertura != eAbertura.Pausa2 )
            {
                if( TempoPassado < OPENING_FADE_TIME )
                {
                    // The fade-in scales the colour from black toward white at full opacity.
                    // Halfway through OPENING_FADE_TIME this gives about 127.
                    byte alphaComponent = (byte)( TempoPassado * 255 / OPENING_FADE_TIME );

                    this.spriteBatch.Draw(this.menuAbertura, coords, new Color( alphaComponent, alphaComponent, alphaComponent, (byte)255 ) );
                }                
                else if( TempoPassado < OPENING_FADE_OUT )
                {
                    if( TempoPassado < OPENING_FADE_OUT )
                        this.spriteBatch.Draw( this.menuAbertura, coords, Color.White );
                    
                }
                else
                {
                    // The fade-out lowers opacity instead of colour; against the black clear, both
                    // fades look the same.
                    byte alphaComponent = (byte)( 255 - RegraDe3( 400, 200, TempoPassado - OPENING_FADE_OUT ) );

                    this.spriteBatch.Draw( this.menuAbertura, coords, new Color( 255, 255, 255, (int)alphaComponent ) );
                }
             }

            this.spriteBatch.End();
        }
        #endregion

        #region Jogo
        /// <summary>
        /// Loads the play-field textures and registers the Playing mouse state, which must exist
        /// before PlayingSetMouseObj fills it.
        /// </summary>
        private void LoadPlaying()
        {
            TxBloco = Content.Load<Texture2D>("Contents\\Textures\\NovoPlay\\bloco");
            // Slots 0 to 2 hold the 2x, 3x and 4x multiplier images, in that order.
            txBlockX[0] = Content.Load<Texture2D>( GameCore.Mundo.Textos.GetSprite( "Blockmania\\2x" ) );
            txBlockX[1] = Content.Load<Texture2D>( GameCore.Mundo.Textos.GetSprite( "Blockmania\\3x" ) );
            txBlockX[2] = Content.Load<Texture2D>( GameCore.Mundo.Textos.GetSprite( "Blockmania\\4x" ) );

            this.fumacaClara = Content.Load<Texture2D>("Contents\\Textures\\Desastre\\Floco_Branco");
            this.fumacaEscura = Content.Load<Texture2D>("Contents\\Textures\\Desastre\\Floco_Cinza");


            #region MouseExistentes
            //crie todas as posições
            MousePool.CriaState((int)GameStates.Playing);
            PlayingSetMouseObj();
            #endregion
        }

        private void PlayingSetMouseObj()
        {
            // The play set is cleared before refilling so rebuilding does not stack duplicate areas.
            MousePool.LimpaState((int)GameStates.Playing);

            #region obj quadrado
            // A rectangle of size TAMANHO_MOUSE_MISSAO in the top-right corner, registered under
            // id -2.
            Rectangle aux;
            aux.X = SCREEN_WIDTH - (int)TAMANHO_MOUSE_MISSAO.X;
            aux.Y = 0;
            aux.Width = (int)TAMANHO_MOUSE_MISSAO.X;
            aux.Height = (int)TAMANHO_MOUSE_MISSAO.Y;
            MousePool.AddRect((int)GameStates.Playing, aux, -2);

            //PARTE CLICAVEL----------------------
            for (int i = 0; i < GameCore.Mundo.LimiteX; i++)
                for (int j = 0; j < GameCore.Mundo.LimiteY; j++)
                    PlayingAddObj(i, j);

            //Vizinhança
            List<Vector2> contornoTabuleiro = new List<Vector2>();

            // Four outline points, taken in the order (0,0), (LimiteX-1,0), (LimiteX-1,LimiteY-1),
            // (0,LimiteY-1), so the polygon goes round the board without crossing itself. Each
            // point is moved by fixed pixel offsets from PosicaoConstr's position for its corner
            // cell.
            Vector2 ponto = PosicaoConstr(0, 0, PECA_ALTURA);
            ponto.X += 43;

            contornoTabuleiro.Add(ponto);
            // The emulated cursor starts at the first outline point.
            XboxFakeMouse = ponto;
            ponto = PosicaoConstr(GameCore.Mundo.LimiteX - 1, 0, PECA_ALTURA);
            ponto.Y += 21;

            contornoTabuleiro.Add(ponto);

            ponto = PosicaoConstr(GameCore.Mundo.LimiteX - 1, GameCore.Mundo.LimiteY - 1, PECA_ALTURA);
            ponto.X += 43;
            ponto.Y += 42;

            contornoTabuleiro.Add(ponto);

            ponto = PosicaoConstr(0, GameCore.Mundo.LimiteY - 1, PECA_ALTURA);
            ponto.Y += 21;
            ponto.X += 86;
            contornoTabuleiro.Add(ponto);

            // The board outline is registered as a polygon under id -3, after the rectangle and
            // the per-cell objects.
            MousePool.AddPoli((int)GameStates.Playing, contornoTabuleiro, -3);
            #endregion
        }
        #endregion
    }
}
