/*
 * Supplies localized strings through one PelsaviaCoreLocalizationTool, created on the first
 * useString call and reused afterwards, which reads the embedded ResourceDefault resources of the
 * executing assembly; Tool builds its error messages from these keys.
 */
using System.Reflection;
using SelleVel;

namespace DraneNia.Localization
{
    //Singleton
    public class LocalizationPelsaviaCore
    {
        private static ILocalization instance = null;

        public static string useString(string s)
        {
            if (instance == null)
            {
                instance = new PelsaviaCoreLocalizationTool();
            }

            return instance.useString(s);
        }
    }

    //The implementation of the tool
    class PelsaviaCoreLocalizationTool : LocalizationTool
    {
        public PelsaviaCoreLocalizationTool() :base(
            new LocalizationConfig( 
                "DraneNia.Resources.LocalizationResources.ResourceDefault",
                Assembly.GetExecutingAssembly())
            )
        {
        }

        public override string useString(string s)
        {
            string res = base.useString(s);//Obtení výchozího textu

            return res;
        }
    }
}
