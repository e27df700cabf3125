/*
 * Loads the game's textures at startup into fields of the partial game class and into static
 * managers. LoadGameContent builds a four-node ring of background screens and calls the loaders
 * for each menu. It then fills local arrays of building, border and terrain textures plus a
 * dictionary of river animations, and hands all four to ImageManager.loadQuadro. loadConstr
 * returns a sparse 109-slot building array and, as a side effect, sets the hydro animation
 * textures on AnimePool and AnimePool_RioSujo. CarregaPosicoesSprite separately deserializes
 * sprite positions from an XML file chosen by language.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PeldaDor;
using PeldaDor.Animacao;
using GameCore;
using static GameCore.Mundo;

namespace CityRain
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    internal partial class CityRain : Game
    {
        #region setup

        /// <summary>
        /// Load your graphics content.
        /// </summary>
        private void LoadGameContent()
        {
            TelaPool.Carregar();

            #region inicializa menu
            fundoAtual = new circFundos();
            fundoAtual.txFundo = content.Load<Texture2D>("Contents\\Textures\\Telas\\FundoA");
            fundoAtual.tela = circFundos.eTela.manha;

            fundoAtual.proxFundo = new circFundos();
            fundoAtual.proxFundo.txFundo = content.Load<Texture2D>("Contents\\Textures\\Telas\\FundoB");
            fundoAtual.proxFundo.tela = circFundos.eTela.meio_dia;

            fundoAtual.proxFundo.proxFundo = new circFundos();
            fundoAtual.proxFundo.proxFundo.txFundo = content.Load<Texture2D>("Contents\\Textures\\Telas\\FundoC");
            fundoAtual.proxFundo.proxFundo.tela = circFundos.eTela.tarde;

            fundoAtual.proxFundo.proxFundo.proxFundo = new circFundos();
            fundoAtual.proxFundo.proxFundo.proxFundo.txFundo = content.Load<Texture2D>("Contents\\Textures\\Telas\\FundoD");
            fundoAtual.proxFundo.proxFundo.proxFundo.tela = circFundos.eTela.noite;
            // This assignment closes the ring by pointing the fourth node back at the head node.
            fundoAtual.proxFundo.proxFundo.proxFundo.proxFundo = fundoAtual;
#endregion

            #region carrega menu furacão
            LoadFuracao();
            #endregion
            #region carrega menu jogando
            LoadPlaying();
            #endregion
            #region carrega menu vitoria
            _loadGameWin();
            #endregion
            #region carrega compra
            _loadContentBuy();
            #endregion
            #region carrega menu jogar
            LoadContentMenuPlay();
            #endregion
            #region carrega jogo
            LoadContentMenuInGame();
            #endregion
            #region construções e bordas carrega arquivo
            Texture2D[] txConstr = loadConstr();
            Texture2D[] txBordas = LoadBordas();
            #endregion

            #region terrenos
            TxBlockUnkown = content.Load<Texture2D>("Contents\\Textures\\BlockUnkown");
            // There are 25 slots, but LoadTerrenos fills only indexes 0, 1, 23 and 24, so the
            // other 21 stay null.
            Texture2D[] txTerrenos = new Texture2D[25];
            // LoadTerrenos fills this dictionary with one entry per river and spring variant. The
            // Rio, RioSujo, Nascente and NascenteSuja keys share the instance of their HidroZero
            // counterpart.
            Dictionary<eTipoTerreno, AnimacaoFixa> animRio = new Dictionary<eTipoTerreno, AnimacaoFixa>();
            LoadTerrenos(txTerrenos, animRio);
            #endregion

            #region fundos quando muda de linha
            txBordaTerra = content.Load<Texture2D>("Contents\\Textures\\borda_terreno");
            #endregion

            #region lightShafts
            txLightShaftTopGreen = base.Content.Load<Texture2D>("Contents\\Textures\\ShaftTopGreen");
            txLightShaftMiddleGreen = base.Content.Load<Texture2D>("Contents\\Textures\\ShaftMiddleGreen");
            txLightShaftBottomGreen = base.Content.Load<Texture2D>("Contents\\Textures\\ShaftBottomGreen");

            txLightShaftTopRed = base.Content.Load<Texture2D>("Contents\\Textures\\ShaftTopRed");
            txLightShaftMiddleRed = base.Content.Load<Texture2D>("Contents\\Textures\\ShaftMiddleRed");
            txLightShaftBottomRed = base.Content.Load<Texture2D>("Contents\\Textures\\ShaftBottomRed");
            #endregion

            #region Level
            // Index 0 stays null (marked "Nenhum"), and indexes 1 to 4 hold the sprites named
            // lv_2, lv_3, lv_4 and lv_max. Index n therefore holds the art for level n+1, and a
            // reader of index 0 gets null.
            txLevel = new Texture2D[5];

            txLevel[0] = null; // Nenhum

            // Textos.GetSprite supplies the asset name, so the level badges can differ by
            // language.
            txLevel[1] = content.Load<Texture2D>(Textos.GetSprite("lv_2"));
            txLevel[2] = content.Load<Texture2D>(Textos.GetSprite("lv_3"));
            txLevel[3] = content.Load<Texture2D>(Textos.GetSprite("lv_4"));
            txLevel[4] = content.Load<Texture2D>(Textos.GetSprite("lv_max"));
            #endregion

            #region Aterro Full
            // Three full-landfill textures, one for each of landfill levels 1 to 3, are stored
            // statically on ImageManager.
            ImageManager.aterroFull = new Texture2D[] { content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv1_full"), 
                                                         content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv2_full"), 
                                                         content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv3_full") };
            #endregion

            #region GreenRoaf
            // Five green-roof overlays, lv1 to lv5, match the five residential levels at TxBuils 0
            // to 4.
            ImageManager.greenRoafs = new Texture2D[] { content.Load<Texture2D>("Contents\\Textures\\GreenRoof\\GR_res_lv1"), 
                                                         content.Load<Texture2D>("Contents\\Textures\\GreenRoof\\GR_res_lv2"), 
                                                         content.Load<Texture2D>("Contents\\Textures\\GreenRoof\\GR_res_lv3"),
                                                         content.Load<Texture2D>("Contents\\Textures\\GreenRoof\\GR_res_lv4"),
                                                         content.Load<Texture2D>("Contents\\Textures\\GreenRoof\\GR_res_lv5") };
            #endregion

            #region cursor e carrega
            TxCursor = content.Load<Texture2D>("Contents\\Textures\\cursor");
            // Runs only after the building, terrain, river and border collections above are
            // filled, because loadQuadro receives all four.
            ImageManager.loadQuadro(txConstr, txTerrenos, animRio, txBordas);
            #endregion

            // The static Carrousel textures are loaded before the instance is constructed, and
            // graphics is passed by reference.
            Carrousel.loadTextures();
            CarrouselManager = new Carrousel(ref graphics);
        }

        private void CarregaPosicoesSprite()
        {
            // The path comes from formatting ARQ_POS_SPRITES with the current language string.
            // FileMode.Open throws if that file is absent, and FileShare.Read still lets other
            // readers open it.
            FileStream _arquivo = File.Open(String.Format(ARQ_POS_SPRITES, Textos.GetString(eStrings.Language)), FileMode.Open, FileAccess.Read, FileShare.Read);
            XmlSerializer _serializador = new XmlSerializer(typeof(PosicaoSprites));
            XmlReaderSettings _config = new XmlReaderSettings();
            // With DTDs prohibited, a document containing a DOCTYPE raises an XmlException. A null
            // resolver means no external entity or schema is fetched while reading.
            _config.DtdProcessing = DtdProcessing.Prohibit;
            _config.XmlResolver = null;
            XmlReader _leitor = XmlReader.Create(_arquivo, _config);
            // Exceptions from Deserialize, such as an InvalidOperationException for XML that does
            // not match PosicaoSprites, propagate to the caller, and execution then does not reach
            // the Close on the next line.
            PosSprites = (PosicaoSprites)_serializador.Deserialize(_leitor);
            _arquivo.Close();
        }

        private void LoadTerrenos(Texture2D[] terrenos, Dictionary<eTipoTerreno, AnimacaoFixa> animRio)
        {
            // Every river and spring animation is built with the same constructor arguments (19,
            // 1, 200) and differs only in its texture. Add throws ArgumentException on a duplicate
            // key, so calling this twice with the same dictionary fails here.
            animRio.Add(eTipoTerreno.Rio_HidroZero, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion0")));
            // The plain Rio key aliases the same AnimacaoFixa object as Rio_HidroZero, not a copy,
            // so any state that object holds is shared by both keys. The indexer is used instead
            // of Add, so an existing Rio entry is overwritten rather than raising an exception.
            animRio[eTipoTerreno.Rio] = animRio[eTipoTerreno.Rio_HidroZero];
            animRio.Add(eTipoTerreno.Rio_HidroUm, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion1")));
            animRio.Add(eTipoTerreno.Rio_HidroDois, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion2")));
            animRio.Add(eTipoTerreno.Rio_HidroTres, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion3")));

            // The dirty river set repeats the four hydro stages with _sujo textures, and RioSujo
            // aliases the stage-zero entry in the same way.
            animRio.Add(eTipoTerreno.Rio_HidroZeroSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion0_sujo")));
            animRio[eTipoTerreno.RioSujo] = animRio[eTipoTerreno.Rio_HidroZeroSujo];
            animRio.Add(eTipoTerreno.Rio_HidroUmSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion1_sujo")));
            animRio.Add(eTipoTerreno.Rio_HidroDoisSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion2_sujo")));
            animRio.Add(eTipoTerreno.Rio_HidroTresSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rion3_sujo")));

            // The spring tiles follow the same pattern: four stages, with Nascente aliasing stage
            // zero.
            animRio.Add(eTipoTerreno.Nascente_HidroZero, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten0")));
            animRio[eTipoTerreno.Nascente] = animRio[eTipoTerreno.Nascente_HidroZero];
            animRio.Add(eTipoTerreno.Nascente_HidroUm, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten1")));
            animRio.Add(eTipoTerreno.Nascente_HidroDois, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten2")));
            animRio.Add(eTipoTerreno.Nascente_HidroTres, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten3")));

            // Dirty springs follow the same pattern, with NascenteSuja aliasing
            // Nascente_HidroZeroSujo.
            animRio.Add(eTipoTerreno.Nascente_HidroZeroSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten0_sujo")));
            animRio[eTipoTerreno.NascenteSuja] = animRio[eTipoTerreno.Nascente_HidroZeroSujo];
            animRio.Add(eTipoTerreno.Nascente_HidroUmSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten1_sujo")));
            animRio.Add(eTipoTerreno.Nascente_HidroDoisSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten2_sujo")));
            animRio.Add(eTipoTerreno.Nascente_HidroTresSujo, new AnimacaoFixa(19, 1, 200, content.Load<Texture2D>("Contents\\Textures\\rionascenten3_sujo")));


            // Only indexes 0, 1, 23 and 24 of the caller's array are written here, and the rest of
            // the array is left untouched.
            terrenos[0] = content.Load<Texture2D>("Contents\\Textures\\T_grama1");
            terrenos[1] = content.Load<Texture2D>("Contents\\Textures\\T_forest2");
            terrenos[23] = content.Load<Texture2D>("Contents\\Textures\\pontanascente");
            terrenos[24] = content.Load<Texture2D>("Contents\\Textures\\pontanascente_sujo");

        }

        /// <summary>
        /// This currently only delegates to LoadContentInicioMissao.
        /// </summary>
        private void LoadMissionContent()
        {
            LoadContentInicioMissao();
        }

        #endregion

        private Texture2D[] loadConstr()
        {
            // The array has slots 0 to 108. Indexes 63 to 68, 70, 73, 75 to 77, 85 and 100 are
            // never assigned and stay null, so anything indexing this array must handle null
            // entries.
            Texture2D[] TxBuils = new Texture2D[109];

            #region TxBuils
            // Zones take five consecutive slots per level: residential 0 to 4, commercial 5 to 9
            // and industrial 10 to 14, so index = base + level - 1. Example: commercial level 3
            // gives 5 + 3 - 1 = 7, which is A_com_lv3.
            TxBuils[0] = content.Load<Texture2D>("Contents\\Textures\\A_res_lv1");
            TxBuils[1] = content.Load<Texture2D>("Contents\\Textures\\A_res_lv2");
            TxBuils[2] = content.Load<Texture2D>("Contents\\Textures\\A_res_lv3");
            TxBuils[3] = content.Load<Texture2D>("Contents\\Textures\\A_res_lv4");
            TxBuils[4] = content.Load<Texture2D>("Contents\\Textures\\A_res_lv5");

            TxBuils[5] = content.Load<Texture2D>("Contents\\Textures\\A_com_lv1");
            TxBuils[6] = content.Load<Texture2D>("Contents\\Textures\\A_com_lv2");
            TxBuils[7] = content.Load<Texture2D>("Contents\\Textures\\A_com_lv3");
            TxBuils[8] = content.Load<Texture2D>("Contents\\Textures\\A_com_lv4");
            TxBuils[9] = content.Load<Texture2D>("Contents\\Textures\\A_com_lv5");

            TxBuils[10] = content.Load<Texture2D>("Contents\\Textures\\A_ind_lv1");
            TxBuils[11] = content.Load<Texture2D>("Contents\\Textures\\A_ind_lv2");
            TxBuils[12] = content.Load<Texture2D>("Contents\\Textures\\A_ind_lv3");
            TxBuils[13] = content.Load<Texture2D>("Contents\\Textures\\A_ind_lv4");
            TxBuils[14] = content.Load<Texture2D>("Contents\\Textures\\A_ind_lv5");

            // Energy buildings take three slots each: wind 15 to 17, hydro 18 to 20, nuclear 21 to
            // 23, solar 24 to 26 and thermal 27 to 29.
            TxBuils[15] = content.Load<Texture2D>("Contents\\Textures\\E_eolica_lv1");
            TxBuils[16] = content.Load<Texture2D>("Contents\\Textures\\E_eolica_lv2");
            TxBuils[17] = content.Load<Texture2D>("Contents\\Textures\\E_eolica_lv3");

            // All three hydro slots load the same E_hidro asset, which ContentManager returns from
            // its cache after the first load. The per-level hydro art is set on AnimePool.TxHidro
            // below.
            TxBuils[18] = content.Load<Texture2D>("Contents\\Textures\\E_hidro");
            TxBuils[19] = content.Load<Texture2D>("Contents\\Textures\\E_hidro");
            TxBuils[20] = content.Load<Texture2D>("Contents\\Textures\\E_hidro");

            TxBuils[21] = content.Load<Texture2D>("Contents\\Textures\\E_nuclear_lv1");
            TxBuils[22] = content.Load<Texture2D>("Contents\\Textures\\E_nuclear_lv2");
            TxBuils[23] = content.Load<Texture2D>("Contents\\Textures\\E_nuclear_lv3");

            TxBuils[24] = content.Load<Texture2D>("Contents\\Textures\\E_solar_lv1");
            TxBuils[25] = content.Load<Texture2D>("Contents\\Textures\\E_solar_lv2");
            TxBuils[26] = content.Load<Texture2D>("Contents\\Textures\\E_solar_lv3");

            TxBuils[27] = content.Load<Texture2D>("Contents\\Textures\\E_termeletrica_lv1");
            TxBuils[28] = content.Load<Texture2D>("Contents\\Textures\\E_termeletrica_lv2");
            TxBuils[29] = content.Load<Texture2D>("Contents\\Textures\\E_termeletrica_lv3");

            // Each landfill level takes a block of six slots: the empty landfill, then five trash
            // stages. The blocks start at 30, 36 and 42. Example: landfill level 2 with trash
            // stage 3 gives 36 + 3 = 39, which is P_aterroclixo_lv2_lixo_lv3.
            TxBuils[30] = content.Load<Texture2D>("Contents\\Textures\\P_aterro_lv1");
            TxBuils[31] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv1_lixo_lv1");
            TxBuils[32] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv1_lixo_lv2");
            TxBuils[33] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv1_lixo_lv3");
            TxBuils[34] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv1_lixo_lv4");
            TxBuils[35] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv1_lixo_lv5");

            TxBuils[36] = content.Load<Texture2D>("Contents\\Textures\\P_aterro_lv2");
            TxBuils[37] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv2_lixo_lv1");
            TxBuils[38] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv2_lixo_lv2");
            TxBuils[39] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv2_lixo_lv3");
            TxBuils[40] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv2_lixo_lv4");
            TxBuils[41] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv2_lixo_lv5");

            TxBuils[42] = content.Load<Texture2D>("Contents\\Textures\\P_aterro_lv3");
            TxBuils[43] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv3_lixo_lv1");
            TxBuils[44] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv3_lixo_lv2");
            TxBuils[45] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv3_lixo_lv3");
            TxBuils[46] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv3_lixo_lv4");
            TxBuils[47] = content.Load<Texture2D>("Contents\\Textures\\P_aterroclixo_lv3_lixo_lv5");

            // Schools, hospitals, police and squares take three consecutive levels each, covering
            // 48 to 59.
            TxBuils[48] = content.Load<Texture2D>("Contents\\Textures\\P_escola_lv1");
            TxBuils[49] = content.Load<Texture2D>("Contents\\Textures\\P_escola_lv2");
            TxBuils[50] = content.Load<Texture2D>("Contents\\Textures\\P_escola_lv3");

            TxBuils[51] = content.Load<Texture2D>("Contents\\Textures\\P_hospital_lv1");
            TxBuils[52] = content.Load<Texture2D>("Contents\\Textures\\P_hospital_lv2");
            TxBuils[53] = content.Load<Texture2D>("Contents\\Textures\\P_hospital_lv3");

            TxBuils[54] = content.Load<Texture2D>("Contents\\Textures\\P_police_lv1");
            TxBuils[55] = content.Load<Texture2D>("Contents\\Textures\\P_police_lv2");
            TxBuils[56] = content.Load<Texture2D>("Contents\\Textures\\P_police_lv3");

            TxBuils[57] = content.Load<Texture2D>("Contents\\Textures\\P_praca_lv1");
            TxBuils[58] = content.Load<Texture2D>("Contents\\Textures\\P_praca_lv2");
            TxBuils[59] = content.Load<Texture2D>("Contents\\Textures\\P_praca_lv3");

            // Slots 60 to 62 are the three O_lixo levels, after which the assigned indexes become
            // sparse.
            TxBuils[60] = content.Load<Texture2D>("Contents\\Textures\\O_lixo_lv1");
            TxBuils[61] = content.Load<Texture2D>("Contents\\Textures\\O_lixo_lv2");
            TxBuils[62] = content.Load<Texture2D>("Contents\\Textures\\O_lixo_lv3");

            // Single-texture buildings from 69 to 80 use scattered indexes, and the gaps between
            // them stay null.
            TxBuils[69] = content.Load<Texture2D>("Contents\\Textures\\S_bank");

            TxBuils[71] = content.Load<Texture2D>("Contents\\Textures\\S_firedep");

            TxBuils[72] = content.Load<Texture2D>("Contents\\Textures\\S_recycle");

            TxBuils[74] = content.Load<Texture2D>("Contents\\Textures\\S_metro");

            TxBuils[78] = content.Load<Texture2D>("Contents\\Textures\\O_entulho");

            TxBuils[79] = content.Load<Texture2D>("Contents\\Textures\\O_entulho2");

            TxBuils[80] = content.Load<Texture2D>("Contents\\Textures\\O_entulho3");

            #region Extra Buildings
            // The extra buildings use 81 to 108. Slots 90 to 92 reuse E_hidro again, and 89 and
            // 106 both load S_NuclearSilo.
            TxBuils[81] = content.Load<Texture2D>("Contents\\Textures\\S_Biofuel");
            TxBuils[82] = content.Load<Texture2D>("Contents\\Textures\\S_FilterFactory");
            TxBuils[83] = content.Load<Texture2D>("Contents\\Textures\\S_Greenroof");
            TxBuils[84] = content.Load<Texture2D>("Contents\\Textures\\S_Ong");
            TxBuils[86] = content.Load<Texture2D>("Contents\\Textures\\S_Reflorestamento");
            TxBuils[87] = content.Load<Texture2D>("Contents\\Textures\\S_Treeoflife");
            TxBuils[88] = content.Load<Texture2D>("Contents\\Textures\\S_Tratamentoesgoto");
            TxBuils[89] = content.Load<Texture2D>("Contents\\Textures\\S_NuclearSilo");
            TxBuils[90] = content.Load<Texture2D>("Contents\\Textures\\E_hidro");
            TxBuils[91] = content.Load<Texture2D>("Contents\\Textures\\E_hidro");
            TxBuils[92] = content.Load<Texture2D>("Contents\\Textures\\E_hidro");
            TxBuils[93] = content.Load<Texture2D>("Contents\\Textures\\S_GuardaFlorestal");
            TxBuils[94] = content.Load<Texture2D>("Contents\\Textures\\S_Jardim");
            TxBuils[95] = content.Load<Texture2D>("Contents\\Textures\\S_Jardim1");
            TxBuils[96] = content.Load<Texture2D>("Contents\\Textures\\S_Jardim2");
            TxBuils[97] = content.Load<Texture2D>("Contents\\Textures\\S_Jardim3");
            TxBuils[98] = content.Load<Texture2D>("Contents\\Textures\\S_Jardim4");
            TxBuils[99] = content.Load<Texture2D>("Contents\\Textures\\S_Safari");
            TxBuils[101] = content.Load<Texture2D>("Contents\\Textures\\S_CenEstat");
            TxBuils[102] = content.Load<Texture2D>("Contents\\Textures\\S_CenEngen");
            TxBuils[103] = content.Load<Texture2D>("Contents\\Textures\\S_Estadio");
            TxBuils[104] = content.Load<Texture2D>("Contents\\Textures\\S_CenUrban");
            TxBuils[105] = content.Load<Texture2D>("Contents\\Textures\\S_Estatua");
            TxBuils[106] = content.Load<Texture2D>("Contents\\Textures\\S_NuclearSilo");
            TxBuils[107] = content.Load<Texture2D>("Contents\\Textures\\S_CenBuroc");
            TxBuils[108] = content.Load<Texture2D>("Contents\\Textures\\bane");
            #endregion

            #endregion
            // The leveled hydro textures live on static pools, one for clean rivers and one for
            // dirty ones. Anything reading AnimePool.TxHidro or AnimePool_RioSujo.TxHidro depends
            // on loadConstr having run first.
            AnimePool.TxHidro = new Texture2D[3];
            AnimePool.TxHidro[0] = content.Load<Texture2D>("Contents\\Textures\\Animacao\\E_hidreletrica_Lv1");
            AnimePool.TxHidro[1] = content.Load<Texture2D>("Contents\\Textures\\Animacao\\E_hidreletrica_Lv2");
            AnimePool.TxHidro[2] = content.Load<Texture2D>("Contents\\Textures\\Animacao\\E_hidreletrica_Lv3");

            AnimePool_RioSujo.TxHidro = new Texture2D[3];
            AnimePool_RioSujo.TxHidro[0] = content.Load<Texture2D>("Contents\\Textures\\Animacao\\E_hidreletrica_Lv1_sujo");
            AnimePool_RioSujo.TxHidro[1] = content.Load<Texture2D>("Contents\\Textures\\Animacao\\E_hidreletrica_Lv2_sujo");
            AnimePool_RioSujo.TxHidro[2] = content.Load<Texture2D>("Contents\\Textures\\Animacao\\E_hidreletrica_Lv3_sujo");

            // The caller receives the sparse array, still containing nulls at the unassigned
            // indexes.
            return TxBuils;
        }
    }
}
