/*
 * Loads the content for each map group and mission, and computes the tinted background color for
 * each frame. LoadGameContent does work only when the mission's GrupoMapa differs from
 * iFaseCarregada. It picks a warning texture, a level list and a background index, loads the
 * textures, and turns each map's tipo into a display name. LoadMissionContent then builds the HUD
 * asset path from the fundoCidade chosen there, so it has to run after LoadGameContent.
 * GetColorBairro looks up neighborhood colors through Mundo.Grupo, and UpdateFundoDia eases
 * corFundo toward a target tint using a slider counted in ticks.
 */
using System;
using Microsoft.Xna.Framework;

using GameCore;
using Microsoft.Xna.Framework.Graphics;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using GameLib;
using GameLib.Telas;

using System.Security.Permissions;


using Microsoft.Xna.Framework.Storage;

namespace CityRain
{
    partial class CityRain : Microsoft.Xna.Framework.Game
    {

        internal void LoadGameContent()
        {
            // Groups 0 to 4 use the MapsFase and FundosFase slot one higher than the group; for
            // example, group 2 uses slot 3. Group 5 wraps to slot 0. Any other group skips the
            // switch but still loads the textures below and records the group.
            if (iFaseCarregada != pntGame.IMissao.GrupoMapa)
            {
                switch (pntGame.IMissao.GrupoMapa)
                {
                    case 0://FASE Politica
                        TxTestePerdeu=content.Load<Texture2D>(@"Contents/Textures/temcoisanotestemano/DescLocalFed");
                        level = Mundo.MapsFase[1];
                        fundoCidade = Mundo.FundosFase[1];
                        break;
                    case 1://FASE agricola
                        TxTestePerdeu = content.Load<Texture2D>(@"Contents/Textures/temcoisanotestemano/Avisoindevidodomapa");
                        level = Mundo.MapsFase[2];
                        fundoCidade = Mundo.FundosFase[2];
                        break;
                    case 2://FASE industrial
                        TxTestePerdeu = content.Load<Texture2D>(@"Contents/Textures/temcoisanotestemano/DescLocalPv");
                        level = Mundo.MapsFase[3];
                        fundoCidade = Mundo.FundosFase[3];
                        break;
                    case 3://FASE tecnologica
                        TxTestePerdeu = content.Load<Texture2D>(@"Contents/Textures/temcoisanotestemano/AvisoNaerIndevido");

                        level = Mundo.MapsFase[4];
                        fundoCidade = Mundo.FundosFase[4];
                        break;
                    case 4://FASE Turistica
                        TxTestePerdeu = content.Load<Texture2D>(@"Contents/Textures/temcoisanotestemano/DescLocalPriv");
                        level = Mundo.MapsFase[5];
                        fundoCidade = Mundo.FundosFase[5];
                        break;
                    case 5://FASE Complementares
                        TxTestePerdeu = content.Load<Texture2D>(@"Contents/Textures/temcoisanotestemano/DescLocalFed");
                        level = Mundo.MapsFase[0];
                        fundoCidade = Mundo.FundosFase[0];
                        break;
                }
                // The background path repeats fundoCidade. A value F gives
                // Contents/Textures/Fase/faseF/F.
                txBordaTerra = content.Load<Texture2D>(@"Contents/Textures/Bordas/Tile_estradao1");
                fundo = content.Load<Texture2D>(@"Contents/Textures/Fase/fase" + fundoCidade + "/" + fundoCidade);

                // There is one name per map, in level order. The tipo values "Mundo1" to "Mundo5"
                // map to MundosNomes[0] to [4], and every other tipo maps to [5], so MundosNomes
                // needs at least six entries.
                strLevelName = new string[level.Count];

                int i = 0;
                foreach (GameCore.mapa c in level)
                {
                    String tmp = c.tipo;
                    if (tmp == "Mundo1") strLevelName[i] = Memoria.MundosNomes[0];
                    else if (tmp == "Mundo2") strLevelName[i] = Memoria.MundosNomes[1];
                    else if (tmp == "Mundo3") strLevelName[i] = Memoria.MundosNomes[2];
                    else if (tmp == "Mundo4") strLevelName[i] = Memoria.MundosNomes[3];
                    else if (tmp == "Mundo5") strLevelName[i] = Memoria.MundosNomes[4];
                    else strLevelName[i] = Memoria.MundosNomes[5];
                    ++i;
                }


                // The group is recorded only after everything loads, so a repeat call with the
                // same group returns at once. If a load throws first, the next call tries again.
                iFaseCarregada = pntGame.IMissao.GrupoMapa;
            }



        }

        internal void LoadMissionContent()
        {
            try
            {
                // The HUD is built only when NaPelaTela is a valid index and the first button's
                // IdxRet is not -1. IdxRet is padded to two digits, so with IdxRet 7 the path ends
                // in _07_hud.
                if (NaPelaTela > -1 && Memoria.Mapas[NaPelaTela].BotoesObj[0].IdxRet != -1)
                    HUD = content.Load<Texture2D>(@"Contents/Textures/Missao/fase" + fundoCidade + "/" + fundoCidade + "_" + Memoria.Mapas[NaPelaTela].BotoesObj[0].IdxRet.ToString("00") + "_hud");
                else
                    HUD = null;
            }
            catch
            {
            }

        }

        internal Color GetColorBairro(int x, int z)
        {
            try
            {
                // The color table is chosen by the loaded background, fundoCidade, and the cell's
                // neighborhood id comes from Mundo.Grupo. Any failure is rethrown as a plain
                // Exception with a fixed message, without the original exception attached.
                return CoresBairros[fundoCidade][Mundo.Grupo[x][z]];
            }
            catch
            {
                throw (new Exception("citycodo.cs GetcolorBairro(i,j,faseobj)"));
            }
        }
        internal Color GetColorBairro(int x, int z, int fase)
        {
            try
            {
                // Unlike the overload above, the caller supplies the background index. Cell (0,0)
                // always returns new Color(), which is all zeros and therefore fully transparent.
                if (x == 0 && z == 0)
                    return new Color();
                else return CoresBairros[fase][Mundo.Grupo[x][z]];
            }
            catch
            {
                throw (new Exception("citycodo.cs GetcolorBairro(i,j,c)"));
            }
        }

        /// <summary>
        /// Starts as day. Only UpdateFundoDia changes it.
        /// </summary>
        DiaNoite DN=DiaNoite.Dia;

        public enum DiaNoite
        {
            Dia,Noite
        }

        private void UpdateFundoDia(GameTime gt)
        {
            // A night bonus tints the background to gray 100 and switches to night.
            if (pntGame.IMissao.Bonus.TipoBonus == HashBonusFundos.Noite)
            {

                corFundoTemp = new Color(100, 100, 100);
                DN = DiaNoite.Noite;
            }

            else if (GameCore.Memoria.Performance >= 3
                && (pntGame.IMissao.Bonus.TipoBonus == HashBonusFundos.ChoveNoLocal 
                || pntGame.IMissao.Bonus.TipoBonus == HashBonusFundos.ChoveNoLocalAvaria))
            {
                // Rain applies only when Memoria.Performance is at least 3. Below that, a rain
                // bonus falls through to the plain white case. Rain also changes the mission's
                // street speed, quantity and damage timer on every call.
                pntGame.IMissao.VelocidadeRua = 400;
                pntGame.IMissao.quantidade = 7000;
                pntGame.IMissao.TimeDano = 3000;
                corFundoTemp = new Color(90, 90, 90);
                DN = DiaNoite.Noite;

                if (GameCore.Memoria.Performance >= 6)
                {
                    // At Performance 6 or more, the rainbow texture is loaded and the rain
                    // animation is flagged to start.
                    AR = content.Load<Texture2D>(Mundo.Textos.GetSprite("Chuva\\arcoiris"));
                    iniciaAnimacaoChuva = true;
                }

                // 15000 ticks is 1.5 ms, so the first blend completes almost immediately. This
                // branch sets the maximum back to 15000 on every call, so the longer period set
                // below holds only for the other bonuses.
                SliderMaxFundoDia = 15000;
                
            }

            else if (pntGame.IMissao.Bonus.TipoBonus == HashBonusFundos.Dia)
            {
                
                // A day bonus sets DN back to day. The plain else below leaves DN unchanged.
                corFundoTemp = Color.White;
                DN = DiaNoite.Dia;
            }

            else
                corFundoTemp = Color.White;
            
            // Color.Lerp returns corFundoTemp when the ratio is 0 and keeps the current corFundo
            // when it is 1. The slider ratio therefore sets how much of the old color remains.
            corFundo = Color.Lerp(corFundoTemp, corFundo, (float)(sliderDardoFundo / SliderMaxFundoDia));

            // The slider accumulates raw ticks, where 10,000,000 ticks equal one second.
            sliderDardoFundo += gt.ElapsedGameTime.Ticks;

            if (sliderDardoFundo > SliderMaxFundoDia)
            { 
                sliderDardoFundo = 0;
                // Once a cycle ends, the period becomes 75,000,000 ticks, which is 7.5 s.
                SliderMaxFundoDia = 75000000;
            }
        }

    }
}
