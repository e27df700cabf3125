/*
 * Plots one selected statistic over the game's rounds as a line chart on a 0–10 grid.
 * CalculaPontos takes the statistic records from Mundo. When there are more than PONTOS_MAXIMOS
 * records it merges them into weighted-average buckets, then recomputes the spacing; the Largura
 * and Altura setters recompute it too. OnDraw needs Registros set by CalculaPontos first. It draws
 * a vertical grid line per point and eleven horizontal ones, then only the selected series. Every
 * line is the same texture, rotated and stretched between two points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using GameCore;
using Microsoft.Xna.Framework;

namespace CityRain.Telas.Objetos
{
    class Grafico : TelaCityRain
    {
        private const int PONTOS_MAXIMOS = 50;

        private const float OPACIDADE_MAX = 1.0f;
        private const float OPACIDADE_MIN = 0.1f;

        internal enum eGrafSel
        {
            Leisure,
            Health,
            Environment,
            Education,
            Security,
            Jobs,
            Popularidade,
            TOTAL
        }

        #region Variáveis de jogo/internas
        private static readonly Color COR_GRADE;
        /// <summary>
        /// Indexed by eGrafSel, sized by its TOTAL member.
        /// </summary>
        private static readonly Color[] Cores;
        private Texture2D LineTexture;
        private int _largura;
        private int _altura;
        private float EspacamentoX;
        private float EspacamentoY;
        #endregion

        #region Atributos
        private List<GameCore.TipoRegistroEstatisticas> Registros;

        internal eGrafSel SelecaoAtual { get; set; }
        
        internal int Largura
        {
            get
            {
                return _largura;
            }
            set
            {
                _largura = value;
                CalcEspacamentos();
            }
        }

        internal int Altura
        {
            get
            {
                return _altura;
            }
            set
            {
                _altura = value;
                CalcEspacamentos();
            }
        }
        #endregion

        static Grafico()
        {
            // Gray at 0.2 alpha, so the grid stays faint under the series line.
            COR_GRADE = new Color(Color.Gray, 0.2f);

            Cores = new Color[(int)eGrafSel.TOTAL];
            Cores[(int)eGrafSel.Popularidade] = new Color(0x00, 0x04, 0x87);
            Cores[(int)eGrafSel.Jobs] = new Color(150, 150, 150);
            Cores[(int)eGrafSel.Health] = new Color(255, 0x00, 0x00);
            Cores[(int)eGrafSel.Leisure] = new Color(255, 0xCF, 0x00);
            Cores[(int)eGrafSel.Security] = new Color(0x80, 0x4D, 0x00);
            Cores[(int)eGrafSel.Education] = new Color(0x00, 0xBD, 0xFF);
            Cores[(int)eGrafSel.Environment] = new Color(0x00, 194, 0);
        }

        internal Grafico(CityRain game)
            : base(game)
        {
            LineTexture = Content.Load<Texture2D>("Contents\\Textures\\Grafico\\linhaTransparente");
        }

        internal void CalculaPontos()
        {
            List<TipoRegistroEstatisticas> regBase = Mundo.EstatisticaQuickPlay.RegistroEstatisticas;
            // Migrar ~300 pontos para os 50
            if (regBase.Count <= PONTOS_MAXIMOS)
            {
                // The source list itself is kept, so later additions to it show up in the chart.
                Registros = regBase;
            }
            else
            {
                #region Dados temporários
                List<TipoRegistroEstatisticas> resultado = new List<TipoRegistroEstatisticas>();
                TipoRegistroEstatisticas procuraRodada;
                // Distância entre cada registro 
                float jump = regBase.Count / (float)PONTOS_MAXIMOS;
                int idxAnt;
                float puxado = 1;
                #endregion

                // Trace with jump 2.4. The first point adds reg[0]×1, reg[1] and reg[2]×0.4, then
                // scales by 1/2.4. The next point adds reg[2]×0.6, reg[3] and reg[4]×0.8. The
                // weights in each bucket always sum to jump, and a record split between buckets is
                // shared exactly by the carried fraction. The additions and scaling use the record
                // type's own operators.
                for (float x = jump, idx = 0; x < regBase.Count && idx < regBase.Count; x += jump)
                {
                    // Calcula o ponto.
                    procuraRodada = new TipoRegistroEstatisticas();

                    #region Calculos (MÁGICOS)
                    // Média dos valores.
                    
                    // Puxa a quantidade sobressalente da rodada anterior.
                    procuraRodada += regBase[(int)idx] * puxado;
                    idx++;
                    idxAnt = (int)x;
                    // Stopping at Count - 1 keeps the fractional read just after this loop inside
                    // the list.
                    for (; idx < idxAnt && idx < regBase.Count - 1; idx++)
                    {
                        procuraRodada += regBase[(int)idx];
                    }
                    // Quantidade sobressalente da rodada atual.
                    puxado = x - idxAnt;
                    procuraRodada += regBase[(int)idx] * puxado;
                    // Restitui os valores das sobressalências
                    puxado = 1 - puxado;
                    // Armazena a média
                    procuraRodada *= (1 / (jump));
                    idxAnt = (int)idx;
                    #endregion
                    resultado.Add(procuraRodada);
                }
                
                Registros = resultado;
            }

            CalcEspacamentos();
        }

        private void CalcEspacamentos()
        {
            if (Registros != null && Registros.Count > 0)
            {
                // With 50 points and width 490, EspacamentoX is 490 / 49 = 10, so the last point
                // lands at x = Largura.
                EspacamentoX = ((float)Largura) / (Registros.Count - 1);
                // Dividing by 11 while the grid spans 0..10 units leaves the chart using 10/11 of
                // Altura. For example, Altura 220 gives 20 per unit and a 200-tall grid.
                EspacamentoY = ((float)Altura) / 11;
            }
        }

        protected override void OnDraw()
        {
            base.OnDraw();

            DesenhaGrade();

            // Every series is passed for each pair of neighboring points, and DesenhaSegmento
            // discards all but SelecaoAtual.
            for (int i = 0; i < Registros.Count - 1; i++)
            {
                TipoRegistroEstatisticas regOld = Registros[i];
                TipoRegistroEstatisticas regNow = Registros[i + 1];
                DesenhaSegmento(i, regOld.Popularity, regNow.Popularity, eGrafSel.Popularidade);
                DesenhaSegmento(i, regOld.Health, regNow.Health, eGrafSel.Health);
                DesenhaSegmento(i, regOld.Jobs, regNow.Jobs, eGrafSel.Jobs);
                DesenhaSegmento(i, regOld.Environment, regNow.Environment, eGrafSel.Environment);
                DesenhaSegmento(i, regOld.Leisure, regNow.Leisure, eGrafSel.Leisure);
                DesenhaSegmento(i, regOld.Security, regNow.Security, eGrafSel.Security);
                DesenhaSegmento(i, regOld.Education, regNow.Education, eGrafSel.Education);
            }
        }

        private void DesenhaGrade()
        {
            for (int x = 0; x < Registros.Count; x++)
            {
                DesenhaLinha(Vp.Trans(x * EspacamentoX, 0), Vp.Trans(x * EspacamentoX, 10 * EspacamentoY), COR_GRADE);
            }
            for (int y = 0; y <= 10; y++)
            {
                DesenhaLinha(Vp.Trans(0, y * EspacamentoY), Vp.Trans((Registros.Count - 1) * EspacamentoX, y * EspacamentoY), COR_GRADE);
            }
        }

        private void DesenhaSegmento(int idx, float valIni, float valFim, eGrafSel marcador)
        {
            if (marcador == SelecaoAtual)
            {
                // Values outside 0–10 are pinned to the grid's top or bottom edge.
                valIni = MathHelper.Clamp(valIni, 0, 10);
                valFim = MathHelper.Clamp(valFim, 0, 10);
                Vector2 ptA = new Vector2(idx * EspacamentoX, CalcAltura(valIni));
                Vector2 ptB = new Vector2((idx + 1) * EspacamentoX, CalcAltura(valFim));
                DesenhaLinha(Vp.Trans(ptA), Vp.Trans(ptB), new Color(Cores[(int)marcador], 1f));
            }
        }

        private float CalcAltura(float p)
        {
            // Flips the axis so 10 maps to the top (0) and 0 to the bottom. With EspacamentoY 20,
            // value 7 lands at 60.
            return (10 - p) * EspacamentoY;
        }

        private void DesenhaLinha(Vector2 ptA, Vector2 ptB, Color cor)
        {
            Vector2 hipo = ptB - ptA;

            // The y scale stretches the texture's height to the segment length. The rotation
            // points the texture's vertical axis along the segment, and the origin sits at x 2.5
            // on its top edge.
            SprBatch.Draw(LineTexture,
                    ptA,
                    null,
                    cor,
                    AnguloEntreDoisPontos(ptA, ptB),
                    new Vector2(2.5f,0),
                    new Vector2(1, hipo.Length() / LineTexture.Height),
                    SpriteEffects.None,
                    1);
        }

        private float AnguloEntreDoisPontos(Vector2 ptA, Vector2 ptB)
        {
            Vector2 hipo = ptB - ptA;
            // Atan2 gives the segment direction measured from +X. Subtracting PiOver2 makes the
            // texture's +Y axis, along which it is stretched, follow that direction.
            return (float)(Math.Atan2(hipo.Y, hipo.X) - MathHelper.PiOver2);
        }
    }
}
