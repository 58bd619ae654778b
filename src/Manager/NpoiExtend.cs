/*
 * Finds the pictures drawn on a worksheet of either Excel format and matches them to cells.
 * GetAllPictureInfos walks the sheet's drawing shapes and wraps every picture, with its anchor's
 * row and column range and its image bytes, in a PicturesInfo. It can narrow the list to one cell
 * through FilterPicture, which keeps a picture when the cell lies inside that range. UrlConvertToR
 * turns a physical path under the site root into a path usable in a URL.
 */
using System;
using System.Drawing.Imaging;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using System.Collections.Generic;
using System.Web.Hosting;

namespace IXTEZO.Web.Manager
{
    /// <summary>
    ///图片信息
    /// </summary>
    public class PicturesInfo
    {
        public int MinRow { get; set; }
        public int MaxRow { get; set; }
        public int MinCol { get; set; }
        public int MaxCol { get; set; }
        public Byte[] Data { get; set; }
        public string MitType { get; set; }
        public IPicture Picture { get; set; }
        public string PictureType { get; set; }

        /// <summary>
        /// The extension is the picture data type's enum name, lower-cased, with a dot in front:
        /// PNG gives ".png". An empty name falls back to ".jpg".
        /// </summary>
        public PicturesInfo(int minRow, int maxRow, int minCol, int maxCol, IPicture picture)
        {
            this.MinRow = minRow;
            this.MaxRow = maxRow;
            this.MinCol = minCol;
            this.MaxCol = maxCol;
            this.Picture = picture;
            this.Data = picture.PictureData.Data;
            this.PictureType = picture.PictureData.PictureType.ToString().ToLower();
            this.PictureType = "." + (string.IsNullOrEmpty(this.PictureType) ? "jpg" : this.PictureType);

        }
    }
    /// <summary>
    /// 单元格位置
    /// </summary>
    public class CellInfo
    {
        /// <summary>
        /// FilterPicture reads only RowIndex and ColumnIndex; Cell is just carried along.
        /// </summary>
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public ICell Cell { get; set; }
    }

    /// <summary>Excel 图片: the pictures anchored in a sheet (.xls and .xlsx), found through NPOI.</summary>
    public static class NpoiExtend
    {
        /// <summary>Every picture of the sheet with the cells it is anchored to (filter: only those a cell's picture filter keeps; null: all).</summary>
        public static List<PicturesInfo> GetAllPictureInfos(ISheet sheet, CellInfo filter)
        {
            List<PicturesInfo> list = new List<PicturesInfo>();
            HSSFSheet hssf = sheet as HSSFSheet;
            if (hssf != null)
            {
                // A sheet with no drawing yields an empty list. Only top-level shapes that are
                // pictures and carry a client anchor are taken; shapes of any other kind are
                // skipped.
                HSSFPatriarch patriarch = hssf.DrawingPatriarch as HSSFPatriarch;
                if (patriarch == null) return list;
                foreach (HSSFShape shape in patriarch.Children)
                {
                    HSSFPicture picture = shape as HSSFPicture;
                    HSSFClientAnchor anchor = shape.Anchor as HSSFClientAnchor;
                    if (picture != null && anchor != null)
                        list.Add(new PicturesInfo(anchor.Row1, anchor.Row2, anchor.Col1, anchor.Col2, picture));
                }
            }
            else if (sheet is XSSFSheet)
            {
                // The drawing is reached through the sheet's related document parts, and every
                // picture's anchor is cast to a client anchor. A sheet of neither type yields an
                // empty list.
                foreach (NPOI.POIXMLDocumentPart part in ((XSSFSheet)sheet).GetRelations())
                {
                    XSSFDrawing drawing = part as XSSFDrawing;
                    if (drawing == null) continue;
                    foreach (XSSFShape shape in drawing.GetShapes())
                    {
                        XSSFPicture picture = shape as XSSFPicture;
                        if (picture == null) continue;
                        XSSFClientAnchor anchor = (XSSFClientAnchor)picture.GetAnchor();
                        list.Add(new PicturesInfo(anchor.Row1, anchor.Row2, anchor.Col1, anchor.Col2, picture));
                    }
                }
            }
            return filter == null ? list : FilterPicture(list, filter);
        }

        /// <summary>The pictures anchored over the cell (its row and column inside a picture's anchor).</summary>
        public static List<PicturesInfo> FilterPicture(List<PicturesInfo> pictures, CellInfo cell)
        {
            // Bounds are inclusive. A picture anchored over rows 2–4 in column 1 matches cells at
            // row 3 or row 4 of column 1, but not row 5 or column 2. A cell covered by several
            // anchors gets all of them.
            return pictures.FindAll(p => cell.RowIndex >= p.MinRow && cell.RowIndex <= p.MaxRow && cell.ColumnIndex >= p.MinCol && cell.ColumnIndex <= p.MaxCol);
        }

        /// <summary>The site-relative path (without the leading slash) of a physical file of the site.</summary>
        public static string UrlConvertToR(string physicalPath)
        {
            // With the root mapped to C:\site\, the path C:\site\UploadFiles\a\1.png becomes
            // UploadFiles/a/1.png. A path outside the root is kept whole; only its backslashes
            // become slashes and its leading slashes are removed.
            string root = HostingEnvironment.MapPath("/");
            string path = physicalPath.StartsWith(root) ? physicalPath.Substring(root.Length) : physicalPath;
            return path.Replace('\\', '/').TrimStart('/');
        }
    }
}
