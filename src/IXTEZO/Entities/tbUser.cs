// Entity for table tbUser.
using System;
using BlueCrystal.Data;

namespace IXTEZO.Entities
{
    /// <summary>
    /// Gives typed access to one tbUser row, with fifty properties that each forward to the base
    /// Entity Get&lt;T&gt; and Set under the column's exact name. The property type decides the T
    /// used on read: UserLogins asks Get&lt;int&gt;("UserLogins"), while UserBirthday asks
    /// Get&lt;string&gt;("UserBirthday"). Each getter and setter must keep the same literal for a
    /// value to round-trip. [Serializable] lets runtime formatters copy instances, and that also
    /// requires Entity and its contents to be serializable.
    /// </summary>
    [Serializable]
    public class tbUser : Entity
    {
        /// <summary>
        /// Table, _.TableName and fifty-one Field constructors repeat this name. A rename must
        /// reach every one, or the stale descriptors will name a different table from Table.
        /// </summary>
        public const string Table = "tbUser";

        public int ID { get { return Get<int>("ID"); } set { Set("ID", value); } }
        /// <summary>
        /// Active, Enable and Lock are three separate bool columns, each read with Get&lt;bool&gt;.
        /// Setting one leaves the others untouched, and no rule here combines them.
        /// </summary>
        public bool Active { get { return Get<bool>("Active"); } set { Set("Active", value); } }
        /// <summary>
        /// ActiveDate is its own DateTime column. Assigning Active does not update it, so the two
        /// change together only if both are set.
        /// </summary>
        public DateTime ActiveDate { get { return Get<DateTime>("ActiveDate"); } set { Set("ActiveDate", value); } }
        public string Address { get { return Get<string>("Address"); } set { Set("Address", value); } }
        public string Answer { get { return Get<string>("Answer"); } set { Set("Answer", value); } }
        public string ChnName { get { return Get<string>("ChnName"); } set { Set("ChnName", value); } }
        public string City { get { return Get<string>("City"); } set { Set("City", value); } }
        public string CompName { get { return Get<string>("CompName"); } set { Set("CompName", value); } }
        /// <summary>
        /// CumulativePoint, UserCP, UserEP and UserWealth are separate int columns with no range
        /// check. Adding 1 to int.MaxValue (2147483647) in an unchecked context wraps to
        /// -2147483648, and that value would go to Set unchanged.
        /// </summary>
        public int CumulativePoint { get { return Get<int>("CumulativePoint"); } set { Set("CumulativePoint", value); } }
        public string CUserName { get { return Get<string>("CUserName"); } set { Set("CUserName", value); } }
        /// <summary>
        /// The key is spelled "CustomeFields", and the Field in _ uses the same string. Both must
        /// match the column name exactly.
        /// </summary>
        public string CustomeFields { get { return Get<string>("CustomeFields"); } set { Set("CustomeFields", value); } }
        public string DomainName { get { return Get<string>("DomainName"); } set { Set("DomainName", value); } }
        /// <summary>
        /// EduID, IndustryID and JobID are plain ints. This class does not check that they refer to
        /// existing records.
        /// </summary>
        public int EduID { get { return Get<int>("EduID"); } set { Set("EduID", value); } }
        /// <summary>
        /// EKN, ESN and EUN are string columns kept under these exact keys. Each has a Field with
        /// the identical name in _.
        /// </summary>
        public string EKN { get { return Get<string>("EKN"); } set { Set("EKN", value); } }
        public bool Enable { get { return Get<bool>("Enable"); } set { Set("Enable", value); } }
        public string ESN { get { return Get<string>("ESN"); } set { Set("ESN", value); } }
        public string EUN { get { return Get<string>("EUN"); } set { Set("EUN", value); } }
        public string Fax { get { return Get<string>("Fax"); } set { Set("Fax", value); } }
        public string Hobby { get { return Get<string>("Hobby"); } set { Set("Hobby", value); } }
        public string HomeName { get { return Get<string>("HomeName"); } set { Set("HomeName", value); } }
        public string IMMsn { get { return Get<string>("IMMsn"); } set { Set("IMMsn", value); } }
        public string IMQQ { get { return Get<string>("IMQQ"); } set { Set("IMQQ", value); } }
        public int IndustryID { get { return Get<int>("IndustryID"); } set { Set("IndustryID", value); } }
        public DateTime InputTime { get { return Get<DateTime>("InputTime"); } set { Set("InputTime", value); } }
        public int JobID { get { return Get<int>("JobID"); } set { Set("JobID", value); } }
        /// <summary>
        /// LastIP is a string and LastLogin a DateTime. Nothing here updates one when the other is
        /// set, so each changes only when assigned directly.
        /// </summary>
        public string LastIP { get { return Get<string>("LastIP"); } set { Set("LastIP", value); } }
        public DateTime LastLogin { get { return Get<DateTime>("LastLogin"); } set { Set("LastLogin", value); } }
        public bool Lock { get { return Get<bool>("Lock"); } set { Set("Lock", value); } }
        public string MPhone { get { return Get<string>("MPhone"); } set { Set("MPhone", value); } }
        public int OrderID { get { return Get<int>("OrderID"); } set { Set("OrderID", value); } }
        public string Phone { get { return Get<string>("Phone"); } set { Set("Phone", value); } }
        /// <summary>
        /// PointLoginIncreasingTime is a DateTime column separate from LastLogin. Any comparison
        /// between them is up to whatever code reads both.
        /// </summary>
        public DateTime PointLoginIncreasingTime { get { return Get<DateTime>("PointLoginIncreasingTime"); } set { Set("PointLoginIncreasingTime", value); } }
        public string Province { get { return Get<string>("Province"); } set { Set("Province", value); } }
        public string Question { get { return Get<string>("Question"); } set { Set("Question", value); } }
        /// <summary>
        /// This key is "shortDesc", with a lower-case s, unlike the "ShortDesc" used by the other
        /// entities. The property, the key and the Field must all keep this spelling.
        /// </summary>
        public string shortDesc { get { return Get<string>("shortDesc"); } set { Set("shortDesc", value); } }
        /// <summary>
        /// UserBirthday is read and written as a string, not a DateTime, so no date parsing or
        /// validation happens here.
        /// </summary>
        public string UserBirthday { get { return Get<string>("UserBirthday"); } set { Set("UserBirthday", value); } }
        public int UserCP { get { return Get<int>("UserCP"); } set { Set("UserCP", value); } }
        public string UserEmail { get { return Get<string>("UserEmail"); } set { Set("UserEmail", value); } }
        public int UserEP { get { return Get<int>("UserEP"); } set { Set("UserEP", value); } }
        public string UserFace { get { return Get<string>("UserFace"); } set { Set("UserFace", value); } }
        /// <summary>
        /// UserGroup is a string and UserGroupID an int, held in two columns. Setting one does not
        /// update the other.
        /// </summary>
        public string UserGroup { get { return Get<string>("UserGroup"); } set { Set("UserGroup", value); } }
        public int UserGroupID { get { return Get<int>("UserGroupID"); } set { Set("UserGroupID", value); } }
        /// <summary>
        /// UserLogins is an int. Writing user.UserLogins++ becomes Get&lt;int&gt;("UserLogins")
        /// then Set("UserLogins", result), so 7 becomes 8. At int.MaxValue, an unchecked increment
        /// wraps to a negative number.
        /// </summary>
        public int UserLogins { get { return Get<int>("UserLogins"); } set { Set("UserLogins", value); } }
        public string UserMsg { get { return Get<string>("UserMsg"); } set { Set("UserMsg", value); } }
        public string UserName { get { return Get<string>("UserName"); } set { Set("UserName", value); } }
        public string UserPassword { get { return Get<string>("UserPassword"); } set { Set("UserPassword", value); } }
        /// <summary>
        /// UserPower and UserSex are ints with no range restriction in this class.
        /// </summary>
        public int UserPower { get { return Get<int>("UserPower"); } set { Set("UserPower", value); } }
        public int UserSex { get { return Get<int>("UserSex"); } set { Set("UserSex", value); } }
        public int UserWealth { get { return Get<int>("UserWealth"); } set { Set("UserWealth", value); } }
        public string ZipCode { get { return Get<string>("ZipCode"); } set { Set("ZipCode", value); } }

        /// <summary>
        /// Static Field descriptors for all fifty tbUser columns plus All for "*". They are created
        /// once on first use of the nested class and cannot be reassigned. Each name must equal its
        /// property's key, case included, as with "shortDesc" and "CustomeFields".
        /// </summary>
        public static class _
        {
            public const string TableName = "tbUser";
            public static readonly Field All = new Field("*", "tbUser");
            public static readonly Field ID = new Field("ID", "tbUser");
            public static readonly Field Active = new Field("Active", "tbUser");
            public static readonly Field ActiveDate = new Field("ActiveDate", "tbUser");
            public static readonly Field Address = new Field("Address", "tbUser");
            public static readonly Field Answer = new Field("Answer", "tbUser");
            public static readonly Field ChnName = new Field("ChnName", "tbUser");
            public static readonly Field City = new Field("City", "tbUser");
            public static readonly Field CompName = new Field("CompName", "tbUser");
            public static readonly Field CumulativePoint = new Field("CumulativePoint", "tbUser");
            public static readonly Field CUserName = new Field("CUserName", "tbUser");
            public static readonly Field CustomeFields = new Field("CustomeFields", "tbUser");
            public static readonly Field DomainName = new Field("DomainName", "tbUser");
            public static readonly Field EduID = new Field("EduID", "tbUser");
            public static readonly Field EKN = new Field("EKN", "tbUser");
            public static readonly Field Enable = new Field("Enable", "tbUser");
            public static readonly Field ESN = new Field("ESN", "tbUser");
            public static readonly Field EUN = new Field("EUN", "tbUser");
            public static readonly Field Fax = new Field("Fax", "tbUser");
            public static readonly Field Hobby = new Field("Hobby", "tbUser");
            public static readonly Field HomeName = new Field("HomeName", "tbUser");
            public static readonly Field IMMsn = new Field("IMMsn", "tbUser");
            public static readonly Field IMQQ = new Field("IMQQ", "tbUser");
            public static readonly Field IndustryID = new Field("IndustryID", "tbUser");
            public static readonly Field InputTime = new Field("InputTime", "tbUser");
            public static readonly Field JobID = new Field("JobID", "tbUser");
            public static readonly Field LastIP = new Field("LastIP", "tbUser");
            public static readonly Field LastLogin = new Field("LastLogin", "tbUser");
            public static readonly Field Lock = new Field("Lock", "tbUser");
            public static readonly Field MPhone = new Field("MPhone", "tbUser");
            public static readonly Field OrderID = new Field("OrderID", "tbUser");
            public static readonly Field Phone = new Field("Phone", "tbUser");
            public static readonly Field PointLoginIncreasingTime = new Field("PointLoginIncreasingTime", "tbUser");
            public static readonly Field Province = new Field("Province", "tbUser");
            public static readonly Field Question = new Field("Question", "tbUser");
            public static readonly Field shortDesc = new Field("shortDesc", "tbUser");
            public static readonly Field UserBirthday = new Field("UserBirthday", "tbUser");
            public static readonly Field UserCP = new Field("UserCP", "tbUser");
            public static readonly Field UserEmail = new Field("UserEmail", "tbUser");
            public static readonly Field UserEP = new Field("UserEP", "tbUser");
            public static readonly Field UserFace = new Field("UserFace", "tbUser");
            public static readonly Field UserGroup = new Field("UserGroup", "tbUser");
            public static readonly Field UserGroupID = new Field("UserGroupID", "tbUser");
            public static readonly Field UserLogins = new Field("UserLogins", "tbUser");
            public static readonly Field UserMsg = new Field("UserMsg", "tbUser");
            public static readonly Field UserName = new Field("UserName", "tbUser");
            public static readonly Field UserPassword = new Field("UserPassword", "tbUser");
            public static readonly Field UserPower = new Field("UserPower", "tbUser");
            public static readonly Field UserSex = new Field("UserSex", "tbUser");
            public static readonly Field UserWealth = new Field("UserWealth", "tbUser");
            public static readonly Field ZipCode = new Field("ZipCode", "tbUser");
        }
    }
}
