using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GameCore;

namespace CityRain
{
    [Serializable]
    public class InfoProfile
    {
        /// <summary>
        /// Each of the 20 levels keeps 5 best-time slots.
        /// </summary>
        internal const int NUMERO_MELHOR_TEMPO = 5;
        const int MINUTOS_MIN_MELHOR_TEMPO = 10;
        const float VOLUME_SOM_PADRAO = 0.5f;

        public string Nome;
        public List<eConstrEspeciais> ConstrLiberadas;
        public float VolMusic, VolInterface, VolVoice;
        public bool Fullscreen;
        public bool RankingOnline;
        public bool[] FasesLiberadas;
        public List<List<long>> TempoLevels;

        public InfoProfile()
        {
            // Sized for 20 levels; only the first starts unlocked.
            FasesLiberadas = new bool[20];

            // O primeiro nivel é liberado desde o inicio
            FasesLiberadas[0] = true;

            // Construcao liberada eh criada so quando iniciar o jogo            
            // e parte do principio de que tem bombeiro
            //Desta forma o jogador não tem como deletar.
            ConstrLiberadas = new List<eConstrEspeciais>();

            // Setar o volume como o padrao
            VolInterface = VolMusic = VolVoice = VOLUME_SOM_PADRAO;
        }

        internal bool Vazio()
        {
            return string.IsNullOrEmpty( Nome);
        }

        internal static InfoProfile CreateNew()
        {
            InfoProfile retorno = new InfoProfile();
            // Firefighters are unlocked from the start and added only here, not in the
            // constructor, so the serializer's parameterless constructor does not add it again on
            // load.
            retorno.ConstrLiberadas.Add(eConstrEspeciais.Bombeiros);

            // se for jogo trial ele fica com RANKING OFFLINE
            if (CityRain.IsTrial)
                retorno.RankingOnline = false;
            else
                retorno.RankingOnline = true;

            //Carregar matriz de longs com tempo maximo em cada fase e cada medalha
            retorno.TempoLevels = new List<List<long>>();
            for (int i = 0; i < 20; i++)
            {
                retorno.TempoLevels.Add(new List<long>());
                for (int j = 0; j < NUMERO_MELHOR_TEMPO; j++)
                {
                    // Every slot starts at 10 minutes in ticks, so any run under 10 minutes can
                    // enter the table.
                    retorno.TempoLevels[i].Add(new TimeSpan(0, MINUTOS_MIN_MELHOR_TEMPO, 0).Ticks);
                }
            }

            retorno.Fullscreen = true;
           
            return retorno;
        }
    }    
}
