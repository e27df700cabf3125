/*
 * Holds one mission's data and lifecycle: its prerequisites, time limit in rounds, ordered
 * objectives, and the rewards or punishments applied at the end. The expected order is podeIniciar
 * to check eligibility, iniciar to record the start round, repeated verificaMissao calls comparing
 * Mundo.rodada against that start, then finalizar. finalizar records the mission as finished,
 * applies outcomes through executaPG and asks the current scene for a new mission. Subclasses fill
 * the lists and texts in their constructors and may override verificaMissao to add their own
 * completion test. State is shared through static Mundo members such as rodada,
 * EspeciaisDestravadas and missoesFinalizadas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GameCore
{
    /// <summary>
    /// Classe que armazena a estrutura detalhada de cada missão do jogo.
    /// </summary>
    class Missao : ICloneable
    {
        #region Atributos

        /// <summary>
        /// Special constructions that must all be in Mundo.EspeciaisDestravadas before podeIniciar
        /// allows the mission.
        /// </summary>
        private List<eConstrEspeciais> _preRequisitos;
        private string _nome;
        private string _descricao;
        /// <summary>
        /// Mission length in rounds, counted from _rodadaInicio.
        /// </summary>
        private int _tempo;
        /// <summary>
        /// Outcomes applied by finalizar when EstadoMissao is anything but Fracassou.
        /// </summary>
        private List<ePremiosMissao> _recompensa;
        /// <summary>
        /// Outcomes applied by finalizar when EstadoMissao is Fracassou.
        /// </summary>
        private List<ePremiosMissao> _castigo;
        /// <summary>
        /// Holds Mundo.rodada from when iniciar ran. It stays 0 until then, so time checks made
        /// before iniciar measure from round 0.
        /// </summary>
        private int _rodadaInicio;
        private bool _lido;
        /// <summary>
        /// Last result written by verificaMissao. finalizar reads it to choose between rewards and
        /// punishments, and it starts as Continua.
        /// </summary>
        private eResMissao _estadoMissao;
        protected eTodasMissoes _enumMissao;
        #endregion

        #region Propriedades

        internal int CaracLeitura { get; set; }

        /// <summary>
        /// Getter only: callers change the list's contents, as subclass constructors do with Clear,
        /// but cannot replace the list. Recompensa and Castigo follow the same pattern.
        /// </summary>
        internal List<eConstrEspeciais> PreRequisitos
        {
            get { return _preRequisitos; }
        }
        internal string Nome
        {
            get { return _nome; }
            set { _nome = value; }
        }
        internal string Descricao
        {
            get { return _descricao; }
            set { _descricao = value; }
        }
        internal int Tempo
        {
            get { return _tempo; }
            set { _tempo = value; }
        }
        internal List<ePremiosMissao> Recompensa
        {
            get { return _recompensa; }
        }
        internal List<ePremiosMissao> Castigo
        {
            get { return _castigo; }
        }
        internal int RodadaInicio
        {
            get { return _rodadaInicio; }
        }
        internal bool Lido
        {
            get { return _lido; }
            set { _lido = value; }
        }
        internal eResMissao EstadoMissao
        {
            get { return _estadoMissao; }
            set { _estadoMissao = value; }
        }
        internal eTodasMissoes EnumMissao
        {
            get { return _enumMissao; }
            set { _enumMissao = value; }
        }
        /// <summary>
        /// Rounds left before verificaMissao reports failure. Example: Tempo 20, start round 5,
        /// current round 12 gives 20 - 7 = 13. At round 25 it reaches 0, the first round that check
        /// treats as failed, and later rounds give negative values.
        /// </summary>
        internal int RodadasFaltando
        {
            get
            {
                return Tempo - (Mundo.rodada - RodadaInicio);
            }
        }
        #endregion

        /// <summary>
        /// Objectives in a fixed order. Subclasses may address them by index, so the order in which
        /// constructors add them matters.
        /// </summary>
        internal List<ObjetivoMissao> listObjetivos = new List<ObjetivoMissao>();

        #region Construtor

        /// <summary>
        /// Lists start empty and the state starts as Continua. Subclass constructors run after this
        /// and fill in the content.
        /// </summary>
        internal Missao()
        {
            _preRequisitos = new List<eConstrEspeciais>();
            _recompensa = new List<ePremiosMissao>();
            _castigo = new List<ePremiosMissao>();
            _estadoMissao = eResMissao.Continua;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Método para preencher os dados relativos à missão a iniciar.
        /// </summary>
        internal virtual void iniciar()
        {
            // Must run before time checks, because verificaMissao and RodadasFaltando both measure
            // from this round.
            _rodadaInicio = Mundo.rodada;
        }
        /// <summary>
        /// Método que verifica se a missão pode ser iniciada, verificando-se seu pré-requisito.
        /// </summary>
        internal virtual bool podeIniciar()
        {
            // A mission already in missoesFinalizadas is never offered again, whatever its outcome
            // was; finalizar adds it there.
            if (Mundo.missoesFinalizadas.Contains(EnumMissao))
            {
                return false;
            }

            // Every prerequisite must already be unlocked. An empty list passes, so such a mission
            // depends only on not being finished.
            for (int i = 0; i < PreRequisitos.Count; i++)
            {
                if (Mundo.EspeciaisDestravadas.IndexOf(PreRequisitos[i]) == (-1))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Método que verifica o giro da missão.
        /// </summary>
        internal virtual eResMissao verificaMissao()
        {
            eResMissao a;
            // Failure comes once the current round passes the last allowed one, RodadaInicio +
            // Tempo - 1. Example: start 5 and Tempo 20 give Continua for rounds 5 to 24 and
            // Fracassou from round 25.
            if ((RodadaInicio + Tempo - 1 < Mundo.rodada))
            {
                // Stored as well as returned, so finalizar later sees the failure.
                a = EstadoMissao = eResMissao.Fracassou;
                return a;
            }
            // Every non-failing call writes Continua, overwriting any earlier stored result.
            a = EstadoMissao = eResMissao.Continua;
            return a;
        }
        internal virtual void finalizar()
        {
            // Recording the mission first makes podeIniciar reject it from now on.
            Mundo.missoesFinalizadas.Add(EnumMissao);
            // Only Fracassou selects punishments. Continua and Completou both lead to rewards.
            if (EstadoMissao == eResMissao.Fracassou)
            {
                // Punishments run in list order, and an empty list applies nothing.
                for (int i = 0; i < Castigo.Count; i++)
                {
                    executaPG(Castigo[i]);
                }
            }
            else
            {
                for (int i = 0; i < Recompensa.Count; i++)
                {
                    executaPG(Recompensa[i]);
                }
            }
            // Mundo.MissaoAtual is already null while GeraMissao runs.
            Mundo.MissaoAtual = null;
            Mundo.CenarioAtual.GeraMissao();
        }
        /// <summary>
        /// Applies one reward or punishment. Each unlocking case adds its special construction to
        /// EspeciaisDestravadas only when it is absent, so applying the same reward twice leaves a
        /// single entry. Ganha_Jogo and Perde_Jogo instead set Mundo.EstadoJogo and Mundo.Motivo.
        /// Values without a state-changing branch, including Nenhum, return with no effect.
        /// </summary>
        private static void executaPG(GameCore.ePremiosMissao ePremiosMissao)
        {
            switch (ePremiosMissao)
            {
                case ePremiosMissao.Nenhum:
                    break;
                // IndexOf returns -1 when the item is missing. This membership check before Add
                // repeats in each unlock case below.
                case ePremiosMissao.Libera_Bombeiros:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.Bombeiros) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.Bombeiros);
                    }
                    break;
                case ePremiosMissao.Libera_Recicladora:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.Recicladora) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.Recicladora);
                    }
                    break;
                case ePremiosMissao.Libera_BancoFederal:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.BancoFederal) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.BancoFederal);
                    }
                    break;
                case ePremiosMissao.Libera_TratamentoDeEsgoto:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.TratamentoDeEsgoto) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.TratamentoDeEsgoto);
                    }
                    break;
                case ePremiosMissao.Libera_ONG:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.ONG) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.ONG);
                    }
                    break;
                case ePremiosMissao.Libera_ReservaAmbiental:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.ReservaAmbiental) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.ReservaAmbiental);
                    }
                    break;
                case ePremiosMissao.Libera_Metro:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.Metro) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.Metro);
                    }
                    break;
                case ePremiosMissao.Libera_GreenRoaf:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.GreenRoaf) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.GreenRoaf);
                    }
                    break;
                case ePremiosMissao.Libera_FabricaDeFiltros:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.FabricaDeFiltros) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.FabricaDeFiltros);
                    }
                    break;
                case ePremiosMissao.Libera_BioDiesel:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.BioDiesel) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.BioDiesel);
                    }
                    break;
                case ePremiosMissao.Libera_ArvoreVida:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.ArvoreDaVida) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.ArvoreDaVida);
                    }
                    break;
                // Unlocks nothing. It sets the game state to CompletouMissao and the reason text
                // to eStrings.QuestComp.
                case ePremiosMissao.Ganha_Jogo:
                    Mundo.EstadoJogo = eEventoJogo.CompletouMissao;
                    Mundo.Motivo = Mundo.Textos.GetString(eStrings.QuestComp);
                    break;
                // Mirrors Ganha_Jogo, using FalhouMissao and the QuestNotComp text.
                case ePremiosMissao.Perde_Jogo:
                    Mundo.EstadoJogo = eEventoJogo.FalhouMissao;
                    Mundo.Motivo = Mundo.Textos.GetString(eStrings.QuestNotComp);
                    break;
                case ePremiosMissao.Libera_GuardaFlorestal:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.GuardaFlorestal) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.GuardaFlorestal);
                    }
                    break;
                case ePremiosMissao.Libera_JardimBotanico:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.JardimBotanico) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.JardimBotanico);
                    }
                    break;
                case ePremiosMissao.Libera_Safari:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.Safari) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.Safari);
                    }
                    break;
                case ePremiosMissao.Libera_CentroEstatistica:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.CentroEstatistica) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.CentroEstatistica);
                    }
                    break;
                case ePremiosMissao.Libera_CentroEngenharia:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.CentroEngenharia) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.CentroEngenharia);
                    }
                    break;
                case ePremiosMissao.Libera_Estatua:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.Estatua) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.Estatua);
                    }
                    break;
                case ePremiosMissao.Libera_CentroBurocratico:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.CentroBurocratico) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.CentroBurocratico);
                    }
                    break;
                case ePremiosMissao.Libera_CentroUrbanismo:
                    if (Mundo.EspeciaisDestravadas.IndexOf(eConstrEspeciais.CentroUrbanismo) == (-1))
                    {
                        Mundo.EspeciaisDestravadas.Add(eConstrEspeciais.CentroUrbanismo);
                    }
                    break;
                case ePremiosMissao.Libera_RecicladoraOrganica:
                    break;
                case ePremiosMissao.Libera_Museu:
                    break;
                case ePremiosMissao.Libera_NuclearSilo:
                    break;
                case ePremiosMissao.Libera_Estadio:
                    break;
                case ePremiosMissao.Libera_Biblioteca:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns Nome, so a mission turns into text as its name. The result is null if Nome was
        /// never set.
        /// </summary>
        public override string ToString()
        {
            return Nome;
        }
        /// <summary>
        /// Marks every objective as not completed. With an empty list it does nothing.
        /// </summary>
        protected void zeraObjetivos()
        {
            for (int i = 0; i < listObjetivos.Count; i++)
            {
                listObjetivos[i].completou = false;
            }
        }
        /// <summary>
        /// Método que verifica se todos os objetivos foram completados.
        /// </summary>
        protected bool compObjetivos()
        {
            for (int i = 0; i < listObjetivos.Count; i++)
            {
                if (!listObjetivos[i].completou)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// MemberwiseClone copies fields shallowly. The clone shares the prerequisite, reward,
        /// punishment and objective lists, and the ObjetivoMissao objects, with the original, so
        /// changing one's objective flags changes the other's.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Builds display text for a reward or punishment. Unlock values give the Unlock text, a
        /// space and the special construction's name from Especiais.NomePecaEspecial. Values
        /// without a case, such as Libera_Museu, return null.
        /// </summary>
        internal static string nomePG(ePremiosMissao p)
        {
            switch (p)
            {
                // Nenhum gets its own localized None text rather than an empty result.
                case ePremiosMissao.Nenhum:
                    return Mundo.Textos.GetString(eStrings.None);
                case ePremiosMissao.Libera_Bombeiros:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.Bombeiros);
                case ePremiosMissao.Libera_Recicladora:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.Recicladora);
                case ePremiosMissao.Libera_BancoFederal:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.BancoFederal);
                case ePremiosMissao.Libera_TratamentoDeEsgoto:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.TratamentoDeEsgoto);
                case ePremiosMissao.Libera_ONG:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.ONG);
                case ePremiosMissao.Libera_ReservaAmbiental:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.ReservaAmbiental);
                case ePremiosMissao.Libera_Metro:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.Metro);
                case ePremiosMissao.Libera_GreenRoaf:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.GreenRoaf);
                case ePremiosMissao.Libera_FabricaDeFiltros:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.FabricaDeFiltros);
                case ePremiosMissao.Libera_BioDiesel:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.BioDiesel);
                case ePremiosMissao.Libera_ArvoreVida:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.ArvoreDaVida);
                case ePremiosMissao.Libera_GuardaFlorestal:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.GuardaFlorestal);
                case ePremiosMissao.Libera_JardimBotanico:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.JardimBotanico);
                case ePremiosMissao.Libera_Safari:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.Safari);
                case ePremiosMissao.Libera_CentroEstatistica:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.CentroEstatistica);
                case ePremiosMissao.Libera_CentroEngenharia:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.CentroEngenharia);
                case ePremiosMissao.Libera_CentroUrbanismo:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.CentroUrbanismo);
                case ePremiosMissao.Libera_Estatua:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.Estatua);
                case ePremiosMissao.Libera_CentroBurocratico:
                    return Mundo.Textos.GetString(eStrings.Unlock) + " " + Especiais.NomePecaEspecial(eConstrEspeciais.CentroBurocratico);
                // Game-ending outcomes use whole texts of their own instead of the Unlock prefix.
                case ePremiosMissao.Ganha_Jogo:
                    return Mundo.Textos.GetString(eStrings.WinGame);
                case ePremiosMissao.Perde_Jogo:
                    return Mundo.Textos.GetString(eStrings.LoseGame);
                default:
                    return null;
            }
        }
    }
}
