/*
 * Plain value pair holding a tip's text and its caption.
 */
namespace VReveal.Controls
{
    public struct TipStruct
    {
        public string TipText;
        public string TipCaption;
    }
}
