using System;
using System.Drawing.Imaging;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;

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
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public ICell Cell { get; set; }
    }

}
