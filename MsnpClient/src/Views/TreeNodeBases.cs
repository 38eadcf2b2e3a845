/*
 * Small display holders for tree nodes: NodeInfo pairs a label with a value, ActivityInfo pairs an
 * Activities value with a label, and PersonInfo copies a person's name and handle. Each ToString
 * returns the text the tree shows.
 */
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

using MsnpClient.Properties;
using MsnpClient.Views.Node;

using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views
{
    public class NodeInfo
    {
        private string myLabel;
        private string myValue;

        public NodeInfo(string label, string value)
        {
            this.myLabel = label;
            this.myValue = value;
        }

        public string Value
        {
            get { return this.myValue; }
        }

        public override string ToString()
        {
            // An empty label shows the localized root node name instead, while a null label is not
            // equal to "" and so is returned as null.
            if (this.myLabel != "")
                return this.myLabel;
            else
                return LocalizationProvider.GetToken("RootNodeName");
        }
    }

    public class ActivityInfo
    {
        private Activities myActivity;
        private string myLabel;

        public ActivityInfo(Activities activity, string label)
        {
            this.myActivity = activity;
            this.myLabel = label;
        }

        public Activities Activity
        {
            get { return this.myActivity; }
        }

        public override string ToString()
        {
            return this.myLabel;
        }
    }
    public class PersonInfo
    {
        private string myName;
        private string myHandle;
        private string myLabel;

        /// <summary>
        /// The person's values are copied once, so later changes to that person do not reach this
        /// object.
        /// </summary>
        public PersonInfo(MsnpPerson person)
        {
            this.SetPerson(person);
        }

        public string Name
        {
            get { return this.myName; }
            set { this.myName = value; }
        }

        public string Handle
        {
            get { return this.myHandle; }
            set { this.myHandle = value; }
        }

        public string Label
        {
            get { return this.myLabel; }
            set { this.myLabel = value; }
        }

        public override string ToString()
        {
            return this.myLabel;
        }

        /// <summary>
        /// Label is set to the handle rather than the name, so ToString shows the handle until
        /// Label is changed, and calling this again overwrites all three fields.
        /// </summary>
        internal void SetPerson(MsnpPerson person)
        {
            this.myName = person.Name;
            this.myHandle = person.Handle;
            this.myLabel = this.myHandle;
        }
    }
}
