using System;
using IXTEZO.Web.API;

namespace IXTEZO.Entities
{
    /// <summary>栏目扩展: a category's picture size and default template, kept in the column-extend XML.</summary>
    [Serializable]
    public partial class ColumnExtend
    {
        public int ID { get; set; }
        public ColumnType UrlType { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string DefaultTemplate { get; set; }
    }
}
