using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Resources;

namespace SelleVel
{
    /// <summary>
    /// This class represents configuration of localization resources.
    /// </summary>
    public class LocalizationConfig
    {
        /// <summary>
        /// Indicates resource assembly.
        /// </summary>
        private Assembly assembly;
        /// <summary>
        /// Indicates resource path.
        /// </summary>
        private string resourcePath = "";

        /// <summary>
        /// This property indicates on configuration resource path.
        /// </summary>
        public string ResourcePath
        {
            get { return resourcePath; }
            set { resourcePath = value; }
        }

        /// <summary>
        /// This property indicates on assembly,
        /// i.e. in which assembly string tables can be find.
        /// </summary>
        public Assembly Assembly
        {
            get { return assembly; }
            set { assembly = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">Resource path</param>
        /// <param name="assembly">Resource assembly</param>
        public LocalizationConfig(string path, Assembly assembly)
        {
            Assembly = assembly;
            ResourcePath = path;
        }
    }

    public class HelpClass {
        public static string helpfileUrl;
        public HelpClass()
        {
            helpfileUrl = "CARMELHELP.CHM";
        }

        public static void ShowHelp(string keyword)
        {
            // Creating an instance only sets the shared default file name, which happens when no
            // name has been set yet.
            if (helpfileUrl == null) new HelpClass();
            // A null parent means the help window is not owned by any form. The keyword is looked
            // up in the help file's index.
            Help.ShowHelp(null, helpfileUrl, HelpNavigator.KeywordIndex, keyword);
        }

    }

    /// <summary>
    /// Implements the ILocalization interface for string localization.
    /// </summary>
    public class LocalizationTool : ILocalization 
    {
        private LocalizationConfig config;
        /// <summary>
        /// ResourceManager for localizaation
        /// </summary>
        public System.Resources.ResourceManager LocRM;
        /// <summary>
        /// Resource manager initialised
        /// </summary>
        public bool init;
        /// <summary>
        /// List of specified Cultures o be used by translator program
        /// </summary>
        public List<string> supportedCultures;



        /// <summary>
        /// Takes the resource location that every useString call uses.
        /// </summary>
        public LocalizationTool(LocalizationConfig config)
        {
            init = false;
            // The config is stored before the null check, and a null config throws, so config is
            // never null after construction.
            this.config = config;
            if (config == null)
                throw new Exception("LocalizationConfig == null");
        }

        /// <summary>
        /// This method initialises list of all languages supported
        /// languages will be extracted from the resorce files specified in the list
        /// </summary>
        public void addCultures()
        {
            // The list is rebuilt on each call, which replaces any cultures added earlier.
            supportedCultures = new List<string>();
            supportedCultures.Add("sr-Cyrl-CS"); //srpski cirilicno
            supportedCultures.Add("en");        //English
            supportedCultures.Add("de");        //German
            supportedCultures.Add("fr");        //Frech
            supportedCultures.Add("es");        //Spanish
            supportedCultures.Add("it");        //Italian
            supportedCultures.Add("ja");        //Japan
        }

        /// <summary>
        /// returns localisated string
        /// </summary>
        /// <param name="s"> string in English language, which will be localisated</param>
        public virtual string useString(string s)
        {
            System.Globalization.CultureInfo ci;

            if (supportedCultures == null)
                addCultures();

            // Any language not found by this lookup falls back to en-US.
            if (supportedCultures.IndexOf(System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName) > 0)
                ci = System.Globalization.CultureInfo.CurrentCulture;
            else
                ci = new System.Globalization.CultureInfo("en-US");

            // A new ResourceManager is built on every call from the configured base name and
            // assembly.
            ResourceManager rm = new ResourceManager(config.ResourcePath, config.Assembly);
            if (rm == null)
            {
                throw new Exception("Failed to load resources!");
            }
            string sLang = rm.GetString(s);

            // A key with no entry returns an empty string rather than null.
            if (sLang == null)
                return ("");

            return (sLang);
        }


        /// <summary>
        /// This method forces loading of the 'Your_Verbal_Orders'.exe directory
        /// resource files first, Current_Culture.Languge (file content of this method should be changed to
        /// desire the directory from where this file should be loaded)
        /// </summary>
        public void LoadCulture()
        {
            if (init == false)
            {

                // The flag is set before the manager is created, so it is only tried once, even if
                // creation throws.
                init = true;
                // The folder is named after the full current culture, for example "de-DE", under
                // the application's startup folder.
                string pathName = Path.Combine(Application.StartupPath, System.Globalization.CultureInfo.CurrentCulture.ToString());
                // The resources are read from files named from the "ResourceDefault" base name in
                // that folder, not from a satellite assembly.
                LocRM = System.Resources.ResourceManager.CreateFileBasedResourceManager("ResourceDefault", pathName, null);
                if (LocRM == null)
                {
                    throw new Exception("Failed to load resources!");
                }
            }
        }
    }




    /// <summary>
    /// ChangeUICulture class represents a way of dynamic changing language
    /// without restarting application.
    /// For using this class you must have resources dll for each language you want to include in the
    /// translation, because the way of changing language is changing appropriate Culture, so the only thing needed is 
    /// call apropriate method of this class, and form that are added should immediatly appear on the proper laguage.
    /// </summary>
    public class ChangeUICulture
    {
        private List<Form> forms;
        private List<UserControl> uControls;

        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeUICulture()
        {
            forms = new List<Form>(1);
            uControls = new List<UserControl>(1);
        }

        /// <summary>
        /// Add form to localization
        /// </summary>
        /// <param name="form">Add form</param>
        public void AddForm(Form form)
        {
            // Null forms are ignored, so the list holds only instances. The same form can be added
            // more than once.
            if (form != null)
            {
                forms.Add(form);
            }
        }

        /// <summary>
        /// Add user control to localization
        /// </summary>
        /// <param name="uControl">User control</param>
        public void AddControl(UserControl uControl)
        {
            if (uControl != null)
            {
                uControls.Add(uControl);
            }
        }

        /// <summary>
        /// Change culture type string
        /// </summary>
        /// <param name="lang">Culture type string</param>
        public void ApplyCultureLang(string lang)
        {
            // Throws for a name that .NET does not recognize as a culture.
            ApplyCulture(new CultureInfo(lang));
        }

        /// <summary>
        /// Apply new culture info
        /// </summary>
        /// <param name="cultureInfo">Changes will be applied</param>
        public void ApplyCulture(CultureInfo cultureInfo)
        {
            // Only the calling thread's UI culture is changed, and ComponentResourceManager reads
            // that culture when looking up texts. Call this on the UI thread that owns the forms.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            // Every registered form is relocalized first, then every registered user control.
            for (int i = 0; i < forms.Count; i++)
            {
                ApplyCultureToForm(forms[i]);
            }
            for (int i = 0; i < uControls.Count; i++)
            {
                ApplyCultureToUserControl(uControls[i]);
            }
        }

        /// <summary>
        /// Apply new culture info to form
        /// </summary>
        /// <param name="form">Changes will be applied</param>
        private void ApplyCultureToForm(Form form)
        {
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            // DeclaredOnly limits the search to fields declared on the concrete type, so controls
            // held in fields of a base form are not relocalized.
            FieldInfo[] fields = form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            List<ChangeInfo> changeInfos = new List<ChangeInfo>(fields.Length + 1);
            // "$this" is the designer's resource prefix for the form itself, which is why the form
            // is added to the list first.
            changeInfos.Add(new ChangeInfo("$this", form, form.GetType()));
            for (int i = 0; i < fields.Length; i++)
            {
                changeInfos.Add(new ChangeInfo(fields[i].Name, fields[i].GetValue(form), fields[i].FieldType));
            }
            changeInfos.TrimExcess();
            ApplyCultureGeneral(resources, fields, changeInfos, true);
        }

        /// <summary>
        /// Apply new culture info to user control
        /// </summary>
        /// <param name="userControl">Changes will be applied</param>
        public void ApplyCultureToUserControl(UserControl userControl)
        {
            ComponentResourceManager resources = new ComponentResourceManager(userControl.GetType());
            FieldInfo[] fields = userControl.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            List<ChangeInfo> changeInfos = new List<ChangeInfo>(fields.Length + 1);
            changeInfos.Add(new ChangeInfo("$this", userControl, userControl.GetType()));
            for (int i = 0; i < fields.Length; i++)
            {
                changeInfos.Add(new ChangeInfo(fields[i].Name, fields[i].GetValue(userControl), fields[i].FieldType));
            }
            changeInfos.TrimExcess();
            ApplyCultureGeneral(resources, fields, changeInfos, false);
        }

        /// <summary>
        /// Apply new culture info to user control
        /// </summary>
        /// <param name="changeInfos">Changes will be applied</param>
        private void ApplyCultureGeneral(ComponentResourceManager resources, FieldInfo[] fields, List<ChangeInfo> changeInfos, bool isForm)
        {
            int i;
            // Layout is suspended on every control before any text changes, so a text change does
            // not set off a relayout for each control.
            for (i = 0; i < changeInfos.Count; i++)
            {
                if (changeInfos[i].Type.IsSubclassOf(typeof(Control)))
                {
                    changeInfos[i].Type.InvokeMember("SuspendLayout", BindingFlags.InvokeMethod, null, changeInfos[i].Value, null);
                }
            }
            string text;
            for (i = 0; i < changeInfos.Count; i++)
            {
                // Only members with a writable string Text property are updated; all other fields
                // are skipped.
                if (changeInfos[i].Type.GetProperty("Text", System.Type.GetType("System.String")) != null)
                {
                    if (changeInfos[i].Type.GetProperty("Text", System.Type.GetType("System.String")).CanWrite)
                    {
                        // Keys follow the designer's resource naming, a field name or "$this" plus
                        // ".Text", for example "button1.Text".
                        text = resources.GetString(changeInfos[i].Name + ".Text");
                        
                        // A missing or empty resource entry leaves the current text as it is.
                        if (text != null && text != "")
                        {
                            changeInfos[i].Type.InvokeMember(
                                "Text",
                                BindingFlags.SetProperty,
                                null,
                                changeInfos[i].Value,
                                new object[] { text }
                                );
                        }
                    }
                }
            }
            // Layout is resumed in reverse order, so the form or control itself ("$this", first in
            // the list) resumes last, after all of its child controls.
            for (i = changeInfos.Count - 1; i >= 0; i--)
            {
                if (changeInfos[i].Type.IsSubclassOf(typeof(Control)))
                {
                    changeInfos[i].Type.InvokeMember("ResumeLayout", BindingFlags.InvokeMethod, null, changeInfos[i].Value, new object[] { true });
                }
            }
        }

        /// <summary>
        /// This class contains information about changes
        /// </summary>
        private class ChangeInfo
        {
            private string name;
            private object value;
            private Type type;

            public string Name
            {
                get { return name; }
            }

            public object Value
            {
                get { return value; }
            }

            public Type Type
            {
                get { return type; }
            }

            public ChangeInfo(string name, object value, Type type)
            {
                this.name = name;
                this.value = value;
                this.type = type;
            }
        }
    }
    /// <summary>
    /// this class can be used as additional tool for managing languages
    /// </summary>
    public class Languages
    {

        /// <summary>
        /// This method copyes and renames default (EN) language resource files to 
        /// the directory specified by destLang 
        /// in pathEN variable must be specified path of the source files
        /// </summary>
        /// <param name="pathEN">specifies default (English) languge directory from which files will be cloned</param>
        /// <param name="destLang">name of the destination directory </param>
        public static void extractLanguage(string pathEN, string destLang)
        {
            System.IO.DirectoryInfo sourceDir = new DirectoryInfo(pathEN);
            // The new language folder is created beside the source folder, under the same parent.
            System.IO.DirectoryInfo destDir = sourceDir.Parent.CreateSubdirectory(destLang);
            foreach (System.IO.FileInfo f in sourceDir.GetFiles())
            {
                string newFileName = f.Name;
                string newSourcePath = Path.Combine(sourceDir.ToString(), newFileName);
                string newDestPath = Path.Combine(destDir.ToString(), Path.GetFileName(newFileName));

                // The copy overwrites files of the same name already in the destination folder.
                File.Copy(newSourcePath, newDestPath, true);
            }
            // Renaming runs as a second pass over the destination folder, after every file has
            // been copied there.
            foreach (System.IO.FileInfo f in destDir.GetFiles())
            {
                string newFileName = f.Name;
                int dotindex = newFileName.IndexOf(".");
                // Only the two characters right after the first dot are swapped for destLang, so
                // "Strings.en.resx" copied with destLang "de" becomes "Strings.de.resx". The
                // source names are expected to carry a two-letter code in that spot.
                newFileName = newFileName.Remove(dotindex + 1, 2);                       //removes two letter culture representation of the source directory
                newFileName = newFileName.Insert(dotindex + 1, destLang);                // inserts new two letter culture representation from destination directory

                string oldFileName = Path.Combine(destDir.ToString(), f.Name);           // gets old file name, which was kept from the source
                string newDestPath = Path.Combine(destDir.ToString(), Path.GetFileName(newFileName));

                if (String.Equals(oldFileName, newDestPath, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (File.Exists(newDestPath))
                    File.Delete(newDestPath);
                File.Move(oldFileName, newDestPath);                                      // A new file name is set.

            }

        }
    }
    enum HelpKeywords
    {
        Browse,
        Fix,
        Edit,
        File,
        Print,
        Share
    }

    /// <summary>
    /// Represents interface for string localization.
    /// This is a minimal required interface for each localization class.
    /// </summary>
    public interface ILocalization
    {
        /// <summary>
        /// Localizaes the provided string.
        /// </summary>
        /// <param name="s">String to localize</param>
        /// <returns>Localized string</returns>
        string useString(string s);

    }

}
