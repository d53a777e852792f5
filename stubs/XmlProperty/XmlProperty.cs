// Stand-in for the XmlProperty library, outside code that no registry serves.
// Only the members the program calls: integer values kept by section and key in an XML file,
// as <properties><section><key>value</key></section></properties>.
using System.IO;
using System.Xml;

namespace XmlProperty
{
    public class XmlProperty
    {
        private XmlDocument document = new XmlDocument();

        public XmlProperty()
        {
            document.AppendChild(document.CreateElement("properties"));
        }

        public void Read(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                document.Load(stream);
            }
        }

        public void Write(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                document.Save(stream);
            }
        }

        public int GetInt(string section, string key, int defaultValue)
        {
            XmlNode node = document.DocumentElement.SelectSingleNode(section + "/" + key);
            return node == null ? defaultValue : XmlConvert.ToInt32(node.InnerText);
        }

        public void SetInt(string section, string key, int value)
        {
            XmlElement sectionElement = GetOrCreate(document.DocumentElement, section);
            GetOrCreate(sectionElement, key).InnerText = XmlConvert.ToString(value);
        }

        private XmlElement GetOrCreate(XmlElement parent, string name)
        {
            XmlElement element = parent[name];
            if (element == null)
            {
                element = document.CreateElement(name);
                parent.AppendChild(element);
            }
            return element;
        }
    }
}
