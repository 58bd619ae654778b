// Entity for table tbForms (custom forms), the members the public site uses.
using System;
using BlueCrystal.Data;

namespace FormDB.Entity
{
    [Serializable]
    public partial class tbForms : BlueCrystal.Data.Entity
    {
        /// <summary>
        /// Properties read and write the column named in their string through Entity's Get and Set.
        /// IsEmailTOUser keeps its capital TO in both places, and the string, not the property
        /// name, chooses the column.
        /// </summary>
        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }

        /// <summary>The form with the ID; an empty one (ID 0) when there is none.</summary>
        public static tbForms GetEntity(int id)
        {
            // Never returns null: a missing form comes back as a new empty tbForms with ID 0,
            // which Save would then add as a new form.
            return DbSession.Default.Get<tbForms>(id) ?? new tbForms();
        }

        public string Temp { get { return Get<string>("Temp"); } set { Set("Temp", value); } }

        public string Css { get { return Get<string>("Css"); } set { Set("Css", value); } }

        public int Times { get { return Get<int>("Times"); } set { Set("Times", value); } }

        public bool IsVer { get { return Get<bool>("IsVer"); } set { Set("IsVer", value); } }

        public bool IsEmailToMe { get { return Get<bool>("IsEmailToMe"); } set { Set("IsEmailToMe", value); } }

        public bool IsEmailTOUser { get { return Get<bool>("IsEmailTOUser"); } set { Set("IsEmailTOUser", value); } }

        public bool IsNotifyMe { get { return Get<bool>("IsNotifyMe"); } set { Set("IsNotifyMe", value); } }

        public bool IsShow { get { return Get<bool>("IsShow"); } set { Set("IsShow", value); } }

        public bool IsSmsNotificationUser { get { return Get<bool>("IsSmsNotificationUser"); } set { Set("IsSmsNotificationUser", value); } }

        public bool IsSmsToMe { get { return Get<bool>("IsSmsToMe"); } set { Set("IsSmsToMe", value); } }

        public bool IsEnable { get { return Get<bool>("IsEnable"); } set { Set("IsEnable", value); } }

        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }

        public string EmailSurgery { get { return Get<string>("EmailSurgery"); } set { Set("EmailSurgery", value); } }

        public string EmailSurgeryToMe { get { return Get<string>("EmailSurgeryToMe"); } set { Set("EmailSurgeryToMe", value); } }

        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }

        public string SmsSurgery { get { return Get<string>("SmsSurgery"); } set { Set("SmsSurgery", value); } }

        public string SmsSurgeryToMe { get { return Get<string>("SmsSurgeryToMe"); } set { Set("SmsSurgeryToMe", value); } }

        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }

        /// <summary>Saves the form (a new one, ID 0, is added); the rows written, or the new form's ID.</summary>
        public int Save()
        {
            // The ID decides the path: above 0, the entity is attached before saving; at 0, it
            // goes to Save as new. Callers get whatever number Save returns.
            if (ID > 0) Attach();
            return DbSession.Default.Save(this);
        }
    }
}
