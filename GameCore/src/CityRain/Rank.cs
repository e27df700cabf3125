/*
 * Pairs a name string with an integer score in a serializable struct.
 */
using System;
using System.Xml.Serialization;

namespace CityRain
{
    [Serializable()]
    public struct Rank
    {
        public String nome;
        public int score;       
    }
}
