/*
 * Keeps application settings in one shared XmlDocument that mirrors an XML file, with sections as
 * children of the configuration root. A key can be stored three ways: an add element with key and
 * value attributes, an attribute on the section element, or a child element named after the key.
 * cfgGetValue checks them in that order, and the typed GetValue and SetValue overloads only turn
 * values to and from strings around cfgGetValue, cfgSetValue and cfgSetKeyValue. Set FileName,
 * then call Read before any setter, because new sections are appended to a document element that
 * exists only once a document is loaded. Spaces in section and key names become underscores on
 * every access.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace UtilNET
{
	///<summary>
	/// Clase base para la lectura y escritura de la configuración en un fichero XML
	///</summary>
	public class ConfigBase
	{
		/// <summary>
		/// When true, each setter and remover calls Save right after changing the document, so the
		/// file is rewritten on every change.
		/// </summary>
		public static bool GuardarAlAsignar { get => mGuardarAlAsignar; set => mGuardarAlAsignar = value; }
		/// <summary>
		/// Path used by Read and Save. Setting it loads nothing, so call Read afterwards.
		/// </summary>
		public static string FileName { 
			get { 
				return ficConfig; 
			} 
			set { 
				ficConfig = value; 
			} 
		}

		public ConfigBase()
		{
		}

		public static string GetValue(string seccion, string clave)
		{
			return GetValue(seccion, clave, "");
		}

		public static string GetValue(string seccion, string clave, string predeterminado)
		{
			return cfgGetValue(seccion, clave, predeterminado);
		}

		/// <summary>
		/// Listvalor only selects this overload. A missing key reads as "", which splits into an
		/// array holding one empty string, not an empty array.
		/// </summary>
		public static string[] GetValue(string seccion, string clave, string[] Listvalor)
		{
			return cfgGetValue(seccion, clave, "").Split('|');
		}

		public static DateTime GetValue(string seccion, string clave, DateTime date_predeterminado)
		{
			// The default is written in the same unpadded year:month:day form that the DateTime
			// setter stores, so month 3 appears as "3". The time of day is dropped and the result
			// is at midnight.
			string predeterminado = string.Format("{0}:{1}:{2}", date_predeterminado.Year, date_predeterminado.Month, date_predeterminado.Day);
			string[] fecha = cfgGetValue(seccion, clave, predeterminado).Split(':');
			// A stored value with fewer than three colon-separated parts makes this indexing
			// throw.
			return new DateTime(Util.ToInt32(fecha[0]), Util.ToInt32(fecha[1]), Util.ToInt32(fecha[2]), 0, 0, 0, 0);
		}

		/// <summary>
		/// Times of day are stored as hh:mm:ss.
		/// </summary>
		public static TimeSpan GetValue(string seccion, string clave, TimeSpan predeterminado)
		{
			TimeSpan valor;
			// The default goes through TimeSpan.ToString, so 90 minutes becomes "01:30:00". Text
			// that cannot be parsed with the invariant culture falls back to the default.
			if (TimeSpan.TryParse(cfgGetValue(seccion, clave, predeterminado.ToString()), System.Globalization.CultureInfo.InvariantCulture, out valor))
				return valor;
			return predeterminado;
		}

		public static string GetValue(string seccion, string clave, string predeterminado, string m_password)
		{
			// An empty stored value, or an empty default for a missing key, is returned as is
			// without being decrypted.
			string v = cfgGetValue(seccion, clave, predeterminado);

			if (v.Length == 0)
			{
				return v;
			}

			String valor = Util.Decrypt(v, m_password);

			// An empty decryption result yields the default instead.
			if (valor.Length == 0)
				return predeterminado;

			return valor;
		}

		public static int GetValue(string seccion, string clave, int predeterminado)
		{
			// The default is turned into a string, so a missing key goes back through the same
			// Util.ToInt32 conversion as a stored one.
			return Util.ToInt32(cfgGetValue(seccion, clave, predeterminado.ToString()));
		}

		public static float GetValue(string seccion, string clave, float predeterminado)
		{
			// float.ToString follows the current culture, the same as the float setter, so reading
			// and writing match only under the same culture.
			return Util.ToSingle(cfgGetValue(seccion, clave, predeterminado.ToString()));
		}

		public static bool GetValue(string seccion, string clave, bool predeterminado)
		{
			string s_valor;
			string s_predeterminado = "0";

			if (predeterminado)
				s_predeterminado = "1";

			s_valor = cfgGetValue(seccion, clave, s_predeterminado);

			// Only the exact text "1" reads as true. "true", "yes" or "0" all read as false.
			if (s_valor == "1")
				return true;

			return false;
		}

		public static void SetValue(string seccion, string clave, string valor)
		{
			cfgSetValue(seccion, clave, valor);
		}

		public static void SetValue(string seccion, string clave, string[] Listvalor)
		{
			// Items are joined with '|', so an item that itself contains '|' comes back as several
			// items from the string[] getter.
			string v = string.Join("|", Listvalor);
			cfgSetValue(seccion, clave, v);
		}

		public static void SetValue(string seccion, string clave, string valor, string m_password)
		{
			// The stored text is the Util.Encrypt result. Read it back through the GetValue
			// overload that takes the same password.
			string v = Util.Encrypt(valor, m_password);
			cfgSetValue(seccion, clave, v);
		}

		public static void SetValue(string seccion, string clave, int valor)
		{
			cfgSetValue(seccion, clave, valor.ToString());
		}

		public static void SetValue(string seccion, string clave, float valor)
		{
			cfgSetValue(seccion, clave, valor.ToString());
		}

		public static void SetValue(string seccion, string clave, byte[] LayoutArray)
		{
			if (LayoutArray == null)
				return;
			// Each byte is written in decimal followed by a comma, trailing one included, so { 1,
			// 20 } becomes "1,20,".
			int Length = LayoutArray.Length;
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			for (int i = 0; i < Length; i++)
			{
				s.Append(LayoutArray[i].ToString());
				s.Append(",");
			}
			cfgSetValue(seccion, clave, s.ToString());
		}

		public static void SetValue(string seccion, string clave, DateTime date)
		{
			// Only year, month and day are kept, in the form the DateTime getter splits on ':'.
			string v = string.Format("{0}:{1}:{2}", date.Year, date.Month, date.Day);
			cfgSetValue(seccion, clave, v);
		}

		public static void SetValue(string seccion, string clave, List<string> lista)
		{
			if (lista == null)
				return;
			int Length = lista.Count;
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			for (int i = 0; i < Length; i++)
			{
				// Items are separated by '|', so { "a", "b" } becomes "a|b", the same form the
				// string[] overload writes.
				if (i > 0)
					s.Append("|");
				s.Append(lista[i].ToString());
			}
			cfgSetValue(seccion, clave, s.ToString());
		}

		public static void SetValue(string seccion, string clave, TimeSpan valor)
		{
			cfgSetValue(seccion, clave, valor.ToString());
		}

		public static void SetValue(string seccion, string clave, bool valor)
		{
			if (valor)
				cfgSetValue(seccion, clave, "1");
			else
				cfgSetValue(seccion, clave, "0");
		}

		/// <summary>
		/// Unlike SetValue, which creates new keys as child elements, these overloads write the
		/// add-entry or attribute form.
		/// </summary>
		public static void SetKeyValue(string seccion, string clave, string valor)
		{
			cfgSetKeyValue(seccion, clave, valor);
		}

		public static void SetKeyValue(string seccion, string clave, int valor)
		{
			cfgSetKeyValue(seccion, clave, valor.ToString());
		}

		public static void SetKeyValue(string seccion, string clave, bool valor)
		{
			if (valor)
				cfgSetKeyValue(seccion, clave, "1");
			else
				cfgSetKeyValue(seccion, clave, "0");
		}

		public static void RemoveSection(string seccion)
		{
			seccion = seccion.Replace(" ", "_");
			XmlNode xNode = configXml.SelectSingleNode(configuration + seccion);
			if (xNode != null)
			{
				// RemoveAll clears the section's children and attributes, but the empty section
				// element stays in the document.
				xNode.RemoveAll();
				if (mGuardarAlAsignar)
					Save();
			}
		}

		/// <summary>
		/// Checks all three storage forms in cfgGetValue's order and removes each one found, so a
		/// key stored in several forms disappears completely. With GuardarAlAsignar set, this can
		/// save up to three times.
		/// </summary>
		public static void RemoveClave(string seccion, string clave)
		{
			seccion = seccion.Replace(" ", "_");
			clave = clave.Replace(" ", "_");

			XmlNode xNode = configXml.SelectSingleNode(configuration + seccion + "/add[@key=\"" + clave + "\"]");
			if (xNode != null)
			{
				XmlNode xRootNode = configXml.SelectSingleNode(configuration + seccion);
				if (xRootNode != null)
				{
					xRootNode.RemoveChild(xNode);
					if (mGuardarAlAsignar)
						Save();
				}
			}

			xNode = configXml.SelectSingleNode(configuration + seccion);
			if (xNode != null)
			{
				XmlAttribute attr = xNode.Attributes[clave];

				if (attr != null)
				{
					// The attribute is removed from the section element entirely.
					xNode.Attributes.Remove(attr);
					if (mGuardarAlAsignar)
						Save();
				}
			}

			xNode = configXml.SelectSingleNode(configuration + seccion + "/" + clave);
			if (xNode != null)
			{
				XmlNode xRootNode = configXml.SelectSingleNode(configuration + seccion);
				if (xRootNode != null)
				{
					xRootNode.RemoveChild(xNode);
					if (mGuardarAlAsignar)
						Save();
				}
			}
			
		}

		///<summary>
		// Guarda la configuracion
		///</summary> 
		public static void Save()
		{
			try
			{
				// Exceptions are not rethrown but passed to Util.MessageError, so callers cannot
				// tell whether the file was written.
				configXml.Save(ficConfig);
			}
			catch (Exception e)
			{
				Util.MessageError(e);
			}
		}

		///<summary>
		// Lee la configuracion
		///</summary> 
		public static void Read()
		{
			// If the existing file fails to load, it is deleted and any delete error is ignored.
			// The File.Exists check that follows then recreates the file, so an unreadable file is
			// replaced by an empty skeleton.
			string file = ficConfig;
			if (System.IO.File.Exists(file))
			{
				try
				{
					configXml.Load(file);
					bool internGuardarAlAsignar = mGuardarAlAsignar;
					mGuardarAlAsignar = false;
					mGuardarAlAsignar = internGuardarAlAsignar;
					// After a successful load, the document is written straight back to the same
					// file.
					Save();
				}
				catch
				{
					try
					{
						File.Delete(file);
					}
					catch
					{
					}
				}
			}
			if (!File.Exists(file))
			{
				// The skeleton has a configuration root and a configSections block declaring only
				// a General section. Setters add further sections as children of the root.
				StringBuilder s = new StringBuilder();
				s.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
				s.Append("<configuration>");
				s.Append("<configSections>");
				s.Append("<section name=\"General\" type=\"System.Configuration.DictionarySectionHandler\" />");
				s.Append("</configSections>");
				s.Append("</configuration>");
				configXml.LoadXml(s.ToString());
				configXml.Save(ficConfig);
			}
		}

		///<summary>
		// carga secciones del fichero de configuracion
		///</summary> 
		public List<string> Secciones()
		{
			// Lists every child of the root, configSections and any comment nodes included, under
			// their stored names with underscores in place of spaces.
			List<string> list = new List<string>();
			// Obtengo el nodo principal
			XmlNode xRootNode;
			string nPrincipal = "configuration";
			xRootNode = configXml.SelectSingleNode(nPrincipal);
			if (xRootNode != null)
			{
				foreach (XmlNode xNode in xRootNode.ChildNodes)
				{
					list.Add(xNode.Name);
				}
			}
			return list;
		}

		/// <summary>
		/// Reads only the child-element form. Attribute keys are skipped, and all add entries share
		/// the name "add", so only the first one is kept, with its inner text rather than its value
		/// attribute.
		/// </summary>
		public Dictionary<string, string> Claves(string seccion)
		{
			Dictionary<string, string> list = new Dictionary<string, string>();
			//Obtengo la seccion
			seccion = seccion.Replace(" ", "_");
			XmlNode xRootNode;
			xRootNode = configXml.SelectSingleNode(configuration + seccion);
			if (xRootNode != null)
			{
				foreach (XmlNode xNode in xRootNode.ChildNodes)
				{
					if (list.ContainsKey(xNode.Name)==false)
						list.Add(xNode.Name, xNode.InnerText);
				}
			}
			return list;
		}

		/// <summary>
		/// This writes the child-element form. If the key already exists as an &lt;add&gt;
		/// entry or an attribute, that entry is updated instead, because cfgGetValue
		/// checks those forms first.
		/// </summary>
		public static void cfgSetValue(string seccion, string clave, string valor)
		{
			seccion = seccion.Replace(" ", "_");
			clave = clave.Replace(" ", "_");

			XmlNode xSec = configXml.SelectSingleNode(configuration + seccion);
			// A key already stored as an add entry or an attribute is updated in that form.
			// Otherwise cfgGetValue would keep returning the older value ahead of a new child
			// element.
			if (configXml.SelectSingleNode(configuration + seccion + "/add[@key=\"" + clave + "\"]") != null || (xSec != null && xSec.Attributes[clave] != null))
			{
				cfgSetKeyValue(seccion, clave, valor);
				return;
			}

			XmlNode xNode = configXml.SelectSingleNode(configuration + seccion + "/" + clave);
			if (xNode != null)
			{
				xNode.InnerText = valor;
			}
			else
			{
				XmlNode xRootNode = configXml.SelectSingleNode(configuration + seccion);
				if (xRootNode == null)
				{
					// A missing section is created under DocumentElement, which needs a loaded
					// document.
					XmlElement xElemRoot = configXml.CreateElement(seccion);
					configXml.DocumentElement.AppendChild(xElemRoot);
					xRootNode = configXml.SelectSingleNode(configuration + seccion);
				}
				if (xRootNode != null)
				{
					XmlElement xElemSeccion = configXml.CreateElement(clave);
					xElemSeccion.InnerText = valor;
					xRootNode.AppendChild(xElemSeccion);
				}
			}

			if (mGuardarAlAsignar)
				Save();
		}

		public static void cfgSetKeyValue(string seccion, string clave, string valor)
		{
			// Por alguna razón si la sección o la clave llevan espaicos el manejo de la configuración
			// no funciona ( set y get ).
			seccion = seccion.Replace(" ", "_");
			clave = clave.Replace(" ", "_");

			XmlNode xNode = configXml.SelectSingleNode(configuration + seccion + "/add[@key=\"" + clave + "\"]");
			if (xNode != null)
			{
				// The existing add entry is updated in place and is expected to carry a value
				// attribute.
				xNode.Attributes["value"].InnerText = valor;
			}
			else
			{
				XmlNode xRootNode = configXml.SelectSingleNode(configuration + seccion);
				if (xRootNode == null)
				{
					XmlElement xElemRoot = configXml.CreateElement(seccion);
					configXml.DocumentElement.AppendChild(xElemRoot);
					xRootNode = configXml.SelectSingleNode(configuration + seccion);
				}
				if (xRootNode != null)
				{
					// New keys become attributes on the section element. Appending an attribute
					// whose name already exists replaces the old one, so keys are never
					// duplicated.
					XmlAttribute attribute = (XmlAttribute)configXml.CreateNode(XmlNodeType.Attribute, clave, null);
					attribute.InnerText = valor;
					xRootNode.Attributes.Append(attribute);
				}
			}

			if (mGuardarAlAsignar)
				Save();
		}

		/// <summary>
		/// valor is the default, returned only when none of the three forms holds the key.
		/// </summary>
		public static string cfgGetValue(string seccion, string clave, string valor)
		{
			// Por alguna razón si la sección o la clave llevan espaicos el manejo de la configuración
			// no funciona ( set y get ).
			seccion = seccion.Replace(" ", "_");
			clave = clave.Replace(" ", "_");

			XmlNode xNode = configXml.SelectSingleNode(configuration + seccion + "/add[@key=\"" + clave + "\"]");
			if (xNode != null)
			{
				return xNode.Attributes["value"].InnerText;
			}

			xNode = configXml.SelectSingleNode(configuration + seccion);
			if (xNode != null)
			{
				XmlAttribute attr = xNode.Attributes[clave];

				if (attr != null)
				{
					return attr.InnerText;
				}
			}

			xNode = configXml.SelectSingleNode(configuration + seccion + "/" + clave);
			if (xNode != null)
			{
				return xNode.InnerText;
			}

			return valor;
		}

		static bool mGuardarAlAsignar = true;

		private const string configuration = "configuration/";

		static string ficConfig = "";

		/// <summary>
		/// One document shared by all static and instance members, so only one configuration file
		/// is in use at a time.
		/// </summary>
		internal static XmlDocument configXml = new XmlDocument();

	}
}
