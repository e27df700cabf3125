/*
 * Score-attack scenario on an all-grass 11×11 board with 200 rounds, no potable water, no CO2
 * absorption and a large starting cash amount. It tracks level, rounds in the current level,
 * score, combo streak and life, which is capped at 10 on level-up. At each round end it updates
 * the streak, subtracts destroyed constructions from life, adds score and, at zero life, ends the
 * game and records a ranking entry. GeraPeca raises the level when piece generation fails or the
 * level has run long. A level-up queues a fixed four-piece set and an earthquake. copiarCenario
 * and voltarCenario snapshot and restore Vida along with the base state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GameCore
{
    class BlockMania : Cenario
    {
        private int _level;
        private int _roundsLevel;
        private int _score;
        private int _combos;
        private int _vida;
        private int vidaAnt;

        internal int Vida
        {
            get { return _vida; }
            set { _vida = value; }
        }

        internal int RoundsLevel
        {
            get { return _roundsLevel; }
            set { _roundsLevel = value; }
        }

        internal int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        internal int Score
        {
            get { return _score; }
            set { _score = value; }
        }

        internal int Combos
        {
            get { return _combos; }
            set { _combos = value; }
        }

        internal override void Iniciar()
        {
            // No mission number, so this scenario runs without missions.
            nroMissao = -1;
            RoundsLevel = 0;
            Score = 0;
            Level = 1;
            Combos = 0;
            // Life and its snapshot both start at 10 before base.Iniciar runs.
            vidaAnt = Vida = 10;
            base.Iniciar();

            Mundo.Caixa = 1000000;

            Mundo.gerarPecaGrande(ref Mundo.pa, ref Mundo.pa_alterar);
            Mundo.modsPeca = Mundo.prox_modsPeca;

            // The generated first piece is replaced by a fixed set (Aterro, Industria, Eolica,
            // Industria) that reuses the positions from prox_modsPeca.
            Peca[] pecas = new Peca[4];
            pecas[0] = new Aterro();
            pecas[1] = new Industria();
            pecas[2] = new Eolica();
            pecas[3] = new Industria();
            for (int i = 0; i < 4; i++)
            {
                pecas[i].ModX = Mundo.prox_modsPeca[i].ModX;
                pecas[i].ModY = Mundo.prox_modsPeca[i].ModY;
            }
            Mundo.pa = pecas;

            Mundo.gerarPecaGrande(ref Mundo.proxPeca, ref Mundo.prox_alterar);

            if (Mundo.EspeciaisDestravadas.Contains(eConstrEspeciais.CentroEngenharia))
                Mundo.listaEspeciais.Add(typeof(CentroEngenharia));
            if (Mundo.EspeciaisDestravadas.Contains(eConstrEspeciais.CentroUrbanismo))
                Mundo.listaEspeciais.Add(typeof(CentroUrbanismo));

            // These static counters on Construcao are read and reset by OnFimRodada, so they must
            // start at zero.
            Construcao.nroDestr = 0;
            Construcao.nroCombos = 0;
        }

        protected override void Configurar()
        {
            base.Configurar();

            this.NumRounds = 200;
            this.QuantAguaPotavel = 0;
            this.AbsCO2 = 0;

            #region Terrenos
            for (int x = 0; x < 11; x++)
            {
                for (int y = 0; y < 11; y++)
                {
                    this.Terra[x, y] = Terreno.CriaGrama();
                }
            }

            #endregion
        }

        internal override void copiarCenario()
        {
            vidaAnt = Vida;
            base.copiarCenario();
        }

        internal override void voltarCenario()
        {
            Vida = vidaAnt;
            base.voltarCenario();
        }

        /// <summary>
        /// Retirado o gasto na caixa nessa rodada
        /// </summary>
        internal override void OnFimRodada()
        {
            RoundsLevel += 1;

            // The streak only grows on rounds where nroCombos is exactly 4; any other value
            // restarts it.
            if (Construcao.nroCombos == 4)
            {
                Combos += 1;
            }
            else
            {
                Combos = 0;
            }

            // Destroying a construction this round wipes both the streak and the static combo
            // count.
            if (Mundo.destroiuConstr)
            {
                Combos = 0;
                Construcao.nroCombos = 0;
            }

            Vida -= Construcao.nroDestr;
            // For example, nroCombos 4 with a streak of 3 scores 4^4 × 3 = 768, while a round with
            // nroCombos 0 and no streak scores 1.
            Score += (int)(Math.Pow(4, Construcao.nroCombos) * Math.Max(1, Combos));

            Construcao.nroDestr = 0;

            if (Vida <= 0)
            {
                Mundo.EstadoJogo = eEventoJogo.Perdeu;
                Mundo.Motivo = "You destroyed a lot of constructions";
                // The score comes from Mundo.CenarioAtual cast to BlockMania, not from this
                // instance's fields.
                BlockMania cenario = (BlockMania)Mundo.CenarioAtual;
                CityRain.Rank rank = new CityRain.Rank();
                rank.score = cenario.Score;
                rank.nome = Memoria.ProfileAtual.Nome;
                Mundo.AdicionaRanking(Mundo.RankingBlockMania, rank);
            }
        }
        internal override bool GeraPeca(ref Peca p, ref List<Type> l)
        {
            Peca[] ret = null;

            // gerarPecaGrande always runs first. If it succeeds but RoundsLevel exceeds Level × 7
            // (for example, the 8th round of level 1), the level still rises and the generated
            // piece is discarded.
            if (!Mundo.gerarPecaGrande(ref ret, ref l) || RoundsLevel > Level * 7)
            {
                Level += 1;
                // Each level adds 0.1 to the falling speed.
                Mundo.VelCaida += 0.1;
                RoundsLevel = 0;
                // Each level-up restores one life, up to the cap of 10.
                Vida += 1;
                if (Vida > 10)
                    Vida = 10;

                ret = new Peca[4];
                ret[0] = new Aterro();
                ret[1] = new Industria();
                ret[2] = new Eolica();
                ret[3] = new Industria();
                for (int i = 0; i < 4; i++)
                {
                    ret[i].ModX = Mundo.prox_modsPeca[i].ModX;
                    ret[i].ModY = Mundo.prox_modsPeca[i].ModY;
                }
                Mundo.proxPeca = ret;

                Terremoto d = new Terremoto();
                Mundo.novosDesastres.Add(d);
            }
            else
                Mundo.proxPeca = ret;
            
            // Reports success in every case, because a piece is always queued.
            return true;
        }
        
    }
}
