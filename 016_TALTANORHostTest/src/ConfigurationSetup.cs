/*
 * Module types go into an editable grid and provider types into a list. On OK the XtFramework
 * element of the running program's configuration file is rebuilt from them. WriteConfiguration
 * reads grid row i back for module i, so rows must keep the order of m_modules. The grid forbids
 * adding or deleting rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TALTANOR.Host.Test
{
  /// <summary>
  /// Shows the modules and service providers chosen in the ComponentSelector and, on OK, writes them into the
  /// XtFramework section of the program's configuration file, where the Shell's XtServiceBroker and ModuleManager
  /// read them.
  /// </summary>
  public partial class ConfigurationSetup : Form
  {
    private readonly IList<Type> m_modules;
    private readonly IList<Type> m_serviceProviders;

    public ConfigurationSetup(IList<Type> modules, IList<Type> serviceProviders)
    {
      InitializeComponent();

      m_modules = modules;
      m_serviceProviders = serviceProviders;

      // Name and Title start as the type name; the user may change them in the grid.
      foreach (Type module in m_modules)
      {
        // The columns are Type, Name and Title: a type X.Y.Foo gives the row X.Y.Foo, Foo, Foo.
        dgvModules.Rows.Add(module.FullName, module.Name, module.Name);
      }

      foreach (Type provider in m_serviceProviders)
      {
        lbServiceProviders.Items.Add(provider.FullName);
      }
    }

    #region private methods

    /// <summary>
    /// Gives the type name with only the assembly's simple name. X.Y.Foo in assembly Bar gives
    /// "X.Y.Foo, Bar".
    /// </summary>
    private static string TypeName(Type type)
    {
      return type.FullName + ", " + type.Assembly.GetName().Name;
    }

    private void WriteConfiguration()
    {
      // The file may not exist yet; a bare configuration root is then started in its place.
      string fileName = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

      XmlDocument doc = new XmlDocument();
      if (File.Exists(fileName))
      {
        doc.Load(fileName);
      }
      else
      {
        doc.LoadXml("<configuration/>");
      }

      XmlElement framework = doc.DocumentElement["XtFramework"];
      if (framework == null)
      {
        framework = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("XtFramework"));
      }

      // Drops every child and attribute of XtFramework, so no earlier entry survives a save.
      framework.RemoveAll();

      XmlElement modules = (XmlElement)framework.AppendChild(doc.CreateElement("XtModules"));
      for (int i = 0; i < m_modules.Count; i++)
      {
        XmlElement module = (XmlElement)modules.AppendChild(doc.CreateElement("XtModule"));
        module.SetAttribute("Type", TypeName(m_modules[i]));
        // Convert.ToString turns an empty (null) cell into an empty string rather than throwing.
        module.SetAttribute("Name", Convert.ToString(dgvModules.Rows[i].Cells[colName.Index].Value));
        module.SetAttribute("Title", Convert.ToString(dgvModules.Rows[i].Cells[colTitle.Index].Value));
      }

      XmlElement providers = (XmlElement)framework.AppendChild(doc.CreateElement("XtServiceProviders"));
      foreach (Type provider in m_serviceProviders)
      {
        XmlElement element = (XmlElement)providers.AppendChild(doc.CreateElement("XtServiceProvider"));
        element.SetAttribute("Type", TypeName(provider));
      }

      // An exception here leaves btnOk_Click before DialogResult is set, so the dialog stays open.
      doc.Save(fileName);
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Commits a cell still being edited so its typed text reaches Cells[].Value before it is
      // read.
      dgvModules.EndEdit();
      WriteConfiguration();

      DialogResult = DialogResult.OK;
      Close();
    }

    #endregion //private methods
  }
}
