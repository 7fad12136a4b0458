/*
 * Four values; TestPrev is zero and therefore the default value.
 */
namespace VReveal.Fix
{
    public enum PrevNextImageSelection { TestPrev, TestNext, SelectPrev, SelectNext }
}
