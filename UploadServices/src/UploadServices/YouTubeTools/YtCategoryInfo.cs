/*
 * Pairs a category's display label with its term; ToString returns the label.
 */
namespace UploadServices.YouTubeTools
{
    public class YtCategoryInfo
    {
        public string CategoryLabel = "";
        public string CategoryTerm = "";

        public override string ToString()
        {
            return CategoryLabel;
        }
    }
}
