/*
 * Data shape for XmlSerializer: an APP element, a VER number and two string lists that start empty
 * rather than null.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;



namespace GMM_SUB
{
	public class ClassNTMEMO
    {
        [XmlElement("APP")]
        public string p_strApp;
        [XmlElement("VER")]
        public int p_intVer;
        public List<string> p_colTitle = new List<string>();
        public List<string> p_colMemo = new List<string>();
    }
}
