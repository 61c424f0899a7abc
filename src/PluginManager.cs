/*
 * Keeps a static registry of editor plugins, found by reflection in three places: the running
 * assembly, every DLL in the Plugins folder, and C# sources under each Brushes subfolder, which
 * are compiled at run time. RefreshPlugins empties the lists and feeds each assembly to AddPlugin.
 * AddPlugin creates one instance of every public IPlugin class and files it by its PluginType, and
 * files exporters also by ExportType. The Default and Creator properties then pick one plugin per
 * kind, and the menu builders turn the lists into ToolStripMenuItems, so RefreshPlugins has to run
 * before any of them is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PernEdit;
using System.Windows.Forms;
using System.Drawing;
using PernEdit.Plugin;
using System.IO;
using PernEditor.Editors;
using PernEditor.Creators;
using Microsoft.CSharp;

namespace PernEditor
{
    public class PluginManager
    {
        /// <summary>
        /// Explicit choice for Creator; while it is null, the first registered creator is used.
        /// </summary>
        static ICreatePlugin creator = null;
        static List<ICreatePlugin> creators = new List<ICreatePlugin>();
        static List<IRenderablePlugin> renderables = new List<IRenderablePlugin>();
        static List<IExportPlugin> exporters = new List<IExportPlugin>();
        /// <summary>
        /// Filled by AddPlugin from each exporter's ExportType; an exporter whose ExportType the
        /// switch does not handle lands only in exporters.
        /// </summary>
        public static List<IExportPlugin> MapExporters = new List<IExportPlugin>();
        public static List<IExportPlugin> ImageExporters = new List<IExportPlugin>();
        public static List<IExportPlugin> ResourceExporters = new List<IExportPlugin>();
        public static List<IExportPlugin> WorldExporters = new List<IExportPlugin>();
        public static List<IExportPlugin> LayerExporters = new List<IExportPlugin>();
        static List<IImportPlugin> importers = new List<IImportPlugin>();
        static List<IBrushStamperPlugin> brushStampers = new List<IBrushStamperPlugin>();

        /// <summary>
        /// AddPlugin overwrites each of these with every exporter of that kind it registers, so
        /// after loading they hold the last one found. The getters fall back to the first list
        /// entry only while the field is null.
        /// </summary>
        static IExportPlugin defaultMapExporter;
        static IExportPlugin defaultImageExporter;
        static IExportPlugin defaultResourceExporter;
        static IExportPlugin defaultWorldExporter;
        static IExportPlugin defaultLayerExporter;
        static IBrushStamperPlugin defaultBrushStamper;

        public static IExportPlugin DefaultMapExporter
        {
            get
            {
                // For example, with two map exporters loaded and this field then set to null, the
                // getter returns MapExporters[0]; with no map exporters it returns null.
                if (defaultMapExporter == null && MapExporters.Count > 0)
                {
                    return MapExporters[0];
                }
                else
                    return defaultMapExporter;
            }
            set { defaultMapExporter = value; }
        }

        public static IExportPlugin DefaultImageExorter
        {
            get
            {
                if (defaultImageExporter == null && ImageExporters.Count > 0)
                {
                    return ImageExporters[0];
                }
                else
                    return defaultImageExporter;
            }
            set { defaultImageExporter = value; }
        }

        public static IExportPlugin DefaultResourceExporter
        {
            get
            {
                if (defaultResourceExporter == null && ResourceExporters.Count > 0)
                {
                    return ResourceExporters[0];
                }
                else
                    return defaultResourceExporter;
            }
            set { defaultResourceExporter = value; }
        }

        public static IExportPlugin DefaultWorldExporter
        {
            get
            {
                if (defaultWorldExporter == null && WorldExporters.Count > 0)
                {
                    return WorldExporters[0];
                }
                else
                    return defaultWorldExporter;
            }
            set { defaultWorldExporter = value; }
        }

        public static IExportPlugin DefaultLayerExporter
        {
            get
            {
                if (defaultLayerExporter == null && LayerExporters.Count > 0)
                {
                    return LayerExporters[0];
                }
                else
                    return defaultLayerExporter;
            }
            set { defaultLayerExporter = value; }
        }

        public static List<IRenderablePlugin> Renderables
        {
            get { return renderables; }
        }

        public static List<IExportPlugin> Exporters
        {
            get { return exporters; }
        }

        public static List<IImportPlugin> Importers
        {
            get { return importers; }
        }

        public static List<ICreatePlugin> Creators
        {
            get { return creators; }
        }

        public static ICreatePlugin Creator
        {
            get
            {
                // An explicitly set creator wins; otherwise the getter returns the first
                // registered creator, or null when there are none.
                if (creator == null && Creators.Count >= 1)
                {
                    return Creators[0];
                }
                else
                    return creator;
            }
            set { creator = value; }
        }

        public static List<IBrushStamperPlugin> BrushStampers
        {
            get { return brushStampers; }
        }

        /// <summary>
        /// Unlike the exporter defaults, this has no fallback and AddPlugin never sets it, so it
        /// stays null until a caller assigns it.
        /// </summary>
        public static IBrushStamperPlugin DefaultBrushType
        {
            get { return defaultBrushStamper; }
            set { defaultBrushStamper = value; }
        }

        public static void RefreshPlugins()
        {
            // The lists are emptied so a second refresh does not pile up entries. The default
            // fields are left as they were, so a default from an earlier load survives if its kind
            // is not found again.
            creators.Clear();
            renderables.Clear();
            exporters.Clear();
            importers.Clear();
            brushStampers.Clear();
           MapExporters.Clear();
           WorldExporters.Clear();
           LayerExporters.Clear();
           ImageExporters.Clear();
           ResourceExporters.Clear();
            // The editor's own plugins (the World Explorer, the creator) load like any other.
            AddPlugin(Assembly.GetExecutingAssembly());
            FileInfo[] files = null;
            DirectoryInfo plugins = null;
            try
            {
                plugins = new DirectoryInfo(Editor.GetPathFromRelative("Plugins"));
                // If the Plugins folder is missing, this throws and the outer catch below silently
                // skips all DLL loading, leaving only the editor's own plugins.
                files = plugins.GetFiles("*.dll");
                foreach (FileInfo file in files)
                {
                    try
                    {
                        // A DLL that fails to load, has a type that cannot be read, or has a
                        // plugin class that cannot be constructed is reported and skipped. Its
                        // plugins registered before the failure stay in the lists, and the
                        // remaining DLLs still load.
                        Assembly ass = Assembly.LoadFile(file.FullName);
                        AddPlugin(ass);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(String.Format("Errors found in {0}.  This plugin will not be loaded\n{1}", file.Name, ex.GetBaseException().Message));
                    }
                    // Checked after every DLL: while no creator plugin has been registered, the
                    // Creator property falls back to a new CreateWorld, since its getter returns
                    // this field whenever it is set. With no DLLs in the Plugins folder, this
                    // never runs.
                    if (creators.Count < 1)
                    {
                        creator = new CreateWorld();
                    }
                    
                }
            }
            catch (Exception) { }

            //Now do the Brushes
            plugins = new DirectoryInfo(Editor.GetPathFromRelative("Brushes"));
            // The Brushes folder must exist; GetDirectories throws if it does not, and nothing
            // here catches the exception.
            DirectoryInfo[] projects = plugins.GetDirectories();
            foreach (DirectoryInfo project in projects)
            {
                if (project.Name != "Base")
                {
                    System.CodeDom.Compiler.CompilerResults cr = CompileSource(project.FullName);
                    // Only an error-free compile is loaded. A failed compile shows one message for
                    // the whole folder, without the compiler's errors.
                    if (cr.Errors == null || (cr.Errors != null && cr.Errors.HasErrors == false))
                    {
                        try
                        {
                            AddPlugin(cr.CompiledAssembly);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(String.Format("Errors found in {0}.  This plugin will not be loaded\n{1}", project.Name, ex.GetBaseException().Message));
                        }
                    }
                    else
                        MessageBox.Show(String.Format("Errors found in {0}.  This plugin will not be loaded", project.Name));
                }
            }
            
            
        }

        private static void AddPlugin(Assembly ass)
        {
            Type[] types = ass.GetTypes();
            foreach (Type type in types)
            {
                // IsNotPublic being false means the type is public, top level or nested. It must
                // also have a public parameterless constructor for Activator.CreateInstance, or
                // the exception stops the rest of this assembly.
                if (type.IsClass && type.IsNotPublic == false && type.GetInterfaces().Contains(typeof(IPlugin)))
                {
                    IPlugin plugin = (IPlugin)Activator.CreateInstance(type);
                    if (plugin.Type == PluginType.Export)
                    {
                        IExportPlugin ep = plugin as IExportPlugin;
                        // Only the combined exporters list is checked for a duplicate ID; the
                        // per-kind lists below take the exporter regardless.
                        if (!Contains(exporters.ToArray(), plugin))
                            exporters.Add(ep);
                        switch (ep.ExportType)
                        {
                            case ExportType.Map:
                                defaultMapExporter = ep;
                                MapExporters.Add(ep);
                                break;

                            case ExportType.Layer:
                                defaultLayerExporter = ep;
                                LayerExporters.Add(ep);
                                break;

                            case ExportType.Image:
                                defaultImageExporter = ep;
                                ImageExporters.Add(ep);
                                break;

                            case ExportType.Resources:
                                defaultResourceExporter = ep;
                                ResourceExporters.Add(ep);
                                break;

                            case ExportType.World:
                                defaultWorldExporter = ep;
                                WorldExporters.Add(ep);
                                break;

                        }
                    }
                    else if (plugin.Type == PluginType.Import)
                    {
                        if (!Contains(importers.ToArray(), plugin))
                            importers.Add(plugin as IImportPlugin);

                    }
                    else if (plugin.Type == PluginType.Renderable)
                    {
                        if (!Contains(renderables.ToArray(), plugin))
                            renderables.Add(plugin as IRenderablePlugin);
                    }
                    else if (plugin.Type == PluginType.Creator)
                    {
                        if (!Contains(creators.ToArray(), plugin))
                            creators.Add(plugin as ICreatePlugin);
                    }
                    else if (plugin.Type == PluginType.BrushStamper)
                    {
                        if (!Contains(brushStampers.ToArray(), plugin))
                            brushStampers.Add(plugin as IBrushStamperPlugin);

                        // A brush stamper with this fixed ID also becomes the world's default
                        // brush stamper; every other stamper is only listed.
                        if (plugin.ID == new Guid("B3CAFE11-66E6-4c3b-B4B9-5F31E3E21A17"))
                        {
                            PernEdit.WorldEntities.World.DefaultBrushStamper = plugin as IBrushStamperPlugin;
                        }
                    }
                }
            }
        }

        public static System.CodeDom.Compiler.CompilerResults CompileSource(string directory)
        {
            // Builds a DLL from every .cs file directly in the folder, without searching
            // subfolders. It references PernEdit.dll from the editor's path plus the System,
            // Windows Forms and Drawing assemblies, so source needing any other assembly fails to
            // compile.
            CSharpCodeProvider cscp = new CSharpCodeProvider();
            System.CodeDom.Compiler.CompilerParameters cp = new System.CodeDom.Compiler.CompilerParameters();
            cp.GenerateExecutable = false;
            cp.ReferencedAssemblies.Add(Editor.GetPathFromRelative("PernEdit.dll"));
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            cp.ReferencedAssemblies.Add("System.Drawing.dll");
            
            DirectoryInfo plugins = new DirectoryInfo(directory);

            List<string> files = new List<string>();
            FileInfo[] fi = plugins.GetFiles();
            foreach (FileInfo f in fi)
            {
                if (f.Extension == ".cs")
                {
                    files.Add(f.FullName);
                }
            }

            return cscp.CompileAssemblyFromFile(cp, files.ToArray());
            
        }

        /// <summary>
        /// Matches by ID alone, so two plugin classes sharing a GUID count as the same and the
        /// later one is not added. Every element is taken to be an IPlugin.
        /// </summary>
        private static bool Contains(object[] list, IPlugin plugin)
        {
            foreach (object obj in list)
            {
                if ((obj as IPlugin).ID == plugin.ID)
                    return true;
            }
            return false;
        }
        public static ToolStripMenuItem[] ExportMenu(Editor editor)
        {

            // One item per exporter, in load order, labelled with the plugin's ToString() and
            // wired straight to that plugin's MenuHandler.
            ToolStripMenuItem[] menus = new ToolStripMenuItem[exporters.Count];
            int i = 0;
            foreach (IExportPlugin plugin in exporters)
            {
                menus[i++] = new ToolStripMenuItem(plugin.ToString(), null, plugin.MenuHandler);
            }
            return menus;
        }
        public static ToolStripMenuItem[] ImportMenu(Editor editor)
        {

            // Same as ExportMenu, for importers.
            ToolStripMenuItem[] menus = new ToolStripMenuItem[importers.Count];
            int i = 0;
            foreach (IImportPlugin plugin in importers)
            {
                menus[i++] = new ToolStripMenuItem(plugin.ToString(), null, plugin.MenuHandler);
            }
            return menus;
        }

        public static ToolStripMenuItem[] PluginViewMenu(Editor editor, Form parent, EventHandler handler)
        {
            // Unlike the other menus, every item gets the caller's handler, which must work out
            // the chosen plugin from the item's text. For example, the WorldExplorer plugin, whose
            // ToString() returns its Name, gives the text "World Explorer".
            ToolStripMenuItem[] menus = new ToolStripMenuItem[renderables.Count];
            int i = 0;
            foreach (IRenderablePlugin plugin in renderables)
            {
                menus[i++] = new ToolStripMenuItem(plugin.ToString(), null, handler);
            }
            return menus;
        }
    }
}
