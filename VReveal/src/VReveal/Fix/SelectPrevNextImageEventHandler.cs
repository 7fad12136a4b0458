/*
 * Handler returns a bool and may assign newFile through its ref parameter.
 */
namespace VReveal.Fix
{
    public delegate bool SelectPrevNextImageEventHandler(PrevNextImageSelection select, bool isPanorama, string currentFile, ref string newFile);
}
