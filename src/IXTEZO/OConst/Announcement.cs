using System;
using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.OConst
{
    /// <summary>公告: the conditions and order the announcement lists share.</summary>
    public static partial class Announcement
    {
        /// <summary>Announcements already shown (ShowTime reached).</summary>
        public static WhereClip WhereEnabled
        {
            get { return tbAnnouncement._.ShowTime <= DateTime.Now; }
        }

        /// <summary>Newest first.</summary>
        public static OrderByClip OrderNormal
        {
            get { return tbAnnouncement._.ShowTime.Desc && tbAnnouncement._.ID.Desc; }
        }
    }
}
