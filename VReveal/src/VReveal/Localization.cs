/*
 * Looks up UI strings by key from resources embedded in the assembly that holds MainForm. It also
 * builds, once, a file-based resource manager from a folder named after the current culture. All
 * state is static: the culture list is built on the first lookup, and the init flag keeps
 * LoadCulture from running twice.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;

namespace VReveal
{
    class Localization
    {
        public static ResourceManager LocRM;
        public static bool init;
        public static List<string> supportedCultures;

        /// <summary>
        /// Resets init, so constructing an instance lets a later LoadCulture call build LocRM
        /// again.
        /// </summary>
        public Localization()
        {
            init = false;
        }

        public static void addCultures()
        {
            supportedCultures = new List<string>();
            supportedCultures.Add("sr-Cyrl-CS");
            supportedCultures.Add("en");
            supportedCultures.Add("de");
            supportedCultures.Add("fr");
            supportedCultures.Add("es");
            supportedCultures.Add("it");
            supportedCultures.Add("ja");
            supportedCultures.Add("ru");
        }

        /// <summary>
        /// Each call creates a new ResourceManager over the embedded ResourceDefault resources and
        /// returns the value stored for key s. A key with no string yields an empty string, never
        /// null.
        /// </summary>
        public static string useString(string s)
        {
            if (supportedCultures == null)
            {
                addCultures();
            }

            CultureInfo CCCulture;

            if (supportedCultures.IndexOf(CultureInfo.CurrentCulture.TwoLetterISOLanguageName) > 0)
            {
                CCCulture = CultureInfo.CurrentCulture;
            }
            else
            {
                CCCulture = new CultureInfo("en-US");
            }

            ResourceManager resourceManager = new ResourceManager("VReveal.Resources.LocalizationResources.ResourceDefault", typeof(VReveal.MainForm).Assembly);

            if (resourceManager == null)
            {
                throw new Exception(
                    "Failed to load resources!");
            }

            string retValue = resourceManager.GetString(s);
            if (retValue != null)
            {
                return retValue;
            }
            return "";
        }

        public static void LoadCulture()
        {
            if (!Localization.init)
            {
                // Set before the manager is created, so later calls skip this whole block.
                Localization.init = true;

                // For current culture de-DE this gives <startup folder>\de-DE, where the manager
                // looks for ResourceDefault resource files.
                string l_path = Path.Combine(Application.StartupPath, CultureInfo.CurrentCulture.ToString());

                LocRM = ResourceManager.CreateFileBasedResourceManager("ResourceDefault",l_path,null);


                if (LocRM == null)
                {
                    throw new Exception(
                        "Failed to load resources!");
                }
            }

        }

    }
}
