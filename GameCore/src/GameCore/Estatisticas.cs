/*
 * Accumulates game statistics: per-round records, a count of buildings by type, and counters for
 * buildings, empty cells, highest level and other totals. Zera resets everything, and
 * ContaConstrucoes adds one board scan to the running counts. DeterminaPerfil picks a player
 * profile from the round count, destroyed buildings and the latest record's five scores.
 */
using System;
using System.Collections.Generic;
using System.Timers;

namespace GameCore
{
    class Estatisticas
    {
        public Estatisticas()
        {
                     
        }

        /// <summary>
        /// One entry per round; DeterminaPerfil reads index NRodadas - 1, so it needs at least
        /// NRodadas entries.
        /// </summary>
        internal List<TipoRegistroEstatisticas> RegistroEstatisticas = new List<TipoRegistroEstatisticas>();

        internal Dictionary<Type, int> QtdConstr = new Dictionary<Type, int>();

        internal int construcoes;
        internal int pecas;
        internal int lix;
        internal int ConstrucoesDestruidas { get; set; }
        internal bool PerfectBlock { get; set; }
        internal int NRodadas { get; set; }
        internal ePerfil Perfil { get; set; }
        internal int LevelMax { get; set; }
        internal int EspeciaisCompradas { get; set; }

        /// <summary>
        /// Resets all counters and both collections; PerfectBlock restarts as true rather than
        /// false.
        /// </summary>
        internal void Zera()
        {
            construcoes = 0;
            pecas = 0;
            lix = 0;
            ConstrucoesDestruidas = 0;
            PerfectBlock = true;
            NRodadas = 0;
            LevelMax = 0;
            EspeciaisCompradas = 0;
            QtdConstr.Clear();
            RegistroEstatisticas.Clear();
        }

        /// <summary>
        /// Adds to the running totals rather than resetting them, so two scans without Zera count
        /// every building twice. Occupied cells raise construcoes and their type's count, empty
        /// cells raise pecas, and LevelMax keeps the highest level seen. For example, a 2 by 2 grid
        /// with one Escola at level 3 adds 1 to construcoes and QtdConstr[Escola], adds 3 to pecas,
        /// and lifts LevelMax to 3 if it was lower.
        /// </summary>
        internal void ContaConstrucoes(int tamX, int tamY, ref Construcao[,] constr)
        {
            for (int iX = 0; iX < tamX; iX++)
            {
                for (int iY = 0; iY < tamY; iY++)
                {
                    if (constr[iX, iY] != null && constr[iX, iY].Nivel > LevelMax)
                    {
                        LevelMax = constr[iX, iY].Nivel;
                    }
                    if (constr[iX, iY] != null)
                    {
                        int valor = 0;
                        if (!QtdConstr.TryGetValue(constr[iX, iY].GetType(), out valor))
                        {
                            QtdConstr.Add(constr[iX, iY].GetType(), 1);
                        }
                        else
                        {
                            QtdConstr[constr[iX, iY].GetType()] = (valor + 1);
                        }
                        construcoes++;
                    }
                    else
                    {
                        pecas++;
                    }
                }
            }   
        }

        internal void AddRegistro(TipoRegistroEstatisticas reg)
        {
            RegistroEstatisticas.Add(reg);
        }

        /// <summary>
        /// Equal to the thresholds 15 and 10 that DeterminaPerfil compares against.
        /// </summary>
        internal const Int32 MAXIMO_NOVICE = 15;
        internal const Int32 MAXIMO_AGRESSIVO = 10;

        /// <summary>
        /// Adds only when the key is new, so on a tie the profile added earlier keeps the key.
        /// </summary>
        internal static void AddSortedList(SortedList<float, ePerfil> sortList, float valor, ePerfil perfil)
        {
            if (!sortList.ContainsKey(valor))
            {
                sortList.Add(valor, perfil);
            }
        }

        /// <summary>
        /// Up to 15 rounds gives Novice. Otherwise, more than 10 destroyed buildings gives
        /// Agressive. Otherwise, the highest of the last round's five scores decides.
        /// </summary>
        internal void DeterminaPerfil()
        {
            if (NRodadas <= 15)
            {
                Perfil = ePerfil.Novice;
                return;
            }
            else if (this.ConstrucoesDestruidas > 10)
            {
                Perfil = ePerfil.Agressive;
                return;
            }
            else
            {
                // Scores are keys, so the last value is the profile with the highest score;
                // Education goes in first and wins ties. For example, with Education 3, Jobs 5,
                // Health 5, Security 2 and Environment 4, Health's 5 is skipped as a duplicate and
                // Worker is chosen.
                SortedList<float, ePerfil> sortList = new SortedList<float, ePerfil>();

                sortList.Add(this.RegistroEstatisticas[this.NRodadas - 1].Education, ePerfil.Professor);
                AddSortedList(sortList, this.RegistroEstatisticas[this.NRodadas - 1].Jobs, ePerfil.Worker);
                AddSortedList(sortList, this.RegistroEstatisticas[this.NRodadas - 1].Health, ePerfil.Doctor);
                AddSortedList(sortList, this.RegistroEstatisticas[this.NRodadas - 1].Security, ePerfil.Guard);
                AddSortedList(sortList, this.RegistroEstatisticas[this.NRodadas - 1].Environment, ePerfil.Green);
                
                Perfil = sortList.Values[sortList.Count - 1];
            }
        }
    }
}
