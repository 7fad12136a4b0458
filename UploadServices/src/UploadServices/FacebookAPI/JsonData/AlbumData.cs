/*
 * Holds an album's name and id; CreateAlbum fills only Aid.
 */
using System;


namespace UploadServices.FacebookAPI.JsonData
{
    public class AlbumData
    {
        public String AlbumName;
        public String Aid;
    }
}
