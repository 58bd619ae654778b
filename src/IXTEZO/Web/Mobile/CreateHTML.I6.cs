using BlueCrystal.Data;
using IXTEZO.Entities;

namespace IXTEZO.Web.Mobile
{
    public static partial class CreateHTML
    {
        /// <summary>Writes the product's mobile page /Mobile{category Directory}{fileName}.html with the mobile detail template and keeps it in MobilePage.</summary>
        public static void CreateProductHtml(int id, string fileName, string modelName)
        {
            VW_Product model = DbSession.Default.From<VW_Product>().Where(VW_Product._.ID == id).ToFirst();
            tbProductColumn column = model == null ? null : DbSession.Default.Get<tbProductColumn>(model.ColumnID);
            if (column == null || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string page = Tools.CreateHTML.WriteStaticHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, "/Mobile/" + (column.Directory ?? string.Empty).Trim('/'), fileName.Trim(), "Product01");
            if (page != null) DbSession.Default.Update<tbProduct>(tbProduct._.MobilePage, page, tbProduct._.ID == id);
        }

        /// <summary>As CreateProductHtml, for a project.</summary>
        public static void CreateProjectHtml(int id, string fileName)
        {
            VW_Project model = DbSession.Default.From<VW_Project>().Where(VW_Project._.ID == id).ToFirst();
            tbProjectColumn column = model == null ? null : DbSession.Default.Get<tbProjectColumn>(model.ColumnID);
            if (column == null || string.IsNullOrEmpty((fileName ?? string.Empty).Trim())) return;
            string page = Tools.CreateHTML.WriteStaticHtml(model, model.Title, model.DetaiPageURL, NVEngine.NVTempHelp.MobileTempPath, "/Mobile/" + (column.Directory ?? string.Empty).Trim('/'), fileName.Trim(), "Project01");
            if (page != null) DbSession.Default.Update<tbProject>(tbProject._.MobilePage, page, tbProject._.ID == id);
        }
    }
}
