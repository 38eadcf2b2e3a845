using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>
    /// The plug-in variables (name -> text). A setter is sent at once (set-variable); MsnpPlugin.Variables
    /// reads them all afresh. Flags are "1"/"0".
    /// </summary>
    public class MsnpVariables
    {
        private readonly RemoteServer myServer;
        private readonly Dictionary<string, string> myValues = new Dictionary<string, string>();

        internal MsnpVariables(RemoteServer server)
        {
            myServer = server;
        }

        internal void Load()
        {
            XmlElement root = myServer.Request("msnp", "variables", new string[0], null).Element;
            lock (myValues)
            {
                myValues.Clear();
                foreach (XmlNode n in root.ChildNodes)
                    if (n.Name == "var")
                        myValues[((XmlElement)n).GetAttribute("name")] = n.InnerText;
            }
        }

        private string Get(string name)
        {
            lock (myValues)
                return myValues.ContainsKey(name) ? myValues[name] : "";
        }

        private void Set(string name, string value)
        {
            myServer.Request("msnp", "set-variable", new string[] { name, value ?? "" }, null);
            lock (myValues)
                myValues[name] = value ?? "";
        }

        private bool GetBool(string name) { return Get(name) == "1"; }
        private void SetBool(string name, bool value) { Set(name, value ? "1" : "0"); }

        private int GetInt(string name)
        {
            int value;
            int.TryParse(Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }
        private void SetInt(string name, int value) { Set(name, value.ToString(CultureInfo.InvariantCulture)); }

        public bool CryptoBlockOtr { get { return GetBool("crypto-block-otr"); } set { SetBool("crypto-block-otr", value); } }
        public bool CryptoBlockSimp { get { return GetBool("crypto-block-simp"); } set { SetBool("crypto-block-simp", value); } }
        public bool FixedFriendly { get { return GetBool("fixed-friendly"); } set { SetBool("fixed-friendly", value); } }
        public bool FixedFriendlyHard { get { return GetBool("fixed-friendly-hard"); } set { SetBool("fixed-friendly-hard", value); } }
        public bool GuestsPermit { get { return GetBool("guests-permit"); } set { SetBool("guests-permit", value); } }
        public bool LogDisabled { get { return GetBool("log-disabled"); } set { SetBool("log-disabled", value); } }
        public bool MailNotification { get { return GetBool("mail-notification"); } set { SetBool("mail-notification", value); } }
        public bool MessageWarningDisabled { get { return GetBool("message-warning-disabled"); } set { SetBool("message-warning-disabled", value); } }
        public bool MessageWarningJoin { get { return GetBool("message-warning-join"); } set { SetBool("message-warning-join", value); } }
        public bool MessageWarningSelf { get { return GetBool("message-warning-self"); } set { SetBool("message-warning-self", value); } }
        public bool MessageWarningWelcome { get { return GetBool("message-warning-welcome"); } set { SetBool("message-warning-welcome", value); } }
        public bool SourceAddressBlock { get { return GetBool("source-address-block"); } set { SetBool("source-address-block", value); } }
        public bool SourceAddressOut { get { return GetBool("source-address-out"); } set { SetBool("source-address-out", value); } }
        public bool TryConntrackHardOut { get { return GetBool("try-conntrack-hard-out"); } set { SetBool("try-conntrack-hard-out", value); } }
        public bool UnconfirmedOut { get { return GetBool("unconfirmed-out"); } set { SetBool("unconfirmed-out", value); } }
        public bool WarningBlockEnable { get { return GetBool("warning-block-enable"); } set { SetBool("warning-block-enable", value); } }
        public bool WarningFromLocalMilaro { get { return GetBool("warning-from-local-milaro"); } set { SetBool("warning-from-local-milaro", value); } }
        public bool WarningFromMilaro { get { return GetBool("warning-from-milaro"); } set { SetBool("warning-from-milaro", value); } }
        public bool WarningRepeat { get { return GetBool("warning-repeat"); } set { SetBool("warning-repeat", value); } }
        public bool WarningRepeatAny { get { return GetBool("warning-repeat-any"); } set { SetBool("warning-repeat-any", value); } }
        public int GuestsGrace { get { return GetInt("guests-grace"); } set { SetInt("guests-grace", value); } }
        public int LogFlushMtime { get { return GetInt("log-flush-mtime"); } set { SetInt("log-flush-mtime", value); } }
        public int MessageWarningTime { get { return GetInt("message-warning-time"); } set { SetInt("message-warning-time", value); } }
        public string FixedPrivacy { get { return Get("fixed-privacy"); } set { Set("fixed-privacy", value); } }
        public string FriendlyAppend { get { return Get("friendly-append"); } set { Set("friendly-append", value); } }
        public string FriendlyPrepend { get { return Get("friendly-prepend"); } set { Set("friendly-prepend", value); } }
        public string GuestsJail { get { return Get("guests-jail"); } set { Set("guests-jail", value); } }
        public string ImplicitSuper { get { return Get("implicit-super"); } set { Set("implicit-super", value); } }
        public string MessageWarningFont { get { return Get("message-warning-font"); } set { Set("message-warning-font", value); } }
        public string MessageWarningFontFgColor { get { return Get("message-warning-font-fg-color"); } set { Set("message-warning-font-fg-color", value); } }
        public string MessageWarningFontModifier { get { return Get("message-warning-font-modifier"); } set { Set("message-warning-font-modifier", value); } }
        public string MessageWarningText { get { return Get("message-warning-text"); } set { Set("message-warning-text", value); } }
        public string MessageWarningWelcomeSender { get { return Get("message-warning-welcome-sender"); } set { Set("message-warning-welcome-sender", value); } }
        public string MessageWarningWelcomeText { get { return Get("message-warning-welcome-text"); } set { Set("message-warning-welcome-text", value); } }
        public string MsnpLowerVersion { get { return Get("msnp-lower-version"); } set { Set("msnp-lower-version", value); } }
        public string MsnpUpperVersion { get { return Get("msnp-upper-version"); } set { Set("msnp-upper-version", value); } }
        public string PersonalMessageText { get { return Get("personal-message-text"); } set { Set("personal-message-text", value); } }
        public string PersonalMultimediaText { get { return Get("personal-multimedia-text"); } set { Set("personal-multimedia-text", value); } }
        public string WarningBlockText { get { return Get("warning-block-text"); } set { Set("warning-block-text", value); } }
    }
}
