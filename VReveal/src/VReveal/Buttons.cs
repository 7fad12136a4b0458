/*
 * Two-valued enum; ok is zero, so default(Buttons) equals ok.
 */
namespace VReveal
{
    public enum Buttons { ok, yesNoCancel }
}
