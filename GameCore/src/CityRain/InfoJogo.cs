/*
 * Persists the game's saved state (the last slot, two high-score tables and the profile list) as
 * XML through XmlSerializer, which writes the public fields. CarregarInfoJogo reads the file when
 * it exists. Otherwise it builds defaults with CreateInfoJogo and writes them with Salvar, so the
 * next load finds a file. Any exception on that path sets GameCore.Memoria.Erro and returns fresh
 * defaults without saving them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;

namespace CityRain
{
    [Serializable]
    public class InfoJogo
    {
        /// <summary>
        /// Number of rows in each default ranking table.
        /// </summary>
        internal const int NUMERO_RANKING = 10;
        internal const string NOME_ARQUIVO = "config.dat";
        private const int PONTOS_QUICK_PLAY = 100;
        private const int PONTOS_BLOCKMANIA = 5;
        private const string REG_CHAVE = "path";
        public int UltimoSlot;
        public List<Rank> RankingQuickPlay;
        public List<Rank> RankingBlockMania;
        public List<InfoProfile> LstProfiles;

        internal static InfoJogo CarregarInfoJogo(string pathArq)
        {
            try
            {
                InfoJogo ret;
                if (File.Exists(pathArq))
                {
                    FileStream fs = File.Open(pathArq, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);
                    XmlSerializer xs = new XmlSerializer(typeof(InfoJogo));
                    ret = (InfoJogo)xs.Deserialize(fs);
                    fs.Close();
                    return ret;
                }

                ret = CreateInfoJogo();
                ret.Salvar(pathArq);
                return ret;
            }
            catch (Exception)
            {
                // Flags the error for other code and still hands back a usable default object.
                GameCore.Memoria.Erro = true;
                return CreateInfoJogo();
            }
        }

        internal static InfoJogo CreateInfoJogo()
        {
            InfoJogo inf = new InfoJogo();
            // Starts at -1, below any list index.
            inf.UltimoSlot = -1;

            inf.RankingBlockMania = new List<Rank>();
            inf.RankingQuickPlay = new List<Rank>();

            // Each pass adds one row to each table, so both reach NUMERO_RANKING rows with
            // ascending scores: QuickPlay 100, 200 … 1000 and BlockMania 5, 10 … 50.
            for (int i = 0; i < NUMERO_RANKING; i++)
            {
                Rank rk = new Rank();
                rk.nome = NomeAleatorio(i);
                rk.score = PONTOS_QUICK_PLAY * (i+1);
                inf.RankingQuickPlay.Add(rk);

                rk = new Rank();
                // Seed i * 2 gives BlockMania rows a different seed from the QuickPlay row at the
                // same index, except at i = 0, where both use 0.
                rk.nome = NomeAleatorio(i * 2);
                rk.score = PONTOS_BLOCKMANIA * (i + 1);
                inf.RankingBlockMania.Add(rk);
            }

            inf.LstProfiles = new List<InfoProfile>();
            for (int i = 0; i < 0; i++)
            {
                inf.LstProfiles.Add(InfoProfile.CreateNew());
            }
            return inf;
        }

        internal void Salvar(string pathArq)
        {
            // A null or empty path writes nothing.
            if (string.IsNullOrEmpty(pathArq))
                return;

            // OpenOrCreate does not truncate, so deleting first stops a shorter new XML from
            // leaving bytes of the old file after it.
            if (File.Exists(pathArq))
                File.Delete(pathArq);

            FileStream fs = File.Open(pathArq, FileMode.OpenOrCreate);
            XmlSerializer xs = new XmlSerializer(typeof(InfoJogo));
            xs.Serialize(fs, this);
            fs.Close();
        }

        private static string NomeAleatorio(int seed)
        {
            return "...";
        }
    }
}
