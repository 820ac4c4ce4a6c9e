/*
 * Keeps one object of type T in memory and persists it as an XML string under a single
 * SecurePlayerPrefs key. The constructor loads at once, so an object exists before any Get, and a
 * missing key yields a fresh T from its parameterless constructor. Save replaces the held object,
 * serializes it with XmlSerializer into UTF-8 bytes, turns those into a string, then stores and
 * flushes it. Loading reverses that path: string to UTF-8 bytes, then an XmlTextReader feeding
 * XmlSerializer.
 */
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace SecPlayerPrefs
{
    /// <summary>
    /// Loads once when constructed and keeps that object. Save writes the object it is given and
    /// keeps it as the one that Get returns.
    /// </summary>
    public class SecureDataManager<T> where T : new()
    {
        private T stats;
        private string key;

        public SecureDataManager(string filename)
        {
            // The file name is used directly as the preferences key, so two managers given the
            // same name read and write the same entry.
            this.key = filename;
            stats = Load();
        }

        public T Get()
        {
            // Returns the held instance itself; for a reference type, changes made through it stay
            // in memory and are written only by a later Save.
            return this.stats;
        }

        private T Load()
        {
            if (SecurePlayerPrefs.HasKey(key) == false)
            {
                return new T();
            }
            string xmlString = SecurePlayerPrefs.GetString(key);
            return DeserializeObject(xmlString);
        }

        public void Save(T stats)
        {
            this.stats = stats;
            string xmlString = SerializeObject(stats);
            SecurePlayerPrefs.SetString(key, xmlString);
            // Flushes the store right after setting the string, so each Save is persisted
            // immediately rather than waiting for a later flush.
            SecurePlayerPrefs.Save();
        }

        /// <summary>
        /// Serialize an object into an XML string
        /// </summary>
        private string SerializeObject(T pObject)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlSerializer xs = new XmlSerializer(typeof(T));
            XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            xs.Serialize(xmlTextWriter, pObject);
            return UTF8ByteArrayToString(memoryStream.ToArray());
        }

        /// <summary>
        /// Reconstruct an object from an XML string
        /// </summary>
        private T DeserializeObject(string pXmlizedString)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
            xmlTextReader.WhitespaceHandling = WhitespaceHandling.Significant;
            xmlTextReader.Normalization = true;
            // With no resolver, external DTDs or entities referenced inside the stored XML are not
            // fetched while reading.
            xmlTextReader.XmlResolver = null;
            return (T)xs.Deserialize(xmlTextReader);
        }

        private static string UTF8ByteArrayToString(byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetString(characters);
        }

        private static byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            return encoding.GetBytes(pXmlString);
        }
    }
}
