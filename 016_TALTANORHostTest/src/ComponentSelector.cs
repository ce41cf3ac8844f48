/*
 * Builds a dialog that finds concrete exported types implementing IXtModule or IXtServiceProvider,
 * first in the executing assembly and then in the DLLs of an "Assemblies" folder, and lists them
 * in two checked lists. The lists are bound to BindingLists, so types a ten-second timer adds from
 * the folder appear without rebinding. Selecting an item in one list clears the other list's
 * selection and fills the read-only description box. Pressing Go copies the checked types into the
 * lists returned by Modules and ServiceProviders and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
  public partial class ComponentSelector : Form
  {
    private const string ASSEMBLIES_DIRECTORY_NAME = "Assemblies";

    /// <summary>
    /// BindingList raises change notifications, so types added later by the timer show up in the
    /// bound CheckedListBoxes.
    /// </summary>
    private readonly IList<Type>  m_modules;
    private readonly IList<Type>  m_serviceProviders;

    /// <summary>
    /// Filled only when Go is pressed, and read through Modules and ServiceProviders after the
    /// dialog closes.
    /// </summary>
    private readonly IList<Type>  m_selectedModules;
    private readonly IList<Type>  m_selectedServiceProviders;

    /// <summary>
    /// Stays null when the folder is missing; ReadAssembliesDir then returns null, so only the
    /// executing assembly is scanned.
    /// </summary>
    private DirectoryInfo m_assembliesDirectory;

    /// <summary>
    /// This is the Windows Forms timer, so Tick runs on the UI thread and can change the bound
    /// lists directly; its interval of 10000 ms rescans every ten seconds.
    /// </summary>
    private Timer m_directoryWatchTimer;

    public ComponentSelector()
    {
      InitializeComponent();

      m_modules                 = new BindingList<Type>();
      m_serviceProviders        = new BindingList<Type>();

      m_selectedModules         = new List<Type>();
      m_selectedServiceProviders= new List<Type>();

      m_directoryWatchTimer     = new Timer();
      m_directoryWatchTimer.Interval = 10000;
      m_directoryWatchTimer.Tick += new EventHandler(m_directoryWatchTimer_Tick);

      // The folder is resolved against the process's current directory, not the executable's
      // location.
      string currentDirectory = Directory.GetCurrentDirectory();
      string assembliesDirectory = Path.Combine(currentDirectory, ASSEMBLIES_DIRECTORY_NAME);

      // The folder is set first, so the executing assembly and the folder's assemblies are both
      // loaded here.
      StartDirectoryWatch(assembliesDirectory);
      LoadAssemblies();

      // DisplayMember "Name" shows Type.Name, so two types with the same simple name in different
      // namespaces look alike.
      clbModules.DataSource = m_modules;
      clbModules.DisplayMember = "Name";
      clbModules.SelectedIndexChanged += new EventHandler(clbModules_SelectedIndexChanged);
      
      clbServiceProviders.DataSource = m_serviceProviders;
      clbServiceProviders.DisplayMember = "Name";
      clbServiceProviders.SelectedIndexChanged += new EventHandler(clbServiceProviders_SelectedIndexChanged);

      // The handlers are attached only after binding, so the first item's description is shown by
      // hand here, preferring modules.
      if (clbModules.Items.Count > 0)
      {
        clbServiceProviders.SelectedItem = null;
        UpdateDescription(clbModules.Items[0]);
        clbModules.Select();
      }
      else if (clbServiceProviders.Items.Count > 0)
      {
        UpdateDescription(clbServiceProviders.Items[0]);
        clbServiceProviders.Select();
      }
    }
    #region private methods

    private void StartDirectoryWatch(string assembliesDirectory)
    {
      if (!Directory.Exists(assembliesDirectory))
      {
        return;
      }

      m_assembliesDirectory = new DirectoryInfo(assembliesDirectory);
      m_directoryWatchTimer.Start();
    }

    private void m_directoryWatchTimer_Tick(object sender, EventArgs e)
    {
      RefreshAssembliesFromDir();
    }

    /// <summary>
    /// For each DLL, the first exported type found in neither list sends the whole assembly through
    /// LoadAssembly. The Contains checks in AddModule and AddServiceProvider keep repeated passes
    /// from adding duplicates.
    /// </summary>
    private void RefreshAssembliesFromDir()
    {
      string[] files = ReadAssembliesDir();
      if (files == null)
      {
        return;
      }

      foreach (string f in files)
      {
        Assembly currentAssembly;
        // A file that fails to load, such as a native DLL, is skipped.
        try
        {
          currentAssembly = Assembly.LoadFrom(f);
        }
        catch
        {
          currentAssembly = null;
        }

        if (currentAssembly == null)
        {
          continue;
        }

        Type[] assemblyTypes = currentAssembly.GetExportedTypes();

        foreach (Type aType in assemblyTypes)
        {
          if (m_modules.Contains(aType) || m_serviceProviders.Contains(aType))
          {
            continue;
          }

          LoadAssembly(currentAssembly);
          break;
        }
      }
    }

    private void StopDirectoryWatch()
    {
      m_directoryWatchTimer.Stop();
    }

    private void LoadAssemblies()
    {
      // The executing assembly goes first, so its types come before the folder's types in both
      // lists.
      LoadAssembly(Assembly.GetExecutingAssembly());

      string[] files = ReadAssembliesDir();
      if (files == null)
      {
        return;
      }

      foreach (string f in files)
      {
        Assembly assembly;
        try
        {
          assembly = Assembly.LoadFrom(f);
        }
        catch
        {
          assembly = null;
        }

        // A failed load leaves null here, which LoadAssembly ignores.
        LoadAssembly(assembly);
      }
    }
    
    private void LoadAssembly(Assembly assembly)
    {
      if (assembly == null)
      {
        return;
      }

      foreach (Type t in assembly.GetExportedTypes())
      {
        // Skips abstract types, which includes interfaces, and types without a public constructor.
        // A type implementing both interfaces is added to both lists.
        if (t.IsAbstract || 0 == t.GetConstructors().Length)
        {
          continue;
        }

        if (typeof(IXtModule).IsAssignableFrom(t))
        {
          AddModule(t);
        }

        if (typeof(IXtServiceProvider).IsAssignableFrom(t))
        {
          AddServiceProvider(t);
        }
      }
    }

    private void AddModule(Type assemblyType)
    {
      if (!m_modules.Contains(assemblyType))
      {
        m_modules.Add(assemblyType);
      }
    }

    private void AddServiceProvider(Type assemblyType)
    {
      if (!m_serviceProviders.Contains(assemblyType))
      {
        m_serviceProviders.Add(assemblyType);
      }
    }

    private Type[] GetServices(Type providerType)
    {
      // Creates a new provider instance each time its description is shown, and copies
      // SupportedServices into an array sized from its Count.
      IXtServiceProvider provider = (IXtServiceProvider)providerType.Assembly.CreateInstance(providerType.FullName);
      Type[] services = new Type[provider.SupportedServices.Count];
      provider.SupportedServices.CopyTo(services, 0);
      return services;
    }

    private String[] ReadAssembliesDir()
    {
      if (m_assembliesDirectory == null)
      {
        return null;
      }

      // Only top-level *.dll files are read; subfolders are not searched.
      FileInfo[] files = m_assembliesDirectory.GetFiles("*.dll", SearchOption.TopDirectoryOnly);

      String[] fileNames = new String[files.Length];
      for (int i = 0; i < files.Length; i++)
      {
        fileNames[i] = files[i].FullName;
      }

      return fileNames;
    }

    /// <summary>
    /// Handles the Go button; CheckedItems keeps the order of the list.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      foreach (object selected in clbModules.CheckedItems)
      {
        // The items are Type instances, because the lists are bound to lists of Type.
        m_selectedModules.Add(selected as Type);
      }

      foreach (object selected in clbServiceProviders.CheckedItems)
      {
        m_selectedServiceProviders.Add(selected as Type);
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    private void clbModules_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Setting the other list's SelectedItem to null fires that list's handler with no selection.
      // This return stops that handler from clearing the description just shown.
      if (clbModules.SelectedItem == null)
      {
        return;
      }

      ClearDescription();

      clbServiceProviders.SelectedItem = null;
      UpdateDescription(clbModules.SelectedItem);

      // Gives focus back to this list after the other list has been changed.
      clbModules.Select();
    }

    private void clbServiceProviders_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (clbServiceProviders.SelectedItem == null)
      {
        return;
      }

      ClearDescription();

      clbModules.SelectedItem = null;
      UpdateDescription(clbServiceProviders.SelectedItem);

      clbServiceProviders.Select();
    }

    private void UpdateDescription(object selectedItem)
    {
      Type currentAssemblyItem = selectedItem as Type;
      if (currentAssemblyItem == null)
      {
        return;
      }

      string description = string.Empty;

      // The module test comes first, so a type implementing both interfaces is described only as a
      // module. For a provider with two services, the text is "Service Provider: X", then
      // "Services:", then each service name on its own line.
      if (typeof(IXtModule).IsAssignableFrom(currentAssemblyItem))
      {
        description = "Module: " + currentAssemblyItem.Name;
      }
      else if (typeof(IXtServiceProvider).IsAssignableFrom(currentAssemblyItem))
      {
          Type[] services = GetServices(currentAssemblyItem);

          description = "Service Provider: " + currentAssemblyItem.Name;
          if ((services != null) && (services.Length > 0))
          {
              description += System.Environment.NewLine + "Services:";
              foreach (Type service in services)
              {
                  description += System.Environment.NewLine + service.Name;
              }
          }
      }

      tbDescription.Text = description;
    }

    private void ClearDescription()
    {
      tbDescription.Clear();
    }
    #endregion //private methods

    #region public methods
    /// <summary>
    /// Empty unless Go was pressed, because only btnOk_Click fills the returned list.
    /// </summary>
    public IList<Type> Modules
    {
      get
      {
        return m_selectedModules;
      }
    }

    public IList<Type> ServiceProviders
    {
      get
      {
        return m_selectedServiceProviders;
      }
    }
    #endregion //public methods
  }
}
