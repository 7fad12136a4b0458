// Namespace of the own Win32 wrapper library. Fix/FixSlideRenderer.cs imports it but takes no
// type from it; the program's Win32 calls are in VReveal.Win32API.
namespace DraneNiaWinAPI
{
}
