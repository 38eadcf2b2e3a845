namespace MsnpClient.Views.Relation {
    /// <summary>
    /// A contact or restriction object in the relation editor's lists: Name is the object's name,
    /// the text is what the list shows.
    /// </summary>
    public class ContactInfo {
        private string myName;
        private string myText;

        public ContactInfo(string name, string text) {
            myName = name;
            myText = text;
        }

        public string Name {
            get { return myName; }
            set { myName = value; }
        }

        public override string ToString() {
            return myText;
        }
    }
}
