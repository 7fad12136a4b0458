/*
 * Four values; Idle is zero and therefore the default value.
 */
namespace VReveal
{
    public enum ImporterStatus { Idle, Preparing, Copying, Deleting }
}
