using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ShopStreamXt.ElbeDorServiceInterfaces.Exceptions;

namespace DortaTro.XtFramework
{
	/// <summary>
	/// Reads the XtFramework section of the running program's configuration file.
	/// </summary>
	internal static class XtConfiguration
	{
		/// <summary>
		/// Returns the elements under the node at <paramref name="path"/> (e.g. configuration/XtFramework/XtModules)
		/// of the running program's configuration file, skipping comments; none when the file or the node does not
		/// exist.
		/// </summary>
		internal static List<XmlElement> SelectElements(string path)
		{
			List<XmlElement> elements = new List<XmlElement>();
			string fileName = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return elements;
			}

			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(fileName);
			}
			catch (XmlException ex)
			{
				throw new ConfigurationCorruptException(fileName, ex);
			}

			XmlNode section = doc.SelectSingleNode(path);
			if (section != null)
			{
				foreach (XmlNode node in section.ChildNodes)
				{
					if (node is XmlElement)
					{
						elements.Add((XmlElement)node);
					}
				}
			}

			return elements;
		}

		/// <summary>
		/// Resolves the type named by the Type attribute of a configuration element.
		/// </summary>
		internal static Type ResolveType(XmlElement element)
		{
			string typeName = element.GetAttribute("Type");
			Type type = null;
			try
			{
				type = Type.GetType(typeName, false);
			}
			catch (Exception ex)
			{
				throw new ModuleTypeException(typeName, ex);
			}

			if (type == null)
			{
				throw new ModuleTypeException(typeName, null);
			}

			return type;
		}
	}
}
