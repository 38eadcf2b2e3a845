/*
 * Defines the configuration tree that the plugin's XML serializer writes and reads back.
 * MsnpConfiguration holds one UI section, which in turn holds thread-list, alert, graph, report
 * and search sections. Every section is created by a field initializer, so a fresh instance never
 * has a null section. XML attributes on the fields set the stored element or attribute names.
 * Initializer values act as defaults, and a value read from a document replaces a default only
 * when that element or attribute is present.
 */
using System;
using MsnpClient.Views;
using WindowsClient;
using System.Xml;
using System.Xml.Serialization;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Configuration {
    /// <summary>
    /// A classe que representa a configuração do programa.
    /// </summary>
    public class MsnpConfiguration : PluginConfiguration {
        /// <summary>
        /// Objecto de configurações da UI.
        /// </summary>
        public MsnpUIConfig UI = new MsnpUIConfig( );
    }

    /// <summary>
    /// Groups the per-screen UI sections. Because each one is created by its initializer, a
    /// document that leaves out a section still yields a usable default instance of it.
    /// </summary>
    [Serializable]
    public class MsnpUIConfig {
        [XmlElement( "threadList" )]
        public MsnpThreadListConfig ThreadList = new MsnpThreadListConfig( );
        [XmlElement( "alertFlags" )]
        public MsnpAlertConfig Alerts = new MsnpAlertConfig( );
        [XmlElement( "graph" )]
        public MsnpGraphConfig Graph = new MsnpGraphConfig( );
        [XmlElement( "report" )]
        public MsnpReportConfig Report = new MsnpReportConfig( );
        [XmlElement( "search" )]
        public MsnpSearchConfig Search = new MsnpSearchConfig( );
    }

    [Serializable]
    public class MsnpAlertConfig {
        /// <summary>
        /// A new instance leaves the allowed set at the enum's default value with its all-flag
        /// false. It sets the blocked set to Activities.All with its all-flag true.
        /// </summary>
        [XmlElement( "allowedActivities" )]
        public Activities AllowedActivities;
        [XmlAttribute( "allAllowedActivities" )]
        public Boolean AllAllowedActivities;
        [XmlElement( "blockedActivities" )]
        public Activities BlockedActivities = Activities.All;
        [XmlAttribute( "allBlockedActivities" )]
        public Boolean AllBlockedActivities = true;
    }

    [Serializable]
    public class MsnpReportConfig {
        [XmlElement( "allowedActivities" )]
        public Activities AllowedActivities;
        [XmlElement( "contact" )]
        public String Contact;
        [XmlElement( "user" )]
        public String User;
        /// <summary>
        /// A plain int with no range check here, so any stored number is accepted as it is.
        /// </summary>
        [XmlAttribute("reportType")]
        public int ReportType;
        /// <summary>
        /// Uses the same searchContentType attribute name as the search section, but the type here
        /// is the SearchContentTypes enum, whereas the search section uses MsnpLogType.
        /// </summary>
        [XmlAttribute("searchContentType")]
        public SearchContentTypes SearchContentType;
        [XmlElement("fileContent")]
        public String FileContent;
        [XmlElement("messageContent")]
        public String MessageContent;
        [XmlElement( "blockedActivities" )]
        public Activities BlockedActivities = Activities.All;
        [XmlAttribute( "allAllowedActivities" )]
        public Boolean AllAllowedActivities = true;
        [XmlAttribute( "allBlockedActivities" )]
        public Boolean AllBlockedActivities = true;
        /// <summary>
        /// Initializers run when the object is built, so the default window depends on that moment.
        /// Built on some day D, it runs from midnight of D-1 to midnight of D+1, which is two full
        /// days.
        /// </summary>
        [XmlElement( "startingDate" )]
        public DateTime StartDate = DateTime.Today.AddDays(-1.0);
        [XmlElement( "endingDate" )]
        public DateTime EndDate = DateTime.Today.AddDays(1.0);
        [XmlAttribute( "detailActivities" )]
        public bool DetailActivities = true;
        [XmlElement("highLightContent")]
        public bool HighLightContent = true;
    }

    [Serializable]
    public class MsnpSearchConfig {
        [XmlElement( "allowedActivities" )]
        public Activities AllowedActivities;
        [XmlAttribute( "allAllowedActivities" )]
        public Boolean AllAllowedActivities;
        [XmlElement( "contact" )]
        public String Contact;
        [XmlElement( "user" )]
        public String User;
        [XmlAttribute("searchContentType")]
        public MsnpLogType SearchContentType;
        [XmlElement("fileContent")]
        public String FileContent;
        [XmlElement("messageContent")]
        public String MessageContent;
        [XmlElement( "blockedActivities" )]
        public Activities BlockedActivities = Activities.All;
        [XmlAttribute( "allBlockedActivities" )]
        public Boolean AllBlockedActivities = true;
        /// <summary>
        /// Uses the same two-day default window as the report section, counted from when this
        /// instance is built.
        /// </summary>
        [XmlElement( "startingDate" )]
        public DateTime StartDate = DateTime.Today.AddDays(-1.0);
        [XmlElement( "endingDate" )]
        public DateTime EndDate = DateTime.Today.AddDays(1.0);
    }

    [Serializable]
    public class MsnpThreadListConfig {
        [XmlAttribute( "updateInterval" )]
        public int UpdateInterval = 2000;
        
        /// <summary>
        /// The conversation and online thresholds are separate instances of the same type, so each
        /// set of limits is stored and changed on its own.
        /// </summary>
        [XmlElement( "conversationThresholds" )]
        public MsnpThreadListThresholdConfig ConversationThresholds = new MsnpThreadListThresholdConfig( );
        
        [XmlElement( "onlineThresholds" )]
        public MsnpThreadListThresholdConfig OnlineThresholds = new MsnpThreadListThresholdConfig( );
    }

    /// <summary>
    /// Apart from ConversationTime, the fields have no Xml attributes, so they are written as
    /// elements under their own names. ConversationTime is written through a string property as
    /// a duration value, under its own element name.
    /// </summary>
    [Serializable]
    public class MsnpThreadListThresholdConfig {
        [XmlIgnore]
        public TimeSpan ConversationTime;
        /// <summary>
        /// XmlConvert writes the ISO 8601 duration form, so 90 seconds is stored as PT1M30S. On
        /// read, empty text gives TimeSpan.Zero, and text that is not a valid duration makes
        /// XmlConvert.ToTimeSpan throw a FormatException.
        /// </summary>
        [XmlElement( "ConversationTime" )]
        public String ConversationTimeXml {
            get { return XmlConvert.ToString( ConversationTime ); }
            set { ConversationTime = String.IsNullOrEmpty( value ) ? TimeSpan.Zero : XmlConvert.ToTimeSpan( value ); }
        }
        /// <summary>
        /// These counters are unsigned, so a stored value cannot be negative, and all three start
        /// at zero.
        /// </summary>
        public ulong MessagesBlocked = 0;
        public ulong MessagesSent = 0;
        public ulong MessagesReceived = 0;
    }
    [Serializable]
    public class MsnpGraphConfig {
        /// <summary>
        /// Stays 0 when the selected attribute is absent from the document.
        /// </summary>
        [XmlAttribute( "selected" )]
        public int Selected;
    }
}
