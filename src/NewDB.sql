-- The new database's schema, for SQLite. Every column that CDBConverter's field maps and
-- CheckExceptionData write.

CREATE TABLE TbPlu (
    DeptNo integer, PluNo integer, PreFix integer, PluType integer, UnitWeight integer,
    UnitPrice decimal, CurrencyNo integer, TaxNo integer, GroupNo integer, Name1 text,
    ItemCode integer, TareNo integer, Tare decimal, Pieces integer, QuantityUnitNo integer,
    SellByDate integer, SellByTime integer, PackedDate integer, PackedTime integer,
    ProduceDate integer, CostPrice decimal, CookByDate integer, TarePercentLimit decimal,
    TarePercent decimal, IngredientNo integer, UseFixedPrice integer, Name2 text, Name3 text,
    TraceabilityNo integer, FontSize1 integer, FontSize2 integer, FontSize3 integer,
    FontSize4 integer, FontSize5 integer, FontSize6 integer, FontSize7 integer, FontSize8 integer,
    ExeBarcode integer, Bonus integer, TraceabilityFlag integer, OriginNo integer,
    LinkPluCount integer, LinkDeptNo1 integer, LinkDeptNo2 integer, CoupleDeptNo integer,
    LinkPluNo1 integer, LinkPluNo2 integer, CouplePLUNo integer, RefPLUNo integer,
    NutrifactNo integer, RefDeptNo integer, SellByDateFlag integer, SellByTimeFlag integer,
    PackedDateFlag integer, PackedTimeFlag integer, LabelNo integer, AuxLabelNo integer,
    BarcodeID integer, BarcodeID2 integer, SaleMsgNo integer, SpecialPrice decimal, Name4 text,
    Name5 text, Name6 text, Name7 text, Name8 text, DtIngredientText text, FixedWeight decimal,
    PictureFile text, SafetyCode integer, Category1 integer, Category2 integer, Category3 integer,
    SendFlag integer, WorkFlag integer, UpdateDate text, DtIngredientText2 text,
    PRIMARY KEY (DeptNo, PluNo)
);

CREATE TABLE TbDiscount (
    DeptNo integer, PluNo integer, PluName text, PluType integer, DCType integer, Target1 integer,
    Value1 integer, Target2 integer, Value2 integer, BeginTime text, EndTime text, FSP integer,
    BeginDate datetime, EndDate datetime, Sunday boolean, Monday boolean, Tuesday boolean,
    Wednesday boolean, Thursday boolean, Friday boolean, Saturday boolean
);

CREATE TABLE TbDepartment (
    Code integer, Speedkey integer, DeptName text, PRIMARY KEY (Code)
);

CREATE TABLE TbGroup (
    Code integer, GroupName text, PRIMARY KEY (Code)
);

CREATE TABLE TbTax (
    Code integer, TaxType integer, Ratio decimal, PRIMARY KEY (Code)
);

CREATE TABLE TbSaleMsg (
    Code integer, Message text, PRIMARY KEY (Code)
);

CREATE TABLE TbOrigin (
    Code integer, OriginName text, PRIMARY KEY (Code)
);

CREATE TABLE TbTare (
    Code integer, TareType integer, TareValue decimal, TareName text, PRIMARY KEY (Code)
);

CREATE TABLE TbUser (
    Code integer, UserName text, Nickname text, UserPassword text, UserLevel integer,
    PRIMARY KEY (Code)
);

CREATE TABLE TbReportScale (
    ResetDate text, ResetTime text, ScaleID integer, AmountVolume integer, AmountCount integer,
    AmountWeight integer, AmountQty integer, VoidVolume integer, VoidCount integer,
    VoidWeight integer, VoidQty integer, RepackVolume integer, RepackCount integer,
    RepackWeight integer, RepackQty integer, OverrideVolume integer, OverrideCount integer,
    OverrideWeight integer, OverrideQty integer, DiscountVolume integer, DiscountCount integer,
    DiscountWeight integer, DiscountQty integer, PrepackVolume integer, PrepackCount integer,
    PrepackWeight integer, PrepackQty integer, PCashVolume integer, PCashCount integer,
    PCashWeight integer, PCashQty integer, ReturnVolume integer, ReturnCount integer,
    ReturnWeight integer, ReturnQty integer, PPinVolume integer, PPinCount integer,
    PPinWeight integer, PPinQty integer, PCheckVolume integer, PCheckCount integer,
    PCheckWeight integer, PCheckQty integer, PCreditVolume integer, PCreditCount integer,
    PCreditWeight integer, PCreditQty integer, PCNoteVolume integer, PCNoteCount integer,
    PCNoteWeight integer, PCNoteQty integer, PCouponVolume integer, PCouponCount integer,
    PCouponWeight integer, PCouponQty integer, PBonusVolume integer, PBonusCount integer,
    PBonusWeight integer, PBonusQty integer, PCreditSVolume integer, PCreditSCount integer,
    PCreditSWeight integer, PCreditSQty integer, ChangeVolume integer, ChangeCount integer,
    ChangeWeight integer, ChangeQty integer, CustomerVolume integer, CustomerCount integer,
    CustomerWeight integer, CustomerQty integer, CDOpen integer, UploadDate text, UploadTime text,
    ScaleIp text
);

CREATE TABLE TbReportPlu (
    ResetDate text, ResetTime text, ScaleID integer, DeptNo integer, PluNo integer, PluType integer,
    AmountVolume integer, AmountCount integer, AmountWeight integer, AmountQty integer,
    LabelVolume integer, LabelCount integer, PrepackVolume integer, PrepackWeight integer,
    Tax integer, UploadDate text, UploadTime text, ScaleIP text
);

CREATE TABLE TbReportClerk (
    ResetDate text, ResetTime text, ScaleID integer, ClerkNo integer, AmountVolume integer,
    AmountCount integer, AmountWeight integer, AmountQty integer, VoidVolume integer,
    VoidCount integer, VoidWeight integer, VoidQty integer, RepackVolume integer,
    RepackCount integer, RepackWeight integer, RepackQty integer, OverrideVolume integer,
    OverrideCount integer, OverrideWeight integer, OverrideQty integer, DiscountVolume integer,
    DiscountCount integer, DiscountWeight integer, DiscountQty integer, PrepackVolume integer,
    PrepackCount integer, PrepackWeight integer, PrepackQty integer, PCashVolume integer,
    PCashCount integer, PCashWeight integer, PCashQty integer, ReturnVolume integer,
    ReturnCount integer, ReturnWeight integer, ReturnQty integer, PPinVolume integer,
    PPinCount integer, PPinWeight integer, PPinQty integer, PCheckVolume integer,
    PCheckCount integer, PCheckWeight integer, PCheckQty integer, PCreditVolume integer,
    PCreditCount integer, PCreditWeight integer, PCreditQty integer, PCNoteVolume integer,
    PCNoteCount integer, PCNoteWeight integer, PCNoteQty integer, PCouponVolume integer,
    PCouponCount integer, PCouponWeight integer, PCouponQty integer, PBonusVolume integer,
    PBonusCount integer, PBonusWeight integer, PBonusQty integer, PCreditSVolume integer,
    PCreditSCount integer, PCreditSWeight integer, PCreditSQty integer, ChangeVolume integer,
    ChangeCount integer, ChangeWeight integer, ChangeQty integer, NegativeVolume integer,
    NegativeCount integer, NegativeWeight integer, NegativeQty integer, CDOpen integer,
    UploadDate text, UploadTime text, ScaleIp text
);

CREATE TABLE TbReportDept (
    ResetDate text, ResetTime text, ScaleID integer, DeptNo integer, AmountVolume integer,
    AmountCount integer, AmountWeight integer, AmountQty integer, PrepackVolume integer,
    PrepackCount integer, PrepackWeight integer, PrepackQty integer, ReturnVolume integer,
    ReturnCount integer, ReturnWeight integer, ReturnQty integer, UploadDate text, UploadTime text,
    ScaleIP text
);

CREATE TABLE TbReportGroup (
    ResetDate text, ResetTime text, ScaleID integer, GroupNo integer, AmountVolume integer,
    AmountCount integer, AmountWeight integer, AmountQty integer, PrepackVolume integer,
    PrepackCount integer, PrepackWeight integer, PrepackQty integer, UploadDate text,
    UploadTime text, ScaleIP text
);

CREATE TABLE TbReportHourly (
    ResetDate text, ResetTime text, ScaleID integer, HourZone integer, AmountVolume integer,
    AmountCount integer, AmountWeight integer, AmountQty integer, PrepackVolume integer,
    PrepackCount integer, PrepackWeight integer, PrepackQty integer, UploadDate text,
    UploadTime text, ScaleIP text
);

CREATE TABLE TbReportTax (
    ResetDate text, ResetTime text, ScaleID integer, TaxRate1 decimal, TaxVolume1 integer,
    TaxRate2 decimal, TaxVolume2 integer, TaxRate3 decimal, TaxVolume3 integer, TaxRate4 decimal,
    TaxVolume4 integer, TaxRate5 decimal, TaxVolume5 integer, TaxRate6 decimal, TaxVolume6 integer,
    TaxRate7 decimal, TaxVolume7 integer, TaxRate8 decimal, TaxVolume8 integer, TaxRate9 decimal,
    TaxVolume9 integer, ScaleIP text, UploadDate text, UploadTime text
);
