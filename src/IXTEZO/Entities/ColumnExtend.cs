using IXTEZO.Web.API;

namespace IXTEZO.Entities
{
    /// <summary>栏目扩展设置: a category's list-image size and default templates, kept in the XML file of ColumnExtendXMLTools.</summary>
    public class ColumnExtend
    {
        public int ID { get; set; }
        public ColumnType UrlType { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string DefaultTemplate { get; set; }
        public string DefaultMcTemplate { get; set; }
    }
}
