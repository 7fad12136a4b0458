/*
 * Two static routines copy language resource files on disk. extractLanguage copies every file in a
 * source folder into a sibling folder named for a target language code. It then renames each copy
 * by replacing the two characters after its first dot with that code. reorderLanguageFiles copies
 * each file in a folder into a fixed root directory, sending known base names into Browse, Fix,
 * Share or Resources\LocalizationResources subfolders. The two methods share no state and can be
 * called independently.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VReveal
{
    public class Languages
    {
        public static void extractLanguage(String pathEN, String destLang)
        {
            /* Copy all the files from the parentHash to the current one */
            DirectoryInfo parentHash = new DirectoryInfo(pathEN);
            // Creates a sibling of the source folder named for the target language, or reuses it
            // if it is already there; the source path needs a parent, since a drive root has none.
            DirectoryInfo destLangHash = parentHash.Parent.CreateSubdirectory(destLang);

            String auxName, fromTMP, toTMP;
            // Only top-level files are copied, and existing copies are overwritten, so the method
            // can be run again over the same target.
            foreach (FileInfo lang in parentHash.GetFiles())
            {
                auxName = lang.Name;
                fromTMP = Path.Combine(parentHash.ToString(), auxName);
                toTMP = Path.Combine(destLangHash.ToString(), Path.GetFileName(auxName));
                File.Copy(fromTMP, toTMP, true);
            }

            /* Rename the file to the new language */
            String aux;
            int index;
            String fromaux, toaux;

            // Lists the target folder afresh, so files that were already there before the copy are
            // renamed along with the new copies.
            foreach (FileInfo lang in destLangHash.GetFiles())
            {
                aux = lang.Name;
                // Replaces exactly two characters after the first dot with the language code:
                // Main.en.resx with destLang fr gives index 4, removes en and yields Main.fr.resx;
                // a name with no dot gives index -1, so its first two characters are swapped
                // instead.
                index = aux.IndexOf(".");
                aux = aux.Remove(index + 1, 2);
                aux = aux.Insert(index + 1, destLang);
                fromaux = Path.Combine(destLangHash.ToString(), lang.Name);
                toaux = Path.Combine(destLangHash.ToString(), Path.GetFileName(aux));
                // A file that already carries the new name is left as it is; an older file with
                // the new name is replaced.
                if (String.Equals(fromaux, toaux, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (File.Exists(toaux))
                    File.Delete(toaux);
                File.Move(fromaux, toaux);
            }
        }

        public static void reorderLanguageFiles(String langPath)
        {
            /* Testing configFiles */
            String defaultPath = "C:\\Documents and Settings\\devuser.WORKSTATION\\Desktop\\Project\\code\\branches\\1.0\\DrareLio";

            // Each top-level file in langPath is copied, never moved, so the source folder is left
            // intact.
            DirectoryInfo langHash = new DirectoryInfo(langPath);
            String aux, fromTMP, toTMP;
            int index;
            String newPath;
            foreach (FileInfo lang in langHash.GetFiles())
            {
                aux = lang.Name;
                fromTMP = Path.Combine(langHash.ToString(), lang.Name);
                toTMP = Path.Combine(defaultPath, Path.GetFileName(lang.Name));
                // The part of the name before the first dot picks the destination; a name without
                // a dot makes Substring throw.
                index = aux.IndexOf(".");
                aux = aux.Substring(0, index);
                // Base names match case-sensitively; any name not listed keeps the default
                // destination directly under the root.
                switch (aux)
                {
                    /* BROWSE files */
                    case ("BrowseWorkspace"):
                        toTMP = Path.Combine(defaultPath + "\\Browse", Path.GetFileName(lang.Name));
                        break;
                    case ("FolderManagerDialog"):
                        toTMP = Path.Combine(defaultPath + "\\Browse", Path.GetFileName(lang.Name));
                        break;
                    case ("VideoFolderBrowser"):
                        toTMP = Path.Combine(defaultPath + "\\Browse", Path.GetFileName(lang.Name));
                        break;
                    case ("VideoBrowser"):
                        toTMP = Path.Combine(defaultPath + "\\Browse", Path.GetFileName(lang.Name));
                        break;

                    /* FIX files */
                    case ("FixPlayer"):
                        toTMP = Path.Combine(defaultPath + "\\Fix", Path.GetFileName(lang.Name));
                        break;
                    case ("FixSettingsBasic"):
                        toTMP = Path.Combine(defaultPath + "\\Fix", Path.GetFileName(lang.Name));
                        break;
                    case ("FixSettings"):
                        toTMP = Path.Combine(defaultPath + "\\Fix", Path.GetFileName(lang.Name));
                        break;
                    case ("FixWorkspace"):
                        toTMP = Path.Combine(defaultPath + "\\Fix", Path.GetFileName(lang.Name));
                        break;

                    /* SHARE files*/
                    case ("ShareMain"):
                        toTMP = Path.Combine(defaultPath + "\\Share", Path.GetFileName(lang.Name));
                        break;
                    case ("ShareSavePopup"):
                        toTMP = Path.Combine(defaultPath + "\\Share", Path.GetFileName(lang.Name));
                        break;
                    case ("ShareYouTubePopup"):
                        toTMP = Path.Combine(defaultPath + "\\Share", Path.GetFileName(lang.Name));
                        break;
                    case ("YouTubeLoginForm"):
                        toTMP = Path.Combine(defaultPath + "\\Share", Path.GetFileName(lang.Name));
                        break;
                    case ("UploadDialogBox"):
                        toTMP = Path.Combine(defaultPath + "\\Share", Path.GetFileName(lang.Name));
                        break;
                    case ("RenderProgressForm"):
                        toTMP = Path.Combine(defaultPath + "\\Share", Path.GetFileName(lang.Name));
                        break;

                    /* Resources */
                    case ("ResourceDefault"):
                        // Only this subfolder is created on demand; the Browse, Fix and Share
                        // subfolders and the root itself must already exist for the copy to
                        // succeed.
                        newPath = defaultPath + "\\Resources\\LocalizationResources";
                        Directory.CreateDirectory(newPath);
                        toTMP = Path.Combine(newPath, Path.GetFileName(lang.Name));
                        break;
                    case ("misc"):
                        newPath = defaultPath + "\\Resources\\LocalizationResources";
                        Directory.CreateDirectory(newPath);
                        toTMP = Path.Combine(newPath, Path.GetFileName(lang.Name));
                        break;
                }
                // Overwrites any file of the same name at the destination.
                File.Copy(fromTMP, toTMP, true);
            }
        }
    }
}
