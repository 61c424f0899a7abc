/*
 * Edits the C# source of brushes kept one folder per brush under Brushes. Choosing a folder in the
 * dropdown loads its .cs file through the FileName setter. Save compiles the text first, and only
 * when that succeeds writes it back to the same path and reloads plugins. New copies the Base
 * template into a fresh folder, then selects it, which loads it through the same dropdown path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using PernEdit;

namespace PernEditor.Editors
{
    public partial class frmStamperManager : DockContent
    {
        public frmStamperManager()
        {
            InitializeComponent();

            DirectoryInfo root = new DirectoryInfo(PernEdit.Editor.GetPathFromRelative("Brushes"));
            DirectoryInfo[] dirs = root.GetDirectories();
            foreach (DirectoryInfo d in dirs)
            {
                // Base holds the Base.cst template that New copies from, so it is not offered as
                // an editable brush.
                if (d.Name != "Base")
                    m_brushesDD.Items.Add(d.Name);
            }
        }

        string m_fileName;
        /// <summary>
        /// The setter reads the file before storing the path, so a failed read leaves the previous
        /// path and text in place.
        /// </summary>
        private string FileName
        {
            get { return m_fileName; }
            set
            {
                TextReader r = null;
                try
                {
                    r = new StreamReader(value);
                    m_sourceTB.Text = r.ReadToEnd();
                    m_sourceTB.RefreshHilight();
                    m_fileName = value;
                }
                catch
                {
                    MessageBox.Show("error reading file: " + value);
                }
                finally
                {
                    if (r != null) r.Close();
                }
            }
        }

        void m_brushesDD_SelectedIndexChanged(object sender, EventArgs e)
        {
            DirectoryInfo d = new DirectoryInfo(Editor.GetPathFromRelative("Brushes\\" + m_brushesDD.SelectedItem.ToString()));
            if (d.Exists)
            {
                FileInfo[] fileInfos = d.GetFiles();
                // Each .cs file is loaded in turn, so in a folder with several, the last one
                // GetFiles returns becomes the current file.
                for (int i = 0; i < fileInfos.Length; i++)
                {
                    if (fileInfos[i].Extension == ".cs")
                    {
                        FileName = fileInfos[i].FullName;
                    }
                }
            }

        }

        void m_saveButton_Click(object sender, EventArgs e)
        {
            // Nothing is written unless the text compiles without errors.
            if (CheckSyntax())
            {
                TextWriter w = null;
                try
                {
                    // This overwrites the current file. With no brush chosen, FileName is null,
                    // the constructor throws, and the catch shows the abort message.
                    w = new StreamWriter(FileName);
                    w.Write(m_sourceTB.Text);
                    w.Close();

                    //Refresh Plugins
                    PluginManager.RefreshPlugins();
                    m_errorsTB.Text = "New Brushes Loaded Successfully!";
                }
                catch
                {
                    MessageBox.Show("Error saving file...aborting");
                }
                finally
                {
                    if (w != null) w.Close();
                }
            }
            else MessageBox.Show("Errors present");

        }

        private bool CheckSyntax()
        {
            //Create a new Compiler instance.
            System.CodeDom.Compiler.CodeDomProvider compiler = new Microsoft.CSharp.CSharpCodeProvider();

            //Set the options for the compilation.
            System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters();

            // The brush source can use only the types from PernEdit.dll and these three framework
            // assemblies.
            options.GenerateExecutable = false; // False = Compile to a .dll
            options.ReferencedAssemblies.Add(Editor.GetPathFromRelative("PernEdit.dll"));
            options.ReferencedAssemblies.Add("System.dll");
            options.ReferencedAssemblies.Add("System.Windows.Forms.dll");
            options.ReferencedAssemblies.Add("System.Drawing.dll");



            //Compile the code.
            System.CodeDom.Compiler.CompilerResults results = compiler.CompileAssemblyFromSource(options, m_sourceTB.Text);
            
            //Test for Errors
            System.CodeDom.Compiler.CompilerErrorCollection errors = results.Errors;
            m_errorsTB.Text = "";
            if (errors.HasErrors)
            {
                foreach (System.CodeDom.Compiler.CompilerError compErr in errors)
                {
                    m_errorsTB.Text = string.Format("{3}{0} (Line {1}): {2}\r\n",
                        compErr.IsWarning ? "Warning" : "ERROR", compErr.Line, compErr.ErrorText, m_errorsTB.Text);
                }
            }
            else m_errorsTB.Text = "Compile successfull!";

            // Warnings alone still count as success.
            return !results.Errors.HasErrors;
        }

        void m_syntaxButton_Click(object sender, EventArgs e)
        {
            CheckSyntax();
        }

        /// <summary>
        /// The list includes Base, so no new brush can take that name.
        /// </summary>
        string[] GetCurrentNames()
        {
            DirectoryInfo root = new DirectoryInfo(Editor.GetPathFromRelative("Brushes"));
            DirectoryInfo[] dirs = root.GetDirectories();
            string[] names = new string[dirs.Length];
            for (int i = 0; i < names.Length; i++)
                names[i] = dirs[i].Name;

            return names;
        }

        void m_newButton_Click(object sender, EventArgs e)
        {
            Creators.Exporters.frmInput input = new Creators.Exporters.frmInput();
            DialogResult result = input.ShowDialog();
            if (result != DialogResult.OK) return;

            string name = input.FormName;

            // "My Brush" becomes "My_Brush", which is then used for both the folder name and the
            // file name.
            name = name.Replace(' ', '_');

            List<string> currentNames  = new List<string>(GetCurrentNames());

            // The dialog is shown again for a duplicate name (case-sensitive match) or an empty
            // one. Cancelling at any point returns before anything is created.
            while(currentNames.Contains(name) || name.Length <1)
            {
                MessageBox.Show("Name allready exists");
                input.FormName = "";
                result = input.ShowDialog();
                if (result != DialogResult.OK) return;
                name = input.FormName;
                name = name.Replace(' ', '_');
            }
            //update this brush
            m_fileName = Editor.GetPathFromRelative(string.Format(@"Brushes\{0}\{0}.cs", name));
            Directory.CreateDirectory(Path.GetDirectoryName(m_fileName));
            TextReader r = new StreamReader(Editor.GetPathFromRelative(@"Brushes\Base\Base.cst"));
            TextWriter w = new StreamWriter(m_fileName);
            // The template is a format string: {0} gets the name and {1} a new GUID, so any
            // literal braces in it must be doubled.
            w.Write(string.Format(r.ReadToEnd(), name, Guid.NewGuid().ToString()));
            w.Close();
            r.Close();
            
            
            // Selecting the new entry raises SelectedIndexChanged, which loads the freshly written
            // file into the editor.
            m_brushesDD.Items.Add(name);
            m_brushesDD.SelectedItem = name;
        }
    }
}
