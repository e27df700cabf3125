/*
 * Test scenario that runs the listed missions one after another on an all-grass 11x11 map with 200
 * rounds. Each GeraMissao call starts the next entry of a fixed static list. Every round end
 * clears the current mission. Iniciar rewinds the list index, so each start of the scenario begins
 * again from the first mission.
 */
namespace GameCore
{
    class TestAllMissions : Cenario
    {
        /// <summary>
        /// A static list of 46 mission instances, built once. Restarting the scenario reuses these
        /// same objects rather than creating new ones.
        /// </summary>
        private static readonly Missao[] MISSOES = new Missao[]{new Lv1_Q1(), new Lv1_Q2(), new Lv1_Q3(), new Lv1_Q4(), new Lv1_Q5(),
                                                            new Lv2_Q1(), new Lv2_Q2(), new Lv2_Q3(),
                                                            new Lv3_Q1(), new Lv3_Q2(), new Lv3_Q3(),
                                                            new Lv4_Q1(), new Lv4_Q2(),
                                                            new Lv5_Q1(), new Lv5_Q2(),
                                                            new Lv6_Q1(), new Lv6_Q2(),
                                                            new Lv7_Q1(), new Lv7_Q2(),
                                                            new Lv8_Q1(), new Lv8_Q2(),
                                                            new Lv9_Q1(), new Lv9_Q2(),
                                                            new Lv10_Q1(), new Lv10_Q2(),
                                                            new Lv11_Q1(),
                                                            new Lv12_Q1(), new Lv12_Q2(), new Lv12_Q3(),
                                                            new Lv13_Q1(), new Lv13_Q2(),
                                                            new Lv14_Q1(), new Lv14_Q2(),
                                                            new Lv15_Q1(), new Lv15_Q2(), new Lv15_Q3(),
                                                            new Lv16_Q1(), new Lv16_Q2(), new Lv16_Q3(),
                                                            new Lv17_Q1(), new Lv17_Q2(),
                                                            new Lv18_Q1(), new Lv18_Q2(),
                                                            new Lv19_Q1(), new Lv19_Q2(),
                                                            new Lv20_Q1()
                                                            };

        int idxMissao;

        internal override bool GeraMissao()
        {
            // Steps forward one mission per call; once every entry has been used, no mission is given.
            if (idxMissao >= MISSOES.Length)
                return false;
            // The index advances before iniciar is called, so a failing iniciar still skips to the
            // next entry on the following call.
            Mundo.MissaoAtual = MISSOES[idxMissao++];
            Mundo.MissaoAtual.iniciar();
            return true;
        }

        internal override void Iniciar()
        {

            NumRounds = 200;
            // This scenario supplies 20 drinking water, unlike level 5's 10.
            QuantAguaPotavel = 20;

            // Absorção de CO2 pela vegetação
            AbsCO2 = 0.4;
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    Terra[i, j] = Terreno.CriaGrama();
                }
            }
            // Reset before base.Iniciar runs, so the mission sequence restarts at the first entry
            // on every start.
            idxMissao = 0;
            base.Iniciar();
            
        }

        internal override void OnFimRodada()
        {
            // Dropped before the base end-of-round handling, so the current mission ends at every
            // round end.
            Mundo.MissaoAtual = null;
            base.OnFimRodada();
        }
    }
}
