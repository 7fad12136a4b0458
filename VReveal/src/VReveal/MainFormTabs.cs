/*
 * Three values in declared order, with Organize zero and the default.
 */
namespace VReveal
{
    public enum MainFormTabs { Organize, Enhance, Share }
}
