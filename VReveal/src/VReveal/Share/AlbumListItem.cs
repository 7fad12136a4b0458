/*
 * Wraps album data so its string form is the album's name.
 */
using UploadServices.FacebookAPI.JsonData;

namespace VReveal.Share
{
    class AlbumListItem
    {
        public AlbumData Album;

        public AlbumListItem(AlbumData data)
        {
            Album = data;
        }

        public override string ToString()
        {
            // With null album data, the literal Default is returned instead.
            if (Album != null)
                return Album.AlbumName;
            return "Default";
        }
    }
}
