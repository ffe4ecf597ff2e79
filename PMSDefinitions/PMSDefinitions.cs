/*
 * Holds the numeric, character and string codes that the rest of the program exchanges with
 * interfaces, devices and services, grouped into static classes by protocol or domain. Nothing
 * here runs: there are no methods, instances or mutable state, only const fields and one enum. C#
 * copies const values into each referencing assembly at compile time, so a changed value takes
 * effect elsewhere only after those assemblies are rebuilt. Values are unique only within a class,
 * and the same name or number can mean unrelated things in different classes. Always read a code
 * together with its class.
 */
using System;


namespace PMSDefinitions
{
    #region Main definitions

#region GaltedorCategories
    /// <summary>
    /// Interface identifiers run one after another from 101 to 157, followed by one separate value.
    /// A new interface should take the next free number. The compiler does not stop two constants
    /// from sharing a value, so duplicates have to be checked by hand.
    /// </summary>
    public static class GaltedorInterfaceId
    {
        public const int Shtrih = 101;
        public const int NBCRS = 102;
        public const int Tyllypad = 103;
        public const int InterTv = 104;

        public const int InterScanDocument = 105;
        public const int ReservMaster = 106;
        public const int GUBI = 107;
        public const int WuBook = 108;
        public const int Elpost = 109;

        public const int SoftCase = 110;
        public const int WebBooking = 111;
        public const int TravelLine = 112;
        public const int BookingCom = 113;
        public const int FPrint = 114;

        public const int Hoteza = 115;
        public const int NepUpIPTV = 116;
        public const int SamsungOffice7 = 117;
        public const int SiemensIP = 118;
        public const int WebBoardControl = 119;

        public const int WebHousekeeperControl = 120;
        public const int ShtrihOnLine = 121;
        public const int VegaUnload = 122;
        public const int PanasonicIp = 123;
        public const int WebFormBooking = 124;

        public const int NecFIASInterface = 125;
        public const int WebCentralArchive = 126;
        public const int CRMUnloadInterface = 127;
        public const int ISPassportInterface = 128;
        public const int AvangardInterface = 129;

        public const int CityWiFiInterface = 130;
        public const int TeamJetInterface = 131;
        public const int GardenRingLkWebInterface = 132;
        public const int StationDigitalReceptionWebInterface = 133;
        public const int WebBooking_II = 134;

        public const int SamsungITV = 135;
        public const int BitrixBatchInterface = 136;
        public const int HotBotReservDataInterface = 137;
        public const int RegulaScanerInterface = 138;
        public const int WiFiRtk = 139;

        public const int LicOnlineManager = 140;
        public const int TrustYou = 141;
        public const int IptvRtk = 142;
        public const int EmisInterface = 143;
        public const int UposInterface = 144;

        public const int SpaProffitInterface = 145;
        public const int FMSAgentInterface = 146;
        public const int HotelAdvisorsInterface = 147;
        public const int UdsGamesInterface = 148;
        public const int EventAgentInterface = 149;

        public const int Interface1C = 150;
        public const int SmsInterface = 151;
        public const int SpaInterface = 152;
        public const int UseAnyFMSInterface = 153;
        public const int CorrectInterface = 154;

        public const int ConciergeInterface = 155;
        public const int KionInterface = 156;
        public const int AisResortFeeSPb = 157;

        /// <summary>
        /// This value lies outside the 101–157 run, so any code that loops over or range-checks the
        /// consecutive block will not include it.
        /// </summary>
        public const int LicIDDQDMode = 911;
    }

    #endregion

    #region KeyCardCategories
    /// <summary>
    /// These codes are typed as char, not string, so comparisons must use single characters such as
    /// 'N' rather than "N".
    /// </summary>
    public static class FiasKeyCardType
    {
        public const char NewKey = 'N';
        public const char DuplicateKey = 'D';
        public const char OneShotKey = 'O';
    }
    #endregion

    #region FiasCategories
    /// <summary>
    /// Every command code is a two-letter string. KA is grouped with the key codes even though the
    /// comment above lists only KR and KD.
    /// </summary>
    public static class FiasCmdCode
    {
        // Система - LS, LA, LE, DR, DS и DE 
        public const String LinkStart = "LS";
        public const String LinkAlive = "LA";
        public const String LinkEnd = "LE";
        public const String DbResyncRequest = "DR";
        public const String DbResyncStart = "DS";
        public const String DbResyncEnd = "DE";

        //Регистрация гостя - GI, GO, GC, PR, PL и PA
        public const String GuestCheckIn = "GI";
        public const String GuestCheckOut = "GO";
        public const String GuestCheckChange = "GC";
        public const String PostingRequest = "PR";
        public const String PostingList = "PL";
        public const String PostingAnswer = "PA";
        //Управление номерами - RN
        public const String RoomNumber = "RN";
        //Пробуждение - WR и WC
        public const String WakeUpRequest = "WR";
        public const String WakeUpClear = "WC";
        //Информация об изменении состояния номера горничной - RE
        public const String RoomData = "RE";
        //Запрос или удаление ключа - KR и KD
        public const String KeyRequest = "KR";
        public const String KeyDelete = "KD";
        public const String KeyAnswer = "KA";
    }

    /// <summary>
    /// Most field identifiers are two characters, but KeySerialNum is the single character "3", so
    /// field prefixes do not all have the same length. "RN" appears both here and as
    /// FiasCmdCode.RoomNumber, so the surrounding context decides whether it is a command or a
    /// field.
    /// </summary>
    public static class FiasFieldId
    {
        /*AnswerStatus*/
        public const string AnswerStatus = "AS";
        public const string ClassService = "CS";
        public const string ClearText = "CT";
        public const string OprDate = "DA";
        public const string DialedDigits = "DD";
        public const string DoNotDisturb = "DN";
        public const string Duration = "DU";
        public const string FieldList = "FL";
        public const string GuestGroupNum = "GG";
        public const string GuestLanguage = "GL";
        public const string GuestName = "GN";
        public const string GuestShare = "GS";
        public const string VipStatus = "GV";
        public const string GuestNumber = "G#";
        public const string PBXType = "IF";
        public const string Minibar = "MA";
        public const string MessageLightStatus = "ML";
        public const string Pulse = "MP";
        public const string Num = "M#";
        public const string PostingType = "PT";
        public const string RecordIndicator = "RI";
        public const string RoomNumber = "RN";
        public const string RoomStatus = "RS";
        public const string SwapFlag = "SF";
        public const string SalesOutlet = "SO";
        public const string TotalPosting = "TA";
        public const string Time = "TI";
        public const string Vendor = "V#";
        public const string WorkstationID = "WS";
        public const string KeySerialNum = "3";
    }
    #endregion

    #region FMSCategories
    /// <summary>
    /// The four codes pair check-in and check-out with the RF and Foreigners variants. The values
    /// run 1 to 4 with no zero.
    /// </summary>
    public static class FmsCmdCode
    {
        public const int CheckInRF = 1;
        public const int CheckInForeigners = 2;
        public const int CheckOutRF = 3;
        public const int CheckOutForeigners = 4;
    }
    #endregion

    #region SARCategories
    /// <summary>
    /// Only two command identifiers exist, 1 and 2.
    /// </summary>
    public static class SarCmd
    {
        ////индификаторы команд
        public const int sarUrl = 1;
        public const int sarSync = 2;
    }
    #endregion

    #region PBXCategories
    /// <summary>
    /// These are byte values, so they must stay within 0–255. They are not declared in numeric
    /// order: Nak (160) comes before CheckIn (32). The 32–41 run has gaps at 35 and 37–39.
    /// </summary>
    public static class PbxCmdCode
    {
        public const byte LinkCheck = 0;
        public const byte Nak = 160;
        public const byte CheckIn = 32;
        public const byte CheckOut = 33;
        public const byte WakeUp = 34;
        public const byte MaidStatus = 36;
        public const byte MessageWait = 40;
        public const byte RoomSwapping = 41;
    }
    #endregion

    #region KeyCardCategories
    /// <summary>
    /// These codes are typed as short. The sequence runs 1 to 12, and 10 is not used.
    /// </summary>
    public static class KeyCardCmdCode
    {
        public const short IssueCard = 1;
        public const short EraseCard = 2;
        public const short AddGuest = 3;
        public const short PreCheckIn = 4;
        public const short ReadCard = 5;
        public const short ReadAuthCode = 6;
        public const short Link = 7;
        public const short UnLink = 8;
        public const short Init = 9;
        public const short TimeCard = 11;
        public const short CheckOut = 12;
    }
    #endregion

    #region COMCategories
    /// <summary>
    /// These are state numbers named after the serial control characters, not the characters' byte
    /// values. For example, RecdACK is 1, while the ASCII ACK byte is 6.
    /// </summary>
    public static class RecdFlag
    {
        public const byte RecdNone = 0;
        public const byte RecdACK = 1;
        public const byte RecdSTX = 2;
        public const byte RecdETX = 3;
        public const byte RecdENQ = 4;
        public const byte RecdNAK = 5;
    }

    /// <summary>
    /// WaitACK through WaitENQ use the same numbers, 1 to 4, as the matching RecdFlag entries. A
    /// received flag can therefore be compared directly with the flag being waited for. NAK has no
    /// wait counterpart.
    /// </summary>
    public static class WaitFlag
    {
        public const byte WaitNone = 0;
        public const byte WaitACK = 1;
        public const byte WaitSTX = 2;
        public const byte WaitETX = 3;
        public const byte WaitENQ = 4;
    }
    #endregion

    #region SBPCategories
    /// <summary>
    /// The operation codes run contiguously from 1 to 7.
    /// </summary>
    public static class SbpCmdCode
    {
        public const int Order = 1;
        public const int Info = 2;
        public const int Cancel = 3;
        public const int Refund = 4;
        public const int RefundStatus = 5;
        public const int Registration = 6;
        public const int RegistrationInfo = 7;
    }
#endregion

    #region LogonServiceCategories
    /// <summary>
    /// Negative values mean no final outcome yet, 0 means the message is still being handled, and
    /// positive values are final. NotRespose is -1 here but -3 in ProcessingStatus, so the two
    /// classes must not be mixed.
    /// </summary>
    public static class MessageStatus
    {
        public const int NeedRepeat = -2;
        public const int NotRespose = -1;
        public const int InProcessing = 0;
        public const int Ok = 1;
        public const int Error = 2;
    }
    #endregion

    /// <summary>
    /// Only one loyalty system code, 1, is defined.
    /// </summary>
    public static class LoyaltySystems
    {
        public const int UDSGame = 1;
    }

    /// <summary>
    /// Operation codes for loyalty requests run from 1 to 3.
    /// </summary>
    public static class LoyaltyTypeIdOperations
    {
        public const int GetClientInfo = 1;
        public const int Payment = 2;
        public const int Revert = 3;
    }

    /// <summary>
    /// The two policies, 1 and 2, choose between applying a discount and charging scores.
    /// </summary>
    public static class LoyaltyBaseDiscountPolicy
    {
        public const int ApplayDiscount = 1;
        public const int ChargeScores = 2;
    }
    #region HTTP Device Categories

    /// <summary>
    /// 901 lies outside the 100–599 range used by standard HTTP status codes, so it cannot be
    /// confused with a code a server returns.
    /// </summary>
    public static class HTTPDevStatusCode
    {
        public const int ClosedSession = 901;
    }

    /// <summary>
    /// Состояние брони
    /// </summary>
    public static class GaltedorReservState
    {
        /// <summary>
        /// States run contiguously from 0 to 8. Because 0 is rsTemp, an int field that was never
        /// set reads as a temporary reservation.
        /// </summary>
        public const int rsTemp = 0;
        public const int rsDef = 1;
        public const int rsCheckIn = 2;
        public const int rsWaitingList = 3;
        public const int rsCheckOut = 4;
        public const int rsMakeTempDeposit = 5;
        public const int rsMakeDefDeposit = 6;
        public const int rsBlocking = 7;
        public const int rsSuper = 8;
    }

    /// <summary>
    /// Тип платежа
    /// </summary>
    public static class GaltedorPaymentType
    {
        /// <summary>
        /// Types run from 0 to 5. An unset int therefore reads as Payment.
        /// </summary>
        public const int Payment = 0;
        public const int Advance = 1;
        public const int AdvancePhone = 2;
        public const int MoneyBack = 3;
        public const int FullPrepayment = 4;
        public const int FinalSettlement = 5;
    }

    /// <summary>
    /// Статус обработки карты
    /// </summary>
    public static class ProcessingStatus
    {
        /// <summary>
        /// Done is the only positive value and Queued is 0. A negative value does not always mean
        /// failure, because InProcessing is -1, so a test like status &lt; 0 catches work still in
        /// progress as well as errors. ServiceException sits apart at -99.
        /// </summary>
        public const int Done = 1;
        public const int Queued = 0;
        public const int InProcessing = -1;
        public const int DbException = -2;
        public const int NotRespose = -3;
        public const int COMError = -4;
        public const int TCPIPError = -5;
        public const int Failure = -6;
        public const int ServiceException = -99;
    }

    public static class ProcessingType
    {
        /// <summary>
        /// Unknown is 0, so an unset value reads as Unknown. Number 4 is skipped.
        /// </summary>
        public const int Unknown = 0;
        public const int InpasSA = 1;
        public const int UCS = 2;
        public const int SbRf = 3;
        public const int TransactionSystems = 5;
        public const int EftPos = 6;
        public const int Arcus = 7;
        public const int ReservMaster = 8;
        public const int SoftCase = 9;
        public const int Acquiropay = 10;
    }

    /// <summary>
    /// Специальный тип гостя
    /// </summary>
    public static class SpecialPersonType
    {
        /// <summary>
        /// Types run contiguously from 0 (None) to 12. ReservMaster is 7 here, 8 in ProcessingType
        /// and 106 in GaltedorInterfaceId. Acquiropay happens to be 10 both here and in
        /// ProcessingType, but the two classes stay independent.
        /// </summary>
        public const int None = 0;
        public const int LostCalling = 1;
        public const int ArchivedGuests = 2;
        public const int ArchivedDebitors = 3;
        public const int DeletedGuests = 4;
        public const int WrittenOff = 5;
        public const int VoidedInvoices = 6;
        public const int ReservMaster = 7;
        public const int BanquetClient = 8;
        public const int GubiSpa = 9;
        public const int Acquiropay = 10;
        public const int EcviYandexPayment = 11;
        public const int InternetAcquiring = 12;
    }

    public static class WebBookingCmd
    {
        /// <summary>
        /// Commands run contiguously from 1 to 29. Some names start with lowercase "wbc", but they
        /// are ordinary constants in the same sequence, and a new command takes 30.
        /// </summary>
        public const int WbcAddRoomType = 1;
        public const int WbcAddSubRoomType = 2;
        public const int WbcUpdateRoomType = 3;
        public const int WbcDelRoomType = 4;
        public const int WbcAddRatePlan = 5;
        public const int WbcUpdateRatePlan = 6;
        public const int WbcDelRatePlan = 7;
        public const int WbcAddRatePlanPeriod = 8;
        public const int WbcUpdateRatePlanPeriod = 9;
        public const int WbcDelRatePlanPeriod = 10;
        public const int WbcUpdateRoomQuota = 11;
        public const int WbcGetReserveByNum = 12;
        public const int WbcConfirmBookingByNum = 13;
        public const int WbcChangeRestrictions = 14;
        public const int WbcFetchRooms = 15;
        public const int wbcFetchChannelId = 16;
        public const int wbcUploadWuBookQuota = 17;
        public const int wbcManualReqNewBooking = 18;
        public const int WbcFetchNewBookings = 19;
        public const int WbcInitialization = 20;
        public const int WbcAddArticles = 21;
        public const int WbcAddNewArticle = 22;
        public const int WbcUpdateArticle = 23;
        public const int WbcDelArticle = 24;
        public const int WbcAddPackage = 25;
        public const int WbcAddNewPackage = 26;
        public const int WbcUpdatePackage = 27;
        public const int WbcDelPackage = 28;
        public const int WbcFetchRateInfo = 29;
    }

   /// <summary>
   /// Тип кода разметки.
   /// </summary>
   public enum MarkingCodeType : int
   {
       /// <summary>
       /// Мерная вода в бутылках.
       /// </summary>
       Water = 1,
       /// <summary>
       /// Обувь.
       /// </summary>
       Shoes = 2,
       /// <summary>
       /// Молочная продукция.
       /// </summary>
       Milk = 3
   };
    #endregion

    #endregion
}
