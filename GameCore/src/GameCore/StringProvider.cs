/*
 * Loads a fixed table of 389 strings from an XML file in document order and looks them up by
 * eStrings value. The language string is used to build localized sprite paths.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace GameCore
{
	class StringProvider
	{
		string[] ListaStrings;
		
		internal StringProvider(string caminho, string raiz)
		{
			ListaStrings = DeSerializeArray(caminho);
		}

		private string IdiomaAtual()
		{
			return GetString(eStrings.Language);
		}

		internal string GetString(eStrings codigo)
		{
			// The enum's numeric value is used as the position of the string in the file.
			return ListaStrings[(int)codigo];
		}

		internal string GetSprite(string arquivo)
		{
			// The language string becomes a folder, e.g. Contents/<language>/Blockmania/Level.
			return "Contents/" + IdiomaAtual() + "/" + arquivo;
		}

		private static string[] DeSerializeArray(string fileName)
		{
			FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			XmlReader xmlReader = XmlReader.Create(fs);
			string[] ListaStrings = new string[389];
			int i = 0;
			while (i < ListaStrings.Length && !xmlReader.EOF)
			{
				while (xmlReader.Read() && (xmlReader.Value == "" || xmlReader.Value[0] == '\n'));
				ListaStrings[i] = xmlReader.Value;
				i++;
			}

			return ListaStrings;
		}
	}
}
