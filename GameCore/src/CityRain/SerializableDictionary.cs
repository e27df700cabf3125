/*
 * Adds XML serialization to a Dictionary. Each entry is written as an item element holding a key
 * element and a value element. For example, a string key "a" becomes item/key/string containing a.
 * Keys and values each go through an XmlSerializer built for their own type on every call.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Schema;

namespace CityRain
{
    [XmlRootAttribute("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty wrapper such as <dictionary /> has no end tag. Read consumes it, and the
            // method returns with nothing added.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");


                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws on a repeated key, so XML with a duplicate key stops the read.
                this.Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            // Consumes the wrapper's end tag so the reader sits after the dictionary.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Only the items are written. The enclosing element is written by the serializer that
        /// calls this method.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));


            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
        #endregion
    }
}
