-- Schema of the site database (SQLite), applied when the database file is missing.
-- Declared types are SQL Server type names, which give each column its CLR type (int -> Int32,
-- bit -> Boolean, datetime -> DateTime, decimal -> Decimal, float -> Double, varchar/text -> String).
-- Datetimes are stored as text 'yyyy-MM-dd HH:mm:ss'.

-- Tables

CREATE TABLE [tbAd] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [EndDate] datetime,
    [Height] int NOT NULL DEFAULT 0,
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [JS] text DEFAULT '',
    [KeyName] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Photo] int NOT NULL DEFAULT 0,
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [shortDesc] varchar(4000) DEFAULT '',
    [StartDate] datetime,
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbAdColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbAdmin] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Answer] varchar(4000) DEFAULT '',
    [Authority] text DEFAULT '',
    [ChnName] varchar(255) DEFAULT '',
    [Department] varchar(255) DEFAULT '',
    [LastIP] varchar(255) DEFAULT '',
    [LastLogin] datetime DEFAULT (datetime('now','localtime')),
    [MPhone] varchar(255) DEFAULT '',
    [Question] varchar(255) DEFAULT '',
    [UserEmail] varchar(255) DEFAULT '',
    [UserName] varchar(255) DEFAULT '',
    [UserPassword] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isSystem] bit NOT NULL DEFAULT 0,
    [UserLogins] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbAgent] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authord] varchar(255) DEFAULT '',
    [Authority] text DEFAULT '',
    [AuthorURL] varchar(255) DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Delay] int NOT NULL DEFAULT 0,
    [DeleteTime] datetime,
    [DetaiPageType] int NOT NULL DEFAULT 0,
    [DetaiPageURL] varchar(4000) DEFAULT '',
    [Editor] varchar(255) DEFAULT '',
    [EditorURL] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [FirstPage] varchar(255) DEFAULT '',
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isDelete] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isToMobile] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [KeywordContain] bit NOT NULL DEFAULT 0,
    [KeywordMax] int NOT NULL DEFAULT 0,
    [KeywordRepeat] int NOT NULL DEFAULT 0,
    [MContent] text DEFAULT '',
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MobilePage] varchar(255) DEFAULT '',
    [MobilePath] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgProductIDs] varchar(4000) DEFAULT '',
    [MTitle] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PageModel] varchar(255) DEFAULT '',
    [PageTitle] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [Reffer] varchar(255) DEFAULT '',
    [RefferURL] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShortTitle] varchar(255) DEFAULT '',
    [ShowTime] datetime DEFAULT (datetime('now','localtime')),
    [Stars] int NOT NULL DEFAULT 0,
    [Tag] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbAgentApply] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Address] varchar(4000) DEFAULT '',
    [ChnName] varchar(255) DEFAULT '',
    [City] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [CompName] varchar(255) DEFAULT '',
    [Email] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Fax] varchar(255) DEFAULT '',
    [IMMsn] varchar(255) DEFAULT '',
    [IMQQ] varchar(255) DEFAULT '',
    [IndustryID] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MPhone] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Phone] varchar(255) DEFAULT '',
    [Province] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [SubSite] varchar(255) DEFAULT '',
    [Survery] varchar(4000) DEFAULT '',
    [UserIP] varchar(255) DEFAULT '',
    [Username] varchar(255) DEFAULT '',
    [UserSex] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbAgentApplyColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbAgentColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [DefaultTag] varchar(4000) DEFAULT '',
    [Directory] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ExpandURL] varchar(255) DEFAULT '',
    [Height] int NOT NULL DEFAULT 0,
    [Icon] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isShowDesc] bit NOT NULL DEFAULT 0,
    [isShowIntroduction] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [ModelType] int NOT NULL DEFAULT 0,
    [MParsePage] varchar(255) DEFAULT '',
    [MShowDetail] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [PageSize] int,
    [PageTitle] varchar(255) DEFAULT '',
    [ParentID] int NOT NULL DEFAULT 0,
    [ParsePage] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowDetail] int NOT NULL DEFAULT 0,
    [ShowType] int NOT NULL DEFAULT 0,
    [TempPath] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbAgentOrder] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [EndDate] datetime,
    [FeedBack] varchar(4000) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [PostState] int NOT NULL DEFAULT 0,
    [ProductList] text DEFAULT '',
    [ReceiveState] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [UserID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbAnnouncement] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authority] text DEFAULT '',
    [Content] text DEFAULT '',
    [ShowTime] datetime DEFAULT (datetime('now','localtime')),
    [Title] varchar(255) DEFAULT '',
    [Url] varchar(255) DEFAULT ''
);

CREATE TABLE [tbApply] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Content] text DEFAULT '',
    [Email] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Name] varchar(255) DEFAULT '',
    [Phone] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [QQ] varchar(255) DEFAULT '',
    [State] int NOT NULL DEFAULT 0,
    [Type] int NOT NULL DEFAULT 0,
    [Url] varchar(255) DEFAULT '',
    [UserName] varchar(255) DEFAULT ''
);

CREATE TABLE [tbCard] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ActiveTime] datetime,
    [Enable] bit NOT NULL DEFAULT 1,
    [Lock] bit NOT NULL DEFAULT 0,
    [MPhone] varchar(255) DEFAULT '',
    [OrderNo] varchar(255) DEFAULT '',
    [SN] varchar(255) DEFAULT '',
    [UserName] varchar(255) DEFAULT '',
    [Password] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbCardColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT '',
    [Prefix] varchar(255) DEFAULT '',
    [Value] decimal(18,2) NOT NULL DEFAULT 0,
    [FromDate] datetime,
    [ToDate] datetime,
    [Enable] bit NOT NULL DEFAULT 1,
    [OrderID] int NOT NULL DEFAULT 50,
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbCardLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [AdminRemark] varchar(4000) DEFAULT '',
    [CardNo] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Flag] bit NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Mphone] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [OrderNo] varchar(255) DEFAULT '',
    [UserName] varchar(255) DEFAULT ''
);

CREATE TABLE [tbComment] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [FeedBack] varchar(4000) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Integral] int NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [LastIP] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PointPosted] bit NOT NULL DEFAULT 0,
    [SubjectID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [UserID] int NOT NULL DEFAULT 0,
    [UserName] varchar(255) DEFAULT '',
    [IsMobile] bit NOT NULL DEFAULT 0
);

CREATE TABLE [tbDeliveryMethod] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [Price] decimal(18,2) NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbDeliveryState] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbDownload] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [AgencyPrice] decimal(18,2) NOT NULL DEFAULT 0,
    [Attribute] varchar(4000) DEFAULT '',
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerHeight] int NOT NULL DEFAULT 0,
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [CmdNum] int NOT NULL DEFAULT 0,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [CustomerFields] varchar(4000) DEFAULT '',
    [CustomFields01] varchar(255) DEFAULT '',
    [CustomFields02] varchar(255) DEFAULT '',
    [Delay] int NOT NULL DEFAULT 0,
    [DeleteTime] datetime,
    [DetaiPageType] int NOT NULL DEFAULT 0,
    [DetaiPageURL] varchar(4000) DEFAULT '',
    [Discount] float NOT NULL DEFAULT 0,
    [DownloadURL] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [FirstPage] varchar(255) DEFAULT '',
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isDelete] bit NOT NULL DEFAULT 0,
    [isHot] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [KeywordContain] bit NOT NULL DEFAULT 0,
    [KeywordMax] int NOT NULL DEFAULT 0,
    [KeywordRepeat] int NOT NULL DEFAULT 0,
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [OtherColumns] varchar(4000) DEFAULT '',
    [OtherPhotos] varchar(4000) DEFAULT '',
    [OtherPrice] varchar(255) DEFAULT '',
    [PageTitle] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [Point] int NOT NULL DEFAULT 0,
    [Price] decimal(18,2) NOT NULL DEFAULT 0,
    [RankTimes] int NOT NULL DEFAULT 0,
    [ReturnPoint] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowTime] datetime DEFAULT (datetime('now','localtime')),
    [Stars] int NOT NULL DEFAULT 0,
    [Tag] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [UserPrice] decimal(18,2) NOT NULL DEFAULT 0,
    [VideoKey] varchar(255) DEFAULT ''
);

CREATE TABLE [tbDownloadColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ADKeyword] varchar(4000) DEFAULT '',
    [Attribute] varchar(4000) DEFAULT '',
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [DefaultTag] varchar(4000) DEFAULT '',
    [Directory] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ExpandURL] varchar(255) DEFAULT '',
    [ExtendTag] varchar(4000) DEFAULT '',
    [Height] int NOT NULL DEFAULT 0,
    [Icon] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isShowDesc] bit NOT NULL DEFAULT 0,
    [isShowIntroduction] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MParsePage] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgTags] varchar(4000) DEFAULT '',
    [MShowDetail] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [PageSize] int,
    [PageTitle] varchar(255) DEFAULT '',
    [ParentID] int NOT NULL DEFAULT 0,
    [ParsePage] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowDetail] int NOT NULL DEFAULT 0,
    [ShowType] int NOT NULL DEFAULT 0,
    [TempPath] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbDownloadLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [UserID] int NOT NULL DEFAULT 0,
    [DownloadID] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbDownloadSpreadLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ActiveTime] datetime,
    [DownloadID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isActive] bit NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [UserEmail] varchar(255) DEFAULT '',
    [Username] varchar(255) DEFAULT ''
);

CREATE TABLE [tbEmailTraffic] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Hits] int NOT NULL DEFAULT 0,
    [HrefURL] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1
);

CREATE TABLE [tbEmailTrafficColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Traffic] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1
);

CREATE TABLE [tbEndingColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbExpandURL] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ExpandURL] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [UrlType] varchar(255) DEFAULT ''
);

CREATE TABLE [tbFeedback] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Answer] varchar(4000) DEFAULT '',
    [AnswerTime] datetime,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [UserID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1
);

CREATE TABLE [tbFields] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [OID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [Type] varchar(255) DEFAULT '',
    [Length] int NOT NULL DEFAULT 0,
    [IsRequired] bit NOT NULL DEFAULT 0,
    [IsVerify] bit NOT NULL DEFAULT 0,
    [Regular] varchar(255) DEFAULT '',
    [IsEnable] bit NOT NULL DEFAULT 1,
    [InitialText] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Other] text DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Temp] text DEFAULT '',
    [IsListShow] bit NOT NULL DEFAULT 0,
    [Css] varchar(255) DEFAULT ''
);

CREATE TABLE [tbFile] (
    [ID] integer PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE [tbFiles] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [ContentSize] int NOT NULL DEFAULT 0,
    [Description] varchar(4000) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Ext] varchar(255) DEFAULT '',
    [FileName] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [IsThumb] bit NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [Path] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [UpdateTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbFilesColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [Path] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbForms] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT '',
    [Temp] text DEFAULT '',
    [Css] varchar(255) DEFAULT '',
    [Times] int NOT NULL DEFAULT 0,
    [IsVer] bit NOT NULL DEFAULT 0,
    [IsEmailToMe] bit NOT NULL DEFAULT 0,
    [IsEmailTOUser] bit NOT NULL DEFAULT 0,
    [IsNotifyMe] bit NOT NULL DEFAULT 0,
    [IsShow] bit NOT NULL DEFAULT 0,
    [IsSmsNotificationUser] bit NOT NULL DEFAULT 0,
    [IsSmsToMe] bit NOT NULL DEFAULT 0,
    [IsEnable] bit NOT NULL DEFAULT 1,
    [Email] varchar(255) DEFAULT '',
    [EmailSurgery] varchar(255) DEFAULT '',
    [EmailSurgeryToMe] varchar(255) DEFAULT '',
    [Phone] varchar(255) DEFAULT '',
    [SmsSurgery] varchar(255) DEFAULT '',
    [SmsSurgeryToMe] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbFriendLink] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ChnName] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [DelR] bit NOT NULL DEFAULT 0,
    [DelS] bit NOT NULL DEFAULT 0,
    [Email] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Flag] bit NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MSN] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [QQ] varchar(255) DEFAULT '',
    [Remark] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [UserID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbFriendLinkColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbGlobal] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Name] varchar(255) DEFAULT '',
    [Value] text DEFAULT ''
);

CREATE TABLE [tbHelp] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authord] varchar(255) DEFAULT '',
    [Authority] text DEFAULT '',
    [AuthorURL] varchar(255) DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Delay] int NOT NULL DEFAULT 0,
    [DeleteTime] datetime,
    [DetaiPageType] int NOT NULL DEFAULT 0,
    [DetaiPageURL] varchar(4000) DEFAULT '',
    [Editor] varchar(255) DEFAULT '',
    [EditorURL] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [FirstPage] varchar(255) DEFAULT '',
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isDelete] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isToMobile] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [KeywordContain] bit NOT NULL DEFAULT 0,
    [KeywordMax] int NOT NULL DEFAULT 0,
    [KeywordRepeat] int NOT NULL DEFAULT 0,
    [MContent] text DEFAULT '',
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MobilePage] varchar(255) DEFAULT '',
    [MobilePath] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgProductIDs] varchar(4000) DEFAULT '',
    [MTitle] varchar(255) DEFAULT '',
    [OpenMethod] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PageModel] varchar(255) DEFAULT '',
    [PageTitle] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [Reffer] varchar(255) DEFAULT '',
    [RefferURL] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShortTitle] varchar(255) DEFAULT '',
    [ShowTime] datetime DEFAULT (datetime('now','localtime')),
    [Stars] int NOT NULL DEFAULT 0,
    [Tag] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbHelpColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [DefaultTag] varchar(4000) DEFAULT '',
    [Directory] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ExpandURL] varchar(255) DEFAULT '',
    [Height] int NOT NULL DEFAULT 0,
    [Icon] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isShowDesc] bit NOT NULL DEFAULT 0,
    [isShowIntroduction] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MParsePage] varchar(255) DEFAULT '',
    [MShowDetail] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [PageSize] int,
    [PageTitle] varchar(255) DEFAULT '',
    [ParentID] int NOT NULL DEFAULT 0,
    [ParsePage] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowDetail] int NOT NULL DEFAULT 0,
    [ShowType] int NOT NULL DEFAULT 0,
    [TempPath] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbIMGroup] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Name] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Site] varchar(255) DEFAULT ''
);

CREATE TABLE [tbImports] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ContentSize] int NOT NULL DEFAULT 0,
    [Description] varchar(4000) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [FileName] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Josn] text DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [SrcFilename] varchar(255) DEFAULT '',
    [TbName] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [UpdateTime] datetime DEFAULT (datetime('now','localtime')),
    [Revision] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbIMService] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Account] varchar(255) DEFAULT '',
    [DisplayName] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Gid] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbIndustry] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbInviteLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ActiveTime] datetime,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [InvitedUserEmail] varchar(255) DEFAULT '',
    [InvitedUsername] varchar(255) DEFAULT '',
    [isActive] bit NOT NULL DEFAULT 0,
    [Username] varchar(255) DEFAULT ''
);

CREATE TABLE [tbJob] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Area] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [CustomeFields] varchar(4000) DEFAULT '',
    [Educational] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [EndingTime] datetime,
    [Gender] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [JobDescription] text DEFAULT '',
    [Needs] text DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Requirements] text DEFAULT '',
    [Salary] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbJobColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PageTitle] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowDetail] bit NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbKeyword] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Len] int NOT NULL DEFAULT 0,
    [Mode] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbKeywordColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbLeaveMessage] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [OID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [Other] text DEFAULT '',
    [ManagerReply] text DEFAULT '',
    [IsEnable] bit NOT NULL DEFAULT 1,
    [OrderID] int NOT NULL DEFAULT 50,
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbLeaveword] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Category] varchar(255) DEFAULT '',
    [Contact] varchar(255) DEFAULT '',
    [Content] text DEFAULT '',
    [Email] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [IP] varchar(255) DEFAULT '',
    [MobileNo] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [TelNo] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbMyFavorites] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [UserID] int NOT NULL DEFAULT 0,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbMyFavoritesColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Flag] bit NOT NULL DEFAULT 0,
    [FolderID] int NOT NULL DEFAULT 0,
    [FolderName] varchar(255) DEFAULT '',
    [FriendNum] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isSystem] bit NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [UserName] varchar(255) DEFAULT ''
);

CREATE TABLE [tbMyWish] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Attr] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [ProductID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [Url] varchar(255) DEFAULT '',
    [UserID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbNews] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authord] varchar(255) DEFAULT '',
    [Authority] text DEFAULT '',
    [AuthorURL] varchar(255) DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Delay] int NOT NULL DEFAULT 0,
    [DeleteTime] datetime,
    [DetaiPageType] int NOT NULL DEFAULT 0,
    [DetaiPageURL] varchar(4000) DEFAULT '',
    [Editor] varchar(255) DEFAULT '',
    [EditorURL] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [FirstPage] varchar(255) DEFAULT '',
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isDelete] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isToMobile] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [KeywordContain] bit NOT NULL DEFAULT 0,
    [KeywordMax] int NOT NULL DEFAULT 0,
    [KeywordRepeat] int NOT NULL DEFAULT 0,
    [MContent] text DEFAULT '',
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MobilePage] varchar(255) DEFAULT '',
    [MobilePath] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgProductIDs] varchar(4000) DEFAULT '',
    [MTitle] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PageModel] varchar(255) DEFAULT '',
    [PageTitle] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [Reffer] varchar(255) DEFAULT '',
    [RefferURL] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShortTitle] varchar(255) DEFAULT '',
    [ShowTime] datetime DEFAULT (datetime('now','localtime')),
    [Stars] int NOT NULL DEFAULT 0,
    [Tag] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbNewsColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [DefaultTag] varchar(4000) DEFAULT '',
    [Directory] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ExpandURL] varchar(255) DEFAULT '',
    [Height] int NOT NULL DEFAULT 0,
    [Icon] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isShowDesc] bit NOT NULL DEFAULT 0,
    [isShowIntroduction] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MParsePage] varchar(255) DEFAULT '',
    [MShowDetail] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [PageSize] int,
    [PageTitle] varchar(255) DEFAULT '',
    [ParentID] int NOT NULL DEFAULT 0,
    [ParsePage] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowDetail] int NOT NULL DEFAULT 0,
    [ShowType] int NOT NULL DEFAULT 0,
    [TempPath] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbNVControls] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Content] text DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Mark] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [SQL] text DEFAULT '',
    [TemplateType] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbOrder] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ActConsumePoint] int NOT NULL DEFAULT 0,
    [ActDeliveryFee] decimal(18,2) NOT NULL DEFAULT 0,
    [ActDeliveryMethod] int NOT NULL DEFAULT 0,
    [ActGoodsAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [ActOrderAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [ActPayMethod] int NOT NULL DEFAULT 0,
    [ActReturnPoint] int NOT NULL DEFAULT 0,
    [ActTaxAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [Address] varchar(4000) DEFAULT '',
    [AdminRemark] varchar(4000) DEFAULT '',
    [CardNo] varchar(255) DEFAULT '',
    [ChnName] varchar(255) DEFAULT '',
    [City] varchar(255) DEFAULT '',
    [ConsumePoint] int NOT NULL DEFAULT 0,
    [DeliveryFee] decimal(18,2) NOT NULL DEFAULT 0,
    [DeliveryState] int NOT NULL DEFAULT 0,
    [DomainName] varchar(255) DEFAULT '',
    [EKN] varchar(255) DEFAULT '',
    [Email] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [EndingColumn] int NOT NULL DEFAULT 0,
    [EndingRemark] varchar(4000) DEFAULT '',
    [ESN] varchar(255) DEFAULT '',
    [EUN] varchar(255) DEFAULT '',
    [GoodsAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [InvoiceTitle] varchar(255) DEFAULT '',
    [isLock] bit NOT NULL DEFAULT 0,
    [MPhone] varchar(255) DEFAULT '',
    [NeedInvoice] bit NOT NULL DEFAULT 0,
    [OrderAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [OrderNo] varchar(255) DEFAULT '',
    [OrderState] int NOT NULL DEFAULT 0,
    [PayMethod] int NOT NULL DEFAULT 0,
    [PayState] int NOT NULL DEFAULT 0,
    [Phone] varchar(255) DEFAULT '',
    [Province] varchar(255) DEFAULT '',
    [ReturnPoint] int NOT NULL DEFAULT 0,
    [TaxAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [UserName] varchar(255) DEFAULT '',
    [UserRemark] varchar(4000) DEFAULT '',
    [ZipCode] varchar(255) DEFAULT ''
);

CREATE TABLE [tbOrderDetail] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Num] int NOT NULL DEFAULT 0,
    [OrderID] varchar(255) DEFAULT '',
    [PackageIDs] varchar(4000) DEFAULT '',
    [PackagePrices] varchar(4000) DEFAULT '',
    [PriceSum] decimal(18,2) NOT NULL DEFAULT 0,
    [ProductID] int NOT NULL DEFAULT 0,
    [ProductName] varchar(4000) DEFAULT '',
    [ProductPrice] decimal(18,2) NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [UserPrice] decimal(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE [tbOrderDirect] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ChnName] varchar(255) DEFAULT '',
    [Email] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isLock] bit NOT NULL DEFAULT 0,
    [MPhone] varchar(255) DEFAULT '',
    [OrderAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [OrderNo] varchar(255) DEFAULT '',
    [PayState] int NOT NULL DEFAULT 0,
    [ActOrderAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [ActPayMethod] int NOT NULL DEFAULT 0,
    [ActTaxAccount] decimal(18,2) NOT NULL DEFAULT 0,
    [OrderState] int NOT NULL DEFAULT 0,
    [UserName] varchar(255) DEFAULT '',
    [Phone] varchar(255) DEFAULT '',
    [UserRemark] varchar(4000) DEFAULT '',
    [AdminRemark] varchar(4000) DEFAULT '',
    [EKN] varchar(255) DEFAULT '',
    [ESN] varchar(255) DEFAULT '',
    [EUN] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1
);

CREATE TABLE [tbOrderState] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbPayMethod] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Account] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Flag] varchar(255) DEFAULT '',
    [PayID] varchar(255) DEFAULT '',
    [PayKey] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50
);

CREATE TABLE [tbPayState] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbPicture] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [Path] varchar(255) DEFAULT '',
    [ContentSize] int NOT NULL DEFAULT 0,
    [Revision] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbPictureColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [Path] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbEdu] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbPosition] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbProduct] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Attribute] varchar(4000) DEFAULT '',
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [BrandKeyName] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Delay] int NOT NULL DEFAULT 0,
    [DeleteTime] datetime,
    [DetaiPageType] int NOT NULL DEFAULT 0,
    [DetaiPageURL] varchar(4000) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ExtendName] varchar(4000) DEFAULT '',
    [FirstPage] varchar(255) DEFAULT '',
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isDelete] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isToMobile] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [KeywordContain] bit NOT NULL DEFAULT 0,
    [KeywordMax] int NOT NULL DEFAULT 0,
    [KeywordRepeat] int NOT NULL DEFAULT 0,
    [MContent] text DEFAULT '',
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MobilePage] varchar(255) DEFAULT '',
    [MobilePath] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgProductIDs] varchar(4000) DEFAULT '',
    [MTitle] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [OtherColumns] varchar(4000) DEFAULT '',
    [OtherPhotos] varchar(4000) DEFAULT '',
    [PageModel] varchar(255) DEFAULT '',
    [PageTitle] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShopUrl] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShortTitle] varchar(255) DEFAULT '',
    [ShowTime] datetime DEFAULT (datetime('now','localtime')),
    [Stars] int NOT NULL DEFAULT 0,
    [Tag] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Price] decimal(18,2) NOT NULL DEFAULT 0,
    [UserPrice] decimal(18,2) NOT NULL DEFAULT 0,
    [AgencyPrice] decimal(18,2) NOT NULL DEFAULT 0,
    [Point] int NOT NULL DEFAULT 0,
    [ReturnPoint] int NOT NULL DEFAULT 0,
    [CustomerFields] varchar(4000) DEFAULT ''
);

CREATE TABLE [tbProductAttribute] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [KeyNameID] int NOT NULL DEFAULT 0,
    [KeyValue] varchar(4000) DEFAULT '',
    [ProductID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbProductAttributeColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ControlType] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isCommend] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowHelp] bit NOT NULL DEFAULT 0,
    [ShowMode] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [TxtValues] text DEFAULT '',
    [ValueList] text DEFAULT ''
);

CREATE TABLE [tbProductAttributeValue] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [SmallPhotoName] varchar(255) DEFAULT '',
    [SmallPhotoPath] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbProductColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ADKeyword] varchar(4000) DEFAULT '',
    [Attribute] varchar(4000) DEFAULT '',
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [BrankName] varchar(255) DEFAULT '',
    [DefaultTag] varchar(4000) DEFAULT '',
    [Directory] varchar(255) DEFAULT '',
    [Discount] decimal(18,2) NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [ExpandURL] varchar(255) DEFAULT '',
    [ExtendTag] varchar(4000) DEFAULT '',
    [Height] int NOT NULL DEFAULT 0,
    [Icon] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isShowAD] bit NOT NULL DEFAULT 0,
    [isShowCommend] bit NOT NULL DEFAULT 0,
    [isShowDesc] bit NOT NULL DEFAULT 0,
    [isShowMsg] bit NOT NULL DEFAULT 0,
    [isShowSubFolder] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MParsePage] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgProductIDs] varchar(4000) DEFAULT '',
    [MsgTags] varchar(4000) DEFAULT '',
    [MShowDetail] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [PageSize] int,
    [PageTitle] varchar(255) DEFAULT '',
    [ParentID] int NOT NULL DEFAULT 0,
    [ParsePage] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [TempPath] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbProductDetailExtend] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Content] text DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ProductID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbProductModel] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Title] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1
);

CREATE TABLE [tbProductSpreadLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ActiveTime] datetime,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isActive] bit NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [ProductID] int NOT NULL DEFAULT 0,
    [UserEmail] varchar(255) DEFAULT '',
    [Username] varchar(255) DEFAULT ''
);

CREATE TABLE [tbProject] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Attribute] varchar(4000) DEFAULT '',
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [BrandKeyName] varchar(255) DEFAULT '',
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Delay] int NOT NULL DEFAULT 0,
    [DeleteTime] datetime,
    [DetaiPageType] int NOT NULL DEFAULT 0,
    [DetaiPageURL] varchar(4000) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ExtendName] varchar(4000) DEFAULT '',
    [FirstPage] varchar(255) DEFAULT '',
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isDelete] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isToMobile] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [KeywordContain] bit NOT NULL DEFAULT 0,
    [KeywordMax] int NOT NULL DEFAULT 0,
    [KeywordRepeat] int NOT NULL DEFAULT 0,
    [MContent] text DEFAULT '',
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MobilePage] varchar(255) DEFAULT '',
    [MobilePath] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgProductIDs] varchar(4000) DEFAULT '',
    [MTitle] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [OtherColumns] varchar(4000) DEFAULT '',
    [OtherPhotos] varchar(4000) DEFAULT '',
    [PageModel] varchar(255) DEFAULT '',
    [PageTitle] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShortTitle] varchar(255) DEFAULT '',
    [ShowTime] datetime DEFAULT (datetime('now','localtime')),
    [Stars] int NOT NULL DEFAULT 0,
    [Tag] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Price] decimal(18,2) NOT NULL DEFAULT 0,
    [UserPrice] decimal(18,2) NOT NULL DEFAULT 0,
    [AgencyPrice] decimal(18,2) NOT NULL DEFAULT 0
);

CREATE TABLE [tbProjectAttribute] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [KeyNameID] int NOT NULL DEFAULT 0,
    [KeyValue] varchar(4000) DEFAULT '',
    [ProductID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbProjectAttributeColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ControlType] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isCommend] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowHelp] bit NOT NULL DEFAULT 0,
    [ShowMode] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [TxtValues] text DEFAULT '',
    [ValueList] text DEFAULT ''
);

CREATE TABLE [tbProjectAttributeValue] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [SmallPhotoName] varchar(255) DEFAULT '',
    [SmallPhotoPath] varchar(255) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbProjectColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ADKeyword] varchar(4000) DEFAULT '',
    [Attribute] varchar(4000) DEFAULT '',
    [Authority] text DEFAULT '',
    [BannerAlt] varchar(255) DEFAULT '',
    [BannerPath] varchar(255) DEFAULT '',
    [BannerURL] varchar(255) DEFAULT '',
    [BrankName] varchar(255) DEFAULT '',
    [DefaultTag] varchar(4000) DEFAULT '',
    [Directory] varchar(255) DEFAULT '',
    [Discount] decimal(18,2) NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [ExpandURL] varchar(255) DEFAULT '',
    [ExtendTag] varchar(4000) DEFAULT '',
    [Height] int NOT NULL DEFAULT 0,
    [Icon] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isBest] bit NOT NULL DEFAULT 0,
    [isCommend] bit NOT NULL DEFAULT 0,
    [isFullScreen] bit NOT NULL DEFAULT 0,
    [isShowAD] bit NOT NULL DEFAULT 0,
    [isShowCommend] bit NOT NULL DEFAULT 0,
    [isShowDesc] bit NOT NULL DEFAULT 0,
    [isShowMsg] bit NOT NULL DEFAULT 0,
    [isShowSubFolder] bit NOT NULL DEFAULT 0,
    [isTop] bit NOT NULL DEFAULT 0,
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [MParsePage] varchar(255) DEFAULT '',
    [MsgNewsIDs] varchar(4000) DEFAULT '',
    [MsgProductIDs] varchar(4000) DEFAULT '',
    [MsgTags] varchar(4000) DEFAULT '',
    [MShowDetail] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [PageSize] int,
    [PageTitle] varchar(255) DEFAULT '',
    [ParentID] int NOT NULL DEFAULT 0,
    [ParsePage] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [TempPath] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [TitleKeyword] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbProjectDetailExtend] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Content] text DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ProjectID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbSiteMap] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [ChangeFreq] varchar(255) DEFAULT '',
    [Priority] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MURL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbSiteMapColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbSitePage] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [PageDescription] varchar(255) DEFAULT '',
    [PageKeyword] varchar(255) DEFAULT '',
    [PageTitle] varchar(255) DEFAULT '',
    [PageURL] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbSitePageColumns] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbSubsiteInfo] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Address] varchar(4000) DEFAULT '',
    [ChnName] varchar(255) DEFAULT '',
    [CompName] varchar(255) DEFAULT '',
    [ContactInfo] varchar(4000) DEFAULT '',
    [Domain] varchar(255) DEFAULT '',
    [Email] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Fax] varchar(255) DEFAULT '',
    [FormTime] datetime,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MPhone] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Phone] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [ToTime] datetime
);

CREATE TABLE [tbSystemLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnName] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [LastIP] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [UserName] varchar(255) DEFAULT ''
);

CREATE TABLE [tbSystemMenu] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [CssClass] varchar(255) DEFAULT '',
    [DelPermission] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [InsertPermission] int NOT NULL DEFAULT 0,
    [ModelType] varchar(255) DEFAULT '',
    [OpenMethod] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [Permission] int NOT NULL DEFAULT 0,
    [PhotoName] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [UpdatePermission] int NOT NULL DEFAULT 0,
    [URL] varchar(255) DEFAULT '',
    [AuthorityID] int NOT NULL DEFAULT 0,
    [PhotoPath] varchar(255) DEFAULT ''
);

CREATE TABLE [tbTag] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isTop] bit NOT NULL DEFAULT 0,
    [Len] int NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbTagColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbTemplate] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Flag] bit NOT NULL DEFAULT 0,
    [FullPage] bit NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [PageURL] varchar(255) DEFAULT '',
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowMode] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbTemplateColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnType] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isDynamicTemplate] bit NOT NULL DEFAULT 0,
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbUser] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Active] bit NOT NULL DEFAULT 0,
    [ActiveDate] datetime,
    [Address] varchar(4000) DEFAULT '',
    [Answer] varchar(4000) DEFAULT '',
    [ChnName] varchar(255) DEFAULT '',
    [City] varchar(255) DEFAULT '',
    [CompName] varchar(255) DEFAULT '',
    [CumulativePoint] int NOT NULL DEFAULT 0,
    [CUserName] varchar(255) DEFAULT '',
    [CustomeFields] varchar(4000) DEFAULT '',
    [DomainName] varchar(255) DEFAULT '',
    [EduID] int NOT NULL DEFAULT 0,
    [EKN] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ESN] varchar(255) DEFAULT '',
    [EUN] varchar(255) DEFAULT '',
    [Fax] varchar(255) DEFAULT '',
    [Hobby] varchar(4000) DEFAULT '',
    [HomeName] varchar(255) DEFAULT '',
    [IMMsn] varchar(255) DEFAULT '',
    [IMQQ] varchar(255) DEFAULT '',
    [IndustryID] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [JobID] int NOT NULL DEFAULT 0,
    [LastIP] varchar(255) DEFAULT '',
    [LastLogin] datetime DEFAULT (datetime('now','localtime')),
    [Lock] bit NOT NULL DEFAULT 0,
    [MPhone] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Phone] varchar(255) DEFAULT '',
    [PointLoginIncreasingTime] datetime,
    [Province] varchar(255) DEFAULT '',
    [Question] varchar(255) DEFAULT '',
    [shortDesc] varchar(4000) DEFAULT '',
    [UserBirthday] varchar(255) DEFAULT '',
    [UserCP] int NOT NULL DEFAULT 0,
    [UserEmail] varchar(255) DEFAULT '',
    [UserEP] int NOT NULL DEFAULT 0,
    [UserFace] varchar(255) DEFAULT '',
    [UserGroup] varchar(255) DEFAULT '',
    [UserGroupID] int NOT NULL DEFAULT 0,
    [UserLogins] int NOT NULL DEFAULT 0,
    [UserMsg] varchar(4000) DEFAULT '',
    [UserName] varchar(255) DEFAULT '',
    [UserPassword] varchar(255) DEFAULT '',
    [UserPower] int NOT NULL DEFAULT 0,
    [UserSex] int NOT NULL DEFAULT 0,
    [UserWealth] int NOT NULL DEFAULT 0,
    [ZipCode] varchar(255) DEFAULT ''
);

CREATE TABLE [tbUserAddress] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Address] varchar(4000) DEFAULT '',
    [ChnName] varchar(255) DEFAULT '',
    [City] varchar(255) DEFAULT '',
    [Email] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MPhone] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [Phone] varchar(255) DEFAULT '',
    [Province] varchar(255) DEFAULT '',
    [UserID] int NOT NULL DEFAULT 0,
    [ZipCode] varchar(255) DEFAULT '',
    [Flag] bit NOT NULL DEFAULT 0
);

CREATE TABLE [tbUserEmail] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ActiveTime] datetime,
    [ColumnID] int NOT NULL DEFAULT 0,
    [DisOrderReason] varchar(255) DEFAULT '',
    [DisOrderTime] datetime,
    [DomainName] varchar(255) DEFAULT '',
    [EKN] varchar(255) DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [ESN] varchar(255) DEFAULT '',
    [EUN] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [isActive] bit NOT NULL DEFAULT 0,
    [isClose] bit NOT NULL DEFAULT 0,
    [UserEmail] varchar(255) DEFAULT '',
    [UserIP] varchar(255) DEFAULT '',
    [UserName] varchar(255) DEFAULT '',
    [UserID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbUserGroup] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Authority] text DEFAULT '',
    [Discount] decimal(18,2) NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [KeyName] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbUserPermission] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbUserProfilePointLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Username] varchar(255) DEFAULT ''
);

CREATE TABLE [tbUserWealthLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [Point] int NOT NULL DEFAULT 0,
    [Remark] varchar(4000) DEFAULT '',
    [Username] varchar(255) DEFAULT '',
    [UserWealthForm] int NOT NULL DEFAULT 0,
    [UserWealthTo] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbVideo] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [ColumnID] int NOT NULL DEFAULT 0,
    [Enable] bit NOT NULL DEFAULT 1,
    [Height] int NOT NULL DEFAULT 0,
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [KeyName] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PhotoName] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [ShowMode] int NOT NULL DEFAULT 0,
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT '',
    [VideoCode] text DEFAULT '',
    [VideoURL] varchar(255) DEFAULT '',
    [Width] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbVideoColumn] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Enable] bit NOT NULL DEFAULT 1,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [OrderID] int NOT NULL DEFAULT 50,
    [ParentID] int NOT NULL DEFAULT 0,
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT ''
);

CREATE TABLE [tbWeiPage] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [AddFooter] bit NOT NULL DEFAULT 0,
    [AddHead] bit NOT NULL DEFAULT 0,
    [AddKefu] bit NOT NULL DEFAULT 0,
    [AddLiuYan] bit NOT NULL DEFAULT 0,
    [Content] text DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MetaDescription] varchar(4000) DEFAULT '',
    [MetaKeyword] varchar(4000) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PageTitle] varchar(255) DEFAULT '',
    [QrCode] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbWeiXinGrouplog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [UID] int NOT NULL DEFAULT 0,
    [GroupID] varchar(255) DEFAULT '',
    [Content] text DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime'))
);

CREATE TABLE [tbWeiXinKeyWord] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Content] text DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [Hits] int NOT NULL DEFAULT 0,
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [IsGlobal] bit NOT NULL DEFAULT 0,
    [Keys] varchar(4000) DEFAULT '',
    [KeyType] bit NOT NULL DEFAULT 0,
    [MTitle] varchar(255) DEFAULT '',
    [OrderID] int NOT NULL DEFAULT 50,
    [PhotoPath] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [UID] int NOT NULL DEFAULT 0,
    [URL] varchar(255) DEFAULT ''
);

CREATE TABLE [tbWeiXinLog] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Form] bit NOT NULL DEFAULT 0,
    [FormUser] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MsgType] varchar(255) DEFAULT '',
    [RMessage] text DEFAULT '',
    [RMsgType] varchar(255) DEFAULT '',
    [UID] int NOT NULL DEFAULT 0,
    [UserName] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbWeiXinNews] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Author] varchar(255) DEFAULT '',
    [BaseURL] varchar(255) DEFAULT '',
    [Content] text DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [IsCoverPic] bit NOT NULL DEFAULT 0,
    [PhotoMediaID] varchar(255) DEFAULT '',
    [PhotoPath] varchar(255) DEFAULT '',
    [PID] varchar(255) DEFAULT '',
    [ShortDesc] varchar(4000) DEFAULT '',
    [Title] varchar(255) DEFAULT '',
    [UID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbWeiXinSource] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Content] text DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [MediaID] varchar(255) DEFAULT '',
    [MediaType] varchar(255) DEFAULT '',
    [OverdueTime] datetime,
    [Title] varchar(255) DEFAULT '',
    [UID] int NOT NULL DEFAULT 0
);

CREATE TABLE [tbWeiXinUsers] (
    [ID] integer PRIMARY KEY AUTOINCREMENT,
    [Appid] varchar(255) DEFAULT '',
    [AppSecret] varchar(255) DEFAULT '',
    [BaseID] varchar(255) DEFAULT '',
    [Content] text DEFAULT '',
    [Enable] bit NOT NULL DEFAULT 1,
    [GUID] varchar(255) DEFAULT '',
    [InputTime] datetime DEFAULT (datetime('now','localtime')),
    [Name] varchar(255) DEFAULT '',
    [Token] varchar(255) DEFAULT '',
    [TPToken] varchar(255) DEFAULT '',
    [TPURL] varchar(255) DEFAULT ''
);

-- Views

CREATE VIEW [VW_NewsColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbNewsColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbNewsColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbNewsColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbNews] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbNewsColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_ProductColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbProductColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbProductColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbProductColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbProduct] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbProductColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_ProjectColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbProjectColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbProjectColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbProjectColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbProject] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbProjectColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_HelpColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbHelpColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbHelpColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbHelpColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbHelp] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbHelpColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_AgentColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbAgentColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbAgentColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbAgentColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbAgent] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbAgentColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_DownloadColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbDownloadColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbDownloadColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbDownloadColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbDownload] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbDownloadColumn] c JOIN t ON t.ID = c.ID;

-- Job categories are flat; the category editor's parent list (read as the categories of
-- "tbJobColumn") starts with the root entry whose text the editor sets.
CREATE VIEW [VW_JobColumn] AS
SELECT 0 AS ID, 0 AS ParentID, '' AS Title, '' AS ReName, '0000' AS sid
UNION ALL
SELECT ID, 0, Title, Title, printf('%04d', ID) FROM [tbJobColumn];

CREATE VIEW [VW_AdColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbAdColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbAdColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbAdColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbAd] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbAdColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_FriendLinkColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbFriendLinkColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbFriendLinkColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbFriendLinkColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbFriendLink] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbFriendLinkColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_KeywordColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbKeywordColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbKeywordColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbKeywordColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbKeyword] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbKeywordColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_TagColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbTagColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbTagColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbTagColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbTag] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbTagColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_VideoColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbVideoColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbVideoColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbVideoColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbVideo] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbVideoColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_SiteMapColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbSiteMapColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbSiteMapColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbSiteMapColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbSiteMap] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbSiteMapColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_SitePageColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbSitePageColumns]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbSitePageColumns])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbSitePageColumns] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbSitePage] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbSitePageColumns] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_TemplateColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbTemplateColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbTemplateColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbTemplateColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbTemplate] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbTemplateColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_FilesColumn] AS
WITH RECURSIVE t(ID, sid, depth, directory) AS (
    SELECT ID, printf('%04d', ID), 0, '' FROM [tbFilesColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbFilesColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1,
        CASE WHEN t.directory = '' THEN IFNULL(c.Path, '') ELSE t.directory || '/' || IFNULL(c.Path, '') END
        FROM [tbFilesColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid, t.directory AS directory,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbFiles] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbFilesColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_PictureColumn] AS
WITH RECURSIVE t(ID, sid, depth, directory) AS (
    SELECT ID, printf('%04d', ID), 0, '' FROM [tbPictureColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbPictureColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1,
        CASE WHEN t.directory = '' THEN IFNULL(c.Path, '') ELSE t.directory || '/' || IFNULL(c.Path, '') END
        FROM [tbPictureColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid, t.directory AS directory,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    (SELECT COUNT(*) FROM [tbPicture] i WHERE i.ColumnID = c.ID) AS PostSum
FROM [tbPictureColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_SystemMenu] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbSystemMenu]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbSystemMenu])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbSystemMenu] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    0 AS PostSum
FROM [tbSystemMenu] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_UserPermission] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbUserPermission]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbUserPermission])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbUserPermission] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    0 AS PostSum
FROM [tbUserPermission] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_ProductAttributeColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbProductAttributeColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbProductAttributeColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbProductAttributeColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    0 AS PostSum
FROM [tbProductAttributeColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_ProjectAttributeColumn] AS
WITH RECURSIVE t(ID, sid, depth) AS (
    SELECT ID, printf('%04d', ID), 0 FROM [tbProjectAttributeColumn]
        WHERE ParentID = 0 OR ParentID NOT IN (SELECT ID FROM [tbProjectAttributeColumn])
    UNION ALL
    SELECT c.ID, t.sid || ',' || printf('%04d', c.ID), t.depth + 1
        FROM [tbProjectAttributeColumn] c JOIN t ON c.ParentID = t.ID WHERE t.depth < 16
)
SELECT c.*, t.sid AS sid,
    substr('　　　　　　　　　　　　　　　　', 1, t.depth) || CASE WHEN t.depth > 0 THEN '├ ' ELSE '' END || c.Title AS ReName,
    0 AS PostSum
FROM [tbProjectAttributeColumn] c JOIN t ON t.ID = c.ID;

CREATE VIEW [VW_News] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid, c.Directory AS Directory, c.Width AS Width, c.Height AS Height,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.MobilePage AS MPageURL
FROM [tbNews] n LEFT JOIN [VW_NewsColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 0;

CREATE VIEW [VW_Product] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid, c.Directory AS Directory, c.Width AS Width, c.Height AS Height,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.MobilePage AS MPageURL
FROM [tbProduct] n LEFT JOIN [VW_ProductColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 0;

CREATE VIEW [VW_Project] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid, c.Directory AS Directory, c.Width AS Width, c.Height AS Height,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.MobilePage AS MPageURL
FROM [tbProject] n LEFT JOIN [VW_ProjectColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 0;

CREATE VIEW [VW_Help] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid, c.Directory AS Directory, c.Width AS Width, c.Height AS Height,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.MobilePage AS MPageURL
FROM [tbHelp] n LEFT JOIN [VW_HelpColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 0;

CREATE VIEW [VW_Agent] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid, c.Directory AS Directory, c.Width AS Width, c.Height AS Height,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.MobilePage AS MPageURL
FROM [tbAgent] n LEFT JOIN [VW_AgentColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 0;

CREATE VIEW [VW_Download] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid, c.Directory AS Directory, c.Width AS Width, c.Height AS Height,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    '' AS MPageURL
FROM [tbDownload] n LEFT JOIN [VW_DownloadColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 0;

CREATE VIEW [VW_FriendLink] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbFriendLink] n LEFT JOIN [VW_FriendLinkColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Keyword] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbKeyword] n LEFT JOIN [VW_KeywordColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Tag] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbTag] n LEFT JOIN [VW_TagColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Video] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbVideo] n LEFT JOIN [VW_VideoColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_SiteMap] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbSiteMap] n LEFT JOIN [VW_SiteMapColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_SitePage] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbSitePage] n LEFT JOIN [VW_SitePageColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Template] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid, c.ColumnType AS ColumnType
FROM [tbTemplate] n LEFT JOIN [VW_TemplateColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Files] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbFiles] n LEFT JOIN [VW_FilesColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Picture] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid
FROM [tbPicture] n LEFT JOIN [VW_PictureColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Ad] AS
SELECT n.*, c.Title AS ColumnName, c.sid AS sid,
    CASE WHEN n.Enable = 1 AND (n.StartDate IS NULL OR n.StartDate <= datetime('now','localtime'))
        AND (n.EndDate IS NULL OR n.EndDate >= datetime('now','localtime')) THEN 1 ELSE 0 END AS isShow,
    CASE WHEN n.EndDate IS NOT NULL AND n.EndDate < datetime('now','localtime') THEN '已过期'
        WHEN n.StartDate IS NOT NULL AND n.StartDate > datetime('now','localtime') THEN '未开始'
        ELSE '' END AS Alert
FROM [tbAd] n LEFT JOIN [VW_AdColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Job] AS
SELECT n.*, c.Title AS ColumnName, c.Enable AS ColumnEnable
FROM [tbJob] n LEFT JOIN [tbJobColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_Card] AS
SELECT n.*, n.UserName AS Owner, c.Title AS ColumnName, c.Value AS Value, c.Enable AS CEnable,
    c.FromDate AS FromDate, c.ToDate AS ToDate
FROM [tbCard] n LEFT JOIN [tbCardColumn] c ON n.SN LIKE c.Prefix || '%';

CREATE VIEW [VW_Myfavorite] AS
SELECT n.*, c.FolderName AS FolderName
FROM [tbMyFavorites] n LEFT JOIN [tbMyFavoritesColumn] c ON c.ID = n.ColumnID;

CREATE VIEW [VW_DownloadLog] AS
SELECT n.*, d.Title AS Title, d.Point AS Point, d.ReturnPoint AS ReturnPoint, d.ColumnID AS ColumnID,
    CASE WHEN ifnull(d.URL, '') <> '' THEN d.URL ELSE d.FirstPage END AS PageURL
FROM [tbDownloadLog] n LEFT JOIN [tbDownload] d ON d.ID = n.DownloadID;

CREATE VIEW [VW_All] AS
SELECT n.ID AS ID, 1 * 10000000 + n.ID AS OID, 'Product' AS Type, 1 AS OType,
    n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid, n.Title AS Title, n.ShortDesc AS ShortDesc,
    n.Tag AS Tag, n.MetaKeyword AS MetaKeyword, n.Attribute AS Attribute, n.PhotoPath AS PhotoPath,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.Hits AS Hits, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime, n.Enable AS Enable
FROM [tbProduct] n LEFT JOIN [VW_ProductColumn] c ON c.ID = n.ColumnID
WHERE n.Enable = 1 AND n.isDelete = 0
UNION ALL
SELECT n.ID AS ID, 2 * 10000000 + n.ID AS OID, 'Project' AS Type, 2 AS OType,
    n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid, n.Title AS Title, n.ShortDesc AS ShortDesc,
    n.Tag AS Tag, n.MetaKeyword AS MetaKeyword, n.Attribute AS Attribute, n.PhotoPath AS PhotoPath,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.Hits AS Hits, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime, n.Enable AS Enable
FROM [tbProject] n LEFT JOIN [VW_ProjectColumn] c ON c.ID = n.ColumnID
WHERE n.Enable = 1 AND n.isDelete = 0
UNION ALL
SELECT n.ID AS ID, 3 * 10000000 + n.ID AS OID, 'News' AS Type, 3 AS OType,
    n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid, n.Title AS Title, n.ShortDesc AS ShortDesc,
    n.Tag AS Tag, n.MetaKeyword AS MetaKeyword, '' AS Attribute, n.PhotoPath AS PhotoPath,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.Hits AS Hits, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime, n.Enable AS Enable
FROM [tbNews] n LEFT JOIN [VW_NewsColumn] c ON c.ID = n.ColumnID
WHERE n.Enable = 1 AND n.isDelete = 0
UNION ALL
SELECT n.ID AS ID, 4 * 10000000 + n.ID AS OID, 'Help' AS Type, 4 AS OType,
    n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid, n.Title AS Title, n.ShortDesc AS ShortDesc,
    n.Tag AS Tag, n.MetaKeyword AS MetaKeyword, '' AS Attribute, n.PhotoPath AS PhotoPath,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.Hits AS Hits, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime, n.Enable AS Enable
FROM [tbHelp] n LEFT JOIN [VW_HelpColumn] c ON c.ID = n.ColumnID
WHERE n.Enable = 1 AND n.isDelete = 0
UNION ALL
SELECT n.ID AS ID, 5 * 10000000 + n.ID AS OID, 'Agent' AS Type, 5 AS OType,
    n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid, n.Title AS Title, n.ShortDesc AS ShortDesc,
    n.Tag AS Tag, n.MetaKeyword AS MetaKeyword, '' AS Attribute, n.PhotoPath AS PhotoPath,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.Hits AS Hits, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime, n.Enable AS Enable
FROM [tbAgent] n LEFT JOIN [VW_AgentColumn] c ON c.ID = n.ColumnID
WHERE n.Enable = 1 AND n.isDelete = 0
UNION ALL
SELECT n.ID AS ID, 6 * 10000000 + n.ID AS OID, 'Download' AS Type, 6 AS OType,
    n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid, n.Title AS Title, n.ShortDesc AS ShortDesc,
    n.Tag AS Tag, n.MetaKeyword AS MetaKeyword, n.Attribute AS Attribute, n.PhotoPath AS PhotoPath,
    CASE WHEN ifnull(n.URL, '') <> '' THEN n.URL ELSE n.FirstPage END AS PageURL,
    n.Hits AS Hits, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime, n.Enable AS Enable
FROM [tbDownload] n LEFT JOIN [VW_DownloadColumn] c ON c.ID = n.ColumnID
WHERE n.Enable = 1 AND n.isDelete = 0;

CREATE VIEW [VW_DeleteDetailed] AS
SELECT n.ID AS ID, 'Product' AS ColumnType, n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid,
    n.Title AS Title, n.PhotoPath AS PhotoPath, n.FirstPage AS FirstPage, n.MobilePage AS MobilePage,
    n.DeleteTime AS DeleteTime, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime
FROM [tbProduct] n LEFT JOIN [VW_ProductColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 1
UNION ALL
SELECT n.ID AS ID, 'News' AS ColumnType, n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid,
    n.Title AS Title, n.PhotoPath AS PhotoPath, n.FirstPage AS FirstPage, n.MobilePage AS MobilePage,
    n.DeleteTime AS DeleteTime, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime
FROM [tbNews] n LEFT JOIN [VW_NewsColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 1
UNION ALL
SELECT n.ID AS ID, 'Project' AS ColumnType, n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid,
    n.Title AS Title, n.PhotoPath AS PhotoPath, n.FirstPage AS FirstPage, n.MobilePage AS MobilePage,
    n.DeleteTime AS DeleteTime, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime
FROM [tbProject] n LEFT JOIN [VW_ProjectColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 1
UNION ALL
SELECT n.ID AS ID, 'Help' AS ColumnType, n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid,
    n.Title AS Title, n.PhotoPath AS PhotoPath, n.FirstPage AS FirstPage, n.MobilePage AS MobilePage,
    n.DeleteTime AS DeleteTime, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime
FROM [tbHelp] n LEFT JOIN [VW_HelpColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 1
UNION ALL
SELECT n.ID AS ID, 'Agent' AS ColumnType, n.ColumnID AS ColumnID, c.Title AS ColumnName, c.sid AS sid,
    n.Title AS Title, n.PhotoPath AS PhotoPath, n.FirstPage AS FirstPage, n.MobilePage AS MobilePage,
    n.DeleteTime AS DeleteTime, n.ShowTime AS ShowTime, n.OrderID AS OrderID, n.InputTime AS InputTime
FROM [tbAgent] n LEFT JOIN [VW_AgentColumn] c ON c.ID = n.ColumnID
WHERE n.isDelete = 1;

-- Seed rows

-- System menu (admin home): root 1; sections hang under it; pages under the sections. Each row has
-- the permission codes 1 view, 2 add, 3 edit, 4 delete, and belongs to product model 1.
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (1, 0, '系统菜单', 'javascript:;', '1', 1, 2, 3, 4, 10, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (4, 1, '资讯中心', 'javascript:;', '1', 1, 2, 3, 4, 11, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (20, 4, '资讯列表', 'news.aspx', '1', 1, 2, 3, 4, 12, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (21, 4, '发布资讯', 'news_edit.aspx', '1', 1, 2, 3, 4, 13, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (22, 4, '资讯评论', 'news_comment.aspx', '1', 1, 2, 3, 4, 14, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (5, 1, '产品中心', 'javascript:;', '1', 1, 2, 3, 4, 15, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (40, 5, '产品列表', 'products.aspx', '1', 1, 2, 3, 4, 16, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (41, 5, '发布产品', 'products_edit.aspx', '1', 1, 2, 3, 4, 17, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (42, 5, '产品评论', 'product_comment.aspx', '1', 1, 2, 3, 4, 18, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (43, 5, '产品属性', 'product_attribute.aspx', '1', 1, 2, 3, 4, 19, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (12, 1, '方案中心', 'javascript:;', '1', 1, 2, 3, 4, 20, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (45, 12, '方案列表', 'projects.aspx', '1', 1, 2, 3, 4, 21, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (46, 12, '发布方案', 'projects_edit.aspx', '1', 1, 2, 3, 4, 22, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (47, 12, '方案评论', 'project_comment.aspx', '1', 1, 2, 3, 4, 23, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (48, 12, '方案属性', 'project_attribute.aspx', '1', 1, 2, 3, 4, 24, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (253, 1, '帮助中心', 'javascript:;', '1', 1, 2, 3, 4, 25, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (23, 253, '帮助列表', 'help.aspx', '1', 1, 2, 3, 4, 26, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (24, 253, '发布帮助', 'helps_edit.aspx', '1', 1, 2, 3, 4, 27, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (25, 253, '帮助评论', 'help_comment.aspx', '1', 1, 2, 3, 4, 28, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (8, 1, '招商中心', 'javascript:;', '1', 1, 2, 3, 4, 29, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (277, 8, '招商加盟', 'agent.aspx', '1', 1, 2, 3, 4, 30, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (27, 8, '发布加盟', 'agents_edit.aspx', '1', 1, 2, 3, 4, 31, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (28, 8, '加盟评论', 'agent_comment.aspx', '1', 1, 2, 3, 4, 32, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (29, 8, '加盟申请', 'agent_applies.aspx', '1', 1, 2, 3, 4, 33, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (2, 1, '内容管理', 'javascript:;', '1', 1, 2, 3, 4, 34, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (30, 2, '下载管理', 'downloads.aspx', '1', 1, 2, 3, 4, 35, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (31, 2, '下载评论', 'download_comment.aspx', '1', 1, 2, 3, 4, 36, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (32, 2, '招聘管理', 'jobs.aspx', '1', 1, 2, 3, 4, 37, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (33, 2, '友情链接', 'friend_links.aspx', '1', 1, 2, 3, 4, 38, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (34, 2, '添加链接', 'friend_links_edit.aspx', '1', 1, 2, 3, 4, 39, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (35, 2, '标签管理', 'tags.aspx', '1', 1, 2, 3, 4, 40, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (36, 2, '关键词管理', 'keywords.aspx', '1', 1, 2, 3, 4, 41, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (37, 2, '广告管理', 'ads.aspx', '1', 1, 2, 3, 4, 42, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (38, 2, '一键生成', 'OneKeyHTML.aspx', '1', 1, 2, 3, 4, 43, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (39, 2, '申请管理', 'applys.aspx', '1', 1, 2, 3, 4, 44, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (3, 1, '会员管理', 'javascript:;', '1', 1, 2, 3, 4, 45, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (60, 3, '会员列表', 'users.aspx', '1', 1, 2, 3, 4, 46, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (61, 3, '会员组', 'usergroup.aspx', '1', 1, 2, 3, 4, 47, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (62, 3, '会员组权限', 'usergroup_permission.aspx', '1', 1, 2, 3, 4, 48, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (6, 1, '系统设置', 'javascript:;', '1', 1, 2, 3, 4, 49, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (70, 6, '管理员列表', 'admin_list.aspx', '1', 1, 2, 3, 4, 50, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (71, 6, '管理员管理', 'admin_admin.aspx', '1', 1, 2, 3, 4, 51, 0);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (72, 6, '系统菜单', 'admin_systemmenu.aspx', '1', 1, 2, 3, 4, 52, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (73, 6, '高级设置', 'site_adv_config.aspx', '1', 1, 2, 3, 4, 53, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (74, 6, '子站信息', 'subsite_info.aspx', '1', 1, 2, 3, 4, 54, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (75, 6, '导航菜单', 'mune_config.aspx', '1', 1, 2, 3, 4, 55, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (76, 6, '结单原因', 'ending_column.aspx', '1', 1, 2, 3, 4, 56, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (77, 6, '控件管理', 'nvcontrols.aspx', '1', 1, 2, 3, 4, 57, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (78, 6, '系统日志', 'systemlog.aspx', '1', 1, 2, 3, 4, 58, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (9, 1, '模板页面', 'javascript:;', '1', 1, 2, 3, 4, 58, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (80, 9, '模板管理', 'template.aspx', '1', 1, 2, 3, 4, 59, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (81, 9, '单页管理', 'sitepage.aspx', '1', 1, 2, 3, 4, 60, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (7, 1, '互动管理', 'javascript:;', '1', 1, 2, 3, 4, 61, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (185, 7, '留言管理', 'leaveword.aspx', '1', 1, 2, 3, 4, 62, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (186, 7, '自定义表单', 'tbForms.aspx', '1', 1, 2, 3, 4, 63, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (187, 7, '表单留言', 'tbLeaveMessage_page.aspx', '1', 1, 2, 3, 4, 64, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (52, 7, '订单满意度反馈', 'order_return_receipt.aspx', '1', 1, 2, 3, 4, 65, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (10, 1, '订单管理', 'javascript:;', '1', 1, 2, 3, 4, 66, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (90, 10, '订单列表', 'orders.aspx', '1', 1, 2, 3, 4, 67, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (91, 10, '配送方式', 'delivery_method.aspx', '1', 1, 2, 3, 4, 68, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (300, 4, '资讯分类', 'news_columns.aspx', '1', 1, 2, 3, 4, 100, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (301, 5, '产品分类', 'product_columns.aspx', '1', 1, 2, 3, 4, 101, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (302, 5, '属性', 'productAttributeColumn.aspx', '1', 1, 2, 3, 4, 102, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (303, 12, '方案分类', 'project_column.aspx', '1', 1, 2, 3, 4, 103, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (304, 12, '属性', 'ProjectAttributeColumn.aspx', '1', 1, 2, 3, 4, 104, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (305, 253, '帮助分类', 'help_columns.aspx', '1', 1, 2, 3, 4, 105, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (306, 2, '广告位', 'ad_column.aspx', '1', 1, 2, 3, 4, 106, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (307, 2, '链接分类', 'friend_link_column.aspx', '1', 1, 2, 3, 4, 107, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (308, 2, '关键字分类', 'keyword_column.aspx', '1', 1, 2, 3, 4, 108, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (309, 2, '标签分类', 'tag_column.aspx', '1', 1, 2, 3, 4, 109, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (310, 2, '视频', 'video.aspx', '1', 1, 2, 3, 4, 110, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (311, 2, '视频分类', 'video_column.aspx', '1', 1, 2, 3, 4, 111, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (312, 2, '图库管理', 'picture.aspx', '1', 1, 2, 3, 4, 112, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (313, 2, '附件管理', 'files.aspx', '1', 1, 2, 3, 4, 113, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (314, 2, '文件搜索', 'searchFiles.aspx', '1', 1, 2, 3, 4, 114, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (315, 2, '图片搜索', 'SearchImages.aspx', '1', 1, 2, 3, 4, 115, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (316, 2, '网站地图', 'SiteMap.aspx', '1', 1, 2, 3, 4, 116, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (317, 2, '网站地图分类', 'sitemap_column.aspx', '1', 1, 2, 3, 4, 117, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (318, 2, '回收站', 'recyclebin.aspx', '1', 1, 2, 3, 4, 118, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (319, 2, '导入Excel', 'daoru01.aspx', '1', 1, 2, 3, 4, 119, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (320, 2, 'BatchOperation', 'BatchOperation.aspx', '1', 1, 2, 3, 4, 120, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (321, 2, '批量替换', 'BatchReplacement.aspx', '1', 1, 2, 3, 4, 121, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (322, 2, '删除静态页缓存', 'del_html.aspx', '1', 1, 2, 3, 4, 122, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (323, 3, '邮件列表', 'manager_mail8.aspx', '1', 1, 2, 3, 4, 123, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (324, 3, '邮件群发', 'EC_Email2.aspx', '1', 1, 2, 3, 4, 124, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (325, 3, '导出订阅邮箱', 'email_export.aspx', '1', 1, 2, 3, 4, 125, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (326, 9, '模版分类', 'template_column.aspx', '1', 1, 2, 3, 4, 126, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (327, 9, '模版搜索', 'SearchTemplates.aspx', '1', 1, 2, 3, 4, 127, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (330, 1, '网站设置', 'javascript:;', '1', 1, 2, 3, 4, 128, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (331, 330, '网站基础配置', 'site_basics_config.aspx', '1', 1, 2, 3, 4, 129, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (332, 330, '栏目配置', 'site_columns_config.aspx', '1', 1, 2, 3, 4, 130, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (333, 330, '详细设置', 'site_detail_config.aspx', '1', 1, 2, 3, 4, 131, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (334, 330, '邮件设置', 'site_email_config.aspx', '1', 1, 2, 3, 4, 132, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (335, 330, '邮件通知主题设置', 'config.mail.subject.aspx', '1', 1, 2, 3, 4, 133, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (336, 330, '其它配置', 'site_other_config.aspx', '1', 1, 2, 3, 4, 134, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (337, 330, 'talk99设置', 'talk99_config.aspx', '1', 1, 2, 3, 4, 135, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (338, 330, '水印设置', 'Watermark_gb2312.aspx', '1', 1, 2, 3, 4, 136, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (339, 330, '在线客服', 'im_service.aspx', '1', 1, 2, 3, 4, 137, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (340, 330, '客服分组', 'im_service_groups.aspx', '1', 1, 2, 3, 4, 138, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (341, 330, '网站更新', 'system_update.aspx', '1', 1, 2, 3, 4, 139, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (345, 1, '支付方式', 'javascript:;', '1', 1, 2, 3, 4, 140, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (346, 345, '支付宝', 'payment_method_edit.aspx?action=alipay', '1', 1, 2, 3, 4, 141, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (347, 345, '快钱', 'payment_method_edit.aspx?action=99bill', '1', 1, 2, 3, 4, 142, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (348, 345, '网银在线', 'payment_method_edit.aspx?action=onlinebank', '1', 1, 2, 3, 4, 143, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (349, 345, '货到付款', 'payment_method_edit.aspx?action=cod', '1', 1, 2, 3, 4, 144, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (350, 345, '银行转账', 'payment_method_edit.aspx?action=transfer', '1', 1, 2, 3, 4, 145, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (351, 345, '微信支付', 'payment_method_edit.aspx?action=weixinpay', '1', 1, 2, 3, 4, 146, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (352, 345, '京东支付', 'payment_method_edit.aspx?action=jdpay', '1', 1, 2, 3, 4, 147, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (355, 1, '手机网站', 'javascript:;', '1', 1, 2, 3, 4, 148, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (356, 355, '手机图片批量转换', 'MobileBatchImg.aspx', '1', 1, 2, 3, 4, 149, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (357, 355, '微网页', 'WeiPage.aspx', '1', 1, 2, 3, 4, 150, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (358, 355, '推广页', 'vPage.aspx', '1', 1, 2, 3, 4, 151, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (360, 1, '微信管理', 'javascript:;', '1', 1, 2, 3, 4, 152, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (361, 360, '微信公众帐号', 'WXusers.aspx', '1', 1, 2, 3, 4, 153, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (362, 360, '微信自定义菜单', 'WXMenu_config.aspx', '1', 1, 2, 3, 4, 154, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (363, 360, '微信关键词精灵', 'WXKeyword.aspx', '1', 1, 2, 3, 4, 155, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (364, 360, '微信群发图文消息', 'WXNews.aspx', '1', 1, 2, 3, 4, 156, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (365, 360, '微信素材管理', 'WXSource.aspx', '1', 1, 2, 3, 4, 157, 1);
INSERT INTO [tbSystemMenu] ([ID], [ParentID], [Title], [URL], [ModelType], [Permission], [InsertPermission], [UpdatePermission], [DelPermission], [OrderID], [Enable]) VALUES (366, 360, '微信实时消息', 'WXlogs.aspx', '1', 1, 2, 3, 4, 158, 1);

-- Product models (tbSystemMenu.ModelType lists their IDs).
INSERT INTO [tbProductModel] ([ID], [Title], [Enable]) VALUES (1, '标准版', 1);

-- The first administrator: ID 8 is the super administrator the code singles out. Login admin,
-- password admin888, stored as the lower-case hex MD5 of the password. Authority holds every
-- menu permission ("menuID-code").
INSERT INTO [tbAdmin] ([ID], [UserName], [UserPassword], [ChnName], [Department], [UserEmail], [Authority], [isSystem], [Enable], [UserLogins]) VALUES (8, 'admin', '7fef6171469e80d32c0559f88b377245', '系统管理员', '', 'admin@localhost', '1-1,1-2,1-3,1-4,4-1,4-2,4-3,4-4,20-1,20-2,20-3,20-4,21-1,21-2,21-3,21-4,22-1,22-2,22-3,22-4,5-1,5-2,5-3,5-4,40-1,40-2,40-3,40-4,41-1,41-2,41-3,41-4,42-1,42-2,42-3,42-4,43-1,43-2,43-3,43-4,12-1,12-2,12-3,12-4,45-1,45-2,45-3,45-4,46-1,46-2,46-3,46-4,47-1,47-2,47-3,47-4,48-1,48-2,48-3,48-4,253-1,253-2,253-3,253-4,23-1,23-2,23-3,23-4,24-1,24-2,24-3,24-4,25-1,25-2,25-3,25-4,8-1,8-2,8-3,8-4,277-1,277-2,277-3,277-4,27-1,27-2,27-3,27-4,28-1,28-2,28-3,28-4,29-1,29-2,29-3,29-4,2-1,2-2,2-3,2-4,30-1,30-2,30-3,30-4,31-1,31-2,31-3,31-4,32-1,32-2,32-3,32-4,33-1,33-2,33-3,33-4,34-1,34-2,34-3,34-4,35-1,35-2,35-3,35-4,36-1,36-2,36-3,36-4,37-1,37-2,37-3,37-4,38-1,38-2,38-3,38-4,39-1,39-2,39-3,39-4,3-1,3-2,3-3,3-4,60-1,60-2,60-3,60-4,61-1,61-2,61-3,61-4,62-1,62-2,62-3,62-4,6-1,6-2,6-3,6-4,70-1,70-2,70-3,70-4,71-1,71-2,71-3,71-4,72-1,72-2,72-3,72-4,73-1,73-2,73-3,73-4,74-1,74-2,74-3,74-4,75-1,75-2,75-3,75-4,76-1,76-2,76-3,76-4,77-1,77-2,77-3,77-4,78-1,78-2,78-3,78-4,9-1,9-2,9-3,9-4,80-1,80-2,80-3,80-4,81-1,81-2,81-3,81-4,7-1,7-2,7-3,7-4,185-1,185-2,185-3,185-4,186-1,186-2,186-3,186-4,187-1,187-2,187-3,187-4,52-1,52-2,52-3,52-4,10-1,10-2,10-3,10-4,90-1,90-2,90-3,90-4,91-1,91-2,91-3,91-4,300-1,300-2,300-3,300-4,301-1,301-2,301-3,301-4,302-1,302-2,302-3,302-4,303-1,303-2,303-3,303-4,304-1,304-2,304-3,304-4,305-1,305-2,305-3,305-4,306-1,306-2,306-3,306-4,307-1,307-2,307-3,307-4,308-1,308-2,308-3,308-4,309-1,309-2,309-3,309-4,310-1,310-2,310-3,310-4,311-1,311-2,311-3,311-4,312-1,312-2,312-3,312-4,313-1,313-2,313-3,313-4,314-1,314-2,314-3,314-4,315-1,315-2,315-3,315-4,316-1,316-2,316-3,316-4,317-1,317-2,317-3,317-4,318-1,318-2,318-3,318-4,319-1,319-2,319-3,319-4,320-1,320-2,320-3,320-4,321-1,321-2,321-3,321-4,322-1,322-2,322-3,322-4,323-1,323-2,323-3,323-4,324-1,324-2,324-3,324-4,325-1,325-2,325-3,325-4,326-1,326-2,326-3,326-4,327-1,327-2,327-3,327-4,330-1,330-2,330-3,330-4,331-1,331-2,331-3,331-4,332-1,332-2,332-3,332-4,333-1,333-2,333-3,333-4,334-1,334-2,334-3,334-4,335-1,335-2,335-3,335-4,336-1,336-2,336-3,336-4,337-1,337-2,337-3,337-4,338-1,338-2,338-3,338-4,339-1,339-2,339-3,339-4,340-1,340-2,340-3,340-4,341-1,341-2,341-3,341-4,345-1,345-2,345-3,345-4,346-1,346-2,346-3,346-4,347-1,347-2,347-3,347-4,348-1,348-2,348-3,348-4,349-1,349-2,349-3,349-4,350-1,350-2,350-3,350-4,351-1,351-2,351-3,351-4,352-1,352-2,352-3,352-4,355-1,355-2,355-3,355-4,356-1,356-2,356-3,356-4,357-1,357-2,357-3,357-4,358-1,358-2,358-3,358-4,360-1,360-2,360-3,360-4,361-1,361-2,361-3,361-4,362-1,362-2,362-3,362-4,363-1,363-2,363-3,363-4,364-1,364-2,364-3,364-4,365-1,365-2,365-3,365-4,366-1,366-2,366-3,366-4', 1, 1, 0);

-- Root rows of the column trees: ID 1, ParentID 0 (sid "0001").
INSERT INTO [tbNewsColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbProductColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbProjectColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbHelpColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbAgentColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbDownloadColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbAdColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbFriendLinkColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbKeywordColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbTagColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbVideoColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbSiteMapColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbSitePageColumns] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbTemplateColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbFilesColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbPictureColumn] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根目录', 0, 1);
INSERT INTO [tbUserPermission] ([ID], [ParentID], [Title], [Enable]) VALUES (1, 0, '根目录', 1);
INSERT INTO [tbProductAttributeColumn] ([ID], [ParentID], [Title], [ControlType], [OrderID], [Enable]) VALUES (1, 0, '根', 'TextBox', 50, 1);
INSERT INTO [tbProjectAttributeColumn] ([ID], [ParentID], [Title], [ControlType], [OrderID], [Enable]) VALUES (1, 0, '根', 'TextBox', 50, 1);
INSERT INTO [tbProductAttributeValue] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根', 50, 1);
INSERT INTO [tbProjectAttributeValue] ([ID], [ParentID], [Title], [OrderID], [Enable]) VALUES (1, 0, '根', 50, 1);

-- Payment methods, looked up by Flag; all disabled until configured.
INSERT INTO [tbPayMethod] ([ID], [Flag], [Title], [ShortDesc], [OrderID], [Enable]) VALUES (1, 'alipay', '支付宝', '', 10, 0);
INSERT INTO [tbPayMethod] ([ID], [Flag], [Title], [ShortDesc], [OrderID], [Enable]) VALUES (2, '99bill', '快钱', '', 20, 0);
INSERT INTO [tbPayMethod] ([ID], [Flag], [Title], [ShortDesc], [OrderID], [Enable]) VALUES (3, 'onlinebank', '网银在线', '', 30, 0);
INSERT INTO [tbPayMethod] ([ID], [Flag], [Title], [ShortDesc], [OrderID], [Enable]) VALUES (4, 'cod', '货到付款', '', 40, 0);
INSERT INTO [tbPayMethod] ([ID], [Flag], [Title], [ShortDesc], [OrderID], [Enable]) VALUES (5, 'transfer', '银行转账', '', 50, 0);
INSERT INTO [tbPayMethod] ([ID], [Flag], [Title], [ShortDesc], [OrderID], [Enable]) VALUES (6, 'weixinpay', '微信支付', '', 60, 0);
INSERT INTO [tbPayMethod] ([ID], [Flag], [Title], [ShortDesc], [OrderID], [Enable]) VALUES (7, 'jdpay', '京东支付', '', 70, 0);

-- Delivery methods.
INSERT INTO [tbDeliveryMethod] ([ID], [Title], [Price], [ShortDesc], [OrderID], [Enable]) VALUES (1, '快递', 10.00, '', 10, 1);

-- Order, payment and delivery states (order: 1 new, 5 abandoned, 6 cancelled; payment: 2 unpaid,
-- 3 paid; delivery: 1 not shipped, 5 receipt confirmed), and the ratings a member gives when
-- confirming receipt (tbEndingColumn).
INSERT INTO [tbOrderState] ([ID], [Title]) VALUES (1, '未确认');
INSERT INTO [tbOrderState] ([ID], [Title]) VALUES (2, '已确认');
INSERT INTO [tbOrderState] ([ID], [Title]) VALUES (3, '已发货');
INSERT INTO [tbOrderState] ([ID], [Title]) VALUES (4, '订单结束');
INSERT INTO [tbOrderState] ([ID], [Title]) VALUES (5, '废弃订单');
INSERT INTO [tbOrderState] ([ID], [Title]) VALUES (6, '已取消');
INSERT INTO [tbPayState] ([ID], [Title]) VALUES (1, '待确认');
INSERT INTO [tbPayState] ([ID], [Title]) VALUES (2, '未付款');
INSERT INTO [tbPayState] ([ID], [Title]) VALUES (3, '已付款');
INSERT INTO [tbDeliveryState] ([ID], [Title]) VALUES (1, '未发货');
INSERT INTO [tbDeliveryState] ([ID], [Title]) VALUES (2, '配货中');
INSERT INTO [tbDeliveryState] ([ID], [Title]) VALUES (3, '已发货');
INSERT INTO [tbDeliveryState] ([ID], [Title]) VALUES (4, '已签收');
INSERT INTO [tbDeliveryState] ([ID], [Title]) VALUES (5, '已确认收货');
INSERT INTO [tbEndingColumn] ([ID], [Title], [OrderID]) VALUES (1, '满意', 10);
INSERT INTO [tbEndingColumn] ([ID], [Title], [OrderID]) VALUES (2, '一般', 20);
INSERT INTO [tbEndingColumn] ([ID], [Title], [OrderID]) VALUES (3, '不满意', 30);

-- Member groups: new registrations join group 3, synchronised users group 2.
INSERT INTO [tbUserGroup] ([ID], [Title], [KeyName], [ShortDesc], [Discount], [Authority], [OrderID], [Enable]) VALUES (1, '游客', 'guest', '', 1.00, '', 10, 1);
INSERT INTO [tbUserGroup] ([ID], [Title], [KeyName], [ShortDesc], [Discount], [Authority], [OrderID], [Enable]) VALUES (2, '普通会员', 'member', '', 1.00, '', 20, 1);
INSERT INTO [tbUserGroup] ([ID], [Title], [KeyName], [ShortDesc], [Discount], [Authority], [OrderID], [Enable]) VALUES (3, '注册会员', 'register', '', 1.00, '', 30, 1);
INSERT INTO [tbUserGroup] ([ID], [Title], [KeyName], [ShortDesc], [Discount], [Authority], [OrderID], [Enable]) VALUES (4, '代理商', 'agent', '', 1.00, '', 40, 1);

-- Global settings (tbGlobal: Name -> Value).
INSERT INTO [tbGlobal] ([Name], [Value]) VALUES ('SiteName', '企业网站');
INSERT INTO [tbGlobal] ([Name], [Value]) VALUES ('MetaKeyword', '企业网站,网站建设');
INSERT INTO [tbGlobal] ([Name], [Value]) VALUES ('MetaDescription', '企业网站的首页');
INSERT INTO [tbGlobal] ([Name], [Value]) VALUES ('EnableVerifyCode', 'true');
INSERT INTO [tbGlobal] ([Name], [Value]) VALUES ('SiteMapColumn', '0|0|0|0|0');
INSERT INTO [tbGlobal] ([Name], [Value]) VALUES ('Watermark.ToggleWatermark', 'true');

-- Choices of the member and application forms.
INSERT INTO [tbIndustry] ([ID], [Title]) VALUES (1, '其他');
INSERT INTO [tbAgentApplyColumn] ([ID], [Title], [OrderID], [Enable]) VALUES (1, '其他', 50, 1);
INSERT INTO [tbPosition] ([ID], [Title]) VALUES (1, '其他');
INSERT INTO [tbEdu] ([ID], [Title]) VALUES (1, '本科');
INSERT INTO [tbEdu] ([ID], [Title]) VALUES (2, '其他');
