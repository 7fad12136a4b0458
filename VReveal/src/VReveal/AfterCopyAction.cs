/*
 * Three-valued enum; doNothing, declared first, is its zero default value.
 */
namespace VReveal
{
    public enum AfterCopyAction
    {
        doNothing,
        deleteCopied,
        deleteAll,
    }
}
