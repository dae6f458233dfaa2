/*
 * Collects shared constant strings and numbers in one static class and its nested classes: setting
 * key names, queue names, image folder names, page sizes, notification templates with their
 * replaceable tags, push counter indices and language codes. Only ValidateLanguageCode has logic;
 * it maps any input to one of three codes. Most members are const, which C# copies into each
 * caller at compile time, so changing a value here means rebuilding every assembly that uses it.
 * The fields in AndroidPushNotifications are static fields instead, read at run time.
 */
using System;

namespace ZalvoVik.Domain.Contracts
{
    public static class DConstants
    {
        public const string Azure_ImageStorageKey = "ImageStorageAccount";
        public const string Azure_AsyncImageStorage = "AzureAsyncImageStorage";
        public const string Azure_ImageCDNPath = "AzureImageCDNPath";
        public const string Azure_ImageCDNFolder = "AzureImageCDNFolder";
        public const string Azure_StyleCDNFolder = "AzureStylesCDNFolder";
        public const string Azure_AttachmentsCDNFolder = "AzureAttachmentsCDNFolder";
        public const string Azure_PushNotificationsKey = "AzureNotificationHubConnectionString";
        public const string Azure_PushNotificationHubNameKey = "AzureNotificationHubName";
        public const string Lucene_CloudQueueReferece = "lucene-index-queue";
        public const string PushNotification_CloudQueueReference = "push-notification-queue";

        public const string Controller = "Controller";
        public const string Action = "Action";
        public const string Area = "Area";
        public const string CorporateDomainName = "Corporate";
        public const string TORRARELAdminMessagingTag = "TORRAREL Admin";

        public const string MoodleLoginKey = "<MOODLE_LOGIN_KEY>";

        public class Url
        {
            public const string FullTORRARELUrl = "www.social-portal.example";
            public const string SmallTORRARELUrl = "Social-Portal.example";
            public const string TORRARELInfoMail = "info@social-portal.example";
        }

        public const int MessageToListMaxCount = 3;
        public const int TopMenuMessageBodyMaxLength = 50;

        /// <summary>
        /// Held as a string, not an int, so a caller that needs the number must parse it.
        /// </summary>
        public const string NH_HiLoMaxLo = "100";

        public const string Facebook_AppId = "Facebook_AppId";
        public const string Facebook_AppSecret = "Facebook_AppSecret";

        /// <summary>
        /// ReviewMessage and MessageBody share the limit 4000, while HotelDescriptionMessage is
        /// 1000. Each is a separate constant, so changing one leaves the others as they are.
        /// </summary>
        public class MaxLength
        {
            public const int ReviewMessage = 4000;
            public const int HotelDescriptionMessage = 1000;
            public const int MessageBody = 4000;
        }

        public class Imaging
        {
            public const string ProfileImageFolder = "profiles";
            public const string BannerImageFolder = "banners";
            /// <summary>
            /// Same value as PremisesImageFolder, so both names resolve to one folder, premises;
            /// changing only one of them splits the two apart.
            /// </summary>
            public const string LocationImageFolder = "premises";
            public const string EventsImageFolder = "events";
            public const string OffersImageFolder = "offers";
            /// <summary>
            /// Differs from GroupsImageFolder by one letter, group against groups, so the two name
            /// separate folders.
            /// </summary>
            public const string MessageGroupImageFolder = "group";
            public const string GroupsImageFolder = "groups";
            public const string PremisesImageFolder = "premises";
            public const string ThingsToDoImageFolder = "thingstodo";
            public const string ServiceImageFolder = "services";
        }

        public const string HotelAdminDBName = "HotelAdmin";
        public const string CorporateAdminDBName = "CorporateAdmin";
        public const string CorporateEmployeeDBName = "CorporateEmployee";
        public const string StandardClientDBName = "Client";
        public const string TORRARELAdminDBName = "Admin";
        public const string StaffDBName = "Staff";

        public const int StaffDBId = 10;

        public const string CollegeAccountDBName = "CollegeAccount";

        public static class UserFunctionNames
        {
            public const string FrontEnd = "FrontEnd";
            public const string BackEnd = "BackEnd";
            public const string Employee = "Employee";
            public const string CorporateEmployee = "CorporateEmployee";
            public const string CorporateBackend = "CorporateBackend";
            public const string TimelineAdmin = "TimelineAdmin";
            public const string ReadOnly = "ReadOnly";
            public const string CreateHotel = "CreateHotel";
            public const string CreateCorporation = "CreateCorporation";
            public const string Corporations = "Corporations";
            public const string ClientNewMessageNotification = "ClientNewMessageNotification";
            public const string Admin = "Admin";
        }

        public const string ConnectionRequestMessageTitle = "Connection Request";

        /// <summary>
        /// These values are in capitals, so AuthenticationProviderCodes.Moodle holds MOODLE.
        /// BookingSources.Moodle and PaymentProviders.Moodle hold the mixed-case form, and under a
        /// plain == comparison they are not equal.
        /// </summary>
        public class AuthenticationProviderCodes
        {
            public const string Torrarel = "TORRAREL";
            public const string Moodle = "MOODLE";
        }

        public class BaseLocationIds
        {
            /// <summary>
            /// Zero is also the default of an unassigned int, so an int location field that is
            /// never set already equals NoBaseLocation.
            /// </summary>
            public const int NoBaseLocation = 0;
        }

        public static class QuickSearch
        {
            public const int MaxQuickSearchResults = 6;
        }

        public static class Paging
        {
            /// <summary>
            /// Each value is a count of items; for example, paging 120 inbox threads at 50 per page
            /// gives pages of 50, 50 and 20.
            /// </summary>
            public const int InboxPageSize = 50;
            public const int ThreadPageSize = 5;
            public const int PeoplePageSize = 50;
            public const int EventsPageSize = 25;
            public const int OffersPageSize = 25;
            public const int GroupsPageSize = 50;
            public const int ThingsToDoPageSize = 25;
            public const int ServicesPageSize = 4;
            public const int BlockedUsersPageSize = 10;
            public const int ConnectionsPageSize = 10;
            public const int ProfileConnectionsPageSize = 3;
            public const int YourGroupsSize = 10;
            public const int SuggestedGroupsSize = 5;
            public const int AttendeesDefaultCount = 6;
            public const int CurrentGuestsCount = 5;
            public const int MaxRecipientAutocompleteResults = 10;
            public const int TopMenuMaxConnectionRequests = 4;
            public const int TopMenuMaxConnectionSuggestions = 3;
            public const int TopMenuMaxGroupInvites = 4;
            public const int TopMenuMaxGroupSuggestions = 3;
            public const int TopMenuMaxNotifications = 8;
            public const int TopMenuMaxMessages = 3;
            public const int PhotoGalleryPageSize = 20;
            
        }

        public static class Notifications
        {
            public const int NotificationContentMaxLength = 50;

            /// <summary>
            /// If each tag is replaced by its text, PrimaryUser X, GroupName Y and Content hi give
            /// X, posted in Y: hi, keeping the comma after the first tag.
            /// </summary>
            public const string PostGroupTimeline = "<PrimaryUser>, posted in <GroupName>: <Content>";

            /// <summary>
            /// The three leading tags touch with no spaces or commas between them, so any separator
            /// has to come from the replacement values themselves.
            /// </summary>
            public const string CommentGroupTimeline =
                "<PrimaryUser><SecondaryUser><NumOthers> commented on your Post in <GroupName>";

            /// <summary>
            /// Each tag equals its placeholder in the templates above character for character,
            /// angle brackets included, so a plain string replace of the tag finds it.
            /// </summary>
            public const string TagPrimaryUser = "<PrimaryUser>";
            /// <summary>
            /// Reads "&lt;SecondaryUser&gt;", as the CommentGroupTimeline template writes, so
            /// swapping this tag matches the text in that template.
            /// </summary>
            public const string TagSecondaryUser = "<SecondaryUser>";
            public const string TagNumOthers = "<NumOthers>";
            public const string TagGroupName = "<GroupName>";
            public const string TagContent = "<Content>";
        }

        public static class PushNotifications
        {
            /// <summary>
            /// Indices run from 0 to 7 with no gaps, so an array addressed by them needs eight
            /// slots; a new counter would take index 8 and need such an array grown to nine.
            /// </summary>
            public const int PendingRequestsIndex = 0;
            public const int UnreadMessagesIndex = 1;
            public const int UnviewedNotificationsIndex = 2;
            public const int GroupInvitationsIndex = 3;
            public const int UnviewedEventsIndex = 4;
            public const int UnviewedBenefitsIndex = 5;
            public const int UnviewedThingsToDoIndex = 6;
            public const int UnviewedFeedPostsIndex = 7;
        }

        public static class AndroidPushNotifications
        {
            /// <summary>
            /// Static fields, not const, so they are read at run time and any code in the process
            /// can assign them new values.
            /// </summary>
            public static string ApplicationIDKey = "AndroidPushNotificationsApplicationID";
            public static string SenderIDKey = "AndroidPushNotificationsSenderID";
            public static string NewMessageNotificationText = "NewMessage";
        }

        public const int DefaultCollege = 3034;

        public static class Settings
        {
            public const string LongExpiryInterval = "LongExpiryInterval";
            public const string ShortExpiryInterval = "ShortExpiryInterval";
            public const string OverrideEmail = "OverrideEmail";
        }

        public static class BookingSources
        {
            public const string BookingDotCom = "Booking.com";
            public const string Expedia = "Expedia";
            public const string Facebook = "Facebook";
            public const string Twitter = "Twitter";
            public const string HotelsDotCom = "Hotels.com";
            public const string StyleHotelsDotCom = "StyleHotels.com";
            public const string Kayak = "Kayak";
            public const string PricelineDotCom = "Priceline.com";
            public const string Travelocity = "Travelocity";
            public const string Orbitz = "Orbitz";
            public const string ZhotelyDotCom = "Zhotely.com";
            public const string Moodle = "Moodle";
        }

        public static class Attachments
        {
            /// <summary>
            /// 26,215,000 bytes is 600 bytes above 25 MiB, which is 26,214,400 bytes.
            /// </summary>
            public const int MaxAttachmentSizeBytes = 26215000;
            public const string ExcludedFileExtensions = "";
        }

        public static class Internationalization
        {
            /// <summary>
            /// Same text as LANGUAGE_CODE_EN_GB, the value ValidateLanguageCode falls back to, but
            /// held separately, so the two part ways if only one is changed.
            /// </summary>
            public const string DefaultCultureIdentifier = "en-GB";
            public const string DefaultTimezoneIdentifier = "GMT Standard Time";
        }

        public const string TestCssUrl = "http://test-styles.example";

        public const string LoginDomainName = "login";

        public static class PaymentProviders
        {
            public const string Moodle = "Moodle";
            public const string StripeCards = "CC-Stripe";
        }

        public static class PaymentStages
        {
            public const string BookingConfirmation = "Booking Confirmation";
            public const string PreVisit = "Pre-Visit"; 
        }

        public const string MoodleResetPasswordUrl = "/login/forgot_password.php";
        /// <summary>
        /// A composite format string with three slots: base address, user name and password.
        /// string.Format with B, u and p yields
        /// B/webservice/xmlrpc/simpleserver.php?wsusername=u&amp;wspassword=p. Values go in exactly
        /// as passed, so the caller must encode any reserved characters first.
        /// </summary>
        public const string MoodleWebServiceUrlFormat = "{0}/webservice/xmlrpc/simpleserver.php?wsusername={1}&wspassword={2}";
        public const string DefaultProductionSubdomain = "ssc";
        public const string DefaultProductionUrl = "education-portal.example";
        public const string DefaultProductionStagingUrl = "staging-host.example";

        /// <summary>
        /// If both are added as month offsets to one date, they span four months around it; from 15
        /// March they reach 15 January and 15 May.
        /// </summary>
        public const int DateFilterMonthsFrom = -2;
        public const int DateFilterMonthsTo = 2;

        public const int VisitStartHours = 12;

        /// <summary>
        /// The three codes that ValidateLanguageCode can return; any input outside the first two
        /// maps to en-GB.
        /// </summary>
        public const string LANGUAGE_CODE_EN_GB = "en-GB";
        public const string LANGUAGE_CODE_GU = "gu";
        public const string LANGUAGE_CODE_CY_GB = "cy-GB";

        /// <summary>
        /// Returns the matching constant only when the input equals cy-GB or gu exactly, and en-GB
        /// otherwise. The == test is ordinal and case-sensitive, so CY-GB gives en-GB. Null
        /// compares false rather than throwing, so it also gives en-GB, as does an input of en-GB,
        /// which falls through to the last line.
        /// </summary>
        public static string ValidateLanguageCode(string languageCode)
        {
            if (languageCode == LANGUAGE_CODE_CY_GB)
            {
                return LANGUAGE_CODE_CY_GB;
            }
            if (languageCode == LANGUAGE_CODE_GU)
            {
                return LANGUAGE_CODE_GU;
            }

            return LANGUAGE_CODE_EN_GB;
        }
    }
}
