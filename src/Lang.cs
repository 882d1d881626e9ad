using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// The words of one language, read from the dictionary XML: one element per language, holding one
/// string element per word key.
/// </summary>
public class Lang {
	private Dictionary<string, string> words = new Dictionary<string, string>();

	public Lang(string xmlText, string language) {
		XmlElement element = FindLanguage(xmlText, language);
		if (element != null) {
			foreach (XmlElement word in element.GetElementsByTagName("string")) {
				words[word.GetAttribute("name")] = word.InnerText;
			}
		}
	}

	/// <summary>
	/// A key the language does not hold gives an empty string.
	/// </summary>
	public string getString(string key) {
		string word;
		return words.TryGetValue(key, out word) ? word : string.Empty;
	}

	public static SystemLanguage GetValidLanguage(string xmlText, SystemLanguage language, SystemLanguage fallback) {
		return FindLanguage(xmlText, language.ToString()) != null ? language : fallback;
	}

	private static XmlElement FindLanguage(string xmlText, string language) {
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(xmlText);
		foreach (XmlNode node in xml.DocumentElement.ChildNodes) {
			if (node is XmlElement && node.Name == language) {
				return (XmlElement) node;
			}
		}
		return null;
	}
}
