/*
 * Draws the in-game HUD and runs the quest-screen slide and logo-rise transitions. SetaPosTvAnalog
 * or SetaPosTvDigital fill the shared Pos* layout fields, and DesenhaMenu reads them. DesenhaMenu
 * draws the news canvas with its mood portrait and the current and next piece boxes. It then draws
 * either the BlockMania panel or the mission, indicator bars, counters, approval bar and timer.
 * SobeTelaQuest and chamaDesceTelaQuest set vpTrans, vpQuest, modEscond and stateFila, which
 * _updateTransQuest moves each frame and _drawTransQuest uses as viewports. DesenhaMenu only
 * issues spriteBatch draws, so a caller must wrap it in Begin and End, as _drawTransQuest does.
 */
#region Using

using System;
using System.Text;
using System.Globalization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using GameCore;


#endregion

namespace CityRain
{
    partial class CityRain : Game
    {
        #region Constants

        /// <summary>
        /// Screen pixel positions. Most names match members of eAreasMouse, which suggests hit
        /// areas for the arrows, the buy area, the eight slots around the centre and the central
        /// building.
        /// </summary>
        private static readonly Vector2 POS_SETA_ESQ = new Vector2(437, 636);
        private static readonly Vector2 POS_SETA_DIR = new Vector2(548, 636);
        private static readonly Vector2 POS_DINHEIRO = new Vector2(478, 628);
        /// <summary>
        /// A size paired with POS_DINHEIRO, not a position.
        /// </summary>
        private static readonly Vector2 AREA_DINHEIRO = new Vector2(64, 64);
        private static readonly Vector2 POS_QUATRO_ANTES = new Vector2(38, 563);
        private static readonly Vector2 POS_TRES_ANTES = new Vector2(133, 535);
        private static readonly Vector2 POS_DOIS_ANTES = new Vector2(241, 511);
        private static readonly Vector2 POS_UM_ANTES = new Vector2(360, 501);
        private static readonly Vector2 POS_UM_DEPOIS = new Vector2(602, 500);
        private static readonly Vector2 POS_DOIS_DEPOIS = new Vector2(719, 514);
        private static readonly Vector2 POS_TRES_DEPOIS = new Vector2(826, 534);
        private static readonly Vector2 POS_QUATRO_DEPOIS = new Vector2(923, 561);
        private static readonly Vector2 POS_CONSTR_CENTRAL = new Vector2(473, 470);
        private static readonly Vector2 AREA_CONSTR_CENTRAL = new Vector2(84, 110);
        private static readonly Vector2 TAMANHO_MOUSE_MISSAO = new Vector2(105, 100);
        /// <summary>
        /// Four rectangles, the same count as the eMenuInGame members before TOTAL.
        /// </summary>
        private static readonly Rectangle[] RECT_MENUINGAME = new Rectangle[]
        {
            new Rectangle(0, 0, 229, 39),
            new Rectangle(0, 67, 229, 50),
            new Rectangle(0, 138, 229, 51),
            new Rectangle(0, 200, 229, 55)
        };
        private static readonly Vector2 POS_QUEST = new Vector2(50, 50);
        private static readonly Vector2 POS_CENTRO_CATHERINE = new Vector2(778, 512);
        /// <summary>
        /// Both values are negative, so they only make sense as offsets added to another position.
        /// </summary>
        private static readonly Vector2 POS_BALAO_REWARD = new Vector2(-180, -258);
        private static readonly Vector2 POS_PREMIO = new Vector2(-288, -32);
        private static readonly Color COR_ALERTA_MISSAO = Color.Red;
        private static readonly Vector2 POS_BOTAO_OK = new Vector2(401, 563);

        #endregion

        #region Nested Types

        /// <summary>
        /// Holds a start point, a height and an image, all internal to this class.
        /// </summary>
        private class sobeBlock
        {
            internal Vector2 origem;
            internal float altura;
            internal Texture2D imagem;
        }

        /// <summary>
        /// A linked node of background textures, each tagged with an eTela value. proxFundo chains
        /// the nodes, and the type name suggests the chain is closed into a loop.
        /// </summary>
        internal class circFundos
        {
            internal Texture2D txFundo;
            internal circFundos proxFundo;
            internal eTela tela;

            internal enum eTela
            {
                nenhuma,
                manha,
                meio_dia,
                tarde,
                noite
            }
        }

        /// <summary>
        /// Byte-backed stages. Declaration order gives the numbers 0 to 4, with the appear stages
        /// before Final and the disappear stages after it.
        /// </summary>
        private enum BuyStates : byte
        {
            UI_Appear,
            BottomBuildAppear,
            Final,
            BottomBuildDisappear,
            UI_Disappear
        }

        /// <summary>
        /// A parameterless draw callback, so a draw routine can be stored and swapped as a value.
        /// </summary>
        private delegate void FuncaoDraw();

        private enum eAbertura
        {
            FadeIn,
            Pausa1,
            PeldaDor,
            Pausa2,
            PremiumBeat
        }

        private enum eAreasMouse
        {
            SetaEsquerda,
            SetaDireita,
            Comprar,
            QuatroAntes,
            TresAntes,
            DoisAntes,
            UmAntes,
            UmDepois,
            DoisDepois,
            TresDepois,
            QuatroDepois,
            ContrucaoCentral
        }

        /// <summary>
        /// Five stages declared in the order they are numbered, from 0 to 4.
        /// </summary>
        private enum eEtapaFuracao
        {
            EscurecendoCeu,
            Desfocando,
            ParticulasGirando,
            Focando,
            ClareandoCeu
        }

        /// <summary>
        /// TOTAL equals the number of real entries (4), so it can size arrays or bound loops.
        /// </summary>
        private enum eMenuInGame
        {
            resume,
            how_to_play,
            options,
            quit_game,
            TOTAL
        }

        /// <summary>
        /// Used for CatherineEstado. chamaDesceTelaQuest resets it to NaoAparece before each quest
        /// screen.
        /// </summary>
        private enum eMissaoAnim
        {
            NaoAparece,
            Crescendo,
            VoltaUmPouco,
            Normal
        }

        private enum eMissaoClick
        {
            NroRounds,
            ClickHere
        }

        /// <summary>
        /// Explicit negative values -2 and -3. -1 is not a member of this enum.
        /// </summary>
        private enum ePlayOpcoes
        {
            Missao = -2,
            AreaGame = -3
        }

        #endregion

        #region SetaPos Variables

        /// <summary>
        /// Fills every layout field that DesenhaMenu reads, for the analog TV layout. Each content
        /// position is derived from its frame, e.g. PosBarraVoltaRound (820,520) gives content at
        /// (837,526). Call this or SetaPosTvDigital before drawing the HUD.
        /// </summary>
        private void SetaPosTvAnalog()
        {
            PosCentroCaixas = new Vector2(680, 560);

            AlturaBarraAgentStatus = 643;

            PosBarraBlockmania = new Vector2(420, 643);
            PosLifeBlockmania = new Vector2(417, 623);

            PosBarraSust = new Vector2(95, 525);
            PosBarraEmpr = new Vector2(115, 552);
            PosBarraSaud = new Vector2(128, 582);
            PosBarraStre = new Vector2(128, 612);
            PosBarraSegu = new Vector2(116, 639);
            PosBarraEsco = new Vector2(95, 668);

            PosTexturaModif = new Vector2(-63, 506);

            PosTexturaMarc = new Vector2(700, 34);

            PosMarcRoda = new Vector2(843, 34);
            PosMarcScor = new Vector2(843, 58);
            PosMarcCaix = new Vector2(843, 81);
            PosMarcPopu = new Vector2(843, 105);

            PosBarraVoltaRound = new Vector2(820, 520);
            PosBarraVoltaRoundConteudo = new Vector2(PosBarraVoltaRound.X + 17, PosBarraVoltaRound.Y + 6);
            PosBarraDesacelera = new Vector2(820, 475);
            PosBarraDesaceleraConteudo = new Vector2(PosBarraDesacelera.X + 17, PosBarraDesacelera.Y + 6);
        
        }

        /// <summary>
        /// Digital layout. Here the content offset is 16 instead of 17. The slowdown bar sits 40 px
        /// below the round bar, giving (892,140) with content at (908,146).
        /// </summary>
        private void SetaPosTvDigital()
        {
            PosCentroCaixas = new Vector2(696, 584);

            AlturaBarraAgentStatus = 663;

            PosBarraBlockmania = new Vector2(420, 659);
            PosLifeBlockmania = new Vector2(417, 638);

            PosBarraSust = new Vector2(38, 540);
            PosBarraEmpr = new Vector2(58, 567);
            PosBarraSaud = new Vector2(71, 596);
            PosBarraStre = new Vector2(71, 626);
            PosBarraSegu = new Vector2(59, 653);
            PosBarraEsco = new Vector2(38, 683);

            PosTexturaModif =new Vector2(0, 525);

            PosTexturaMarc = new Vector2(867, 584);

            PosMarcCaix = new Vector2(950, 640);
            PosMarcRoda = new Vector2(950, 589);
            PosMarcPopu = new Vector2(950, 666);
            PosMarcScor = new Vector2(950, 615);

            PosBarraVoltaRound = new Vector2(892, 100);
            PosBarraVoltaRoundConteudo = new Vector2(PosBarraVoltaRound.X + 16, PosBarraVoltaRound.Y + 6);
            PosBarraDesacelera = new Vector2(PosBarraVoltaRound.X, PosBarraVoltaRound.Y + 40);
            PosBarraDesaceleraConteudo = new Vector2(PosBarraDesacelera.X + 16, PosBarraDesacelera.Y + 6);

        }

        #endregion

        #region Drawing Menu/Bar

        /// <summary>
        /// Draws a bar cropped from its left edge. The width in points comes from getTamBarra,
        /// called with max before min, then scaled by ratio. For example, a 200 px texture gives a
        /// ratio of 20, so 7 points draw 140 px. The colour comes from getBarColor, which gets
        /// tintmodify by reference and carries the alpha as a 0–1 fraction.
        /// </summary>
        private void DrawBar(Vector2 position, int min, int max, int value, byte alpha)
        {
            Vector4 tintmodify = new Vector4(0.0f, 0.0f, 0.0f, alpha / 255.0f);

            float ratio = txBarrinha.Width / 10.0F; // o tamanho total da barra dividido pelo maximo de pontos que pode ser alcancado (no max. 10 pontos)

            spriteBatch.Draw(txBarrinha, position, new Rectangle(0, 0, (int)(getTamBarra(max, min, value) * ratio), txBarrinha.Height), getBarColor(value, min, max, ref tintmodify));
        } // fecha _DrawBar

        /// <summary>
        /// Draws the whole HUD at the given alpha, or nothing at all while TookScreen is set. It
        /// must run inside spriteBatch Begin/End.
        /// </summary>
        internal void DesenhaMenu(byte alpha)
        {
            if (!TookScreen)
            {
                Vector4 tintModify = new Vector4(0.0f, 0.0f, 0.0f, alpha / 255.0f);

                Color colorAlpha = new Color(255, 255, 255, (int)alpha);
                Color colorBlackAlpha = new Color(0, 0, 0, (int)alpha);


                //Canvas das noticias começa aqui
                Vector2 pos_canvas_noticias;

                // The analog layout shifts the news canvas 50 px right. The portrait and text
                // below get the same shift.
                if (IsTVAnalogica())
                    pos_canvas_noticias = new Vector2(PosXMessagem + 50, 20);
                else
                    pos_canvas_noticias = new Vector2(PosXMessagem, 20);

                spriteBatch.Draw(TxMessagem, pos_canvas_noticias, colorAlpha);

                //A CATHERINE e Os textos das noticias //////////////////////

                if (NoticiaAtual != null)
                {
                    // Wraps the news to the canvas width minus the text margin and 30 more pixels.
                    string noticia = TrataMsg(NoticiaMensagem, FtNoticia, TxMessagem.Width - MARGEM_TEXTO - 30);

                    // Centres the wrapped text vertically on y = 82. A 40 px tall block starts at
                    // y = 62.
                    int pos_y_texto = 82;
                    pos_y_texto -= (int)FtNoticia.MeasureString(noticia).Y / 2;

                    Vector2 pos_catherin, pos_texto;

                    if (IsTVAnalogica())
                    {
                        pos_catherin = new Vector2(PosXMessagem + MULTIPLICADOR_ANALOG + 50, 35);
                        pos_texto = new Vector2(PosXMessagem + MARGEM_TEXTO + 50, pos_y_texto);
                    }
                    else
                    {
                        pos_catherin = new Vector2(PosXMessagem + MULTIPLICADOR_ANALOG, 35);
                        pos_texto = new Vector2(PosXMessagem + MARGEM_TEXTO, pos_y_texto);
                    }

                    // Indexes the portraits by the news Humor value cast to int, so
                    // CatherineHumores needs one entry for each Humor value used.
                    spriteBatch.Draw(CatherineHumores[(int)NoticiaAtual.Humor], pos_catherin, colorAlpha);

                    //Sombra do texto 
                    if (IsTVAnalogica())
                        spriteBatch.DrawString(FtNoticia, noticia, new Vector2(pos_texto.X + 1, pos_texto.Y), Color.Black);

                    spriteBatch.DrawString(FtNoticia, noticia, pos_texto, colorAlpha);
                }

                ////////////////////////////////////////////////////////////


                //POSIÇÕES DAS CAIXAS
                //*********************************************************
                Vector2 pos_centro_caixas = PosCentroCaixas;
                // The next-piece box appears only while distCentro is positive. The analog layout
                // then uses a fixed 130 px shift instead of distCentro.
                if (distCentro > 0)
                {
                    if (IsTVAnalogica())
                        pos_centro_caixas.X += 130;
                    else
                        pos_centro_caixas.X += distCentro;

                    spriteBatch.Draw(txCaixaPeca, pos_centro_caixas, colorAlpha);

                    // When the next piece has several blocks, the box shows only the Next label
                    // and the unknown-block image, not the blocks.
                    if ((Mundo.proxPeca.Length > 1))
                    {
                        Vector2 posBlock = pos_centro_caixas;
                        posBlock.X = pos_centro_caixas.X + 15 + 1;
                        posBlock.Y = pos_centro_caixas.Y + 95 - 80;
                        centralizarMsg(Mundo.Textos.GetString(eStrings.Next), fontCusto, posBlock, 85, spriteBatch, colorBlackAlpha);
                        posBlock.Y += 20;
                        spriteBatch.Draw(TxBlockUnkown, posBlock, Color.White);
                    }
                    else
                    {
                        string titulo = Mundo.proxPeca[0].ToString();
                        Vector2 posTitulo = pos_centro_caixas;
                        posTitulo.X = 57.0f + pos_centro_caixas.X - font.MeasureString(titulo).X / 2;
                        posTitulo.Y = 35.0f + pos_centro_caixas.Y + 40;

                        //mini desenho
                        Vector2 posMiniBlock = new Vector2(pos_centro_caixas.X + txCaixaPeca.Width / 2, pos_centro_caixas.Y + txCaixaPeca.Height / 2 + 20);
                        // The cast assumes the first next element is a Construcao.
                        Construcao cons = (Construcao)Mundo.proxPeca[0];
                        DesenhaMiniConstr(ImageManager.GetTexture(cons), posMiniBlock, colorAlpha);
                        //posicao o texto em todos os casos e desenha

                        //*********************************************************************
                        Vector2 posBlock = pos_centro_caixas;
                        posBlock.X = pos_centro_caixas.X + 15 + 1;
                        posBlock.Y = pos_centro_caixas.Y + 95 - 80;
                        centralizarMsg(Mundo.Textos.GetString(eStrings.Next), fontCusto, posBlock, 85, spriteBatch, colorBlackAlpha);
                        //*********************************************************************

                    }
                }

                //*********************************************************************
                pos_centro_caixas = PosCentroCaixas;
                // Places the current-piece box. For example, with distCentro 40 the analog box
                // sits at +130−80 = +50 px and the digital box at −40 px. The next box is at +130
                // or +40 px, respectively.
                if (IsTVAnalogica())
                {
                    pos_centro_caixas.X += 130;
                    pos_centro_caixas.X -= 2 * distCentro;
                }
                else
                    pos_centro_caixas.X -= distCentro;
                //*********************************************************************

                spriteBatch.Draw(txCaixaPeca, pos_centro_caixas, colorAlpha);

                // A multi-block current piece is titled Block, or the garden name when its first
                // element is a JardimBotanico.
                if (Mundo.PecaAtual.Length > 1)
                {
                    string Titulo;
                    Titulo = Mundo.Textos.GetString(eStrings.Block);
                    if (Mundo.PecaAtual[0] is JardimBotanico)
                        Titulo = Mundo.Textos.GetString(eStrings.NameGarden);

                    Vector2 posPecaAtual = pos_centro_caixas;
                    posPecaAtual.X = 57.0f + pos_centro_caixas.X - font.MeasureString(Titulo).X / 2;
                    posPecaAtual.Y = 35.0f + pos_centro_caixas.Y + 40;
                    spriteBatch.DrawString(font, Titulo, posPecaAtual, colorBlackAlpha);

                    float custoTotal = 0;
                    int altura = 0;
                    int largura = 0;
                    int menorAltura = 0;
                    int menorLargura = 0;
                    int atual;
                    int medida;
                    Construcao constr;
                    // Scans the blocks from last to first to find the extremes of their isometric
                    // offsets. Height uses (ModY−ModX)·21.5 and width uses (ModY+ModX)·10.75. For
                    // example, mods ModX=1, ModY=2 give 21 and 32. Both maxima and minima start at
                    // 0, so the range always includes the origin.
                    for (atual = Mundo.PecaAtual.Length - 1; atual >= 0; atual--)
                    {
                        constr = (Construcao)Mundo.PecaAtual[atual];

                        //atualiza as medidas maximas ...

                        //importante, elas são usadas para calcular o tamanho da caixa na proxima iteração 
                        //e tb para calcular o deslocamento do desenho

                        if ((medida = (int)((Mundo.modsPeca[atual].ModY - Mundo.modsPeca[atual].ModX) * 21.5)) > altura)
                        {
                            altura = medida;
                        }

                        if (medida < menorAltura)
                        {
                            menorAltura = medida;
                        }
                        if ((medida = (int)((Mundo.modsPeca[atual].ModY + Mundo.modsPeca[atual].ModX) * 10.75)) > largura)
                        {
                            largura = medida;
                        }
                        if (medida < menorLargura)
                        {
                            menorLargura = medida;
                            //obs: a largura sempre se refere a: para lado
                        }
                    }

                    // Turns each span into half of its size plus one tile. For example, a width
                    // span of 32 with a minimum of 0 gives (32+21)/2 = 26.
                    largura = (largura - menorLargura + (int)(21.5f)) / 2;
                    altura = (altura - menorAltura + ALTURA_BLOCO) / 2;

                    //desenha caixa (blocos)

                    for (int x = -1; x <= 1; x++)
                    {
                        for (int y = -1; y <= 1; y++)
                        {

                            if ((atual = Mundo.temPecaOrig(Mundo.Pa_X + y, Mundo.Pa_Y + x)) != -1)
                            {
                                constr = (Construcao)Mundo.PecaAtual[atual];
                                custoTotal += constr.Faturamento;

                                // Projects each cell at half scale. X moves by (x−y)·21.5 and Y by
                                // (x+y)·10.75, both truncated to int. For example, x=1, y=0 gives
                                // +21 and +10. Y is also raised by a quarter of the texture
                                // height.
                                ImageManager.drawConstr(spriteBatch, constr,
                                    (22.0f + pos_centro_caixas.X) - altura + (int)((x - y) * (21.5f)) + 55,
                                    (int)((x + y) * 10.75) + pos_centro_caixas.Y + 40 - ImageManager.getTexture(constr).Height / 4,
                                    0.5f,
                                    colorAlpha);
                            }
                        }
                    }
                }
                else
                {
                    // A single-block piece shows its ToString title and a mini drawing centred 20
                    // px above the box centre, the opposite side from the next box.
                    string titulo = Mundo.PecaAtual[0].ToString();
                    Vector2 posTitulo = pos_centro_caixas;
                    posTitulo.X = 57.0f + pos_centro_caixas.X - font.MeasureString(titulo).X / 2;
                    posTitulo.Y = 35.0f + pos_centro_caixas.Y + 40;
                    spriteBatch.DrawString(font, titulo, posTitulo, colorBlackAlpha);

                    //mini desenho
                    Vector2 posMiniBlock = new Vector2(pos_centro_caixas.X + txCaixaPeca.Width / 2, pos_centro_caixas.Y + txCaixaPeca.Height / 2 - 20);
                    Construcao cons = (Construcao)Mundo.PecaAtual[0];
                    DesenhaMiniConstr(ImageManager.GetTexture(cons), posMiniBlock, colorAlpha);
                    //posição o texto em todos os casos e desenha
                    //*********************************************************************
                    posTitulo.X = pos_centro_caixas.X + 15;
                    // The cost text is centred over 85 px at the box bottom. Its colour comes from
                    // the building's msgCustoCorR/G/B with the HUD alpha.
                    posTitulo.Y = pos_centro_caixas.Y + 95;
                    centralizarMsg(Mundo.GetConstrAtual(0).msgCusto(),
                       fontCusto,
                       posTitulo,
                       85,
                       spriteBatch,
                       new Color(Mundo.GetConstrAtual(0).msgCustoCorR(),
                           Mundo.GetConstrAtual(0).msgCustoCorG(),
                           Mundo.GetConstrAtual(0).msgCustoCorB(),
                           alpha));
                    //*********************************************************************
                }

                // The round energy bar (range 0–15) appears only when a CentroUrbanismo is among
                // the specials. Its content is drawn before its frame so the frame covers the
                // edges.
                if (Mundo.listaEspeciais.Contains(typeof(CentroUrbanismo)))
                {
                    DrawBar(PosBarraVoltaRoundConteudo, 0, 15, Mundo.energiaBack, alpha);
                    spriteBatch.Draw(txBarraBack, PosBarraVoltaRound, colorAlpha);
                }

                //desenha a barra de de velocidade da naveBurocrata
                if (Mundo.CentroBurocracia != null)
                {
                    // The slowdown bar (range 0–7) appears only when a CentroBurocracia exists.
                    DrawBar(PosBarraDesaceleraConteudo, 0, 7, Mundo.PoderDiminuirVelocidade, alpha);
                    spriteBatch.Draw(txBarraDiminuiVelocidade, PosBarraDesacelera, colorAlpha);
                }

                // BlockMania replaces the mission and indicator panels with its own panel. Level1
                // shows the mission but none of the indicators below.
                if (Mundo.CenarioAtual is BlockMania)
                {
                    DesenhaMenuBlockMania(alpha);
                }
                else
                {
                    DesenhaMissaoAtual(alpha);
                    if (!(Mundo.CenarioAtual is Level1))
                    {

                        Color cBarraVermelha = new Color(255, 0, 0, (int)alpha);
                        Color cBarraVerde = new Color(0, 255, 0, (int)alpha);
                        // The sustainability bar falls as CO2 rises. For example, CO2 250 gives 20
                        // − 5 = 15 of 20.
                        DrawBar(PosBarraSust, 0, 20, 20 - Mundo.CO2 / 50, alpha);

                        // Employment uses a range starting at -10. The other four values go
                        // through Mundo.Inverte before being drawn with a 0 minimum.
                        DrawBar(PosBarraEmpr, -10, FURACAO_DESLOC, Mundo.Emprego, alpha);
                        DrawBar(PosBarraSaud, 0, FURACAO_DESLOC, Mundo.Inverte(Mundo.FaltaSaude), alpha);
                        DrawBar(PosBarraStre, 0, FURACAO_DESLOC, Mundo.Inverte(Mundo.Stress), alpha);
                        DrawBar(PosBarraSegu, 0, FURACAO_DESLOC, Mundo.Inverte(Mundo.Crimes), alpha);
                        DrawBar(PosBarraEsco, 0, FURACAO_DESLOC, Mundo.Inverte(Mundo.DemEscolas), alpha);




                        //Desenhar as Texturas Marcadores e Modificadores ////////////////

                        spriteBatch.Draw(txModificadores, PosTexturaModif, colorAlpha);

                        spriteBatch.Draw(txMarcadores, PosTexturaMarc, colorAlpha);

                        // In the analog layout the counters get a black copy 2 px down-right and
                        // are then drawn white. In the digital layout they are drawn black with no
                        // shadow, and colorSombra holds that main colour.
                        Color colorSombra;
                        if (IsTVAnalogica())
                        {
                            //Desenhar Sombra dos números
                            spriteBatch.DrawString(FtMarcTexto, Mundo.Caixa.ToString(CultureInfo.InvariantCulture), Sombra(PosMarcCaix), colorBlackAlpha);
                            spriteBatch.DrawString(FtMarcTexto, Mundo.rodada.ToString(CultureInfo.InvariantCulture), Sombra(PosMarcRoda), colorBlackAlpha);
                            spriteBatch.DrawString(FtMarcTexto, Mundo.Popu.ToString(CultureInfo.InvariantCulture), Sombra(PosMarcPopu), colorBlackAlpha);
                            spriteBatch.DrawString(FtMarcTexto, Mundo.score.ToString(CultureInfo.InvariantCulture), Sombra(PosMarcScor), colorBlackAlpha);

                            //Cor Positiva 
                            colorSombra = colorAlpha;
                        }
                        else
                            colorSombra = colorBlackAlpha; //Cor Negativa


                        spriteBatch.DrawString(FtMarcTexto, Mundo.Caixa.ToString(CultureInfo.InvariantCulture), PosMarcCaix, colorSombra);
                        spriteBatch.DrawString(FtMarcTexto, Mundo.rodada.ToString(CultureInfo.InvariantCulture), PosMarcRoda, colorSombra);
                        spriteBatch.DrawString(FtMarcTexto, Mundo.Popu.ToString(CultureInfo.InvariantCulture), PosMarcPopu, colorSombra);
                        spriteBatch.DrawString(FtMarcTexto, Mundo.score.ToString(CultureInfo.InvariantCulture), PosMarcScor, colorSombra);

                        ///////////////////////////////////////////////////////////////////

                        //barra de sustenabilidade ///////////////////////////////////////////

                        int PosYBarraAgentStatus = AlturaBarraAgentStatus;
                        // A full red bar goes first and the green part is cropped over it, so the
                        // red area shows the missing approval. aprovGeral runs from 0 to 100, so 70 fills 70 %
                        // of the width.
                        spriteBatch.Draw(txSustBarra, new Vector2(512 - txSustBarra.Width / 2, PosYBarraAgentStatus), cBarraVermelha);

                        spriteBatch.Draw(txSustBarra, new Vector2(512 - txSustBarra.Width / 2, PosYBarraAgentStatus), new Rectangle(0, 0, (int)((txSustBarra.Width / 10f) * (Mundo.aprovGeral / 10.0f)), txSustBarra.Height), cBarraVerde);

                        // The caption sits 20 px above the approval bar. Both are centred on x =
                        // 512.
                        PosYBarraAgentStatus -= 20;
                        spriteBatch.Draw(txSustTexto, new Vector2(512 - txSustTexto.Width / 2, PosYBarraAgentStatus), colorAlpha);
                        ///////////////////////////////////////////////////////////////////

                        //Desenhar crômetro.

                        if (Mundo.limiteDeTempo)
                        {
                            // The timer and its text appear only when the scenario has a time
                            // limit.
                            spriteBatch.Draw(txCronometro, POS_CRONOMETRO, colorAlpha);
                            spriteBatch.DrawString(FtTempoCronometro, tsToString(Mundo.tempoLimite), POS_CRONOMETRO_TEXTO, colorBlackAlpha);
                        }
                    }
                }

            }
        }

        #endregion

        #region Drawing Following the new Design

        /// <summary>
        /// Vector2 is a struct, so the caller's vector is unchanged and a shifted copy is returned
        /// for shadow text.
        /// </summary>
        internal static Vector2 Sombra(Vector2 v)
        {
            v.X += 2;
            v.Y += 2;
            return v;
        }

        /// <summary>
        /// Shrinks a building image to at most 62 px tall and never enlarges it. For example, a
        /// 80×124 texture gets a ratio of 0.5 and is laid out as 40×62. The scaled size is centred
        /// on vPosCentro, and the same ratio is passed as the draw scale.
        /// </summary>
        private void DesenhaMiniConstr(Texture2D txConstr, Vector2 vPosCentro, Color cor)
        {
            float ratio;

            if (txConstr.Height < 62)
                ratio = 1.0f;
            else
                ratio = 62.0f / txConstr.Height;

            Vector2 TamScaled = new Vector2(txConstr.Width * ratio, txConstr.Height * ratio);

            spriteBatch.Draw(txConstr, CentralizaEmPonto(TamScaled, vPosCentro), null, cor, 0, Vector2.Zero, ratio, SpriteEffects.None, 0.0f);

        }

        /// <summary>
        /// The BlockMania panel sits at x = 70, 160 px above the bottom of vpPadrao. The
        /// CenarioAtual cast requires the scenario to be a BlockMania.
        /// </summary>
        private void DesenhaMenuBlockMania(byte alpha)
        {
            Color colorAlpha = new Color(255, 255, 255, (int)alpha);
            Color colorBlackAlpha = new Color(0, 0, 0, (int)alpha);
            Color clrMarck = new Color(255, 255, 255, (int)alpha);
            Color cor_barra_bk = new Color(255, 0, 0, (int)alpha);
            Color cor_barra_frt = new Color(0, 255, 0, (int)alpha);

            BlockMania Banana = (BlockMania)Mundo.CenarioAtual;

            Vector2 DrawVector;

            DrawVector = new Vector2();
            DrawVector.X = 70;
            DrawVector.Y = (float)vpPadrao.Height - 160;
            spriteBatch.Draw(txMarckBlock, DrawVector, colorAlpha);

            spriteBatch.Draw(txSustBarra, PosBarraBlockmania, cor_barra_bk);
            // The green life part is 15 px per point of Vida over a full red bar, e.g. Vida 6
            // draws 90 px.
            spriteBatch.Draw(txSustBarra, PosBarraBlockmania, new Rectangle(0, 0, 15 * Banana.Vida, txSustBarra.Height), cor_barra_frt);

            spriteBatch.Draw(txLifeMold, PosLifeBlockmania, colorAlpha);

            // Level text sits 105 px right and 4 px down from the panel. Score sits 30 px below
            // the level. Each gets a 2 px black shadow first.
            DrawVector.X += 105;
            DrawVector.Y += 4;

            spriteBatch.DrawString(FtMarcTextoBlock, Banana.Level.ToString(CultureInfo.InvariantCulture), Sombra(DrawVector), colorBlackAlpha);
            spriteBatch.DrawString(FtMarcTextoBlock, Banana.Level.ToString(CultureInfo.InvariantCulture), DrawVector, clrMarck);
            DrawVector.Y += 30;
            spriteBatch.DrawString(FtMarcTextoBlock, Banana.Score.ToString(CultureInfo.InvariantCulture), Sombra(DrawVector), colorBlackAlpha);
            spriteBatch.DrawString(FtMarcTextoBlock, Banana.Score.ToString(CultureInfo.InvariantCulture), DrawVector, clrMarck);


        }

        #endregion

        #region Drawing TimeSpan

        /// <summary>
        /// Minutes come from the floored total, so hours fold into them: 1 h 5 min 9 s gives
        /// "65`09``". "00" only sets a minimum width, so 100 or more minutes print all their
        /// digits.
        /// </summary>
        internal static String tsToString(TimeSpan timeSpan)
        {
            return Math.Floor(timeSpan.TotalMinutes).ToString("00", CultureInfo.InvariantCulture) + "`" +
                timeSpan.Seconds.ToString("00", CultureInfo.InvariantCulture) + "``";
        }

        #endregion

        #region States - Transitions

        /// <summary>
        /// Draws the background, then the game scene and the full-alpha HUD clipped to the
        /// shrinking vpTrans. DrawPlayFundo is turned off for that pass and back on at the end. The
        /// viewport is restored to vpPadrao before the mission screen is drawn.
        /// </summary>
        internal void _drawTransQuest()
        {
            DesenhaFundo();

            graphics.GraphicsDevice.Viewport = vpTrans;

            DrawPlayFundo = false;

            DrawPlaying(vpTrans);


            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            DesenhaMenu(byte.MaxValue);
            spriteBatch.End();
            graphics.GraphicsDevice.Viewport = vpPadrao;


            _drawInicioMissao();

            DrawPlayFundo = true;
        }

        /// <summary>
        /// Moves both viewports once per frame. Cancel switches the motion to upward. The step is
        /// (height−30)·elapsed/tpEsconder, so it is a whole-pixel count. If tpEsconder were one
        /// second at 60 fps on a 768 px screen, 738·166667/10000000 gives 12 px.
        /// </summary>
        internal void _updateTransQuest(GameTime gt)
        {

            if (InputPool.AcaoCancelar(false))
                modEscond = 1;

            // For downward motion (modEscond −1) the double negation makes vpTrans and vpQuest
            // move down while vpTrans shrinks. Upward motion reverses this.
            vpTrans.Y += (int)(((vpPadrao.Height - 30) * gt.ElapsedGameTime.Ticks / tpEsconder.Ticks) * modEscond) * -1;
            vpQuest.Y += (int)(((vpPadrao.Height - 30) * gt.ElapsedGameTime.Ticks / tpEsconder.Ticks) * modEscond) * -1;

            vpTrans.Height -= (int)(((vpPadrao.Height - 30) * gt.ElapsedGameTime.Ticks / tpEsconder.Ticks) * modEscond) * -1;

            // Stops the quest screen once it covers the full view, so it never slides past it.
            if (vpQuest.Y > vpPadrao.Y)
                vpQuest.Y = vpPadrao.Y;

            // Going down finishes when vpTrans has no height left and switches to the queued
            // state. Going up finishes once vpTrans is taller than the screen and returns to
            // Playing.
            if (vpTrans.Height <= 0 && modEscond == -1)//Acabou a animação com a descida
            {
                vpTrans.Height = 0;
                state = stateFila;
            }
            else
            {
                if (vpTrans.Height > (vpPadrao.Height) && modEscond == 1)//Acabou a animação com a subida
                {
                    state = GameStates.Playing;
                }
            }
        }

        /// <summary>
        /// Starts the upward slide from wherever the viewports currently are. Only X is realigned,
        /// and Y and Height carry on from the downward slide.
        /// </summary>
        internal void SobeTelaQuest()
        {
            vpTrans.X = vpPadrao.X;

            modEscond = 1;
            state = GameStates.TransQuest;

            transProx = 0.0f;
        }

        /// <summary>
        /// Does nothing without a current mission. Otherwise it starts the downward slide,
        /// remembers gs as the state to enter when the slide ends, and resets the mood portrait
        /// animation.
        /// </summary>
        internal void chamaDesceTelaQuest(GameStates gs)
        {
            if (Mundo.MissaoAtual != null)
            {
                modEscond = -1;
                stateFila = gs;
                vpTrans = vpPadrao;
                vpQuest = vpPadrao;
                // The quest screen starts one full screen height above, so it slides in as the
                // game view moves down.
                vpQuest.Y = vpTrans.Y - vpPadrao.Height;
                state = GameStates.TransQuest;

                transProx = 0.0f;

                modTrans = 1;

                //Reinicia animação da Catherine
                CatherineTime = 0;
                CatherineRatio = 0.0f;
                CatherineEstado = eMissaoAnim.NaoAparece;
            }

        }

        #endregion


        #region States - Animacao

        /// <summary>
        /// The logo starts below the screen by FURACAO_DESLOC and rises until it reaches y = 70.
        /// </summary>
        internal void _loadAnimacao()
        {
            TopLogoFin = 70;
            TopLogoIni = vpPadrao.Height + FURACAO_DESLOC;
        }

        internal void _drawAnimacao()
        {
            DesenhaFundo();

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.End();

        }

        /// <summary>
        /// Raises the logo each frame by RegraDe3, which gets the total rise time, the total
        /// distance and this frame's ticks. Reaching the top, confirm or cancel snaps the logo to
        /// its end position, switches to Menu and enters the main menu.
        /// </summary>
        internal void _updateAnimacao(GameTime gt)
        {
            vTopLogo.Y -= RegraDe3(tsSubida.Ticks, TopLogoIni - TopLogoFin, gt.ElapsedGameTime.Ticks);

            if (vTopLogo.Y < TopLogoFin || InputPool.AcaoConfirma(false) || InputPool.AcaoCancelar(false))//Muda de SubState
            {
                vTopLogo.Y = TopLogoFin;
                state = GameStates.Menu;
                TelaPool.MainMenu.Entrar(null);
            }

        }
        #endregion
    }

}
